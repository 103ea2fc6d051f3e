/// <summary>
/// The live's mental gauge; m_mentalMaxFlag sets it full.
/// </summary>
public class MentalControl
{
	public static bool m_mentalMaxFlag;
}
