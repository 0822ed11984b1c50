/*
 * Plays a startup sequence on the splash page: the disclaimer image, then the logo image with the
 * splash sound, then the splash image, and finally a move to the main menu. GameUpdate adds frame
 * time to Timer and compares it with three cumulative thresholds: DisclaimerTime, that plus
 * LanmenoLogoTime, and that sum plus SplashTime. The two show flags make each step fire once and
 * in order.
 */
using UnityEngine;

public class CSplashState : CGameState
{
    /// <summary>
    /// Stays true until the main menu change is made; after that GameUpdate does nothing more.
    /// </summary>
    bool m_showSplashpage;

    float Timer;
    /// <summary>
    /// Seconds the splash image stays up after the logo step ends.
    /// </summary>
    float SplashTime=2.5f;

   float DisclaimerTime;
   float LanmenoLogoTime;

    public ELNONEX.CSplashPage splashPage;

    bool m_showDisclaimerImage;
    bool m_showLogoImage;

    #region Constructors
    public CSplashState() { }
    #endregion
    #region Virtual Functions
    public override void Init()
    {
        base.Init();

        Debug.Log("Init Added");
    }

    public override void Initialize()
    {

        base.Initialize();


        Debug.Log("Added");
        m_stateEvent = CGameState.StateEvents.SPLASH;

    }

    public override void OnEnter()
    {
        base.OnEnter();
        
        UIManager.ShowPage(RI_UIPage.EUIPageId.SPLASH_PAGE);

        m_showSplashpage = true;

        m_showDisclaimerImage = true;
        m_showLogoImage = false;

        // Fetched on entry. GameUpdate skips every step while it is null.
        splashPage = (ELNONEX.CSplashPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.SPLASH_PAGE);

        splashPage.m_DisclaimerImage.gameObject.SetActive(true);
    }

    public override void OnExit()
    {
        base.OnExit();

       

        UIManager.HidePage(RI_UIPage.EUIPageId.SPLASH_PAGE);

    }

    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);


        if (m_showSplashpage)
        {
            Timer += a_fDeltaTime;

           

            // Step one: once the disclaimer time has passed, swap the disclaimer for the logo and
            // play the sound. m_showDisclaimerImage limits this to once.
            if (Timer >= DisclaimerTime)
            {
                if (splashPage != null)
                {
                    if (m_showDisclaimerImage)
                    {
                        m_showDisclaimerImage = false;
                        m_showLogoImage = true;

                        splashPage.m_DisclaimerImage.gameObject.SetActive(false);
                        splashPage.m_LanmenoLogoImage.gameObject.SetActive(true);

                        CGameFSM.Instance.m_SoundManager.PlaySound (SoundType.SPLASH_SCREEN, 1f, 1f);
                     }
                }
            }

            // Step two runs only after step one, while the logo is still showing. Example: with
            // DisclaimerTime 1 and LanmenoLogoTime 1, the logo appears at 1 s, the splash image at
            // 2 s and the menu at 4.5 s.
            if (Timer >= (DisclaimerTime + LanmenoLogoTime))
            {
                if (m_showDisclaimerImage == false && m_showLogoImage == true )
                {
                    if (splashPage != null)
                    {
                        m_showLogoImage = false;
                      
                        splashPage.m_LanmenoLogoImage.gameObject.SetActive(false);
                        splashPage.m_splashImage.gameObject.SetActive(true);
                    }
                }
            }

            if (Timer >= (DisclaimerTime + LanmenoLogoTime + SplashTime))
            {
               
                // Both flags are false only after steps one and two have run. The analytics action
                // below is logged only when a user profile exists.
                if (m_showDisclaimerImage == false && m_showLogoImage == false)
                {
                    if (splashPage != null)
                    {
                        m_showSplashpage = false;

                        if (CGameFSM.Instance.DataManager.m_userProfile != null)
                        {
                            System.Collections.Generic.Dictionary<string, object> hashtable;

                            hashtable = new System.Collections.Generic.Dictionary<string, object>();
                            hashtable.Add ("level", (CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1));
                            hashtable.Add ("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                            hashtable.Add ("tier1", "splash");
                            CGameFSM.Instance.DataManager.LogSwrveAction ("action.back_to_main_menu", hashtable);
                        }

                        GameFSM.ChangeToMainMenu();
                    }
                }
            }
        }
    }
    #endregion
}
