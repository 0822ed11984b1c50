/*
 * Chat text option holding its id and labels; clicking it only logs the id.
 */
using UnityEngine;
using UnityEngine.UI;

public class CTextMessages : MonoBehaviour {

	public Text m_chooseTextMessage;

	public int 	m_TextID;

	public Text	m_Selected;

	public CEmojiChatWindowPage page;

	public void OnTextMessageClick()
	{
		Debug.Log ("******* On Avatar Pic Click ********** "+m_TextID);
	}
}
