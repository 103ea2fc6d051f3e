/// <summary>
/// Gets the special (oshimen) ticket pages: whether they are shown, and for each page its ticket,
/// how many of it the player has, and its exchanges.
/// </summary>
public class GachaMenu_NW_SpecialTicketItemList : Network_NW_Base
{
	int m_group;
	bool m_disp;
	stSpecialTicketPageInfo[] m_pageInfo = new stSpecialTicketPageInfo[0];

	public void SetParam(int group)
	{
		m_group = group;
	}

	public bool GetDisp()
	{
		return m_disp;
	}

	public stSpecialTicketPageInfo[] GetPageInfo()
	{
		return m_pageInfo;
	}

	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("GachaMenu_NW_SpecialTicketItemList : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"gacha", false);
		AddField("func",		"special_ticket_item_list", false);
		AddField("aol_id", GameStateManager.GetAolId());
		AddField("group", m_group);
	}

	/// <summary>
	/// NUMS holds the player's ticket count of each page, in page order.
	/// </summary>
	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);
		m_disp = GetInt("DISP") != 0;

		JSONObject pages = stData.jsonApiData.GetField("PAGES");
		JSONObject nums = stData.jsonApiData.GetField("NUMS");
		m_pageInfo = new stSpecialTicketPageInfo[(pages == null) ? 0 : pages.Count];
		for (int i = 0; i < m_pageInfo.Length; ++i)
		{
			SetMainJsonObj(pages[i]);
			m_pageInfo[i].m_currencyID = GetInt("CURRENCY_ID");
			m_pageInfo[i].m_ticketNum = nums[i].i;
			m_pageInfo[i].m_items = GachaMenu_NW_TicketItemList.ReadItems(pages[i].GetField("LIST"));
		}
	}
}
