/*
 * Each frame, sets the message text's font to the English semi-bold font or the Hindi font,
 * following the sound manager's language flag.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class CWordMessage : MonoBehaviour {

    public Text m_Message;

	void Start () {
	
	}
	
	void Update () {

        if (CGameSoundManager.s_SoundManager.m_Englishlang)
        {
            m_Message.font = CGameFSM.Instance.SemiBoldEnglish;
        }
        else
        {
            m_Message.font = CGameFSM.Instance.Hindi;
        }
	}
}
