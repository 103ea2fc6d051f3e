/// <summary>
/// The player's janken record: wins in all, and the most wins in a row.
/// </summary>
public struct stJankenScoreResult
{
	public int m_totalWin;
	public int m_maxWin;
}
