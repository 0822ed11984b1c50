/*
 * Lets the player pick a pawn colour and a two- or four-player game before play starts. Each
 * choice is held three ways at once: a bool flag, a visible tick object, and the static
 * GameSettings value. Init resets all three to red and two players, each click handler changes the
 * selection only when it differs from the current one, and Next or Back leave through the game
 * state machine.
 */
using UnityEngine;
using UnityEngine.UI;

public class CDoubleDiceMenuPage : RI_UIPage
{
    /// <summary>
    /// After Init or any player-count click exactly one of these two flags is true, and each flag's
    /// tick object follows it.
    /// </summary>
    public bool m_TwoPlayer = true;
    public bool m_FourPlayer;

    /// <summary>
    /// Colour flags kept one-hot by Init and the pawn click handlers; they only guard against
    /// reselecting, while the chosen value goes to GameSettings.m_playerColor.
    /// </summary>
    public bool m_RedColor = true;
    public bool m_GreenColor;
    public bool m_YellowColor;
    public bool m_BlueColor;

    public GameObject m_TickRed;
    public GameObject m_TickGreen;
    public GameObject m_TickYellow;
    public GameObject m_TickBlue;

    public GameObject m_TickTwoPlayer;
    public GameObject m_TickFourPlayer;

    /// <summary>
    /// Call as SOON as this Page is instantiated
    /// </summary>
    #region C API

    protected override void OnStart()
    {
		
        base.OnStart();
    }


	#endregion 
		 
    #region ML
    /// <summary>
    /// Every Init resets the choice to red and two players, so a previous visit's selection is kept
    /// neither on the page nor in GameSettings.
    /// </summary>
    public override void Init()
    {
        base.Init();
        m_RedColor = true;
        m_GreenColor = false;
        m_YellowColor = false;
        m_BlueColor = false;
        m_TickRed.SetActive(true);
        m_TickGreen.SetActive(false);
        m_TickYellow.SetActive(false);
        m_TickBlue.SetActive(false);
        m_TwoPlayer = true;
        m_FourPlayer = false;
        m_TickTwoPlayer.SetActive(true);
        m_TickFourPlayer.SetActive(false);
        GameSettings.m_playerColor = CPlayer.PawnColor.Red;
        GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
    }
    #endregion 

            
    #region ButtonCallBacks

        /// <summary>
        /// Enters the in-game state with whatever GameSettings holds; no click sound is played
        /// here.
        /// </summary>
        public void OnNextClick()
        {
        CGameFSM.Instance.ChangeToInGameState();
    }

    public void OnBackClick()
    {
        CGameFSM.Instance.ChangeToMainMenu();
    }

        public void OnRedPawnClick()
        {
        // Clicking the colour already chosen does nothing, not even the sound; the other colour
        // handlers use the same guard.
        if (!m_RedColor)
        {
            //play sound
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);

                m_RedColor = true;
                m_GreenColor = false;
                m_YellowColor = false;
                m_BlueColor = false;
                m_TickRed.SetActive(true);
                m_TickGreen.SetActive(false);
                m_TickYellow.SetActive(false);
                m_TickBlue.SetActive(false);
            GameSettings.m_playerColor = CPlayer.PawnColor.Red;
            }
        }
        public void OnGreenPawnClick()
        {
        if (!m_GreenColor)
        {
            //play sound
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);

            m_RedColor = false;
                m_GreenColor = true;
            m_YellowColor = false;
            m_BlueColor = false;
            m_TickRed.SetActive(false);
                m_TickGreen.SetActive(true);
                m_TickYellow.SetActive(false);
                m_TickBlue.SetActive(false);
            GameSettings.m_playerColor = CPlayer.PawnColor.green;
            }
        }
        public void OnYellowPawnClick()
        {
        if (!m_YellowColor)
        {
            //play sound
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);

            m_RedColor = false;
            m_GreenColor = false;
                m_YellowColor = true;
            m_BlueColor = false;
            m_TickRed.SetActive(false);
            m_TickGreen.SetActive(false);
                m_TickYellow.SetActive(true);
                m_TickBlue.SetActive(false);
            GameSettings.m_playerColor = CPlayer.PawnColor.Yellow;
            }
        }
        public void OnBluePawnClick()
        {
        if (!m_BlueColor)
        {
            //play sound
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);

            m_RedColor = false;
            m_GreenColor = false;
                m_YellowColor = false;
                m_BlueColor = true;
            m_TickRed.SetActive(false);
            m_TickGreen.SetActive(false);
            m_TickYellow.SetActive(false);
            m_TickBlue.SetActive(true);
            GameSettings.m_playerColor = CPlayer.PawnColor.blue;
        }
        }


        public void OnTwoPlayerClick()
        {

        // Same guard as the colour handlers: a repeated click on two players is ignored.
        if (!m_TwoPlayer)
        {
            //play sound
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);

            m_TwoPlayer = true;
                m_FourPlayer = false;
                m_TickTwoPlayer.SetActive(true);
            m_TickFourPlayer.SetActive(false);
            GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
        }
        }

        public void OnFourPlayerClick()
        {
        if (!m_FourPlayer)
        {
            //play sound
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);

            m_TwoPlayer = false;
                m_FourPlayer = true;
                m_TickTwoPlayer.SetActive(false);
                m_TickFourPlayer.SetActive(true);
            GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;
            }
        }

        #endregion
    }
