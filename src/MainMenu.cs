/*
 * An RI_UIPage subclass whose Start and Update hooks do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu:RI_UIPage
{
	void Start()
	{
	}
	void Update()
	{
	}
	
}
