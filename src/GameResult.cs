
/// <summary>
/// Values of MatchData.matchResult.
/// </summary>
public enum GameResult {
	None,
	WIN,
	LOSE,
	QUIT
}
