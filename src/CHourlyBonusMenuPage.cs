/*
 * Shows a ladder of hourly bonuses and lets the player claim the current one once a cooldown since
 * the last claim has passed. Init loads the saved HourlyBonusData and sets the cooldown end to the
 * saved claim time plus NoOfHours from the bonus config. It then builds one item per configured
 * bonus and marks the one matching the current entry. OnGameUpdate re-checks the cooldown on each
 * tick, disabling and fading both claim buttons and showing a countdown while it runs.
 * collectBonus and OnClickWatchAd grant the current bonus, advance HRBonusID, stamp the claim time
 * in UTC and save, so the next Init starts a new cooldown; DeInit destroys the items Init created.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class CHourlyBonusMenuPage : RI_UIPage
{
    public CGameInteractions game;
    public CHourlyBonusData HourlyBonusData;
    /// <summary>
    /// Save key for HourlyBonusData; Init loads with it, and collectBonus and OnClickWatchAd save
    /// with it.
    /// </summary>
    private string m_hourlyBonusData = "HourlyBonusData";

    /// <summary>
    /// Items created by Init; DeInit destroys them and empties the list, so reopening the page does
    /// not stack duplicate items.
    /// </summary>
    public List<GameObject> m_AllBonus;
    public GameObject m_BonusParent;
    public GameObject m_Bonus;

    /// <summary>
    /// Moment the cooldown ends, which is the saved claim time plus NoOfHours; it is compared
    /// against DateTime.UtcNow, so the saved time must also be UTC.
    /// </summary>
    private DateTime CurrentLocalTime_BonusEnd;
    /// <summary>
    /// Remaining cooldown, refreshed in OnGameUpdate and formatted into TimeRemaining as hours,
    /// minutes and seconds.
    /// </summary>
    private TimeSpan NextLocalTime_BonusEnd;

    public Button m_CollectButton;
    public Button m_WatchAdButton;
    public Text m_CollectText;
    public Text m_WatchAdText;
    /// <summary>
    /// Scratch copies of the label colors: Color is a struct, so the alpha is changed on the copy
    /// and the copy is assigned back.
    /// </summary>
    private Color collectText;
    private Color watchAdText;

    public Text TimeRemaining;
    public Text NextDayText;

    // Use this for initialization
    public override void Init()
    {
        base.Init();

        if (CGameSoundManager.s_SoundManager.m_Englishlang == true)
        {
            TimeRemaining.font = CGameFSM.Instance.SemiBoldEnglish;
        }
        else
        {
            TimeRemaining.font = CGameFSM.Instance.Hindi;
        }
        m_AllBonus = new List<GameObject>();
        // Fills HourlyBonusData from storage before any of its fields are read below.
        SerializedSave.Load(m_hourlyBonusData, ref HourlyBonusData, false);
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Reward);



        // Fallback start point used when no claim time is saved or parsing fails: a fixed moment
        // in the past, so unless NoOfHours reaches past the present the bonus is available at
        // once.
        DateTime LocalTime_BonusEnd = new DateTime(2018, 12, 1);
        if (!HourlyBonusData.LastDeviceTime.Equals(String.Empty))
        {
            // Parsed with the current culture, matching how collectBonus and OnClickWatchAd write
            // it with DateTime.UtcNow.ToString(); a value that no longer parses after a culture
            // change keeps the fallback start point.
            DateTime savedTime;
            if (DateTime.TryParse(this.HourlyBonusData.LastDeviceTime, out savedTime))
            {
                LocalTime_BonusEnd = savedTime;
            }
        }

        // NoOfHours arrives from config as a string and double.Parse throws if it is not a number;
        // fractions work. For example, a claim at 10:00 UTC with "1.5" ends the cooldown at 11:30,
        // and at 11:00 the remaining time is 30 minutes.
        double NoOfHours = double.Parse(CGameFSM.Instance.DataManager.bonusdata.NoOfHours);
        CurrentLocalTime_BonusEnd = LocalTime_BonusEnd.AddHours(NoOfHours);
        if (DateTime.Compare(CurrentLocalTime_BonusEnd, DateTime.UtcNow) > 0)
        {
            TimeSpan NextTime = CurrentLocalTime_BonusEnd.Subtract(DateTime.UtcNow);
            NextLocalTime_BonusEnd = NextTime;
        }
        // Wraps the ladder: once HRBonusID has passed the last configured bonus it restarts at 0.
        // With 6 bonuses, the ID of 6 left after the sixth claim becomes 0, keeping the index in
        // range for the list read below.
        if (HourlyBonusData.HRBonusID >= CGameFSM.Instance.DataManager.bonusdata.ListOfHourlyBonus.Count)
        {
            HourlyBonusData.HRBonusID = 0;
            TimeRemaining.text = string.Empty;
        }


        // Current bonus; its BonusID string decides which built item gets LockedPanel.
        CHourlyBonus Name = CGameFSM.Instance.DataManager.bonusdata.ListOfHourlyBonus[HourlyBonusData.HRBonusID];

        // i counts every list entry, null ones included, so it stays aligned with list indices
        // even when an item is skipped.
        int i = 0;
        foreach (CHourlyBonus bonusData in CGameFSM.Instance.DataManager.bonusdata.ListOfHourlyBonus)
        {
            if (bonusData != null)
            {
                // Each item is a copy of the m_Bonus prefab under m_BonusParent; SetParent keeps
                // world placement by default, so local z and scale are reset afterwards.
                GameObject bonuslist = Instantiate(m_Bonus);
                bonuslist.transform.SetParent(m_BonusParent.transform);
                m_AllBonus.Add(bonuslist);
                Vector3 position = bonuslist.transform.localPosition;
                bonuslist.transform.localPosition = new Vector3(position.x, position.y, 0);
                bonuslist.transform.localScale = new Vector3(1, 1, 1);
                bonuslist.GetComponent<CDailyGiftItem>().day.gameObject.SetActive(false);
                bonuslist.GetComponent<CDailyGiftItem>().m_BonusID.text = " " + bonusData.BonusID;
                bonuslist.GetComponent<CDailyGiftItem>().m_bonusamt.text = bonusData.BonusAmount.ToString();
                // val stays 0 when BonusAmount is not an integer, which selects the smallest icon
                // of its type.
                int val = 0;
                Int32.TryParse(bonusData.BonusAmount, out val);
                // BonusType "0", "1" and "2" select coins, rerolls or gems, and the amount picks
                // one of three icon sizes. For example, 1500 coins is not below 500 but is below
                // 2000, so coins2 is shown. Any other type shows no icon.
                if (bonusData.BonusType.Equals("0"))
                {
                    if (val < 500)
                    {
                        bonuslist.GetComponent<CDailyGiftItem>().coins1.gameObject.SetActive(true);
                    }
                    else if (val < 2000)
                    {
                        bonuslist.GetComponent<CDailyGiftItem>().coins2.gameObject.SetActive(true);
                    }
                    else
                    {
                        bonuslist.GetComponent<CDailyGiftItem>().coins3.gameObject.SetActive(true);
                    }
                }
                else if (bonusData.BonusType.Equals("1"))
                {
                    if (val < 3)
                    {
                        bonuslist.GetComponent<CDailyGiftItem>().reroll1.gameObject.SetActive(true);
                    }
                    else if (val < 10)
                    {
                        bonuslist.GetComponent<CDailyGiftItem>().reroll2.gameObject.SetActive(true);
                    }
                    else
                    {
                        bonuslist.GetComponent<CDailyGiftItem>().reroll3.gameObject.SetActive(true);
                    }
                }
                else if (bonusData.BonusType.Equals("2"))
                {
                    if (val < 3)
                    {
                        bonuslist.GetComponent<CDailyGiftItem>().gem1.gameObject.SetActive(true);
                    }
                    else if (val < 10)
                    {
                        bonuslist.GetComponent<CDailyGiftItem>().gem2.gameObject.SetActive(true);
                    }
                    else
                    {
                        bonuslist.GetComponent<CDailyGiftItem>().gem3.gameObject.SetActive(true);
                    }
                }


                Debug.Log(string.Empty + Name.BonusID);
                // Items are numbered from 1 while i starts at 0, so a BonusID of "3" matches the
                // third item (i = 2). The comparison is a plain string match.
                if ((i + 1).ToString().Equals(Name.BonusID))
                {
                    bonuslist.GetComponent<CDailyGiftItem>().LockedPanel.gameObject.SetActive(true);
                }
                else
                    bonuslist.GetComponent<CDailyGiftItem>().LockedPanel.gameObject.SetActive(false);
            }
            i++;
        }
        // Sets the countdown's visibility on opening; OnGameUpdate keeps it in step afterwards.
        if (DateTime.Compare(CurrentLocalTime_BonusEnd, DateTime.UtcNow) > 0)
        {
            TimeRemaining.gameObject.SetActive(true);
        }
        else
        {
            TimeRemaining.gameObject.SetActive(false);
        }


    }


    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        // While the cooldown runs, both buttons are disabled and their labels are faded to alpha
        // 0.1. The countdown text is rebuilt each tick from localized pieces.
        if (DateTime.Compare(CurrentLocalTime_BonusEnd, DateTime.UtcNow) > 0)
        {
            TimeSpan NextTime = CurrentLocalTime_BonusEnd.Subtract(DateTime.UtcNow);
            NextLocalTime_BonusEnd = NextTime;
            m_CollectButton.interactable = false;
            m_WatchAdButton.interactable = false;
            collectText = m_CollectText.color;
            watchAdText = m_WatchAdText.color;
            watchAdText.a = 0.1f;
            collectText.a = 0.1f;
            m_WatchAdText.color = watchAdText;
            m_CollectText.color = collectText;
            TimeRemaining.text = I2.Loc.ScriptLocalization.NextBonusText + I2.Loc.ScriptLocalization.colonText + " " + NextLocalTime_BonusEnd.Hours + " " +
             I2.Loc.ScriptLocalization.hrsText + " " + NextLocalTime_BonusEnd.Minutes + " " + I2.Loc.ScriptLocalization.minsText + " " +
              NextLocalTime_BonusEnd.Seconds + " " + I2.Loc.ScriptLocalization.secsText;

            TimeRemaining.gameObject.SetActive(true);
        }
        else
        {
            // Once the cooldown is over, the buttons are enabled again, the faded label alpha is
            // raised back up, and the countdown is cleared and hidden.
            m_CollectButton.interactable = true;
            m_WatchAdButton.interactable = true;
            collectText = m_CollectText.color;
            watchAdText = m_WatchAdText.color;
            watchAdText.a = 255;
            collectText.a = 255;
            m_WatchAdText.color = watchAdText;
            m_CollectText.color = collectText;
            TimeRemaining.text = string.Empty;
            TimeRemaining.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Grants the current bonus, advances HRBonusID, stamps the claim time, saves both the bonus
    /// state and the player profile, then returns to the main menu. BonusAmount goes through
    /// int.Parse, which throws on non-integer text.
    /// </summary>
    public void collectBonus()
    {
        Debug.Log("collectBonus Click");

        CHourlyBonus Name = CGameFSM.Instance.DataManager.bonusdata.ListOfHourlyBonus[HourlyBonusData.HRBonusID];
        if (Name != null)
        {
            // Types match the icons chosen in Init. A type outside "0", "1" and "2" grants nothing
            // but still advances the ladder and restarts the cooldown.
            switch (Name.BonusType)
            {
                case ("0"):
                    {
                        SwrveComponent.Instance.SDK.CurrencyGiven("Coins", int.Parse(Name.BonusAmount));
                        CGameFSM.Instance.DataManager.m_userProfile.setUserCurrency(int.Parse(Name.BonusAmount));
                        break;
                    }
                case ("1"):
                    {
                        CGameFSM.Instance.DataManager.m_userProfile.setUserRerolls(int.Parse(Name.BonusAmount));
                        SwrveComponent.Instance.SDK.CurrencyGiven("ReRolls", int.Parse(Name.BonusAmount));
                        break;
                    }
                case ("2"):
                    {
                        CGameFSM.Instance.DataManager.m_userProfile.setUserGems(int.Parse(Name.BonusAmount));
                        SwrveComponent.Instance.SDK.CurrencyGiven("Gems", int.Parse(Name.BonusAmount));
                        break;
                    }

            }


            // HRBonusID may now equal the list count; the next Init wraps it to 0.
            HourlyBonusData.HRBonusID++;
            // Written in the current culture's format, which Init parses back with TryParse; the
            // cooldown restarts from this moment.
            HourlyBonusData.LastDeviceTime = DateTime.UtcNow.ToString();
            HourlyBonusData.LastHRBonusGivenTime = ObscuredPrefs.GetString("HourlyBonusTime");
            SerializedSave.Save(m_hourlyBonusData, HourlyBonusData);
            SerializedSave.Save("PlayerProfile", CGameFSM.Instance.DataManager.m_userProfile);
            CGameFSM.Instance.DataManager.CheckForHourlyBonus();

        }
        else
        {
            Debug.Log("Hourly Bonus Object is NULL");
        }
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
        // The page closes whether or not the current entry was null.
        CGameFSM.Instance.ChangeToMainMenu();
    }

    /// <summary>
    /// Performs the same grant as collectBonus, and also uploads the profile and stores the reward
    /// type and amount in ObscuredPrefs before asking DataManager to show an ad. It then stamps the
    /// claim time, advances HRBonusID, saves the bonus state and returns to the main menu.
    /// </summary>
    public void OnClickWatchAd()
    {

        CHourlyBonus Name = CGameFSM.Instance.DataManager.bonusdata.ListOfHourlyBonus[HourlyBonusData.HRBonusID];
        if (Name != null)
        {
            if (HourlyBonusData.HRBonusID >= CGameFSM.Instance.DataManager.bonusdata.ListOfHourlyBonus.Count)
            {
                HourlyBonusData.HRBonusID = 0;
            }
            switch (Name.BonusType)
            {
                case ("0"):
                    {
                        SwrveComponent.Instance.SDK.CurrencyGiven("Coins", int.Parse(Name.BonusAmount));
                        CGameFSM.Instance.DataManager.m_userProfile.setUserCurrency(int.Parse(Name.BonusAmount));
                        break;
                    }
                case ("1"):
                    {
                        CGameFSM.Instance.DataManager.m_userProfile.setUserRerolls(int.Parse(Name.BonusAmount));
                        SwrveComponent.Instance.SDK.CurrencyGiven("ReRolls", int.Parse(Name.BonusAmount));
                        break;
                    }
                case ("2"):
                    {
                        CGameFSM.Instance.DataManager.m_userProfile.setUserGems(int.Parse(Name.BonusAmount));
                        SwrveComponent.Instance.SDK.CurrencyGiven("Gems", int.Parse(Name.BonusAmount));
                        break;
                    }

            }

            SerializedSave.Save("PlayerProfile", CGameFSM.Instance.DataManager.m_userProfile);
            CGameFSM.Instance.DataManager.UploadUserProfile();

            // RewardType is set for coins (1), rerolls (2) and gems (3).
            if (Name.BonusType.Equals("0"))
            {
                ObscuredPrefs.SetInt("RewardType", 1);
            }
            else if (Name.BonusType.Equals("1"))
            {
                ObscuredPrefs.SetInt("RewardType", 2);
            }
            else if (Name.BonusType.Equals("2"))
            {
                ObscuredPrefs.SetInt("RewardType", 3);
            }
            ObscuredPrefs.SetInt("RewardAmount", int.Parse(Name.BonusAmount));
            CGameFSM.Instance.DataManager.displayAd("ludo_double_reward");
            HourlyBonusData.LastDeviceTime = DateTime.UtcNow.ToString();
            HourlyBonusData.LastHRBonusGivenTime = ObscuredPrefs.GetString("HourlyBonusTime");
            // Advanced before the save, so the stored state points at the next bonus.
            HourlyBonusData.HRBonusID++;
            SerializedSave.Save(m_hourlyBonusData, HourlyBonusData);
            CGameFSM.Instance.DataManager.CheckForHourlyBonus();
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
            CGameFSM.Instance.ChangeToMainMenu();

            CGameFSM.Instance.DataManager.LogSwrveAction("action.hourly_bonus.watch_ad_click");
        }
        else
        {
            Debug.Log("Hourly Bonus Object is NULL");
        }
    }

    /// <summary>
    /// DestroyImmediate removes the items at once rather than at the end of the frame, and clearing
    /// the list lets the next Init start empty.
    /// </summary>
    public override void DeInit()
    {
        base.DeInit();
        foreach (GameObject go in m_AllBonus)
        {
            GameObject destObj = go;
            DestroyImmediate(destObj);
        }
        m_AllBonus.Clear();
    }

    /// <summary>
    /// Leaves without claiming. It logs the back action with level sent as m_Level + 1, the coin
    /// count as context, and this page as tier1.
    /// </summary>
    public void CloseDBPage()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
        CGameFSM.Instance.ChangeToMainMenu();

        Dictionary<string, object> newParams = new Dictionary<string, object>();
        newParams.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level+1);
        newParams.Add("context",CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
        newParams.Add("tier1", "hourlybonuspage");
        CGameFSM.Instance.DataManager.LogSwrveAction("action.back_to_main_menu",newParams);
    }
}
