/// <summary>
/// The members' faces in the live; g_elmentInitFlag asks for them to be set up again.
/// </summary>
public class ChangeFace
{
	public static bool g_elmentInitFlag;
}
