/*
 * Static store of match and session settings read and written by the game states: player count,
 * colour, pawn and dice choices, pause state, loaded match data, tournament and bid room data, and
 * per-player move records. Because every field is static, values carry over between matches until
 * reassigned.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSettings : MonoBehaviour
{
    // No Of Player
    public enum NoOfPlayer
    {
        None,
        OnePLayer,
        TwoPlayer,
        ThreePlayer,
        FourPlayer
    }

    public enum PositionStatus
    {
        NONE,
        LEFT_BOTTOM_POSITION,
        LEFT_TOP,
        RIGHT_TOP,
        RIGHT_BOTTOM,
    }

    // Tournament variation: 0 is classic, anything else speed ludo.
    public enum Mode
    {
        Classic,
        SpeedLudo
    }

	/// <summary>
	/// One move's dice number, pawn ID, tile index and Photon ID.
	/// </summary>
	public class MoveDataAllPlayers{

		public int diceNO;
		public int pawnID;
		public int currentIndexId;
		public int photonId;
	}
    public static NoOfPlayer m_NoOfPlayer;

	public static CPlayer.PawnColor m_playerColor = CPlayer.PawnColor.Red;
    public static int m_SelectedPawn = 0;

    /// <summary>
    /// 1 selects one die and any other value two dice, as CCurrentTurn's dice layout reads it.
    /// </summary>
    public static int m_DiceSelected = 2;

    public static bool m_pauseGame = false;

    /// <summary>
    /// Setting this pauses or resumes every LeanTween tween before storing the value. Writing
    /// m_pauseGame directly skips that step.
    /// </summary>
    public static bool pauseGame{
        get{return m_pauseGame;}
        set{ if(value==true){ LeanTween.pauseAll();}else{LeanTween.resumeAll();}m_pauseGame=value;}
    }

    /// <summary>
    /// CCurrentTurn reads this only outside the networked modes, going to WaitState when
    /// m_PlayModeOn is set and to RollDice otherwise.
    /// </summary>
    public static bool fromLoadData;
    public static int CurrentMove;
    public static string userName=string.Empty;
    public static string userPassword = string.Empty;
    public static MatchData LoadedMatchData;

    public static string ScoreID = string.Empty;
    public static bool m_PlayModeOn = false;

	// Shephertz Credentials
	public const string Shephertz_APIKey = "YOUR_SHEPHERTZ_API_KEY";
	public const string Shephertz_SecretKey = "YOUR_SHEPHERTZ_SECRET_KEY";

    public static int CurrentTournamentScore = 0;
    public static int CurrentMatchXP = 0;

    /// <summary>
    /// CResultState pays coin rewards from this object's reward lists; when it is null, no rewards
    /// are paid.
    /// </summary>
    public static CBidRoomData bidRoomData;
    public static int bidRoomDataCounter = 0;

    public static bool ShowDalyBonus=false;
    public static bool ShowRestoreProfile=false;

    public static List<MoveDataAllPlayers> moveDataAllPlayers;

    public static int moveDataCounter=0;
    public static CTournament tournamentData;
    public static bool ActiveTournament=false; 
}
