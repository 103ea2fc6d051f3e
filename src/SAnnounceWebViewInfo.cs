/// <summary>
/// An announcement shown in the web view when the gacha page opens.
/// </summary>
public struct SAnnounceWebViewInfo
{
	public string m_linkPass;
}
