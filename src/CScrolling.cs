/*
 * Each frame moves every image up 40 local units; an image reaching y 397 jumps to -1588 with a
 * random avatar sprite, making a looping column.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CScrolling : MonoBehaviour 
{
	public List<Image>	m_Images;

	void Start()
	{
	}

	void Update()
	{
		for (int i = 0; i < m_Images.Count; i++) 
		{
			Vector3 pos = m_Images [i].transform.localPosition;
			pos.y += 40;
			m_Images [i].transform.localPosition = pos;
		}

		for (int i = 0; i < m_Images.Count; i++) 
		{
			Vector3 pos = m_Images [i].transform.localPosition;
			if (pos.y >= 397f) 
			{
				Debug.Log (pos + "  " + m_Images [i].sprite.name);
				pos.y = -1588;
				// Integer Random.Range excludes 12, so n is 0 to 11 and the avatar list needs 12
				// entries.
				int n = Random.Range (0, 12);
				m_Images [i].sprite = CGameFSM.Instance.m_lstOfAvatar [n];
				m_Images [i].transform.localPosition = pos;
			}
		}
	}
}
