/*
 * Shows the daily bonus page and hands out the day's reward. Init loads the saved bonus state and
 * picks today's entry from the data manager's bonus list by taking the saved day modulo the list
 * length. It then builds one card for each of up to seven entries, sending the list's last entry
 * to a separate seventh-day card. CollectBonus and OnClickWatchAd make the same pick, pass the
 * amount to the profile setter for its BonusType, save and upload the profile, and hide the page;
 * the watch-ad path also stores the reward in prefs and requests an ad. DeInit destroys the cards
 * Init made.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CDailyBonusMenuPage : RI_UIPage
{
    public CGameInteractions game;
	 
    /// <summary>
    /// Saved bonus state loaded in Init under the DailyBonusData key; its BonusDay, taken modulo
    /// the bonus list length, selects today's entry in Init, OnClickWatchAd and CollectBonus alike.
    /// </summary>
    public CDaliyBonusData DaliyBonusData;

	#region Bonus Variables

	public List<GameObject> m_AllBonus;
	//The daily bonus obeject
	public GameObject m_BonusParent;
	/// <summary>
	/// Card template cloned once for each drawn entry except the one sent to the seventh-day card;
	/// it must carry a CDailyGiftItem component.
	/// </summary>
	public GameObject m_Bonus;
    public Text m_Bonus7DayText;
    public Text m_Bonus7DayAmtText;

    //axis cards
    public GameObject m_BonusCoin;
    public GameObject m_BonusReroll;
    public GameObject m_BonusGem;

    /// <summary>
    /// Turned on in Init when today's entry has BonusDay "7"; each regular card built in the loop
    /// turns it off.
    /// </summary>
    public GameObject m_Bonus7DayHidePanel;

    #endregion Bonus Variables

    string m_daliyBonusData = "DailyBonusData";
    #region ML
    public override void Init()
    {
        base.Init();

		// A fresh list on each Init, so DeInit only sees the cards from the latest Init.
		m_AllBonus = new List<GameObject>();
        SerializedSave.Load<CDaliyBonusData>(m_daliyBonusData, ref DaliyBonusData, false);
        bool bonusEnabled = true;

        #region Bonus
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Reward, 1f, 1f);

          // Today's index wraps round the list: with seven entries and a saved BonusDay of 9, 9 %
          // 7 = 2 selects the third entry. An empty list makes the modulo throw
          // DivideByZeroException.
          int BonusID =  DaliyBonusData.BonusDay % CGameFSM.Instance.DataManager.bonusdata.ListOfDailyBonus.Count;
          CDaliyBonus tempbonus = CGameFSM.Instance.DataManager.bonusdata.ListOfDailyBonus[BonusID];
            //Instantiate and fill the bonus page
			int size = 0;
			// size is the zero-based position of each entry; it is increased outside the null
			// check, so null entries still use up a position and positions stay equal to list
			// indices.
			foreach ( CDaliyBonus bonus in CGameFSM.Instance.DataManager.bonusdata.ListOfDailyBonus)
			{
                // Only the first seven positions are drawn. With exactly seven entries, positions
                // 0 to 5 become cloned cards and position 6 fills the seventh-day card; with more
                // than seven, the last entry is never reached and the seventh-day card is not
                // filled.
                if (bonus != null && size < 7)
                {

                    // The list's final entry fills the fixed seventh-day card instead of a cloned
                    // one.
                    if (size == CGameFSM.Instance.DataManager.bonusdata.ListOfDailyBonus.Count-1)
                    {
                        // BonusType "0", "1" and "2" show the coin, reroll and gem icon; any other
                        // value shows none.
                        if (bonus.BonusType.Equals("0"))
                        {
                            m_BonusCoin.gameObject.SetActive(true);
                        }
                        else if (bonus.BonusType.Equals("1"))
                        {
                            m_BonusReroll.gameObject.SetActive(true);
                        }
                        else if (bonus.BonusType.Equals("2"))
                        {
                            m_BonusGem.gameObject.SetActive(true);
                        }
                        m_Bonus7DayText.text = bonus.BonusDay.ToString();
                        m_Bonus7DayAmtText.text = bonus.BonusAmount;

                        // The final entry is visited after all the others, so this SetActive(true)
                        // comes after every SetActive(false) in the card branch and is not undone.
                        if (tempbonus.BonusDay.Equals("7"))
                        {
                            m_Bonus7DayHidePanel.SetActive(true);
                        }
                    }
                    else
                    {
                        GameObject uncollectableBonus = GameObject.Instantiate(m_Bonus);
                        uncollectableBonus.transform.SetParent(m_BonusParent.transform);
                        m_AllBonus.Add(uncollectableBonus);
                        // SetParent keeps the world transform by default, so the local z is zeroed
                        // and the local scale reset to one to sit flat in the parent.
                        Vector3 pos = uncollectableBonus.transform.localPosition;
                        uncollectableBonus.transform.localPosition = new Vector3(pos.x, pos.y, 0);
                        uncollectableBonus.transform.localScale = new Vector3(1, 1, 1);

                        uncollectableBonus.GetComponent<CDailyGiftItem>().m_BonusID.text = bonus.BonusDay.ToString();
                        uncollectableBonus.GetComponent<CDailyGiftItem>().m_bonusamt.text = bonus.BonusAmount.ToString();

                        // A BonusAmount that does not parse leaves 0, which selects the smallest
                        // icon tier.
                        int BonusAmt = 0;
                        int.TryParse(bonus.BonusAmount, out BonusAmt);

                        if (bonus.BonusType.Equals("0"))
                        {
                            // Coin tiers: below 500, below 2000, otherwise the largest; 1500 coins
                            // shows coins2.
                            if (BonusAmt < 500)
                            {
                                uncollectableBonus.GetComponent<CDailyGiftItem>().coins1.gameObject.SetActive(true);
                            }
                            else if (BonusAmt < 2000)
                            {
                                uncollectableBonus.GetComponent<CDailyGiftItem>().coins2.gameObject.SetActive(true);
                            }
                            else
                            {
                                uncollectableBonus.GetComponent<CDailyGiftItem>().coins3.gameObject.SetActive(true);
                            }

                        }
                        else if (bonus.BonusType.Equals("1"))
                        {
                            // Reroll and gem tiers: below 3, below 10, otherwise the largest; an
                            // amount of 5 shows the middle icon.
                            if (BonusAmt < 3)
                            {
                                uncollectableBonus.GetComponent<CDailyGiftItem>().reroll1.gameObject.SetActive(true);
                            }
                            else if (BonusAmt < 10)
                            {
                                uncollectableBonus.GetComponent<CDailyGiftItem>().reroll2.gameObject.SetActive(true);
                            }
                            else
                            {
                                uncollectableBonus.GetComponent<CDailyGiftItem>().reroll3.gameObject.SetActive(true);
                            }
                        }
                        else if (bonus.BonusType.Equals("2"))
                        {
                            if (BonusAmt < 3)
                            {
                                uncollectableBonus.GetComponent<CDailyGiftItem>().gem1.gameObject.SetActive(true);
                            }
                            else if (BonusAmt < 10)
                            {
                                uncollectableBonus.GetComponent<CDailyGiftItem>().gem2.gameObject.SetActive(true);
                            }
                            else
                            {
                                uncollectableBonus.GetComponent<CDailyGiftItem>().gem3.gameObject.SetActive(true);
                            }
                        }


                        // Compares the card's one-based day with today's BonusDay string: if
                        // today's entry has BonusDay "3", the card at size 2 gets its LockedPanel
                        // on and every other card gets it off.
                        if ((size + 1).ToString().Equals(tempbonus.BonusDay))
                        {
                            uncollectableBonus.GetComponent<CDailyGiftItem>().LockedPanel.gameObject.SetActive(true);
                        }
                        else
                        {
                            uncollectableBonus.GetComponent<CDailyGiftItem>().LockedPanel.gameObject.SetActive(false);
                        }
                        m_Bonus7DayHidePanel.SetActive(false);                      
                    }
                }
					size = size + 1;
		
				
            }
		
		#endregion Bonus
    }
    #endregion
    /// <summary>
    /// Passes today's amount to the profile like CollectBonus, then records its type and amount in
    /// ObscuredPrefs and requests an ad with the daily-bonus placement name. int.Parse throws on a
    /// non-numeric BonusAmount, which ends the method at the failing call.
    /// </summary>
    public void OnClickWatchAd()
    {
          
        int BonusID = DaliyBonusData.BonusDay % CGameFSM.Instance.DataManager.bonusdata.ListOfDailyBonus.Count;
        CDaliyBonus tempbonus = CGameFSM.Instance.DataManager.bonusdata.ListOfDailyBonus[BonusID];


        if (tempbonus != null)
        {

            switch (tempbonus.BonusType)
            {

                case "0":
					SwrveComponent.Instance.SDK.CurrencyGiven("Coins",int.Parse(tempbonus.BonusAmount));
                    CGameFSM.Instance.DataManager.m_userProfile.setUserCurrency(int.Parse(tempbonus.BonusAmount));
                    break;
                case "1":
                    CGameFSM.Instance.DataManager.m_userProfile.setUserRerolls(int.Parse(tempbonus.BonusAmount));
					SwrveComponent.Instance.SDK.CurrencyGiven("ReRolls",int.Parse(tempbonus.BonusAmount));
                    break;
                case "2":
                    CGameFSM.Instance.DataManager.m_userProfile.setUserGems(int.Parse(tempbonus.BonusAmount));
					SwrveComponent.Instance.SDK.CurrencyGiven("Gems",int.Parse(tempbonus.BonusAmount));
                    break;
                // An unknown type passes nothing to the profile and writes no RewardType below,
                // though RewardAmount is still stored.
                default:
                  
                    break;
            }


            // Coins (1), rerolls (2) and gems (3) each get their RewardType.
            if(tempbonus.BonusType.Equals("0"))
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("RewardType", 1);
            else if(tempbonus.BonusType.Equals("1"))
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("RewardType", 2);
            else if(tempbonus.BonusType.Equals("2"))
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("RewardType", 3);

            // RewardType and RewardAmount are written before displayAd is called, so both are
            // already in prefs when the ad request starts.
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("RewardAmount", int.Parse(tempbonus.BonusAmount));
            CGameFSM.Instance.DataManager.displayAd("ludo_double_reward_daily_bonus");

            // The profile is saved locally before the upload is started.
            SerializedSave.Save<CPlayerProfile>("PlayerProfile", CGameFSM.Instance.DataManager.m_userProfile);
            CGameFSM.Instance.DataManager.UploadUserProfile();


            int n = BonusID + 1;
            if (n >= CGameFSM.Instance.DataManager.bonusdata.ListOfDailyBonus.Count)
                n = 0;          
            
            //play sound
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);

            // The page is hidden only when an entry was found; the analytics log below runs in
            // both cases.
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.DAILYBONUSMENU_PAGE);

        }
        else
        {
            Debug.Log("Daliy Bonus Object is NULL");
        }
CGameFSM.Instance.DataManager.LogSwrveAction("action.daily_bonus.watch_ad_click", null);
    }

	#region Clean
	/// <summary>
	/// Destroy the Dailybonue page
	/// </summary>
	public override void DeInit ()
	{
		base.DeInit ();
		// Destroys every card Init cloned and empties the list so no destroyed references remain
		// in it.
		foreach (GameObject g in m_AllBonus)
		{
			DestroyImmediate(g);
		}
        m_AllBonus.Clear();
	}
	#endregion
    
    /// <summary>
    /// Closes the page without passing any reward to the profile, and logs the close to analytics.
    /// </summary>
    public void CloseDBPage()
    {
        //play sound
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);

        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.DAILYBONUSMENU_PAGE);
        CGameFSM.Instance.DataManager.LogSwrveAction("action.daily_bonus.close_click", null);
    }

	#region Collect
	/// <summary>
	/// Passes today's amount to the profile by BonusType, then saves and uploads it; the click
	/// sound and the hiding run even when the entry is null.
	/// </summary>
	public void CollectBonus()
	{

        int BonusID = DaliyBonusData.BonusDay % CGameFSM.Instance.DataManager.bonusdata.ListOfDailyBonus.Count;
        CDaliyBonus tempbonus = CGameFSM.Instance.DataManager.bonusdata.ListOfDailyBonus[BonusID];


        if (tempbonus != null)
        {

            switch (tempbonus.BonusType)
            {

                case "0":
                    SwrveComponent.Instance.SDK.CurrencyGiven("Coins", int.Parse(tempbonus.BonusAmount));
                    CGameFSM.Instance.DataManager.m_userProfile.setUserCurrency(int.Parse(tempbonus.BonusAmount));
                    break;
                case "1":
                    CGameFSM.Instance.DataManager.m_userProfile.setUserRerolls(int.Parse(tempbonus.BonusAmount));
                    SwrveComponent.Instance.SDK.CurrencyGiven("ReRolls", int.Parse(tempbonus.BonusAmount));
                    break;
                case "2":
                    CGameFSM.Instance.DataManager.m_userProfile.setUserGems(int.Parse(tempbonus.BonusAmount));
                    SwrveComponent.Instance.SDK.CurrencyGiven("Gems", int.Parse(tempbonus.BonusAmount));
                    break;
                default:

                    break;
            }
         
            SerializedSave.Save<CPlayerProfile>("PlayerProfile", CGameFSM.Instance.DataManager.m_userProfile);
            CGameFSM.Instance.DataManager.UploadUserProfile();
          

            int n = BonusID + 1;
            if (n >= CGameFSM.Instance.DataManager.bonusdata.ListOfDailyBonus.Count)
                n = 0;

        }
        else
        {
            Debug.Log("Daliy Bonus Object is NULL");
        }

        //play sound
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);

        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.DAILYBONUSMENU_PAGE);
	}
	#endregion Collect
}
