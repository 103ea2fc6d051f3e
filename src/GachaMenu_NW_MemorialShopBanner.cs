/// <summary>
/// Gets the memorial shop's id (0: no shop now) and its banner pages.
/// </summary>
public class GachaMenu_NW_MemorialShopBanner : Network_NW_Base
{
	/// <summary>
	/// Read from SHOP_ID on each response, and 0 until the first Analysis runs because an int field
	/// starts at 0.
	/// </summary>
	int m_shopId;
	/// <summary>
	/// Starts empty, so GetBanner never returns null, even before a response. Each Analysis
	/// replaces it with a freshly sized array.
	/// </summary>
	stMemorialShopBanner[] m_banner = new stMemorialShopBanner[0];

	public int GetShopId()
	{
		return m_shopId;
	}

	public stMemorialShopBanner[] GetBanner()
	{
		return m_banner;
	}

	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("GachaMenu_NW_MemorialShopBanner : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"gacha", false);
		AddField("func",		"memorial_shop_banner", false);
		AddField("aol_id", GameStateManager.GetAolId());
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);
		m_shopId = GetInt("SHOP_ID");

		JSONObject list = stData.jsonApiData.GetField("LIST");
		// A response with no LIST gives an empty array, not null. A LIST of 3 entries gives 3
		// slots, which the loop fills.
		m_banner = new stMemorialShopBanner[(list == null) ? 0 : list.Count];
		for (int i = 0; i < m_banner.Length; ++i)
		{
			// The GetString calls that follow read from the object set here, so each entry must be
			// selected before its BANNER and PATH are read.
			SetMainJsonObj(list[i]);
			m_banner[i].m_bannerURL = GetString("BANNER");
			m_banner[i].m_path = GetString("PATH");
		}
	}
}
