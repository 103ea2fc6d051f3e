/// <summary>
/// The live's combo: the current run of hits and the longest one.
/// </summary>
public class ComboControl
{
	public static int m_maxCombo;
	public static int m_combo;
}
