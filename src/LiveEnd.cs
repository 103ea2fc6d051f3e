/// <summary>
/// The end of the live: m_endFlag says the song is over, m_reslutFlag that the result follows.
/// </summary>
public class LiveEnd
{
	public static bool m_reslutFlag;
	public static bool m_endFlag;
}
