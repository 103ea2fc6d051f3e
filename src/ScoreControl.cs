/// <summary>
/// The live's score.
/// </summary>
public class ScoreControl
{
	public static int m_score;

	public static void ResetScore()
	{
		m_score = 0;
	}
}
