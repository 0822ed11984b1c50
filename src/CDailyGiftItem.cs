/*
 * Holds one daily-bonus card's text, tiered icon and panel references, which the bonus page fills
 * and toggles, and picks the day label's font.
 */
using UnityEngine;
using UnityEngine.UI;

public class CDailyGiftItem : MonoBehaviour 
{
	
	public Text day;
	
	public Text m_BonusID;

	public GameObject coins1;
	public GameObject coins2;
	public GameObject coins3;
	public GameObject reroll1;
	public GameObject reroll2;
	public GameObject reroll3;
	public GameObject gem1;
	public GameObject gem2;
	public GameObject gem3;

    public GameObject LockedPanel;

    public Text m_bonusamt;

    bool UseLockedPanel;

    /// <summary>
    /// The English flag selects the semi-bold English font; otherwise the Hindi font is used.
    /// </summary>
    public void Init()
    {
        if (CGameSoundManager.s_SoundManager.m_Englishlang)
        {
            m_BonusID.font = CGameFSM.Instance.SemiBoldEnglish;
          
        }
        else
        {
            m_BonusID.font = CGameFSM.Instance.Hindi;
         
        }
    }

}
