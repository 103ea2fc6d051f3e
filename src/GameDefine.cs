/// <summary>
/// The game's fixed values, and where its server is: the host points the two paths at the server it uses.
/// </summary>
public static class GameDefine
{
	/** @brief  API version sent with every request */
	public const int sc_iAPIVersion = 1;

	/** @brief  URL every API form is posted to */
	public static string g_serverPath_Api = "http://127.0.0.1:8080/api";
	/** @brief  Base URL of the downloadable asset files */
	public static string g_serverPath_Asset = "http://127.0.0.1:8080/asset/";

	public static string GetServerPath_Asset()
	{
		return g_serverPath_Asset;
	}
}
