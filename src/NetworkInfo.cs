/// <summary>
/// The session the login opened: its id and count, kept for the requests that follow.
/// </summary>
public class NetworkInfo
{
	public string iSessionID;
	public int iSessionCount;
}
