/*
 * Drives one turn's move once the dice have rolled. It sums the active dice, marks which of the
 * current player's pawns can legally move and draws arrow hints toward capturable opponents. It
 * then makes the choice in one of several ways: it replays a loaded match, takes a pawn id
 * received over the network, asks the AI heuristic in GenerateAiToken, forces a move when only one
 * makes sense, or shows pawn bases so the local player can pick. Every one of these paths ends in
 * PawnIndexClicked, which consumes the shared CGameFSM.Instance.selectPawn flag, so only the first
 * call per turn moves a pawn. A pawn's currentTileIndex is negative while caged and 56 at the
 * finish, and a move is legal only while index plus dice stays at or below 56.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPawnMove : CInGameState {
    private int[] pawnsObjCounter = new int[16];
    /// <summary>
    /// True while the local player still has to pick a pawn. AfterDiceRollLogic sets it when any
    /// pawn is below index 56, and it is cleared as soon as a move is chosen, including inside
    /// PawnIndexClicked.
    /// </summary>
    public bool selectTokenOn = false;
    private int[] playerCounter = new int[4];
    private bool[] pawnsScaleOn = new bool[16];
    private bool[] playerTurn = new bool[4];
    /// <summary>
    /// Sum of the active dice for this turn, computed in OnEnter. It is read by the legality
    /// checks, the arrow builder, the AI scoring and the outgoing move message.
    /// </summary>
    private int diceNo;
    private int currentTurnIndex;
    public GameObject[] pawnsObj;
    private int aiDifficultyMode = 0;
    private float[] leftBottomNodeX;
    private float[] leftBottomNodeY;
    private float[] rightTopNodeX;
    private float[] rightTopNodeY;
    private float[] leftTopNodeX;
    private float[] leftTopNodeY;
    private float[] rightBottomNodeX;
    private float[] rightBottomNodeY;
    private float[] safePosX;
    private float[] safePosY;
    private Vector3 lastTilePos;
    private Vector3 currentUpdatedTilePos;
    private float moveTimer = 0;
    private int movingPawnIndex;
    private int targetNumber = 0;
    private bool startMovingPlayer = false;
    private bool showRerollAnim=false;
    /// <summary>
    /// Arrow objects created by GetNextTilesOfPlayers, one per tile along each suggested capture
    /// path. GameUpdate reveals them in order and DeletePathArrow destroys them.
    /// </summary>
    public List<GameObject> m_lstOfPathArrow;
    /// <summary>
    /// Seconds since the current reveal cycle began. It is reset to zero each time the whole chain
    /// has been shown.
    /// </summary>
    private float totaltime=0.0f;
    /// <summary>
    /// Delay between consecutive arrows. Arrow j becomes visible once totaltime reaches
    /// spawntime*j, so with the value 0.15 the third arrow (j = 2) appears at 0.3 s.
    /// </summary>
    private float spawntime=0.15f;
    /// <summary>
    /// Gates the arrow animation in GameUpdate. It is raised only when a capture path was built and
    /// is lowered by DeletePathArrow.
    /// </summary>
    private bool showAnim = false;

    public CPawnMove() {
    }

    public override void Init() {
        base.Init();
    }

    public override void GameUpdate(float a_fDeltaTime) {
        base.GameUpdate(a_fDeltaTime);
        if (showAnim == true) 
        {
           // Elapsed time drives a looping reveal. Each frame activates every arrow whose slot
           // time has passed, so arrows appear one after another along the path.
           totaltime+=a_fDeltaTime;
            for(int j=0;j<m_lstOfPathArrow.Count;j++)
            {
                GameObject obj=m_lstOfPathArrow[j];
                if (obj != null&&totaltime>=spawntime*j)
                {
                    obj.SetActive(true);
                }
            }
            // The reset fires once the last arrow's slot time is reached. Example: with 4 arrows
            // that is 0.15*3 = 0.45 s. The activation loop runs first in the same frame, so every
            // arrow is then hidden again and the cycle restarts from zero. If the list is empty,
            // Count-1 is -1, the left side is negative and the timer resets every frame.
            if(spawntime*(m_lstOfPathArrow.Count-1)<=totaltime)
            {
                totaltime=0.0f;
                for (int j = 0; j < m_lstOfPathArrow.Count; j++)
                {
                    GameObject obj = m_lstOfPathArrow[j];
                    if (obj != null)
                    {
                        obj.SetActive(false);
                    }
                }
            }
        }
    }

    public override void Initialize() {
        base.Initialize();        
        // Tags this state with StateEvents.MovePawn, the same event enum that TransitionTo uses
        // elsewhere to move between in-game states.
        m_stateEvent = StateEvents.MovePawn;
    }

    public override void OnExit() {
        // Arrows are destroyed on leaving the state so hints from this roll never stay on the
        // board into the next state.
        DeletePathArrow();
    }

    public override void OnEnter() {
        base.OnEnter();
        // Nothing happens unless selectPawn is set. PawnIndexClicked clears that flag, so entering
        // again after a move was already made does no work.
        if (CGameFSM.Instance.selectPawn)
        {
            if (CInGameFSM.InGameFSM.IsLocalPlayerTurn)
            {
                // The local-turn work (summing, arrows, statuses) runs only once per roll. The
                // flag is cleared below, so a later entry with the flag down skips straight to
                // AfterDiceRollLogic and reuses the previous diceNo.
                if (CGameFSM.Instance.doOnceReRoll)
                {             
                    // Only dice flagged m_Active count. Example: active dice showing 4 and 2 give
                    // diceNo 6, and an inactive die adds nothing.
                    diceNo = 0;
                    foreach (CDice dice in InGameFSM.CurrentPlayer.m_lstOfdice)
                    {
                        if (dice.m_Active)
                        {    
                            diceNo += dice.diceNo;
                        }
                    }
                    
                    // Published on the in-game state machine so other states read the same total
                    // this state uses.
                    CGameFSM.Instance.InGameFSM.m_diceNumber = diceNo;
                    // Arrow hints are built before the statuses are set. Both use the same diceNo
                    // because it is passed in here.
                    GetNextTilesOfPlayers(diceNo);
                    foreach(CPawn pawn in InGameFSM.CurrentPlayer.m_lstOfPawn)
                    {
                       
                        // Status rule. A caged pawn on a HomeTile is selectable when the roll
                        // reaches m_NumberToMoveFromCage. A pawn on the board is selectable if
                        // index + dice ≤ 56. Example: index 52 with 4 gives 56, so Select; with 5
                        // it gives 57, so Idle.
                        if (pawn.CurrentTile.m_TileType == CTile.TileType.HomeTile)
                        {
                            if (diceNo >= InGameFSM.m_NumberToMoveFromCage)
                                pawn.m_PawnStatus = CPawn.PawnStatus.Select;                            
                            else
                                pawn.m_PawnStatus = CPawn.PawnStatus.Idle;
                        }
                        else
                        {
                            if (pawn.currentTileIndex >= 0)
                            {
                                if (pawn.currentTileIndex + diceNo <= 56)
                                    pawn.m_PawnStatus = CPawn.PawnStatus.Select;                                
                                else
                                    pawn.m_PawnStatus = CPawn.PawnStatus.Idle;
                            }
                            else
                            {
                                // A negative index on a tile that is not a HomeTile is treated as
                                // unable to move.
                                pawn.m_PawnStatus = CPawn.PawnStatus.Idle;
                            }
                        }
                    }                    
                    CGameFSM.Instance.doOnceReRoll = false;
                    
                    // Reroll path. It applies in modes other than local and tournament, when
                    // reRollUsed is set, the profile still holds rerolls and the move is not
                    // forced. The state machine moves to SkipCurrentRollDice while the bases of
                    // movable pawns are still shown. The return skips AfterDiceRollLogic, so no
                    // automatic move is made for this roll.
                    if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.LOCAL_PLAYER && 
                        CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.TOURNAMENT && 
                        CGameFSM.Instance.reRollUsed && 
                        CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll > 0 &&
                        CGameFSM.Instance.forcedMove==false)
                    {
                        CGameFSM.Instance.InGameFSM.TransitionTo(StateEvents.SkipCurrentRollDice);
                        foreach (CPawn pawn in InGameFSM.CurrentPlayer.m_lstOfPawn)
                        {
                            // Here a caged pawn's base is shown only when the roll equals the
                            // release number exactly, whereas the status above uses
                            // greater-or-equal.
                            if (pawn.currentTileIndex < 0 && diceNo == InGameFSM.m_NumberToMoveFromCage)
                            {
                                pawn.m_base.gameObject.SetActive(true);
                            }
                            if (pawn.currentTileIndex >= 0 && pawn.currentTileIndex + diceNo <= 56)
                            {
                                pawn.m_base.gameObject.SetActive(true);
                            }
                        }
                        return;
                    }
                }
            }
            else
            {
                // Remote or bot turns recompute the sum on every entry, with no doOnceReRoll guard
                // and no arrow hints. The statuses follow the same rules as the local branch.
                diceNo = 0;
                foreach (CDice dice in InGameFSM.CurrentPlayer.m_lstOfdice)
                {
                    if (dice.m_Active)
                    {
                        diceNo += dice.diceNo;
                    }
                }
               
                CGameFSM.Instance.InGameFSM.m_diceNumber = diceNo;

                foreach (CPawn pawn in InGameFSM.CurrentPlayer.m_lstOfPawn)
                {

                    if (pawn.CurrentTile.m_TileType == CTile.TileType.HomeTile)
                    {
                        if (diceNo >= InGameFSM.m_NumberToMoveFromCage)
                            pawn.m_PawnStatus = CPawn.PawnStatus.Select;
                        else
                            pawn.m_PawnStatus = CPawn.PawnStatus.Idle;
                    }
                    else
                    {
                        if (pawn.currentTileIndex >= 0)
                        {
                            if (pawn.currentTileIndex + diceNo <= 56)
                                pawn.m_PawnStatus = CPawn.PawnStatus.Select;
                            else
                                pawn.m_PawnStatus = CPawn.PawnStatus.Idle;
                        }
                        else
                        {
                            pawn.m_PawnStatus = CPawn.PawnStatus.Idle;
                        }
                    }
                }
                // AFTER DICE ROLL
            }
            // Reached by both branches unless the reroll path returned early. This is where the
            // pawn actually gets chosen.
            AfterDiceRollLogic();
        }

    }


    public void DeletePathArrow()
    {
        // Stopping the animation first keeps GameUpdate from touching arrows that are about to be
        // destroyed.
        showAnim = false;
        if (m_lstOfPathArrow != null)
        {
            for (int i = 0; i < m_lstOfPathArrow.Count; i++)
            {
                // DestroyImmediate removes each arrow within this call rather than at frame end,
                // so a rebuild in the same frame starts from an empty board.
                DestroyImmediate(m_lstOfPathArrow[i]);
            }
        }
        // Clear runs outside the null check, so callers need the list to exist already.
        m_lstOfPathArrow.Clear();
    }
    public void GetNextTilesOfPlayers(int diceNumber)
    {
        
        // Tournament games never get path hints. The method returns before touching the arrow
        // list.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
            return;
        UnityEngine.Debug.Log("GetNextTilesOfPlayers " + diceNumber);
         
          DeletePathArrow();

        if (m_lstOfPathArrow == null)
           m_lstOfPathArrow = new List<GameObject>();

        for (int j = 0; j < InGameFSM.CurrentPlayer.m_lstOfPawn.Count; j++)
        {

            // For each pawn, the landing global tile is globalTileIndex + diceNo. A path is drawn
            // only if that tile is not a safe tile and an opponent stands on it. The arrow count
            // uses the diceNumber parameter, and OnEnter passes diceNo itself, so both agree.
            if (isPawnAtSafeTile(InGameFSM.CurrentPlayer.m_lstOfPawn[j].globalTileIndex + diceNo) == false)
            {
                if (getArrowPositionOpponentPawnAtPosition(InGameFSM.CurrentPlayer.m_lstOfPawn[j].globalTileIndex + diceNo) == true)
                {
                    // One capturable pawn is enough to start the animation. Arrows from several
                    // pawns all land in the same list and are revealed in order of pawn, then
                    // tile.
                    showAnim = true;
                    UnityEngine.Debug.Log("true " + InGameFSM.CurrentPlayer.m_lstOfPawn[j].globalTileIndex);
                    CPawn pawn = InGameFSM.CurrentPlayer.m_lstOfPawn[j];
                    CTile currenttile = pawn.CurrentTile;
                    // The walk starts one tile ahead, so the first arrow sits on the first tile
                    // the pawn would step onto.
                    CTile nexttile = currenttile.NextTile.GetComponent<CTile>();
                    {
                        if (pawn.currentTileIndex >= 0 && pawn.currentTileIndex < 56)
                        {
                            // Paths are drawn only while the move stays below index 51 on the
                            // pawn's own route. Example: a pawn at index 10 rolling 3 gets arrows
                            // on the next three tiles, 11 to 13.
                            if ((pawn.currentTileIndex + diceNo) < 51)
                            {
                                UnityEngine.Debug.Log("********** true " + pawn.currentTileIndex);
                                for (int i = 0; i < diceNumber; i++)
                                {
                                    GameObject arrow = (GameObject)GameObject.Instantiate(pawn.m_SuggestionArrow);
                                    Vector3 pos = nexttile.transform.position;
                                    arrow.transform.rotation = nexttile.transform.rotation;
                                    pos.z = 15.0f;
                                    arrow.transform.position = pos;
                                    // Each step advances along the tile's NextTile link, so the
                                    // arrows follow the board route rather than a straight line.
                                    currenttile = nexttile;
                                    nexttile = currenttile.NextTile.GetComponent<CTile>();
                                    // Arrows start hidden, and GameUpdate turns them on one by
                                    // one.
                                    arrow.SetActive(false);
                                    m_lstOfPathArrow.Add(arrow);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    bool IsPlayerTurn()
    {
      
        // Thin wrapper so AfterDiceRollLogic reads whether the local player owns this turn.
        return InGameFSM.IsLocalPlayerTurn;
    }

    /// <summary>
    /// Auto mode enabled for only BOT PLAYERS SET BY STATE M\S APPLY TO BOT
    /// </summary>
    void AfterDiceRollLogic()
    {
        //LOAD GAME CASE
        if (GameSettings.fromLoadData)
        {
            // Replay of saved data. The pawn recorded for the current move index is replayed when
            // it is a valid list index and the roll is positive. Otherwise the turn is passed on
            // without moving. The return keeps the live selection logic out of replays.
            int currPawn =  GameSettings.LoadedMatchData.m_MatchData[GameSettings.CurrentMove].pawnID;

            if (currPawn >=0 && currPawn < InGameFSM.CurrentPlayer.m_lstOfPawn.Count && diceNo>0)
            {
                PawnIndexClicked(InGameFSM.CurrentPlayer.m_lstOfPawn[currPawn].gameObject);
            }
            else
            {
                CGameFSM.Instance.forcedMove = false;
                CGameFSM.Instance.photonNetworkManager.StopTimer();
                CGameFSM.Instance.InGameFSM.m_gameplayState.setPlayerAfterDiceRoll();

            }

            return;
        }


        // This branch covers other players' turns and any turn flagged as a forced move. The local
        // player's own free choice is handled in the else branch.
        if (IsPlayerTurn() == false || CGameFSM.Instance.forcedMove)
        {
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER ||
                CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND ||
                CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT                
                )
            {
                // In networked modes, a human opponent's move, or a bot's move on a client that is
                // not the master, comes from pawnIdToMove rather than local logic. A bot on the
                // master client falls through to the AI below.
                if (!CGameFSM.Instance.InGameFSM.CurrentPlayer.isBotOn || (CGameFSM.Instance.InGameFSM.CurrentPlayer.isBotOn && !CGameFSM.Instance.photonNetworkManager.IsMasterClient()))
                {
                   
                    int selectedTokenNo = CGameFSM.Instance.photonNetworkManager.pawnIdToMove;
                    UnityEngine.Debug.Log("MULTI_PLAYER " + "selectedTokenNo " + selectedTokenNo + " " + CGameFSM.Instance.forcedMove);
                    // An out-of-range id, such as a negative one, means no pawn is moved, so the
                    // timer stops and the turn passes.
                    if (selectedTokenNo < 0 || selectedTokenNo >= InGameFSM.CurrentPlayer.m_lstOfPawn.Count)
                    {
                        CGameFSM.Instance.forcedMove = false;
                        CGameFSM.Instance.photonNetworkManager.StopTimer();
                        CGameFSM.Instance.InGameFSM.m_gameplayState.setPlayerAfterDiceRoll();
                    }
                    else
                    {
                        CGameFSM.Instance.forcedMove = false;
                        CGameFSM.Instance.photonNetworkManager.StopTimer();
                        PawnIndexClicked(InGameFSM.CurrentPlayer.m_lstOfPawn[selectedTokenNo].gameObject);
                    }
                    return;
                }
               
            }
            if (CGameFSM.Instance.InGameFSM.CurrentPlayer.isBotOn)
            {
                CGameFSM.Instance.forcedMove = false;
            }
            // CheckCanPlayThisTurn also updates the player's wasted-move and six counters, so it
            // is called once per pass through this method.
            if (!CheckCanPlayThisTurn())
            {
                 UnityEngine.Debug.Log("AI After Dice Roll Logic "+ CGameFSM.Instance.InGameFSM.CurrentPlayer.isBotOn);
                foreach (CPawn pawn in InGameFSM.CurrentPlayer.m_lstOfPawn)
                {
                    pawn.m_PawnStatus = CPawn.PawnStatus.Idle;
                }
                if (CGameFSM.Instance.InGameFSM.CurrentPlayer.isBotOn )
                {
                    // Only a bot broadcasts the empty move, with pawn id -1, so the other clients
                    // learn that its turn produced no move.
                    CGameFSM.Instance.photonNetworkManager.SendMoveMessage(diceNo, -1);
                }
                CGameFSM.Instance.InGameFSM.m_gameplayState.setPlayerAfterDiceRoll();
                return;


            }
            // GenerateAiToken's pick is applied through the same PawnIndexClicked path a human tap
            // would use.
            int tokenNumber = GenerateAiToken();


            PawnIndexClicked(InGameFSM.CurrentPlayer.m_lstOfPawn[tokenNumber].gameObject);

        }
        else
        {
            if (CheckCanPlayThisTurn() == false)
            {
                foreach (CPawn pawn in InGameFSM.CurrentPlayer.m_lstOfPawn)
                {
                    pawn.m_PawnStatus = CPawn.PawnStatus.Idle;
                }
                if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER ||
                CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND ||
                CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT
                )
                {
                    CGameFSM.Instance.delayTurnStartTimer = true;
                    CGameFSM.Instance.photonNetworkManager.SendMoveMessage(diceNo, -1);
                }
                CGameFSM.Instance.forcedMove = false;
                CGameFSM.Instance.photonNetworkManager.StopTimer();
                CGameFSM.Instance.InGameFSM.m_gameplayState.setPlayerAfterDiceRoll();

                return;
            }

            // Starts the local-choice flag. It is set if any pawn, caged ones included, is below
            // the finish index 56.
            selectTokenOn = false;

            foreach (CPawn pawn in InGameFSM.CurrentPlayer.m_lstOfPawn)
            {
                if (pawn.currentTileIndex < 56)
                {
                    selectTokenOn = true;
                }
            }
            bool statusMatchCondition = false;

            int staind = 0;
            bool boolali3em = false;
            bool pawnsApart = false;

            // Stack check. It compares every pair of pawns on the board (index 0 to 55) and stops
            // at the first pair on different tiles. The flag ends true only when two or more pawns
            // are on the board and all share one index, because then the choice between them makes
            // no difference.
            for (int i = 0; i < InGameFSM.CurrentPlayer.m_lstOfPawn.Count; i++)
            {
                if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex >= 0 && InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex < 56)
                {
                    for (int j = 0; j < InGameFSM.CurrentPlayer.m_lstOfPawn.Count; j++)
                    {
                        if (InGameFSM.CurrentPlayer.m_lstOfPawn[j].currentTileIndex >= 0 && InGameFSM.CurrentPlayer.m_lstOfPawn[j].currentTileIndex < 56)
                        {
                            if (i != j)
                            {
                                if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex == InGameFSM.CurrentPlayer.m_lstOfPawn[j].currentTileIndex)
                                {
                                    staind = i + 1;
                                    boolali3em = true;
                                }
                                else
                                {
                                    boolali3em = false;
                                    pawnsApart = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (pawnsApart)
                        break;
                }
            }
            if (boolali3em == true)
            {
                statusMatchCondition = true;
            }

            // Counts board pawns whose move fits within 56. When exactly one can move, the choice
            // is forced.
            int activePlayers = 0;
            for (int i = 0; i < InGameFSM.CurrentPlayer.m_lstOfPawn.Count; i++)
            {
                if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex >= 0 && InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex + diceNo <= 56)
                {
                    activePlayers++;
                }
            }
            if (activePlayers == 1)
            {
                statusMatchCondition = true;
            }
            // If the roll can release a pawn and any pawn is still caged, auto-move is cancelled,
            // because bringing a pawn out is a real alternative.
            if (diceNo >= InGameFSM.m_NumberToMoveFromCage)
            {
                foreach (CPawn pawn in InGameFSM.CurrentPlayer.m_lstOfPawn)
                {
                    if (pawn.currentTileIndex < 0)
                    {
                        statusMatchCondition = false;
                        break;
                    }
                }
            }


            if (diceNo >= InGameFSM.m_NumberToMoveFromCage)
            {
                bool zeroStatus = true;
                if (zeroStatus == true)
                {
                    if (!statusMatchCondition)
                    {
                        // A special case. If exactly one pawn is caged and the other three cannot
                        // use the roll (index + dice > 56), the caged pawn is brought out. The
                        // test sits inside the loop, so it fires when the counts are reached. Any
                        // later call is stopped because PawnIndexClicked has cleared selectPawn.
                        int homeCounter = 0;
                        int CantCount = 0;
                        CPawn homePawn = null;

                        foreach (CPawn pawn in InGameFSM.CurrentPlayer.m_lstOfPawn)
                        {
                            if (pawn.CurrentTile.m_TileType == CTile.TileType.HomeTile)
                            {
                                homeCounter++;
                                homePawn = pawn;
                            }
                            // Pawns that already sit at 56 also count here, since any roll pushes
                            // them past 56. Example: one caged pawn, three at 56, roll 6 gives
                            // homeCounter 1 and CantCount 3, so the caged pawn comes out.
                            if (pawn.currentTileIndex + diceNo > 56)
                            {
                                CantCount++;
                            }
                            if (homeCounter == 1 && CantCount == 3 && homePawn!=null)
                            {
                                PawnIndexClicked(homePawn.gameObject);
                                CGameFSM.Instance.forcedMove = false;
                                CGameFSM.Instance.photonNetworkManager.StopTimer();
                            }

                        }
                    }

                }
            }


            // Auto-move. counter ends on the last pawn in list order that can move. With a stack,
            // e.g. pawns 1 and 3 both at index 20 and a roll of 4, passesCounter is 2 and pawn 3
            // moves.
            if (statusMatchCondition)
            {
                int passesCounter = 0, counter = 0;
                for (int i = 0; i < InGameFSM.CurrentPlayer.m_lstOfPawn.Count; i++)
                {
                    CPawn pawn = InGameFSM.CurrentPlayer.m_lstOfPawn[i];
                    if (pawn.currentTileIndex > -1 && pawn.currentTileIndex < 56 && pawn.currentTileIndex + diceNo <= 56)
                    {
                        passesCounter++;
                        counter = i;

                    }
                    
                }
                if(passesCounter==1)
                {
                    selectTokenOn = false;
                    PawnIndexClicked(InGameFSM.CurrentPlayer.m_lstOfPawn[counter].gameObject);
                    CGameFSM.Instance.forcedMove = false;
                    CGameFSM.Instance.photonNetworkManager.StopTimer();
                }
                else if (passesCounter >=1)
                {
                    // After PawnIndexClicked has cleared selectPawn, any later PawnIndexClicked
                    // call in this method returns without moving.
                    PawnIndexClicked(InGameFSM.CurrentPlayer.m_lstOfPawn[counter].gameObject);
                    CGameFSM.Instance.forcedMove = false;
                    CGameFSM.Instance.photonNetworkManager.StopTimer();
                    selectTokenOn = false;
                }
            }

            if (selectTokenOn)
            {
                if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || 
                    CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND ||
                     CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT
                    )
                {
                    // In networked modes a forced move picks the first pawn in list order that can
                    // go. That is a caged pawn when the roll equals the release number exactly, or
                    // a board pawn whose move fits within 56.
                    if (CGameFSM.Instance.forcedMove == true)
                    {
                        CGameFSM.Instance.forcedMove = false;
                        foreach (CPawn pawn2 in InGameFSM.CurrentPlayer.m_lstOfPawn)
                        {
                            if (pawn2.currentTileIndex < 0 && diceNo == InGameFSM.m_NumberToMoveFromCage)
                            {
                                // The pawn is looked up again by m_ID, which therefore has to
                                // match its position in m_lstOfPawn.
                                PawnIndexClicked(InGameFSM.CurrentPlayer.m_lstOfPawn[pawn2.GetComponent<CPawn>().m_ID].gameObject);
                                CGameFSM.Instance.forcedMove = false;
                                CGameFSM.Instance.photonNetworkManager.StopTimer();
                                return;
                            }
                            if (pawn2.currentTileIndex >= 0 && pawn2.currentTileIndex + diceNo <= 56)
                            {
                                PawnIndexClicked(InGameFSM.CurrentPlayer.m_lstOfPawn[pawn2.GetComponent<CPawn>().m_ID].gameObject);
                                CGameFSM.Instance.forcedMove = false;
                                CGameFSM.Instance.photonNetworkManager.StopTimer();
                                return;
                            }
                        }
                    }
                }
                // With no automatic choice, the bases of movable pawns are shown and the move
                // waits for a later PawnIndexClicked call.
                foreach(CPawn pawn in InGameFSM.CurrentPlayer.m_lstOfPawn)
                {
                    if (pawn.currentTileIndex < 0 && diceNo == InGameFSM.m_NumberToMoveFromCage)
                    {
                        pawn.m_base.gameObject.SetActive(true);
                    }
                    if (pawn.currentTileIndex >= 0 && pawn.currentTileIndex + diceNo <= 56)
                    {
                        pawn.m_base.gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns whether any pawn can use this roll. A caged pawn on a HomeTile can if the roll
    /// reaches the release number, and any other pawn can if index + dice ≤ 56. The first match
    /// stops the scan.
    /// </summary>
    bool CheckCanPlayThisTurn()
    {
        bool matchCondition = false;
        if (InGameFSM.CurrentPlayer != null)
            foreach (CPawn pawn in InGameFSM.CurrentPlayer.m_lstOfPawn)
            {
                
                if (pawn.CurrentTile.m_TileType == CTile.TileType.HomeTile)
                {
                    if (diceNo >= InGameFSM.m_NumberToMoveFromCage)
                    {                        
                        matchCondition = true;
                        break;
                    }
                }
                else
                {
                    if ((pawn.currentTileIndex + diceNo) <= 56)
                    {
                        matchCondition = true;
                        break;
                    }
                }
            }

        if (!matchCondition)
        {
            // A roll with no legal move counts as wasted and breaks any run of release-number
            // rolls.
            InGameFSM.CurrentPlayer.wastedMoveCounter++;
            InGameFSM.CurrentPlayer.sixNumberCounter =0;
        }
        else
        {
            InGameFSM.CurrentPlayer.wastedMoveCounter = 0;
           // sixNumberCounter counts consecutive playable rolls equal to m_NumberToMoveFromCage.
           // Example: rolling that number twice in a row gives 2, and any other playable roll
           // resets it to 0.
           if(diceNo == InGameFSM.m_NumberToMoveFromCage)
            {
                InGameFSM.CurrentPlayer.sixNumberCounter++;
            }
            else
            {
                InGameFSM.CurrentPlayer.sixNumberCounter =0;
            }
        }
        
        return matchCondition;
    }

    bool isPawnAtSafeTile(int pos)
    {
        // Wraps a global index onto the 52-tile loop with one adjustment per side, which covers
        // inputs from -52 to 103. Example: 53 becomes 1.
        if (pos > 51)
        {
            pos -= 52;
        }

        if (pos < 0)
        {
            pos = 52 + pos;
        }

        // Returns true only for these eight wrapped indices.
        if (pos == 1 || pos == 9 || pos == 14 || pos == 22 || pos == 27 || pos == 35 || pos == 40 || pos == 48)
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// Wraps the index the same way, then reports whether a pawn of another player is on that tile
    /// and not caged. Owners whose m_AllPawnReach is set are ignored, so such pawns never trigger
    /// arrow hints.
    /// </summary>
    bool getArrowPositionOpponentPawnAtPosition(int pos)
    {
        if (pos > 51)
        {
            pos -= 52;
        }

        if (pos < 0)
        {
            pos = 52 + pos;
        }


        for (int i = 0; i < InGameFSM.m_lstOfPlayers.Count; i++)
        {
            if (InGameFSM.m_lstOfPlayers[i] != InGameFSM.CurrentPlayer)
            {

                for (int j = 0; j < InGameFSM.m_lstOfPlayers[i].m_lstOfPawn.Count; j++)
                {
                    if (InGameFSM.m_lstOfPlayers[i].m_lstOfPawn[j].globalTileIndex == pos && InGameFSM.m_lstOfPlayers[i].m_lstOfPawn[j].currentTileIndex != -1)
                    {
                        if(InGameFSM.m_lstOfPlayers[i].m_AllPawnReach==false)
                        return true;
                    }
                }
            }
        }
        return false;

    }

    /// <summary>
    /// Same wrap and search as the arrow check, without the m_AllPawnReach filter. Any uncaged
    /// opponent pawn on the tile counts. The AI uses it both for capture targets and for threats.
    /// </summary>
    bool getOpponentPawnAtPosition(int pos)
    {
        if (pos > 51)
        {
            pos -= 52;
        }

        if (pos < 0)
        {
            pos = 52 + pos;
        }


        for (int i = 0; i < InGameFSM.m_lstOfPlayers.Count; i++)
        {
            if (InGameFSM.m_lstOfPlayers[i] != InGameFSM.CurrentPlayer)
            {

                for (int j = 0; j < InGameFSM.m_lstOfPlayers[i].m_lstOfPawn.Count; j++)
                {
                    if (InGameFSM.m_lstOfPlayers[i].m_lstOfPawn[j].globalTileIndex == pos && InGameFSM.m_lstOfPlayers[i].m_lstOfPawn[j].currentTileIndex != -1)
                    {
                        return true;
                    }
                }
            }
        }
        return false;

    }
    int getActivePawns()
    {
        int pawnCount = 0;
        // Checks a fixed four pawns, so the current player's list must hold at least four. A pawn
        // counts only if it is on the board below 56.
        for (int i = 0; i < 4; i++)
        {
            if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex >= 0 && InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex < 56)
            {
                pawnCount++;
            }
        }
        return pawnCount;
    }

    //pass TOKEN ID TO MOVE VIA AI
    int GenerateAiToken()
    {
        // -1 is the value returned when none of the rules below pick a pawn.
        int resToken = -1;

        int counter = 0;
        int checkForCageHome = 0;
        int[] operateableMoves1 = { 0, 0, 0, 0 };
        Dictionary<int, int> operateableMoves = new Dictionary<int, int>();

        
        // First priority is a capture. The first board pawn whose landing global tile holds an
        // opponent, and whose move fits within 56, is returned straight away.
        for (int i = 0; i < InGameFSM.CurrentPlayer.m_lstOfPawn.Count; i++)
        {
            if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex >= 0 && InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex < 56)
            {
                if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex >= 0 && InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex < 56)
                {
                    checkForCageHome++;
                }

                if (getOpponentPawnAtPosition(InGameFSM.CurrentPlayer.m_lstOfPawn[i].globalTileIndex + diceNo) && InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex + diceNo <= 56)
                {
                    return i;
                }
            }
        }

      
        
        for (int i = 0; i < InGameFSM.CurrentPlayer.m_lstOfPawn.Count; i++)
        {

            if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex >= 0 && InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex < 56)
            {
                // Outside speed mode, pawns below index 51 are scored. A legal landing on a safe
                // tile is returned immediately; otherwise the pawn builds a score in
                // operateableMoves1.
                if (CGameFSM.Instance.speedLudoIsOn == false && InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex < 51)
                {
                    if (isPawnAtSafeTile(InGameFSM.CurrentPlayer.m_lstOfPawn[i].globalTileIndex + diceNo) && InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex + diceNo <= 56)
                    {
                        return i;
                    }
                    bool statusS1 = false, statusS2 = false;

                    // Threat scan over the six tiles from the pawn's own tile backward (k = 0 to
                    // 5). Each opponent found adds 1 unless the pawn stands on a safe tile or an
                    // opponent lies 2 to diceNo-1 tiles ahead. counter gives each entry a unique
                    // dictionary key.
                    for (int k = 0; k < 6; k++)
                    {
                        statusS1 = false;
                        if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex < 52 && InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex > 0)
                            if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex < 55 && getOpponentPawnAtPosition(InGameFSM.CurrentPlayer.m_lstOfPawn[i].globalTileIndex - k))
                            {
                                operateableMoves.Add(counter, i);

                                if (isPawnAtSafeTile(InGameFSM.CurrentPlayer.m_lstOfPawn[i].globalTileIndex) == true)
                                {
                                    statusS1 = true;
                                }
                                else
                                {
                                    for (int j = 2; j < diceNo; j++)
                                    {
                                        if (getOpponentPawnAtPosition(InGameFSM.CurrentPlayer.m_lstOfPawn[i].globalTileIndex + j))
                                        {
                                            statusS1 = true;
                                        }
                                    }
                                }
                                if (statusS1 == false)
                                {
                                    if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex + diceNo <= 56)
                                    {
                                        operateableMoves1[i] += 1;
                                    }
                                }
                                counter++;
                            }
                    }
                    // Adds 1 more if no opponent lies from diceNo-6 to diceNo-1 tiles ahead.
                    // Example with a roll of 6: pawn at 20, opponent at 17. The scan finds nothing
                    // at 22 to 25, giving +1, and nothing at 20 to 25, giving +1 more. The score
                    // of 2 beats an unthreatened pawn's 1.
                    for (int j = diceNo - 6; j < diceNo; j++)
                    {
                        if (getOpponentPawnAtPosition(InGameFSM.CurrentPlayer.m_lstOfPawn[i].globalTileIndex + j))
                        {
                            statusS2 = true;
                        }
                    }
                    if (statusS2 == false)
                    {
                        if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex + diceNo <= 56)
                        {
                            operateableMoves1[i] += 1;
                        }
                    }
                }
                else if (CGameFSM.Instance.speedLudoIsOn == true)
                {
                    // Speed mode skips the threat analysis. Every legal board move scores 1.
                    if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex + diceNo <= 56)
                    {
                        operateableMoves1[i] += 1;
                    }
                }
            }

        }


        

        // The highest score decides. Integer scores are compared to this float maximum, which is
        // exact for such small values.
        float maxValue = Mathf.Max(operateableMoves1);
        int index = 0;
        int passesCounter = 0;
        int activePlayers=0;
        for (int i = 0; i < 4; i++)
        {
            // When the roll can release, this overrides scoring. Outside speed mode the first
            // caged pawn is returned. In speed mode the first board pawn with a legal move is
            // preferred, else a caged one.
            if (diceNo >= InGameFSM.m_NumberToMoveFromCage)
            {
                if (CGameFSM.Instance.speedLudoIsOn == false)
                {
                    if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex < 0)
                    {
                        return i;
                    }
                }
                else
                {
                    if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex > 0 && InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex + diceNo <= 56)
                    {
                        Debug.Log("Speed Ludo Keep Moving");
                        return i;
                    }
                    else if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex < 0)
                    {
                        Debug.Log("Speed Ludo Take Pawn Out");
                        return i;
                    }
                }
            }
            // Among pawns holding the top positive score, the one furthest along wins. Because the
            // comparison uses >=, ties go to the later pawn.
            if (operateableMoves1[i] > 0 && operateableMoves1[i] == maxValue)
            {
                if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex >= 0 && InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex + diceNo < 57)
                {
                    if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex >= index)
                    {
                        index = InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex;
                        resToken = i;
                    }
                }
            }
            if (operateableMoves1[i] == 0 && InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex >= 0 && InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex < 52)
            {
                passesCounter++;
            }
            if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex >= 0 && InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex < 52)
            {
                activePlayers++;
            }
        }
        // Fallback when no pawn on the shared track (index 0 to 51) scored, including when none is
        // there. It takes the first legal pawn, then switches to any board pawn with a lower
        // index, which picks the rearmost.
        if (passesCounter == activePlayers)
        {
            if (InGameFSM.CurrentPlayer.m_lstOfPawn[0].currentTileIndex >= 0 && InGameFSM.CurrentPlayer.m_lstOfPawn[0].currentTileIndex + diceNo <= 56)
            {
                resToken = 0;
            }
            else if (InGameFSM.CurrentPlayer.m_lstOfPawn[1].currentTileIndex >= 0 && InGameFSM.CurrentPlayer.m_lstOfPawn[1].currentTileIndex + diceNo <= 56)
            {
                resToken = 1;
            }
            else if (InGameFSM.CurrentPlayer.m_lstOfPawn[2].currentTileIndex >= 0 && InGameFSM.CurrentPlayer.m_lstOfPawn[2].currentTileIndex + diceNo <= 56)
            {
                resToken = 2;
            }
            else if (InGameFSM.CurrentPlayer.m_lstOfPawn[3].currentTileIndex >= 0 && InGameFSM.CurrentPlayer.m_lstOfPawn[3].currentTileIndex + diceNo <= 56)
            {
                resToken = 3;
            }
            for (int i = 1; i < 4; i++)
            {
                if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex >= 0)
                {
                    if (InGameFSM.CurrentPlayer.m_lstOfPawn[i].currentTileIndex < InGameFSM.CurrentPlayer.m_lstOfPawn[resToken].currentTileIndex)
                    {
                        resToken = i;
                    }
                }
            }
        }

        return resToken;
    }

    public void PawnIndexClicked(GameObject _obj)
    {
        // youCantMove blocks every selection, and selectPawn is left untouched so a later call can
        // still move.
        if (CGameFSM.Instance.youCantMove)
        {
            UnityEngine.Debug.Log("PawnIndexClicked : Youcant Move " + CGameFSM.Instance.photonNetworkManager.requestReceivedForMasterToTriggerTurn);
            return;
        }
        UnityEngine.Debug.Log("PawnIndexClicked:" + CGameFSM.Instance.selectPawn + ":selectedTokenOn:" + selectTokenOn + ":isThisTurnMasterTriggeredTurn:" + CGameFSM.Instance.isThisTurnMasterTriggeredTurn + ":currentTurnIndex:" + currentTurnIndex + ":myid:" + InGameFSM.CurrentPlayer.myId +" req "+ CGameFSM.Instance.photonNetworkManager.requestReceivedForMasterToTriggerTurn + " youCantMove " + CGameFSM.Instance.youCantMove);
        if (CGameFSM.Instance.selectPawn)
        {           
            // Consuming the flag before anything else makes this the single move for the turn.
            // Later calls do nothing until the flag is set again.
            CGameFSM.Instance.selectPawn = false;
            CPawn pawn = _obj.GetComponent<CPawn>();

            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER ||
                CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND ||
                CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT
                )
            {
                // A turn triggered by the master client is sent only when the current player is a
                // bot. Otherwise the move is sent only when currentTurnIndex equals the current
                // player's myId, so each move goes out from one client.
                if (CGameFSM.Instance.isThisTurnMasterTriggeredTurn)
                {
                    CGameFSM.Instance.isThisTurnMasterTriggeredTurn = false;
                    UnityEngine.Debug.Log("This is Bot sending message :  " + InGameFSM.CurrentPlayer.isBotOn);
                    if (InGameFSM.CurrentPlayer.isBotOn)
                        CGameFSM.Instance.photonNetworkManager.SendMoveMessage(diceNo, pawn.m_ID);
                }
                else
                {
                    if (currentTurnIndex == InGameFSM.CurrentPlayer.myId)
                    {
                        CGameFSM.Instance.delayTurnStartTimer = true;
                        CGameFSM.Instance.photonNetworkManager.SendMoveMessage(diceNo, pawn.m_ID);
                    }
                }
            }
            foreach (CPawn tempPawns in InGameFSM.CurrentPlayer.m_lstOfPawn)
            {
                // Every selection base is hidden once a pawn is chosen, whichever path made the
                // choice.
                tempPawns.m_base.gameObject.SetActive(false);
            }
            selectTokenOn = false;
            foreach(CPawn tempPawns in InGameFSM.CurrentPlayer.m_lstOfPawn)
            {
                // Matching is by reference, so _obj must carry a CPawn from the current player's
                // own list, or nothing moves. Both tile-status branches call MovePawn with the
                // same roll and differ only in their log text.
                if (tempPawns == pawn)
                {
                    if (tempPawns.m_PawnTileStatus == CPawn.PawnTileStatus.OnNormalTile || tempPawns.m_PawnTileStatus == CPawn.PawnTileStatus.OnSafeTile)
                    {
                        UnityEngine.Debug.Log("Move The Pawn " + diceNo);
                        tempPawns.MovePawn(diceNo);
                    }
                    else
                    {
                        UnityEngine.Debug.Log("Move Pawn from Home" + diceNo);
                        tempPawns.MovePawn(diceNo);
                    }
                }
            }
        }
    }
}
