/*
 * Shows a not-enough-coins popup. Init picks one of two panels: the watch-ad panel only when more
 * than WatchAdHours have passed between the stored times in ObscuredPrefs and a rewarded ad is
 * ready. Otherwise the panel without the ad is shown. Buy opens the coin store, and Close returns
 * to the menu of the current mode.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

/// <summary>
/// CNotSufficientCoin
/// - for not able to payout coin, this page will appear
/// </summary>
public class CNotSufficientCoinPage : RI_UIPage
{
    public GameObject watchAdPanel;
    public GameObject withoutAdPanel;

    public override void Init()
    {
        base.Init();

        if (ObscuredPrefs.HasKey("StorageTime"))
        {
            // Without a StorageTime value there is nothing to compare against, so the else branch
            // shows the panel without the ad.
            DateTime DateNow = DateTime.Parse(ObscuredPrefs.GetString("StorageTime"));

            if (!ObscuredPrefs.HasKey("LastWatchAdTime"))
            {
                // First use seeds the last-watch time exactly WatchAdHours before StorageTime.
                // Example: WatchAdHours 4 and StorageTime 12:00 store 08:00; the gap is 4 hours,
                // and 4 > 4 is false, so no ad is offered yet.
                ObscuredPrefs.SetString("LastWatchAdTime", DateNow.AddHours(-CGameFSM.Instance.DataManager.AdspotData.WatchAdHours).ToString());
            }

            DateTime DateThen = DateTime.Parse(ObscuredPrefs.GetString("LastWatchAdTime", ObscuredPrefs.GetString("StorageTime")));
            double CompareHours = DateNow.Subtract(DateThen).TotalHours;

            // Strict comparison: the gap must exceed the limit, not merely reach it.
            if (CompareHours > CGameFSM.Instance.DataManager.AdspotData.WatchAdHours)
            {
                if (CGameFSM.Instance.DataManager.checkForRewardedAd("ludo_double_reward"))
                {
                    Debug.Log("Watch Ad Available");

                    watchAdPanel.SetActive(true);
                    withoutAdPanel.SetActive(false);
                }
                else
                {
                    Debug.Log("Watch Ad Available But Ad Not available");
                    withoutAdPanel.SetActive(true);
                    watchAdPanel.SetActive(false);
                }
            }
            else
            {
                Debug.Log("Watch Ad Not available");
                withoutAdPanel.SetActive(true);
                watchAdPanel.SetActive(false);
            }
        }
        else
        {
            Debug.Log("Watch Ad Not available");
            withoutAdPanel.SetActive(true);
            watchAdPanel.SetActive(false);
        }
    }

    public override void DeInit()
    {
        base.DeInit();

    }

    public void OnBuyClick()
    {
       
        CGameFSM.Instance.ChangeToMoreCoinsMenu();
    }

    public void OnClosePanel()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.NOT_SUFFICIENT_COIN_Page);
        // Only multiplayer and play-with-friend modes change state here; in other modes the popup
        // is just hidden.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER)
        {
            CGameFSM.Instance.ChangeToMultiPlayerMenu();
        }
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
        {
            CGameFSM.Instance.ChangeToPlayWithFriend();
        }
    }
}
