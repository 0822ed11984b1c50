/*
 * Drives one coloured quarter of the Ludo board: its sprites, the tile rows that CLudoBoard links
 * at startup, and the turn indicator for the player seated there. SetBoardSideColor picks sprites
 * for a colour and records that colour in m_color. ShowCurretnPlayerTurnData moves the player's
 * dice onto this side and starts a blink that Update toggles every 0.4 seconds, until
 * HideCurretnPlayerTurnData or resetSide stops it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CLudoBoardSide : MonoBehaviour {
    public CLudoBoard m_mainBoard;
    public Color m_MainColor;
    public Color m_Blinkcolor;
    public SpriteRenderer MainRenderer, BlinkRenderer, BGRenderer, Arrow;
    public List<GameObject> m_lstOfPawn;
    public List<GameObject> m_lstOfHomeObject; 
    public Transform m_DicePos;
    public List<Transform> m_lstOfDicePos;
    public Transform m_PlayerPawnPos;
    public GameObject m_playerTurnArrow;
    public GameObject m_DiceHolder;

    public GameObject[] lifeDot=new GameObject[5];

    //dice images
    public GameObject mainBgDicePicHolder;
    public GameObject blackBgDicePicHolder;
    public GameObject outlineDicePicHolder;
    public GameObject blackBgAvatarPicHolder;

    public CPlayer m_player;
    public CPlayer.PawnColor m_color;
    public GameSettings.PositionStatus m_BoardPosition;
    public SpriteRenderer PawnRoundRenderer;
    /// <summary>
    /// m_showblink turns the blink on. m_Animateblink is the phase, and it shows BlinkRenderer when
    /// true. Timer counts seconds within the current phase.
    /// </summary>
    private bool m_showblink;
    private bool m_Animateblink;
    private float Timer;

    public Transform m_CenterPosition, m_EndPosition;
    public Transform m_MessageParent;
    public Text m_ChatText;
    public List<CTile> m_HomeTiles;
    public List<CTile> m_LeftRowTiles;
    public List<CTile> m_MiddleRowTiles;
    public List<CTile> m_RightRowTiles;
    

    /// <summary>
    /// CLudoBoard.Start uses these neighbour sides to join this side's row ends to theirs.
    /// </summary>
    public CLudoBoardSide m_NextSide;
    public CLudoBoardSide m_PrevSide;

    public void SetBoardSideColor(CPlayer.PawnColor a_color)
    {
        float _divider = 255f;
        Color _red = new Color(255 / _divider, 0 / _divider, 0 / _divider);
        Color _yellow = new Color(122 / _divider, 242 / _divider, 1 / _divider);
        Color _orange = new Color(255 / _divider, 204 / _divider, 0 / _divider);
        Color _green = new Color(0 / _divider, 153 / _divider, 255 / _divider);
        Color _maroon = new Color(165 / _divider, 0 / _divider, 0 / _divider);


        Color _green2 = new Color(24 / _divider, 171 / _divider, 25 / _divider);
        Color _yellow2 = new Color(203 / _divider, 145 / _divider, 0 / _divider);
        Color _blue2 = new Color(35 / _divider, 36 / _divider, 197 / _divider);
        switch (a_color)
        {
            case CPlayer.PawnColor.Red:
                break;
            case CPlayer.PawnColor.Yellow:
                break;
            case CPlayer.PawnColor.green:
                break;
            case CPlayer.PawnColor.blue:
                break;
        }
        // Sprites are looked up for board id 0, then the colour is stored.
        SetBoardSideImage(0, a_color);
        m_color = a_color;
    }
    /// <summary>
    /// Scans every boardImages entry. When several match, the last one wins; when none match, the
    /// renderers keep their current sprites. A missing blink or arrow sprite leaves that renderer
    /// unchanged.
    /// </summary>
    public void SetBoardSideImage(int boardid, CPlayer.PawnColor a_color)
    {
        foreach (boardImages _images in m_mainBoard.m_lstOfBoardsImages)
        {
            if (_images.boardID == boardid && _images.colorType == a_color)
            {
                MainRenderer.sprite = _images.m_sprite;
                if (_images.m_blinkSprite != null)
                {
                    BlinkRenderer.sprite = _images.m_blinkSprite;
                }
                if (Arrow != null && _images.m_Arrow != null)
                {
                    Arrow.sprite = _images.m_Arrow;
                }
            }
        }

    }
    public void resetSide()
    {
        // Clears the blink state and timer as well as hiding the arrow. HideCurretnPlayerTurnData,
        // by contrast, leaves Timer and m_Animateblink as they were.
        m_showblink = false;
        m_Animateblink = false;
        Timer = 0f;
        m_playerTurnArrow.SetActive(false);
    }
    public void ShowCurretnPlayerTurnData()
    {
        m_playerTurnArrow.SetActive(true);
        // Double-dice mode parents both dice to the two slots in m_lstOfDicePos at scale 0.6.
        // Otherwise the single die sits at m_DicePos at scale 1.2 in x and y. Zeroing
        // localPosition after reparenting centres each die on its slot.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.DOUBLE_DICE)
        {
            m_player.m_lstOfdice[0].gameObject.transform.parent = m_lstOfDicePos[0];
            m_player.m_lstOfdice[0].gameObject.transform.localPosition = Vector3.zero;
            m_player.m_lstOfdice[0].gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            m_player.m_lstOfdice[1].gameObject.transform.parent = m_lstOfDicePos[1];
            m_player.m_lstOfdice[1].gameObject.transform.localPosition = Vector3.zero;
            m_player.m_lstOfdice[1].gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);

        }
        else if (m_player != null)
        {
            m_player.m_lstOfdice[0].gameObject.transform.parent = m_DicePos;
            m_player.m_lstOfdice[0].gameObject.transform.localPosition = Vector3.zero;
            m_player.m_lstOfdice[0].gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
        }
        BlinkRenderer.gameObject.SetActive(true);
         
        Timer = 0;
        // Timer restarts at zero, but the phase keeps its old value, so the first blink lasts a
        // full 0.4 seconds in whichever phase it was left.
        m_showblink = true;
    }
    public void HideCurretnPlayerTurnData()
    {
        if(m_playerTurnArrow!=null)
        {
            m_playerTurnArrow.SetActive(false);
        }
        
        BlinkRenderer.gameObject.SetActive(false);
        m_showblink = false;
    }

    public void AssignPawnColor()
    {
        
    }
    void Update() {
        // While paused, the early return also stops Timer, so the blink resumes mid-phase after
        // the pause.
        if (GameSettings.pauseGame)
        {
            m_playerTurnArrow.GetComponent<Animator>().enabled = false;
            return;
        }
        else {
            if(!m_playerTurnArrow.GetComponent<Animator>().enabled)
                m_playerTurnArrow.GetComponent<Animator>().enabled = true;
        }
        if (m_showblink)
        {
            Timer += Time.deltaTime;
            // Each phase ends once Timer reaches 0.4 seconds, then the phase flips and Timer
            // resets, giving a 0.8-second cycle of 0.4 s shown and 0.4 s hidden. Because Timer
            // resets to zero rather than subtracting 0.4, a long frame such as 0.5 s does not
            // shorten the next phase.
            if (m_Animateblink)
            {
                if (Timer >= 0.4f)
                {

                    m_Animateblink = false;
                    Timer = 0.0f;
                }
                BlinkRenderer.gameObject.SetActive(true);
            }
            else
            {
                if (Timer >= 0.4f)
                {
              
                    m_Animateblink = true;
                    Timer = 0.0f;
                }
                BlinkRenderer.gameObject.SetActive(false);
            }
        }
    }
  
}
