using System.Collections.Generic;

/// <summary>
/// Gets the ticket exchange list of a group (kept per group), its banner, and how many exchange
/// tickets the player has (GameStateManager.g_ticketNum).
/// </summary>
public class GachaMenu_NW_TicketItemList : Network_NW_Base
{
	int m_group;
	string m_bannerURL;
	Dictionary<int, stTicketItemInfo[]> m_itemList = new Dictionary<int, stTicketItemInfo[]>();

	public void SetParam(int group)
	{
		m_group = group;
	}

	public string GetBannerURL()
	{
		return m_bannerURL;
	}

	/// <summary>
	/// The list last got for that group (empty when none was).
	/// </summary>
	public stTicketItemInfo[] GetItemList(int group)
	{
		stTicketItemInfo[] list;
		return m_itemList.TryGetValue(group, out list) ? list : new stTicketItemInfo[0];
	}

	/// <summary>
	/// The exchanges of a LIST: ID, TICKET (the cost), UNIT_ID and NAME of the member.
	/// </summary>
	public static stTicketItemInfo[] ReadItems(JSONObject list)
	{
		stTicketItemInfo[] items = new stTicketItemInfo[(list == null) ? 0 : list.Count];
		for (int i = 0; i < items.Length; ++i)
		{
			items[i].m_id = list[i].GetField("ID").i;
			items[i].m_ticketNum = list[i].GetField("TICKET").i;
			items[i].m_unitParam.m_unitId = list[i].GetField("UNIT_ID").i;
			items[i].m_unitParam.m_name = list[i].GetField("NAME").str;
		}
		return items;
	}

	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("GachaMenu_NW_TicketItemList : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"gacha", false);
		AddField("func",		"ticket_item_list", false);
		AddField("aol_id", GameStateManager.GetAolId());
		AddField("group", m_group);
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);
		m_bannerURL = GetString("BANNER");
		GameStateManager.g_ticketNum = GetInt("TICKET_NUM");
		m_itemList[m_group] = ReadItems(stData.jsonApiData.GetField("LIST"));
	}
}
