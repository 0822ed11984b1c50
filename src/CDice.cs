/*
 * Runs one on-screen die: a click or a fixed-number button moves it from Idle into Animating, and
 * Update then times the roll, picks the number, shows its face sprite and, after a second delay,
 * sends the game FSM the MovePawn event. The number comes from one of several sources, checked in
 * a set order: a recorded move when GameSettings.fromLoadData is set, a weighted roll from
 * getDiceNoByProbability, a fixed number from a button method, or the network value for remote
 * players and forced moves. The weighted roll reads the current player's pawns and keeps its
 * weights in that player's dicePercent and diceProbability, which persist between rolls. Every
 * method works on CGameFSM.Instance's current player, so each roll must happen during that
 * player's turn.
 */
using UnityEngine;
using System.Collections.Generic;

public class CDice : MonoBehaviour
{

    /// <summary>
    /// Update acts only on Animating and Stop, and the click methods start a roll only from Idle,
    /// so a die left in End ignores clicks until ShowNormalDice sets Idle again.
    /// </summary>
    public enum DiceStatus
    {
        None,
        Idle,
        Click,
        Animating,
        Stop,
        End,
        Wait_SkipRollDice
    }
    /// <summary>
    /// The show and stop methods always set AnimatedDice and NormalDiceDice to opposite active
    /// states.
    /// </summary>
    public GameObject AnimatedDice;
    public GameObject NormalDiceDice;
    /// <summary>
    /// m_lstofNumbers is indexed by face minus one, so it needs six sprites, with index 5 as the
    /// six.
    /// </summary>
    public SpriteRenderer m_Number;
    public List<Sprite> m_lstofNumbers;
    /// <summary>
    /// Shows a face before any roll; Start sets it.
    /// </summary>
    public SpriteRenderer startNumber;
    public int Number;
    /// <summary>
    /// Update adds each shown number to totalDice on local player turns and to totalOppDice
    /// otherwise; neither total is reset in this class.
    /// </summary>
    private int totalDice = 0;
    private int totalOppDice = 0;

    // Indicated to the Owner the Dice Number is ready
    public bool UserCanSetNumber = false;

    /// <summary>
    /// Update stops after the pause handling unless this is set, and OnMouseDown rolls only the
    /// current player's dice that have it set.
    /// </summary>
    public bool m_Active = false;
    public DiceStatus m_DiceStatus = DiceStatus.Idle;

    /// <summary>
    /// Set when a landing-on-own-pawn penalty of -100 was applied, so the next weighted roll clears
    /// dicePercent first; without that, the penalty would be added into diceProbability again on
    /// later rolls, because dicePercent otherwise keeps growing across calls.
    /// </summary>
    private bool resetDiceProbability = false;

    //*************ANIMATIONS****************************
    //Local Parameters
    public Animator m_Animator;
    public string m_EntryAnimationName;
    /// <summary>
    /// stoptimer is the number of seconds the die animates before a number is chosen; Endtimer is
    /// the number of seconds the result is shown before the MovePawn transition.
    /// </summary>
    float stoptimer = 0.4f;
    float Endtimer = 0.4f;
    /// <summary>
    /// Update picks a number only while this is false; the non-Double-Dice path of
    /// getDiceNoByProbability sets it, and Update clears it before StopAnimatedDice.
    /// </summary>
    bool doOnce = false;
    /// <summary>
    /// Counts consecutive sixes from the live roll path; any other number resets it to 0.
    /// </summary>
    int checkSix = 0;
    /// <summary>
    /// Shared by the Animating and Stop phases; it is reset on each click and in StopAnimatedDice,
    /// so each phase measures time from its own start.
    /// </summary>
    float timer = 0.0f;
    /// <summary>
    /// The number from the latest roll; the Double Dice path writes it directly, and the home-tile
    /// check in the weighted path reads the value left by the previous roll.
    /// </summary>
    public int diceNo = 0;
    /// <summary>
    /// 0 means no fixed number. The button methods set 1 to 6, OnDiceClickExecute clears it back to
    /// 0, and Update applies it only on the local player's turn.
    /// </summary>
    int tempFixedDiceNumber = 0;

    // Use this for initialization
    void Start()
    {
        // During a replay the start face is the recorded die of move CurrentMove; diceNO is stored
        // as a face from 1 upward, so subtracting 1 gives the sprite index.
        if (GameSettings.fromLoadData)
        {
            if (GameSettings.CurrentMove <= GameSettings.LoadedMatchData.totalMoves)
            {
                int num = GameSettings.LoadedMatchData.m_MatchData[GameSettings.CurrentMove].diceNO - 1;
                startNumber.sprite = m_lstofNumbers[num];
            }
            return;
        }
        // In a fresh game the start face comes from getProbability over six equal weights of 16,
        // clamped to index 5. dicePercent is then replaced with zeros so that these weights do not
        // feed into the first real roll.
        CGameFSM.Instance.InGameFSM.CurrentPlayer.dicePercent = new[] { 16, 16, 16, 16, 16, 16 };
        int probability = CGameFSM.Instance.getProbability(CGameFSM.Instance.InGameFSM.CurrentPlayer.dicePercent);
        if (probability > 5)
            probability = 5;
        startNumber.sprite = m_lstofNumbers[probability];
        CGameFSM.Instance.InGameFSM.CurrentPlayer.dicePercent = new int[6];
    }

    public void StartEntryAnimation()
    {
        // The animator must be enabled before Play, because StopEntryAnimation turns it off.
        m_Animator.enabled = true;
        m_Animator.Play(m_EntryAnimationName);
    }

    //Disabling the Animator helps toton on the Transition diagram
    public void StopEntryAnimation()
    {
        // With the animator off, the transform keeps whatever scale the animation left, so the
        // resting scale of 1.2 by 1.2 is set by hand.
        m_Animator.enabled = false;
        transform.localScale = new Vector3(1.2f, 1.2f, 1);
    }

    public void ShowNormalDice()
    {
        // Returning to Idle is what lets the next click or button start a roll.
        m_DiceStatus = DiceStatus.Idle;
        AnimatedDice.SetActive(false);
        NormalDiceDice.SetActive(true);
    }

    public void ShowAnimatedDice()
    {
        AnimatedDice.SetActive(true);
        NormalDiceDice.SetActive(false);
        m_DiceStatus = DiceStatus.Animating;
    }

    public void StopAnimatedDice()
    {
        // Resetting the timer here makes the Stop phase count Endtimer from the moment the number
        // is shown.
        timer = 0;
        m_DiceStatus = DiceStatus.Stop;
        AnimatedDice.SetActive(false);
        NormalDiceDice.SetActive(true);
    }

    void OnMouseDown()
    {
        // Clicks are ignored while a recorded match is replayed.
        if (GameSettings.fromLoadData) return;
        CGameFSM.Instance.m_SoundManager.StopSound(SoundType.TimesRunningOut);
        // In LOCAL_PLAYER mode any seat may click; in every other mode, only a current player
        // whose myId is 0. Then all of the current player's active dice start together, whichever
        // die received the click.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
        {
        }
        else if (CGameFSM.Instance.InGameFSM.CurrentPlayer.myId != 0)
        {
            return;
        }
        foreach (CDice m_Dice in CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfdice)
        {
            if (m_Dice != null)
            {
                if (m_Dice.m_Active)
                    m_Dice.OnDiceClickExecute(true);
            }
        }
    }

    public void OnDiceClickExecute(bool _val = false)
    {
        // Clearing the fixed number means a plain click always rolls freely, even if a button set
        // a number earlier.
        tempFixedDiceNumber = 0;
        // Only an Idle die starts a roll, so repeated clicks during a roll do nothing.
        // ShowAnimatedDice overwrites Click with Animating straight away.
        if (m_DiceStatus == DiceStatus.Idle)
        {
            m_DiceStatus = DiceStatus.Click;
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.DiceRoll_SFX, 1f, 1f);
            timer = 0.0f;
            ShowAnimatedDice();
        }
    }

    /// <summary>
    /// Wraps pos into 0–51 with at most one step of 52, so values from -52 to 103 map correctly
    /// (for example, 55 becomes 3 and -2 becomes 50). It then reports whether any pawn of a player
    /// other than the current one has that globalTileIndex.
    /// </summary>
    bool getOpponentPawnAtPosition(int pos)
    {
        if (pos > 51)
        {
            pos = pos - 52;
        }
        if (pos < 0)
        {
            pos = 52 + pos;
        }
        for (int i = 0; i < CGameFSM.Instance.InGameFSM.m_lstOfPlayers.Count; i++)
        {
            if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i] != CGameFSM.Instance.InGameFSM.CurrentPlayer)
            {
                for (int j = 0; j < CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_lstOfPawn.Count; j++)
                {
                    if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_lstOfPawn[j].globalTileIndex == pos)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Uses the same single wrap and checks only the current player's pawns.
    /// </summary>
    bool getSelfPawnAtPosition(int pos)
    {
        if (pos > 51)
        {
            pos = pos - 52;
        }
        if (pos < 0)
        {
            pos = 52 + pos;
        }
        for (int j = 0; j < CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn.Count; j++)
        {
            if (CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn[j].globalTileIndex == pos)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// After the same wrap, only the eight listed indices count as safe.
    /// </summary>
    bool isPawnAtSafeTile(int pos)
    {
        if (pos > 51)
        {
            pos = pos - 52;
        }
        if (pos < 0)
        {
            pos = 52 + pos;
        }
        if (pos == 1 || pos == 9 || pos == 14 || pos == 22 || pos == 27 || pos == 35 || pos == 40 || pos == 48)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only exactly 56 counts. Callers pass currentTileIndex + i, so a true result means a move of
    /// exactly i ends there; for example, a pawn at 53 with i = 3.
    /// </summary>
    bool isPawnAtHomeZone(int pos)
    {
        if (pos == 56)
            return true;
        return false;
    }

    /// <summary>
    /// The Double Dice mode returns a random number, boosted toward six by the player's counters.
    /// The other modes collect per-face adjustments in dicePercent, add them into the persistent
    /// diceProbability, floor each weight at 0, share the remainder up to 100 among the positive
    /// faces, and let getProbability choose.
    /// </summary>
    int getDiceNoByProbability()
    {
        // A deferred reset requested by the previous call's overlap penalty.
        if (resetDiceProbability)
        {
            Debug.Log("Resetting Dice Probability here 1");
            resetDiceProbability = false;
            resetDicePercent();
        }

        // This code is for Double Dice Mode
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.DOUBLE_DICE)
        {
            // Pawns are sorted by currentTileIndex: 56 is skipped, a negative index counts as not
            // out, 50 or more counts as near home, and anything else counts as on board.
            int pawnsAtHome = 0;
            int pawnsNearHome = 0;
            int pawnsOnBoard = 0;
            for (int i = 0; i < CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn.Count; i++)
            {
                CPawn pawn = CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn[i];
                if (pawn.currentTileIndex == 56) //Finished
                {
                }
                else if (pawn.currentTileIndex < 0) //Not Out
                {
                    pawnsAtHome++;
                }
                else if (pawn.currentTileIndex >= 50) //Near home
                {
                    pawnsNearHome++;
                }
                else //On Board
                {
                    pawnsOnBoard++;
                }
                // This test runs inside the loop, so it sees only the pawns counted so far. If
                // pawn 0 is at 52, it returns a plain 1–6 roll before the other pawns are counted.
                if (pawnsNearHome >= 1 && pawnsOnBoard <= 0 && pawnsAtHome <= 0)
                {
                    int diceNoToReturn = Random.Range(1, 7);
                    return diceNoToReturn;
                }
            }
            // Random.Range excludes its upper bound, so this gives 1–7. With sixNumberCounter at
            // 0, a 6 or a 7 ends as six after the clamp below, a 2 in 7 chance. A counter of 1
            // rerolls 1–6. A counter of 2 rerolls 1–9, where 5 and 8 become six and 7 and 9 are
            // clamped, so 5 of 9 results are six. A counter of 3 or more also gives six for 5 of 9
            // results.
            int diceNo = Random.Range(1, 8);
            if (diceNo > 5)
            {
                if (CGameFSM.Instance.InGameFSM.CurrentPlayer.sixNumberCounter == 1)
                {
                    diceNo = Random.Range(1, 7);
                    Debug.Log("2Rnd " + diceNo);
                }
                if (CGameFSM.Instance.InGameFSM.CurrentPlayer.sixNumberCounter == 2)
                {
                    diceNo = Random.Range(1, 10);
                    Debug.Log("4Rnd " + diceNo);
                    if (diceNo == 5 || diceNo == 8)
                        diceNo = 6;
                }
                if (CGameFSM.Instance.InGameFSM.CurrentPlayer.sixNumberCounter >= 3)
                {
                    diceNo = Random.Range(1, 10);
                    Debug.Log("4Rnd " + diceNo);
                    if (diceNo == 5)
                        diceNo = 6;
                }
            }
            // The field takes the roll, and the local variable is reused below as scratch for the
            // wasted-move draws.
            this.diceNo = diceNo;
            if (this.diceNo < 6)
            {
                // A result below six becomes six with a chance that depends on wastedMoveCounter:
                // 1 in 3 for 2, 1 in 2 for 3, 2 in 3 for 4, and 3 in 4 for 5 or more.
                if (CGameFSM.Instance.InGameFSM.CurrentPlayer.wastedMoveCounter == 2)
                {
                    diceNo = Random.Range(0, 3);
                    Debug.Log("W1Rnd " + diceNo);
                    if (diceNo == 1)
                        this.diceNo = 6;
                }
                if (CGameFSM.Instance.InGameFSM.CurrentPlayer.wastedMoveCounter == 3)
                {
                    diceNo = Random.Range(0, 2);
                    Debug.Log("W2Rnd " + diceNo);
                    if (diceNo == 1)
                        this.diceNo = 6;
                }
                if (CGameFSM.Instance.InGameFSM.CurrentPlayer.wastedMoveCounter == 4)
                {
                    diceNo = Random.Range(0, 3);
                    Debug.Log("W3Rnd " + diceNo);
                    if (diceNo == 1 || diceNo == 0)
                        this.diceNo = 6;
                }
                if (CGameFSM.Instance.InGameFSM.CurrentPlayer.wastedMoveCounter >= 5)
                {
                    diceNo = Random.Range(0, 4);
                    if (diceNo == 1 || diceNo == 0 || diceNo == 2)
                        this.diceNo = 6;
                }
            }
            // Values of 7 to 9 from the boosts above are clamped to six here.
            if (this.diceNo > 6)
                this.diceNo = 6;
            return this.diceNo;
        }

        doOnce = true;

        // Indexes pawns 0–3 directly, so the player needs at least four pawns. allPawnsAtHome
        // counts pawns at -1 or 56, idx keeps the last such pawn, and allPawnsAtKill counts pawns
        // at currentTileIndex 0.
        int allPawnsAtHome = 0;
        int idx = 0;
        int allPawnsAtKill = 0;
        for (int i = 0; i < 4; i++)
        {
            if (CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex == -1 || CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex == 56)
            {
                idx = i;
                allPawnsAtHome++;
            }
            if (CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex == 0)
            {
                allPawnsAtKill++;
            }
        }

        // When all four pawns are at -1 or 56, face six (index 5) gains the difficulty's
        // probabilityOfSixForPawnsAtHome.
        if (allPawnsAtHome >= 4)
        {
            Debug.Log("Before Increment Dice:" + CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[0] + ":" + CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[1] + ":" + CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[2] + ":" + CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[3] + ":" + CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[4] + ":" + CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[5]);
            Debug.Log("Increasing 6 probability because allPawnsAtHome:" + CGameFSM.Instance.InGameFSM.CurrentPlayer.m_difficulty.probabilityOfSixForPawnsAtHome);
            increaseDiceProbability(5, CGameFSM.Instance.InGameFSM.CurrentPlayer.m_difficulty.probabilityOfSixForPawnsAtHome);
        }
        // With more than one pawn at -1 or 56 and none at 0, the six tiles after pawn idx's
        // globalTileIndex are scanned. Each opponent found there adds
        // probabilityOfSixForOpponentAtZone to six again, so three opponents add it three times.
        if (allPawnsAtHome > 1 && allPawnsAtKill == 0)
        {
            for (int i = 1; i < 7; i++)
            {
                if (getOpponentPawnAtPosition(CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn[idx].globalTileIndex + i))
                {
                    increaseDiceProbability(5, CGameFSM.Instance.InGameFSM.CurrentPlayer.m_difficulty.probabilityOfSixForOpponentAtZone);
                    Debug.Log("Increasing 6 probability because opponent around HomeZone");
                }
            }
        }
        // For each pawn that is out and each step i from 1 to 6, face i (index i - 1) gains the
        // kill weight when an opponent sits i tiles ahead, and the safe-tile weight when that tile
        // is safe; both tests use globalTileIndex. It gains the home weight when currentTileIndex
        // + i is 56. For example, a pawn at global 10 with an opponent at 13 adds
        // probabilityOfKill to index 2.
        for (int j = 0; j < 4; j++)
        {
            for (int i = 1; i < 7; i++)
            {
                if (CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn[j].currentTileIndex != -1)
                {
                    if (getOpponentPawnAtPosition(CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn[j].globalTileIndex + i))
                    {
                        increaseDiceProbability(i - 1, CGameFSM.Instance.InGameFSM.CurrentPlayer.m_difficulty.probabilityOfKill);
                        Debug.Log("increase probability for kill by 10%:" + i);
                    }
                    if (isPawnAtSafeTile(CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn[j].globalTileIndex + i))
                    {
                        increaseDiceProbability(i - 1, CGameFSM.Instance.InGameFSM.CurrentPlayer.m_difficulty.probabilityOfSafeTile);
                        Debug.Log("increase probability for safe tile by 5%:" + i);
                    }
                    if (isPawnAtHomeZone(CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn[j].currentTileIndex + i))
                    {
                        increaseDiceProbability(i - 1, CGameFSM.Instance.InGameFSM.CurrentPlayer.m_difficulty.probabilityOfHomeTile);
                        Debug.Log("increase probability for reaching home tile by 5%:" + i);
                    }
                }
            }
        }
        // A face that would land on one of the player's own pawns outside a safe tile gets -100,
        // which floors its weight to 0 below. resetDiceProbability makes the next call start from
        // zeroed adjustments.
        for (int j = 0; j < 4; j++)
        {
            for (int i = 1; i < 7; i++)
            {
                if (CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn[j].currentTileIndex != -1)
                {
                    if (getSelfPawnAtPosition(CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn[j].globalTileIndex + i))
                    {
                        if (!isPawnAtSafeTile(CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn[j].globalTileIndex + i))
                        {
                            increaseDiceProbability(i - 1, -100);
                            resetDiceProbability = true;
                            Debug.Log("decrease probability for overlap by 100%:" + i);
                        }
                    }
                }
            }
        }
        // The test uses the diceNo field rather than i, so for a pawn that passes it, every face
        // from index 0 to 5 gains 5.
        for (int j = 0; j < 4; j++)
        {
            for (int i = 1; i < 7; i++)
            {
                if (CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn[j].currentTileIndex != -1)
                {
                    if (CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn[j].globalTileIndex + diceNo == 56)
                    {
                        increaseDiceProbability(i - 1, 5);
                        Debug.Log("increase probability for home tile by 5%:" + i);
                    }
                }
            }
        }

        int plus_count = 0;
        int minus_count = 0;
        int zero_count = 0;
        int new_plus_total = 0;
        int new_minus_total = 0;
        for (int i = 0; i < 6; i++)
        {
            if (CGameFSM.Instance.InGameFSM.CurrentPlayer.dicePercent[i] > 0)
            {
                plus_count++;
                new_plus_total += CGameFSM.Instance.InGameFSM.CurrentPlayer.dicePercent[i];
            }
            else if (CGameFSM.Instance.InGameFSM.CurrentPlayer.dicePercent[i] < 0)
            {
                minus_count++;
                new_minus_total += -CGameFSM.Instance.InGameFSM.CurrentPlayer.dicePercent[i];
            }
            else
                zero_count++;
        }

        int totalProb = 0;
        for (int i = 0; i < 6; i++)
        {
            // The adjustments are added into the weights that persist between rolls, and negatives
            // are floored at 0, so a face with -100 drops out.
            CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[i] += CGameFSM.Instance.InGameFSM.CurrentPlayer.dicePercent[i];
            if (CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[i] < 0)
                CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[i] = 0;
        }

        int totalProb1 = 0;
        int count = 0;
        for (int i = 0; i < CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability.Length; i++)
        {
            totalProb1 += CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[i];
            if (CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[i] > 0)
                count++;
        }


        int result = 0;

        // The gap to 100 is shared by integer division among the positive faces. For example,
        // weights of 17,17,17,17,16,30 sum to 114, and -14 / 6 gives -2, leaving
        // 15,15,15,15,14,28. With no positive face, nothing is added.
        result = 100 - totalProb1;
        if (count > 0)
            result = result / count;
        for (int i = 0; i < CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability.Length; i++)
        {
            if (CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[i] > 0)
                CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[i] += result;
        }
        // The value getProbability returns for these weights is returned unchanged as the dice
        // number.
        int currentValue = CGameFSM.Instance.getProbability(CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability);
        Debug.Log("Dice:" + currentValue + ":" + CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[0] + ":" + CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[1] + ":" + CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[2] + ":" + CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[3] + ":" + CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[4] + ":" + CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability[5]);
        return currentValue;
    }

    public void resetDicePercent()
    {
        // Replacing the array with zeros discards every pending per-face adjustment at once.
        CGameFSM.Instance.InGameFSM.CurrentPlayer.dicePercent = new int[6];
    }

    void increaseDiceProbability(int index, int percent)
    {
        // The index is the face minus one; callers pass 0–5.
        if (percent != 0)
            CGameFSM.Instance.InGameFSM.CurrentPlayer.dicePercent[index] += percent;
    }

    // Update is called once per frame
    void Update()
    {
        // In the editor only, Space acts as a click while the current in-game state event is
        // RollDice.
        if (Application.isEditor)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                if (CGameFSM.Instance.InGameFSM.m_currentInGameState.m_stateEvent == CInGameState.StateEvents.RollDice)
                {
                    OnMouseDown();
                }
            }
        }

        if (GameSettings.pauseGame)
        {

            // Pausing holds the roll and disables the collider so no new click is taken. The roll
            // goes on and the collider is turned back on once the pause ends.
            if (m_DiceStatus == DiceStatus.Animating)
            {
                if (GetComponent<BoxCollider>().enabled == true)
                    GetComponent<BoxCollider>().enabled = false;
                return;
            }
        }
        else
        {
            // When not paused, the collider is turned back on whatever the die's status is.
            if (GetComponent<BoxCollider>().enabled == false)
                GetComponent<BoxCollider>().enabled = true;
        }

        // An inactive die does no timing, so a roll started on it stays in Animating.
        if (!m_Active)
            return;

        if (m_DiceStatus == DiceStatus.Animating)
        {
            timer += Time.deltaTime;

            // The number is chosen once stoptimer seconds of animation have passed.
            if (timer >= stoptimer)
            {
                if (!doOnce)
                {
                    // In a replay the number is the recorded one. At or past totalMoves, the
                    // method logs and returns while the die is still Animating, so this check
                    // repeats every frame.
                    if (GameSettings.fromLoadData)
                    {
                        if (GameSettings.CurrentMove < GameSettings.LoadedMatchData.totalMoves)
                        {
                            diceNo = GameSettings.LoadedMatchData.m_MatchData[GameSettings.CurrentMove].diceNO;
                            Debug.Log(GameSettings.CurrentMove + " dice " + diceNo);
                            // A 6 or above shows the six face and plays the six sound; 0 or below
                            // leaves the previous face in place.
                            if (diceNo >= 6)
                            {
                                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.SixRolled, 1f, 1f);
                                m_Number.sprite = m_lstofNumbers[5];
                            }
                            else if (diceNo > 0)
                            {
                                m_Number.sprite = m_lstofNumbers[diceNo - 1];
                            }
                        }
                        else
                        {
                            Debug.Log("Game is Over");
                            return;
                        }
                    }
                    else
                    {
                        int number = getDiceNoByProbability();

                        diceNo = number;
                        // A first six resets the weights to near-even values, using the
                        // difficulty's default for six. A second consecutive six sets the six
                        // weight to 0, so the next weighted roll can pick six only if that roll's
                        // adjustments give it a positive weight. Both cases clear pending
                        // adjustments.
                        if (diceNo == 6)
                        {
                            checkSix++;
                            if (checkSix < 2)
                            {
                                Debug.Log("Resetting 6 Dice Probability here 6");
                                CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability = new[] { 17, 17, 17, 17, 16, CGameFSM.Instance.InGameFSM.CurrentPlayer.m_difficulty.defaultProbabilityofSix };
                                resetDicePercent();
                            }
                            else
                            {
                                Debug.Log("Resetting 6 Dice Probability here 7");
                                CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability = new[] { 20, 20, 20, 20, 20, 0 };
                                resetDicePercent();
                            }
                        }
                        else
                        {
                            checkSix = 0;
                        }
                        // sameDiceCount goes 0, 1, 2, 3 over four equal rolls (for example
                        // 3,3,3,3), so the fourth one triggers the reset that gives that face a
                        // weight of 0. A different number restarts the count.
                        if (CGameFSM.Instance.InGameFSM.CurrentPlayer.lastDiceNo == diceNo)
                        {
                            CGameFSM.Instance.InGameFSM.CurrentPlayer.sameDiceCount++;
                            if (CGameFSM.Instance.InGameFSM.CurrentPlayer.sameDiceCount > 2)
                            {
                                Debug.Log("Resetting Dice Probability here 16");
                                switch (CGameFSM.Instance.InGameFSM.CurrentPlayer.lastDiceNo)
                                {
                                    case 1:
                                        CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability = new[] { 0, 20, 20, 20, 20, CGameFSM.Instance.InGameFSM.CurrentPlayer.m_difficulty.defaultProbabilityofSix };
                                        break;
                                    case 2:
                                        CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability = new[] { 20, 0, 20, 20, 20, CGameFSM.Instance.InGameFSM.CurrentPlayer.m_difficulty.defaultProbabilityofSix };
                                        break;
                                    case 3:
                                        CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability = new[] { 20, 20, 0, 20, 20, CGameFSM.Instance.InGameFSM.CurrentPlayer.m_difficulty.defaultProbabilityofSix };
                                        break;
                                    case 4:
                                        CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability = new[] { 20, 20, 20, 0, 20, CGameFSM.Instance.InGameFSM.CurrentPlayer.m_difficulty.defaultProbabilityofSix };
                                        break;
                                    case 5:
                                        CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability = new[] { 20, 20, 20, 20, 0, CGameFSM.Instance.InGameFSM.CurrentPlayer.m_difficulty.defaultProbabilityofSix };
                                        break;
                                    case 6:
                                        CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability = new[] { 20, 20, 20, 20, 20, 0 };
                                        break;
                                }
                                resetDicePercent();
                            }
                        }
                        else
                        {
                            CGameFSM.Instance.InGameFSM.CurrentPlayer.lastDiceNo = diceNo;
                            CGameFSM.Instance.InGameFSM.CurrentPlayer.sameDiceCount = 0;
                        }
                        // The fixed number replaces the rolled one only after the six and repeat
                        // bookkeeping, so that bookkeeping is based on the rolled number.
                        if (CGameFSM.Instance.InGameFSM.IsLocalPlayerTurn && tempFixedDiceNumber != 0)
                        {
                            diceNo = tempFixedDiceNumber;
                        }
                        // In networked modes, a remote human always takes
                        // photonNetworkManager.diceNo. A remote bot takes it only when this client
                        // is not the master client; otherwise the number computed here stands.
                        if (!CGameFSM.Instance.InGameFSM.IsLocalPlayerTurn)
                        {
                            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
                            {
                                Debug.Log("Setting Dice number got " + diceNo);
                                if (CGameFSM.Instance.InGameFSM.CurrentPlayer.isBotOn && !CGameFSM.Instance.photonNetworkManager.IsMasterClient())
                                {
                                    diceNo = CGameFSM.Instance.photonNetworkManager.diceNo;
                                    Debug.Log("Bot but Not MasterClient");
                                }
                                if (!CGameFSM.Instance.InGameFSM.CurrentPlayer.isBotOn)
                                {
                                    Debug.Log("Not a Bot");
                                    diceNo = CGameFSM.Instance.photonNetworkManager.diceNo;
                                }
                            }
                        }

                        // A forced move applies the same network override in networked modes, on
                        // any player's turn.
                        if (CGameFSM.Instance.forcedMove)
                        {
                            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
                            {
                                Debug.Log("Forced move dice override");
                                if (CGameFSM.Instance.InGameFSM.CurrentPlayer.isBotOn && !CGameFSM.Instance.photonNetworkManager.IsMasterClient())
                                {

                                    Debug.Log("Bot but Not MasterClient");
                                    diceNo = CGameFSM.Instance.photonNetworkManager.diceNo;
                                }
                                if (!CGameFSM.Instance.InGameFSM.CurrentPlayer.isBotOn)
                                {
                                    Debug.Log("Not a Bot");
                                    diceNo = CGameFSM.Instance.photonNetworkManager.diceNo;
                                }
                            }
                        }

                        if (diceNo >= 6)
                        {
                            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.SixRolled, 1f, 1f);
                            m_Number.sprite = m_lstofNumbers[5];
                        }
                        else if (diceNo > 0)
                        {
                            m_Number.sprite = m_lstofNumbers[diceNo - 1];
                        }
                        if (CGameFSM.Instance.InGameFSM.IsLocalPlayerTurn)
                        {
                            totalDice += diceNo;
                        }
                        else
                        {
                            totalOppDice += diceNo;
                        }
                    }
                    // StopAnimatedDice moves the die to Stop, so this block runs once per roll.
                    doOnce = false;
                    StopAnimatedDice();

                }

            }

        }
        // Once Endtimer has passed, the turn arrow is hidden, the die is marked End so Update
        // ignores it, and MovePawn is sent in either branch.
        if (m_DiceStatus == DiceStatus.Stop)
        {
            timer += Time.deltaTime;

            if (timer >= Endtimer)
            {
                if (CGameFSM.Instance.InGameFSM.CurrentPlayer.m_myside.m_playerTurnArrow != null)
                {
                    CGameFSM.Instance.InGameFSM.CurrentPlayer.m_myside.m_playerTurnArrow.SetActive(false);
                }
                m_DiceStatus = DiceStatus.End;
                if (CInGameFSM.InGameFSM.IsLocalPlayerTurn && CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.LOCAL_PLAYER)
                {
                    CGameFSM.Instance.InGameFSM.TransitionTo(CInGameState.StateEvents.MovePawn);
                }
                else
                {
                    CGameFSM.Instance.InGameFSM.TransitionTo(CInGameState.StateEvents.MovePawn);
                }
            }
        }
    }

    /// <summary>
    /// Unlike OnDiceClickExecute, this plays no roll sound and sets the number before checking
    /// status. A press while the die is already rolling still changes the number that roll resolves
    /// to on the local turn.
    /// </summary>
    public void OneClicked()
    {
        tempFixedDiceNumber = 1;
        Debug.Log("m_DiceStatus " + m_DiceStatus);
        if (m_DiceStatus == DiceStatus.Idle)
        {
            m_DiceStatus = DiceStatus.Click;
            timer = 0.0f;
            ShowAnimatedDice();
        }
    }

    /// <summary>
    /// Works like OneClicked, with the number fixed at 6.
    /// </summary>
    public void SixClicked()
    {
        tempFixedDiceNumber = 6;
        Debug.Log("m_DiceStatus " + m_DiceStatus);
        if (m_DiceStatus == DiceStatus.Idle)
        {
            m_DiceStatus = DiceStatus.Click;
            timer = 0.0f;
            ShowAnimatedDice();
        }
    }

    /// <summary>
    /// Works like OneClicked, with the number fixed at 2.
    /// </summary>
    public void TwoClicked()
    {
        tempFixedDiceNumber = 2;
        Debug.Log("m_DiceStatus " + m_DiceStatus);
        if (m_DiceStatus == DiceStatus.Idle)
        {
            m_DiceStatus = DiceStatus.Click;
            timer = 0.0f;
            ShowAnimatedDice();
        }
    }

    /// <summary>
    /// Works like OneClicked, with the number fixed at 3.
    /// </summary>
    public void ThreeClicked()
    {
        tempFixedDiceNumber = 3;
        Debug.Log("m_DiceStatus " + m_DiceStatus);
        if (m_DiceStatus == DiceStatus.Idle)
        {
            m_DiceStatus = DiceStatus.Click;
            timer = 0.0f;
            ShowAnimatedDice();
        }
    }

    /// <summary>
    /// Works like OneClicked, with the number fixed at 4.
    /// </summary>
    public void FourClicked()
    {
        tempFixedDiceNumber = 4;
        Debug.Log("m_DiceStatus " + m_DiceStatus);
        if (m_DiceStatus == DiceStatus.Idle)
        {
            m_DiceStatus = DiceStatus.Click;
            timer = 0.0f;
            ShowAnimatedDice();
        }
    }

    /// <summary>
    /// Works like OneClicked, with the number fixed at 5.
    /// </summary>
    public void FiveClicked()
    {
        tempFixedDiceNumber = 5;
        Debug.Log("m_DiceStatus " + m_DiceStatus);
        if (m_DiceStatus == DiceStatus.Idle)
        {
            m_DiceStatus = DiceStatus.Click;
            timer = 0.0f;
            ShowAnimatedDice();
        }
    }
}
