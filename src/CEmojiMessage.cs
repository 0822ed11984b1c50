/*
 * Holds references to an emoji message's image and its animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class CEmojiMessage : MonoBehaviour {
	public Image m_Emoji;
	public Animator m_Animator;
}
