// Stand-in for a native share-sheet plugin, headless: nothing is sent anywhere; what would be
// shared is printed on the console.
using UnityEngine;

public static class NativeShare
{
	/// <summary>Opens the share sheet with a title and a text (here: prints "Share: title text").</summary>
	public static void Share(string title, string text)
	{
		Debug.Log("Share: " + title + " " + text);
	}
}
