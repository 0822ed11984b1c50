/*
 * Runs the pause / settings page: it shows and toggles the music and sound-effect switches and
 * handles leaving the page. When GameSettings.pauseGame is set, the exit buttons clear the pause
 * and hide the overlay pages. Otherwise the page leaves through CGameFSM. The toggles write to the
 * sound manager, and Init and ChangeValue read the handle states back from PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each On/Off handle pair is kept with exactly one object active, showing the current switch
/// state.
/// </summary>
public class CPauseMenuPage : RI_UIPage {
    public GameObject m_Onhandle;
    public GameObject m_Offhandle;

    public GameObject m_SFXOnhandle;
    public GameObject m_SFXOffhandle;

    /// <summary>
    /// Only does something while the game is paused: it resumes the game, plays the exit animation,
    /// then hides the pause page after the exit delay.
    /// </summary>
    public void OnInformationClick() {
        if (GameSettings.pauseGame) {
            GameSettings.pauseGame = false;
            this.PlayExitAnimation();
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
            LeanTween.delayedCall(this.m_DelayExitTime, () => {
                RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_PAGE);
            });
        }
    }

    /// <summary>
    /// While paused, it swaps the pause overlay for the rule page, which stays as an overlay. When
    /// not paused, it changes the whole screen to the rule menu.
    /// </summary>
    public void OnRuleClick() {
        if (GameSettings.pauseGame) {
            this.PlayExitAnimation();
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
            LeanTween.delayedCall(this.m_DelayExitTime, () => {
                RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_PAGE);
                RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.RULEMENU_PAGE);
            });

        } else {
            this.PlayExitAnimation();
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
            LeanTween.delayedCall(this.m_DelayExitTime, () => {
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                CGameFSM.Instance.ChangeToRuleMenu();
            });

        }
    }
    protected override void EntryAnimationOver() {
        base.EntryAnimationOver();

    }

    protected override void ExitAnimationOver() {
        base.ExitAnimationOver();
    }

    public override void PlayEntryAnimation() {
        base.PlayEntryAnimation();
    }

    public override void PlayExitAnimation() {
        base.PlayExitAnimation();
    }

    /// <summary>
    /// A missing MusicOn or SfxSoundOn key counts as on, because of the default value of 1.
    /// </summary>
    public override void Init() {
        base.Init();

        if (PlayerPrefs.GetInt("MusicOn", 1) == 1) {
            m_Onhandle.SetActive(true);
            m_Offhandle.SetActive(false);
        } else {
            m_Offhandle.SetActive(true);
            m_Onhandle.SetActive(false);
        }

        if (PlayerPrefs.GetInt("SfxSoundOn", 1) == 1) {
            m_SFXOnhandle.SetActive(true);
            m_SFXOffhandle.SetActive(false);
        } else {
            m_SFXOnhandle.SetActive(false);
            m_SFXOffhandle.SetActive(true);
        }
    }

    /// <summary>
    /// Runs the same PlayerPrefs sync as Init, but first turns off the page animator.
    /// </summary>
    public void ChangeValue() {
        m_PageAnimator.enabled = false;
        if (PlayerPrefs.GetInt("MusicOn", 1) == 1) {
            m_Onhandle.SetActive(true);
            m_Offhandle.SetActive(false);
        } else {
            m_Offhandle.SetActive(true);
            m_Onhandle.SetActive(false);
        }

        if (PlayerPrefs.GetInt("SfxSoundOn", 1) == 1) {
            m_SFXOnhandle.SetActive(true);
            m_SFXOffhandle.SetActive(false);
        } else {
            m_SFXOnhandle.SetActive(false);
            m_SFXOffhandle.SetActive(true);
        }
    }

    /// <summary>
    /// Toggles sound effects on the sound manager. The button sound is played only on the path that
    /// turns them on.
    /// </summary>
    public void OnSFXClick() {
        Debug.Log("OnSFXClick " + CGameSoundManager.s_SoundManager.m_PlaySound);
        if (CGameSoundManager.s_SoundManager.m_PlaySound) {
            CGameSoundManager.s_SoundManager.m_PlaySound = false;
            this.m_SFXOnhandle.SetActive(false);
            this.m_SFXOffhandle.SetActive(true);
        } else {
            CGameSoundManager.s_SoundManager.m_PlaySound = true;
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
            this.m_SFXOnhandle.SetActive(true);
            this.m_SFXOffhandle.SetActive(false);
        }
    }

    /// <summary>
    /// Toggles background music: turning it off stops the music, and turning it on plays the click
    /// sound and restarts the music.
    /// </summary>
    public void OnMusicClick() {
        Debug.Log("OnMusicClick " + CGameSoundManager.s_SoundManager.m_PlayMusic);
        if (CGameSoundManager.s_SoundManager.m_PlayMusic) {
            CGameSoundManager.s_SoundManager.m_PlayMusic = false;
            CGameSoundManager.s_SoundManager.StopBackgroundMusic();
            this.m_Offhandle.SetActive(true);
            this.m_Onhandle.SetActive(false);
        } else {
            CGameSoundManager.s_SoundManager.m_PlayMusic = true;
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
            CGameSoundManager.s_SoundManager.PlayBackgroundMusic();
            this.m_Onhandle.SetActive(true);
            this.m_Offhandle.SetActive(false);
        }
    }

    /// <summary>
    /// While paused, it resumes and hides both the pause and rule pages after the exit delay.
    /// Otherwise it logs a back action tagged "Settings" and returns to the main menu.
    /// </summary>
    public void OnBackClick() {
        if (GameSettings.pauseGame) {
            GameSettings.pauseGame = false;
            this.PlayExitAnimation();
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
            LeanTween.delayedCall(this.m_DelayExitTime, () => {
                RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_PAGE);
                RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.RULEMENU_PAGE);
            });
        } else {
            this.PlayExitAnimation();
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
            LeanTween.delayedCall(this.m_DelayExitTime, () => {
                Dictionary<string, object> serverAttributes = new Dictionary<string, object>();
                serverAttributes.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                serverAttributes.Add("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                serverAttributes.Add("tier1", "Settings");
                CGameFSM.Instance.DataManager.LogSwrveAction("action.back_to_main_menu", serverAttributes);
                CGameFSM.Instance.ChangeToMainMenu();
            });
        }
    }
}
