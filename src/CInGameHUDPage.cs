/*
 * Drives the in-game overlay. Init chooses which controls appear for the current game mode and for
 * replay of loaded match data, and OnGameUpdate keeps the move counter and remove-player button
 * current. GameSettings.m_PlayModeOn steps the replay: when true, the play and next-move buttons
 * are shown and each next-move click fires one RollDice. OnPlayClick switches to automatic play.
 * The pause, back and remove-player clicks set GameSettings.pauseGame and open the matching page
 * through RI_UIManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class CInGameHUDPage : RI_UIPage
{

    public Text m_playerCountText;
    public Text m_PlayPauseText;
    public Text m_MoveText;
    public GameObject syncObj;
    public GameObject previewGameObj;
    public GameObject playObj;
    public GameObject pauseObj;
    public GameObject nextMoveObj;

    public GameObject m_RemoveLocalPlayer;

    // Use this for initialization
    public override void Init()
    {
        base.Init();
        // The sync control is shown only when running in the Windows or macOS editor.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            syncObj.SetActive(true);
        }

        // The remove-player button needs local play with more than two players left and m_remove
        // set; if m_remove is false with more than two players, the button keeps whatever state it
        // had.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
        {
            if (CGameFSM.Instance.playersRemainingCount > 2)
            {
                if (CGameFSM.Instance.InGameFSM.m_gameplayState.m_remove)
                {
                    m_RemoveLocalPlayer.SetActive(true);
                }
            }
            else
            {
                m_RemoveLocalPlayer.SetActive(false);
            }
        }
        else
        {
            m_RemoveLocalPlayer.SetActive(false);
        }
        // Replay of loaded match data starts in stepping mode, with the play and next-move
        // controls shown.
        if (GameSettings.fromLoadData == true)
        {
            previewGameObj.SetActive(true);
            pauseObj.SetActive(false);
            playObj.SetActive(true);
            m_PlayPauseText.text = "Play";
            nextMoveObj.SetActive(true);
        }
        else
        {
            previewGameObj.SetActive(false);
        }


        // This runs after the replay branch, so pauseObj ends up shown in every mode except
        // multiplayer, play-with-friend and tournament.
        pauseObj.SetActive(true);
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER ||
            CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
        {
            pauseObj.SetActive(false);
        }
    }

    public void OnPauseClick()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
        GameSettings.pauseGame = true;
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.PAUSE_PAGE);
    }
    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        if (GameSettings.fromLoadData == true)
        {
            // Shows, for example, "Moves:12/40" from the current move and the loaded match's
            // total.
            m_MoveText.text = "Moves:" + GameSettings.CurrentMove + "/" + GameSettings.LoadedMatchData.totalMoves;
        }
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
        {
            if (CGameFSM.Instance.playersRemainingCount > 2)
            {
                if (CGameFSM.Instance.InGameFSM.m_gameplayState.m_remove)
                {
                    m_RemoveLocalPlayer.SetActive(true);
                }
            }
            else
            {
                m_RemoveLocalPlayer.SetActive(false);
            }
        }
        else
        {
            m_RemoveLocalPlayer.SetActive(false);
        }
    }

    public void OnBackClick()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
        GameSettings.pauseGame = true;
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.EXITSCREENPAGE_PAGE);
    }


    /// <summary>
    /// Moves each pawn forward by the gap between its new and current tile index, with sync set.
    /// For example, current 5 and new 9 moves 4 tiles, while a zero or negative gap leaves the pawn
    /// in place. The turn is then handed back through CurrentTurn.
    /// </summary>
    public void setAllPawn()
    {
        foreach (CPlayer player in CGameFSM.Instance.InGameFSM.m_lstOfPlayers)
        {
            foreach (CPawn pawn in player.m_lstOfPawn)
            {
                int diceRoll = pawn.m_NewCurrentTileIndex - pawn.currentTileIndex;
                if(diceRoll > 0 )
                {
                    pawn.sync = true;
                    pawn.MovePawn(diceRoll);
                }
            }
        }
        CGameFSM.Instance.InGameFSM.TransitionTo(CInGameState.StateEvents.CurrentTurn);
    }

    public void OnPlayClick()
    {
        if (GameSettings.fromLoadData == true)
        {
            // When stepping, a click starts automatic play by firing RollDice and hides next-move;
            // when playing, a click returns to stepping without firing anything.
            if (GameSettings.m_PlayModeOn == true)
            {
                GameSettings.m_PlayModeOn = false;
                m_PlayPauseText.text = "Pause";
                CGameFSM.Instance.InGameFSM.TransitionTo(CInGameState.StateEvents.RollDice);
                pauseObj.SetActive(true);
                playObj.SetActive(false);
                nextMoveObj.SetActive(false);
            }
            else
            {
                GameSettings.m_PlayModeOn = true;
                m_PlayPauseText.text = "Play";
                pauseObj.SetActive(false);
                playObj.SetActive(true);
                nextMoveObj.SetActive(true);
            }
        }
    }

    public void OnNextMoveClick()
    {
        if (GameSettings.fromLoadData == true)
        {
            // In automatic play the click does nothing.
            if (GameSettings.m_PlayModeOn == true )
            {
                CGameFSM.Instance.InGameFSM.TransitionTo(CInGameState.StateEvents.RollDice);
            }
        }
    }

    public void OnRemovePlayerClick()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
        // Follows the same more-than-two rule as the button's visibility; otherwise only the click
        // sound plays.
        if (CGameFSM.Instance.playersRemainingCount > 2)
        {
            GameSettings.pauseGame = true;
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER);
        }
    }

}
