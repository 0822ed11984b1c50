/*
 * Wires the Ludo board's tiles into a walkable path at startup and switches the board between a
 * normal and an animated look. Start visits each CLudoBoardSide and sets NextTile, PrevTile and
 * TurnTile on its home, left, middle and right rows. It links the ends of each side to its
 * neighbour sides, so the outer track runs on from side to side. Update freezes the board Animator
 * while GameSettings.pauseGame is set. CLudoBoardSide reads the boardImages records to pick
 * sprites by board id and pawn colour.
 */
using UnityEngine;
using System.Collections.Generic;

public class CLudoBoard : MonoBehaviour
{

    public List<CLudoBoardSide> m_LudoBoardSide;
    public List<boardImages> m_lstOfBoardsImages;
    public Animator m_Animator;
    public string m_AnimationName, m_ExitAnimationName;
    public Material m_AnimationMat;
    public Material m_NormalMat;
    /// <summary>
    /// These objects are shown only while the animation materials are in use;
    /// ChangeToNormalMaterials hides them again.
    /// </summary>
    public List<GameObject> m_LayerObject;
    public List<SpriteRenderer> m_Sprites;
    public List<SpriteRenderer> m_BlinkObject;
    public GameObject m_LBDicePawnColor, m_LTDicePawnColor, m_RTDicePawnColor, m_RBDicePawnColor, m_DiceObject, m_PlayerObject, m_PawnObject;
    public List<CPawnColor> m_lstOfPawnColor;


    /// <summary>
    /// Undoes ChangeToAnimationMaterials by hiding the layer objects and putting m_NormalMat back
    /// on every sprite. Null list entries are skipped, so the lists may hold empty slots.
    /// </summary>
    public void ChangeToNormalMaterials()
    {
        foreach (GameObject go in m_LayerObject)
        {
            if (go != null)
            {
                go.SetActive(false);
            }
        }
        foreach (SpriteRenderer go in m_Sprites)
        {
            if (go != null)
            {
                go.material = m_NormalMat;
            }
        }
    }
    /// <summary>
    /// Shows the layer objects and gives each listed sprite m_AnimationMat. Both methods touch only
    /// these lists, so the caller decides when the look changes.
    /// </summary>
    public void ChangeToAnimationMaterials()
    {
        foreach (GameObject go in m_LayerObject)
        {
            if (go != null)
            {
                go.SetActive(true);
            }
        }
        foreach (SpriteRenderer go in m_Sprites)
        {
            if (go != null)
            {
                go.material = m_AnimationMat;
            }
        }
    }
    void Start()
    {
        for (var i = 0; i < m_LudoBoardSide.Count; i++)
        {
            CLudoBoardSide _obj = m_LudoBoardSide[i];
            // The list is rebuilt from m_HomeTiles on every Start, so any earlier contents are
            // discarded and it mirrors the home tiles in order.
            _obj.m_lstOfHomeObject = new List<GameObject>();
            for (var j = 0; j < _obj.m_HomeTiles.Count; j++)
            {
                CTile _Home = _obj.m_HomeTiles[j];
                _obj.m_lstOfHomeObject.Add(_Home.gameObject);

                // Every home tile leads to left-row index 4, so a pawn moving off a home tile
                // lands on that tile of the same side.
                if (_obj.m_LeftRowTiles != null && _obj.m_LeftRowTiles[4] != null)
                {
                    _Home.NextTile = _obj.m_LeftRowTiles[4].gameObject;
                }

            }

            // The left row is walked from high index to low: NextTile points to j - 1 and PrevTile
            // to j + 1. Index 0 hands over to the next side's right-row index 0, and index 5 steps
            // back to middle-row index 5. Only indices 0 to 5 are linked, so a row longer than six
            // tiles leaves its extra tiles unlinked.
            for (var j = 0; j < _obj.m_LeftRowTiles.Count; j++)
            {
                switch (j)
                {
                    case 0:
                        {
                            _obj.m_LeftRowTiles[j].NextTile = _obj.m_NextSide.m_RightRowTiles[0].gameObject;
                            _obj.m_LeftRowTiles[j].PrevTile = _obj.m_LeftRowTiles[j + 1].gameObject;
                        }
                        break;
                    case 1:
                        {
                            _obj.m_LeftRowTiles[j].NextTile = _obj.m_LeftRowTiles[j - 1].gameObject;
                            _obj.m_LeftRowTiles[j].PrevTile = _obj.m_LeftRowTiles[j + 1].gameObject;
                        }
                        break;
                    case 2:
                        {
                            _obj.m_LeftRowTiles[j].NextTile = _obj.m_LeftRowTiles[j - 1].gameObject;
                            _obj.m_LeftRowTiles[j].PrevTile = _obj.m_LeftRowTiles[j + 1].gameObject;
                        }
                        break;
                    case 3:
                        {
                            _obj.m_LeftRowTiles[j].NextTile = _obj.m_LeftRowTiles[j - 1].gameObject;
                            _obj.m_LeftRowTiles[j].PrevTile = _obj.m_LeftRowTiles[j + 1].gameObject;
                        }
                        break;
                    case 4:
                        {
                            _obj.m_LeftRowTiles[j].NextTile = _obj.m_LeftRowTiles[j - 1].gameObject;
                            _obj.m_LeftRowTiles[j].PrevTile = _obj.m_LeftRowTiles[j + 1].gameObject;
                        }
                        break;
                    case 5:
                        {
                            _obj.m_LeftRowTiles[j].NextTile = _obj.m_LeftRowTiles[j - 1].gameObject;
                            _obj.m_LeftRowTiles[j].PrevTile = _obj.m_MiddleRowTiles[5].gameObject;
                        }
                        break;
                }
            }
            // The middle row also runs from high index to low. Index 5 sits on the outer track:
            // right-row 5 leads into it, and it continues to left-row 5. It also carries TurnTile
            // to middle 4, from which NextTile runs 4, 3, 2, 1, 0. Index 0 then points NextTile at
            // the last middle tile.
            for (var j = 0; j < _obj.m_MiddleRowTiles.Count; j++)
            {
                switch (j)
                {
                    case 0:
                        {
                            _obj.m_MiddleRowTiles[j].NextTile = _obj.m_MiddleRowTiles[_obj.m_MiddleRowTiles.Count - 1].gameObject;
                            _obj.m_MiddleRowTiles[j].PrevTile = _obj.m_MiddleRowTiles[j + 1].gameObject;
                        }
                        break;
                    case 1:
                        {
                            _obj.m_MiddleRowTiles[j].NextTile = _obj.m_MiddleRowTiles[j - 1].gameObject;
                            _obj.m_MiddleRowTiles[j].PrevTile = _obj.m_MiddleRowTiles[j + 1].gameObject;
                        }
                        break;
                    case 2:
                        {
                            _obj.m_MiddleRowTiles[j].NextTile = _obj.m_MiddleRowTiles[j - 1].gameObject;
                            _obj.m_MiddleRowTiles[j].PrevTile = _obj.m_MiddleRowTiles[j + 1].gameObject;

                        }
                        break;
                    case 3:
                        {
                            _obj.m_MiddleRowTiles[j].NextTile = _obj.m_MiddleRowTiles[j - 1].gameObject;
                            _obj.m_MiddleRowTiles[j].PrevTile = _obj.m_MiddleRowTiles[j + 1].gameObject;
                        }
                        break;
                    case 4:
                        {
                            _obj.m_MiddleRowTiles[j].NextTile = _obj.m_MiddleRowTiles[j - 1].gameObject;
                            _obj.m_MiddleRowTiles[j].PrevTile = _obj.m_MiddleRowTiles[j + 1].gameObject;

                        }
                        break;
                    case 5:
                        {
                            _obj.m_MiddleRowTiles[j].TurnTile = _obj.m_MiddleRowTiles[j - 1].gameObject;
                            _obj.m_MiddleRowTiles[j].NextTile = _obj.m_LeftRowTiles[5].gameObject;
                            _obj.m_MiddleRowTiles[j].PrevTile = _obj.m_RightRowTiles[5].gameObject;
                        }
                        break;
                }
            }
            // The right row runs from low index to high: index 0 steps back to the previous side's
            // left-row index 0, and index 5 moves on to middle 5. Traced over one side, the track
            // runs right 0 to 5, then middle 5, then left 5 down to 0, then right 0 of m_NextSide.
            for (var j = 0; j < _obj.m_RightRowTiles.Count; j++)
            {
                switch (j)
                {
                    case 0:
                        {
                            _obj.m_RightRowTiles[j].NextTile = _obj.m_RightRowTiles[j + 1].gameObject;
                            _obj.m_RightRowTiles[j].PrevTile = _obj.m_PrevSide.m_LeftRowTiles[0].gameObject;
                        }
                        break;
                    case 1:
                        {
                            _obj.m_RightRowTiles[j].NextTile = _obj.m_RightRowTiles[j + 1].gameObject;
                            _obj.m_RightRowTiles[j].PrevTile = _obj.m_RightRowTiles[j - 1].gameObject;
                        }
                        break;
                    case 2:
                        {
                            _obj.m_RightRowTiles[j].NextTile = _obj.m_RightRowTiles[j + 1].gameObject;
                            _obj.m_RightRowTiles[j].PrevTile = _obj.m_RightRowTiles[j - 1].gameObject;
                        }
                        break;
                    case 3:
                        {
                            _obj.m_RightRowTiles[j].NextTile = _obj.m_RightRowTiles[j + 1].gameObject;
                            _obj.m_RightRowTiles[j].PrevTile = _obj.m_RightRowTiles[j - 1].gameObject;
                        }
                        break;
                    case 4:
                        {
                            _obj.m_RightRowTiles[j].NextTile = _obj.m_RightRowTiles[j + 1].gameObject;
                            _obj.m_RightRowTiles[j].PrevTile = _obj.m_RightRowTiles[j - 1].gameObject;
                        }
                        break;
                    case 5:
                        {
                            _obj.m_RightRowTiles[j].NextTile = _obj.m_MiddleRowTiles[5].gameObject;
                            _obj.m_RightRowTiles[j].PrevTile = _obj.m_RightRowTiles[j - 1].gameObject;
                        }
                        break;
                }
            }

        }
    }
    /// <summary>
    /// Checked every frame, so the board animation stops as soon as pauseGame is set and resumes on
    /// the first frame after it clears.
    /// </summary>
    void Update()
    {
        if (GameSettings.pauseGame)
        {
            m_Animator.enabled = false;
        }
        else
        {
            m_Animator.enabled = true;
        }
    }
}
/// <summary>
/// Holds one sprite set for a board layout and pawn colour. CLudoBoardSide.SetBoardSideImage picks
/// the entry whose boardID and colorType both match.
/// </summary>
[System.Serializable]
public class boardImages
{
    public int boardID;
    public CPlayer.PawnColor colorType;
    public Sprite m_sprite;
    public Sprite m_blinkSprite;
    public Sprite m_Arrow;
}
