/*
 * Moves this object up at speed units per second from its start, wrapping back every 150 units.
 */
using UnityEngine;

public class CScrollImage : MonoBehaviour 
{
	Vector3 startPOS;
	public float speed = 17f;

	void Start()
	{
		startPOS = transform.position;
	}

	void Update()
	{
		float newPos = Mathf.Repeat(Time.time*speed,150);
		transform.position = startPOS + Vector3.up*newPos;
	}
}
