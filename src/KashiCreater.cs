/// <summary>
/// The live's lyrics; g_elementInitFlag asks for them to be set up again.
/// </summary>
public class KashiCreater
{
	public static bool g_elementInitFlag;
}
