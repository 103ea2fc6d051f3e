/// <summary>
/// Values kept for the whole run of the game.
/// </summary>
public static class System_GlobalValue
{
	private static NetworkInfo g_networkInfo = new NetworkInfo();

	public static NetworkInfo GetNetworkInfo()
	{
		return g_networkInfo;
	}
}
