/// <summary>
/// One janken (lottery): its type id, the stones a play uses, its banner and its rules page.
/// </summary>
public struct stJankenPageInfo
{
	public int m_jankenType;
	public int m_useStone;
	public string m_bannerURL;
	public string m_webUrl;
}
