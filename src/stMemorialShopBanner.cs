/// <summary>
/// A memorial-shop banner page: its picture and where a tap leads (a scene name or a web page).
/// </summary>
public struct stMemorialShopBanner
{
	public string m_bannerURL;
	public string m_path;
}
