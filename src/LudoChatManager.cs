/*
 * Shows chat bubbles and emojis at player seats, both for messages the local player sends and for
 * messages that arrive over the network keyed by Photon ID. A word bubble is spawned at a seat's
 * centre point. A coroutine keeps it there for four seconds, then tweens it for half a second and
 * destroys it. An emoji is spawned at one seat's end point and tweened for one second to another
 * seat's end point. OnEmojiEndReach then enables any Animator on it, scales it to 2x and destroys
 * it after two seconds. Awake stores the instance in a static field so other code can reach the
 * manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class LudoChatManager : LORROTEC.CIGGameManager
{
    /// <summary>
    /// Set in Awake. It stays null until an instance wakes, and if several instances wake, the last
    /// one is kept.
    /// </summary>
    public static LudoChatManager S_ChatManager = null;

    /// <summary>
    /// Catalogue that both receive methods use to check message IDs. The emoji paths also take each
    /// entry's sprite and animated prefab from it.
    /// </summary>
    public LudoChat m_LudoChat;
    public LudoChat m_LocalLudoChat;
    /// <summary>
    /// Prefab cloned for every word bubble. The code reads a CWordMessage component from its root.
    /// </summary>
    public GameObject m_WordMessage;
    /// <summary>
    /// Fallback emoji prefab, used when an entry has no animated object. Its CEmojiMessage must
    /// already reference an Image and an Animator.
    /// </summary>
    public GameObject m_EmojiMessage;
    public List<Sprite> m_lstOfSpriteEmojis;

    public static LudoChatManager Instance
    {
        get
        {
            return S_ChatManager;
        }
    }


     void Awake()
    {
        S_ChatManager = this;
       
    }
    

    /// <summary>
    /// senderID is a Photon ID and MessageID is a catalogue ID. The catalogue entry only decides
    /// whether the bubble is shown. The text comes from the localization key "ChatText" +
    /// (MessageID + 1), so MessageID 0 reads "ChatText1".
    /// </summary>
    public void ReceiveChatMessage(int senderID, int MessageID)
    {
        CPlayer tempPlayer = CGameFSM.Instance.GetPlayerByPhotonID(senderID);

        if (tempPlayer != null)
        {
            string MessageString="";
            LudoChatItem mesage = m_LudoChat.GetChatByMessageID(MessageID);
            MessageString = I2.Loc.ScriptLocalization.Get("ChatText" + (MessageID + 1));
            if (mesage != null)
            {
                // The cast assumes the state machine is in gameplay; any other state type throws
                // InvalidCastException.
                CGamePlayState currentState = (CGamePlayState)CGameFSM.Instance.CurrentState;
                foreach (CPlayer player in currentState.m_lstOfPlayers)
                {
                    // Matching on myId puts the bubble at the sender's own seat.
                    if (tempPlayer.myId == player.myId)
                    {
                        GameObject wordMessage = Instantiate(m_WordMessage);

                        // SetParent keeps the world position, so the local position and scale are
                        // overwritten right after to place the bubble in the parent's space.
                        wordMessage.transform.SetParent(player.m_myside.m_MessageParent);

                        wordMessage.transform.localPosition = new Vector3(player.m_myside.m_CenterPosition.localPosition.x, player.m_myside.m_CenterPosition.localPosition.y, 0);
                        wordMessage.transform.localScale = new Vector3(1, 1, 1);

                        wordMessage.GetComponent<CWordMessage>().m_Message.text = MessageString;

                        // Picks the English or the Hindi font to match the active language flag.
                        if (CGameSoundManager.s_SoundManager.m_Englishlang)
                        {
                            wordMessage.GetComponent<CWordMessage>().m_Message.font = CGameFSM.Instance.SemiBoldEnglish;
                        }
                        else
                        {
                            wordMessage.GetComponent<CWordMessage>().m_Message.font = CGameFSM.Instance.Hindi;
                        }

                        StartCoroutine(WaitForSomeTime(wordMessage, player));
                    }
                }
            }
            else
            {
                Debug.Log("Message ID is Null");
            }
        }
        else
        {
           
            Debug.Log("Player is Null");
        }
    }

    /// <summary>
    /// Both Photon IDs must resolve to players and the emoji ID must exist in the catalogue.
    /// Otherwise only a log line is written.
    /// </summary>
    public void ReceiveEmojiMessage(int senderID, int ReciverID, int MessageID)
    {
        Debug.Log("Sender ID " + senderID);
        Debug.Log("Reciver ID " + ReciverID);
        Debug.Log("Reciver ID " + MessageID);
        CPlayer tempPlayer = CGameFSM.Instance.GetPlayerByPhotonIDForEmoji(senderID);
        CPlayer tempPlayer1 = CGameFSM.Instance.GetPlayerByPhotonIDForEmoji(ReciverID);
        if (tempPlayer != null && tempPlayer1 != null)
        {
            
            CGamePlayState currentState = (CGamePlayState)CGameFSM.Instance.CurrentState;

            Debug.Log("Count " + currentState.m_lstOfPlayers.Count);

            LudoChatItem mesage = m_LudoChat.GetChatByMessageID(MessageID);

            if (mesage != null)
            {
                foreach (CPlayer player in currentState.m_lstOfPlayers)
                {
                    if (tempPlayer.myId == player.myId)
                    {
                        GameObject EmojiMessage;
                        Debug.Log("Player ID " + player.myId);
                        // An entry with its own animated prefab is cloned directly and its root
                        // Image gets the entry's sprite. The Animator stays off until the flight
                        // ends.
                        if (mesage.m_AnimatedObject != null)
                        {
                            EmojiMessage = Instantiate(mesage.m_AnimatedObject);
                            EmojiMessage.GetComponent<Image>().sprite = mesage.sprite;
                            EmojiMessage.GetComponent<Animator>().enabled = false;

                        }
                        else
                        {
                            EmojiMessage = Instantiate(m_EmojiMessage);
                            EmojiMessage.GetComponent<CEmojiMessage>().m_Emoji.sprite = mesage.sprite;
                            EmojiMessage.GetComponent<CEmojiMessage>().m_Animator.enabled = false;
                        }

                        Debug.Log(player.m_myside.m_MessageParent.name);

                        EmojiMessage.transform.SetParent(player.m_myside.m_MessageParent);

                        Debug.Log("Player ID " +EmojiMessage.name);

                        // The x value comes from the resolved sender and the y value from the
                        // matched list entry; both have the same myId.
                        EmojiMessage.transform.localPosition = new Vector3(tempPlayer.m_myside.m_EndPosition.localPosition.x, player.m_myside.m_EndPosition.localPosition.y, 0);

                        EmojiMessage.transform.localScale = new Vector3(1, 1, 1);


                        // moveLocal applies the receiver's local end point inside the sender's
                        // message parent. The two seats' points are therefore used as coordinates
                        // in one shared space.
                        LeanTween.moveLocal(EmojiMessage, tempPlayer1.m_myside.m_EndPosition.localPosition, 1.0f).setOnComplete(() =>
                        {
                            OnEmojiEndReach(EmojiMessage);
                        });
                    }
                    else
                    {
                        Debug.Log("Not Match Player ID " + player.myId);
                    }
                }
            }
            else
            {
                Debug.Log("Emoji ID is Null");
            }
        }
        else
        {
            Debug.Log("Player is Null");
        }
    }

    /// <summary>
    /// Does nothing when a_SendingPlayer is null. In the three networked modes it first broadcasts
    /// the emoji ID and the sender's Photon ID. In every mode it then shows the emoji locally,
    /// starting at the seat whose myId equals a_PlayerID and flying to a_SendingPlayer's end point.
    /// </summary>
    public void SendEmojiMessage(CChatEmoji a_emoji,int a_PlayerID,CPlayer a_SendingPlayer)
    {
        if (a_SendingPlayer!=null)
        {
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
            {
                CGameFSM.Instance.photonNetworkManager.SendEmojiMessage(a_emoji.m_ID,a_SendingPlayer.photonId);
            }

            CGamePlayState currentState = (CGamePlayState)CGameFSM.Instance.CurrentState;            
            
            foreach (CPlayer player in currentState.m_lstOfPlayers)
            {
                if (player.myId == a_PlayerID)
                {
                    GameObject EmojiMessage;
                    // An animated prefab gets its CEmojiMessage pointed at its own Image and
                    // Animator, so that component must sit on the prefab root. The Animator is
                    // disabled so the animation starts only on arrival.
                    if (a_emoji.m_AnimatedObject!=null)
                    {
                        EmojiMessage = Instantiate(a_emoji.m_AnimatedObject);
                        EmojiMessage.GetComponent<Image>().sprite = a_emoji.m_sprite;
                        EmojiMessage.GetComponent<CEmojiMessage>().m_Emoji = EmojiMessage.GetComponent<Image>();
                        EmojiMessage.GetComponent<CEmojiMessage>().m_Animator = EmojiMessage.GetComponent<Animator>();
                        EmojiMessage.GetComponent<Animator>().enabled = false;
                        
                    }
                    else
                    {
                        EmojiMessage = Instantiate(m_EmojiMessage);
                        EmojiMessage.GetComponent<CEmojiMessage>().m_Emoji.sprite = a_emoji.m_sprite;
                        EmojiMessage.GetComponent<CEmojiMessage>().m_Animator.enabled = false;
                    }


                    Debug.Log(player.m_myside.m_MessageParent.name);

                    EmojiMessage.transform.SetParent(player.m_myside.m_MessageParent);

                    EmojiMessage.transform.localPosition = new Vector3(player.m_myside.m_EndPosition.localPosition.x, player.m_myside.m_EndPosition.localPosition.y, 0);

                    EmojiMessage.transform.localScale = new Vector3(1, 1, 1);


                    LeanTween.moveLocal(EmojiMessage, a_SendingPlayer.m_myside.m_EndPosition.localPosition, 1.0f).setOnComplete(() =>
                    {
                        OnEmojiEndReach(EmojiMessage);
                    });


                }
            }
        }       
    }

    /// <summary>
    /// Broadcasts the word ID without checking the game mode. It then shows a bubble at the seat
    /// whose myId equals a_ID, using the word's own text instead of a localization lookup.
    /// </summary>
    public void SendWordMessage(CChatWord a_wordObject,int a_ID)
    {
        
        CGameFSM.Instance.photonNetworkManager.SendChatMessage(a_wordObject.m_ID);
        CGamePlayState currentState = (CGamePlayState)CGameFSM.Instance.CurrentState;
        
        foreach (CPlayer player in currentState.m_lstOfPlayers)
        {
            if (player.myId == a_ID)
            {
                GameObject wordMessage = Instantiate(m_WordMessage);

                // Assigning parent keeps the world position, like SetParent; the local values set
                // below replace it.
                wordMessage.transform.parent = player.m_myside.m_MessageParent;

                wordMessage.transform.localPosition = new Vector3(player.m_myside.m_CenterPosition.localPosition.x, player.m_myside.m_CenterPosition.localPosition.y, 0);
                wordMessage.transform.localScale = new Vector3(1, 1, 1);

                wordMessage.GetComponent<CWordMessage>().m_Message.text = a_wordObject.m_strWord;

                StartCoroutine(WaitForSomeTime(wordMessage, player));
            }
        }
    }

    /// <summary>
    /// Shared by both word paths. It starts only after StartCoroutine, so the bubble stays up for
    /// four seconds.
    /// </summary>
    IEnumerator WaitForSomeTime(GameObject a_object,CPlayer player)
    {
        yield return new WaitForSeconds(4.0f);

        // The tween ends at the seat's centre point, which is where the bubble was spawned.
        // OnEndReach then destroys the bubble.
        LeanTween.moveLocal(a_object, player.m_myside.m_CenterPosition.localPosition, 0.5f).setOnComplete(()=>
        {
            OnEndReach(a_object);
        });
    }

    void OnEmojiEndReach(GameObject a_object)
    {
        StartCoroutine(EmojiWaitForSomeTime(a_object));
    }


    /// <summary>
    /// Runs once the emoji arrives. It turns on any Animator, scales the emoji linearly from its
    /// current scale to 2x over one second, then destroys it two seconds after this coroutine
    /// starts.
    /// </summary>
    IEnumerator EmojiWaitForSomeTime(GameObject a_object)
    {
        if (a_object.GetComponent<Animator>()!=null)
        {
            a_object.GetComponent<Animator>().enabled = true;
        }
        
        // iTween finds the oncomplete callback by name on this manager's GameObject, so
        // ScaleOutCompleted must keep that exact name.
        iTween.ScaleTo(a_object, iTween.Hash("scale", new Vector3(2, 2, 2), "time", 1.0f,"easeType",iTween.EaseType.linear,"oncomplete","ScaleOutCompleted","oncompletetarget",this.gameObject));
        yield return new WaitForSeconds(2.0f);
        // DestroyImmediate removes the emoji at once, one second after the scale tween is due to
        // finish.
        DestroyImmediate(a_object);
    }

    /// <summary>
    /// Target of the iTween oncomplete message; it has no body.
    /// </summary>
    void ScaleOutCompleted()
    {

    }
    /// <summary>
    /// Last step for word bubbles, called from the tween's completion callback.
    /// </summary>
    void OnEndReach(GameObject a_object)
    {
        DestroyImmediate(a_object);
    }
}
