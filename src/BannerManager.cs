using UnityEngine;

/// <summary>
/// Where a banner leads: a web page (a path with "://") opens in the given web view, anything else
/// names a scene.
/// </summary>
public static class BannerManager
{
	/// <summary>
	/// The scene to go to, or null once the web view shows the page.
	/// </summary>
	public static string GetNextSceneName(string path, GameObject webView)
	{
		if (path.IndexOf("://") < 0)
		{
			return path;
		}
		webView.GetComponent<Webview>().m_Url = path;
		webView.SetActive(true);
		return null;
	}
}
