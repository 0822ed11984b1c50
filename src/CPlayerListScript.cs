/*
 * Labels one player-list entry with the text passed to Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class CPlayerListScript : MonoBehaviour
{
	public Text m_PlayerNo;

	public void Init(string PlayerNo)
	{
		m_PlayerNo.text = PlayerNo;
	}
}
