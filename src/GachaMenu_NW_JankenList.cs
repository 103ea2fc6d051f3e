/// <summary>
/// Gets the janken (lottery) list of a group and whether janken is open.
/// </summary>
public class GachaMenu_NW_JankenList : Network_NW_Base
{
	int m_group;
	bool m_enable;
	/// <summary>
	/// Empty, not null, until a reply is parsed.
	/// </summary>
	stJankenPageInfo[] m_pageInfo = new stJankenPageInfo[0];

	/// <summary>
	/// Must be set before requesting, since SetFormParam sends it as 'group'.
	/// </summary>
	public void SetParam(int group)
	{
		m_group = group;
	}

	public bool IsEnable()
	{
		return m_enable;
	}

	public stJankenPageInfo[] GetPageInfo()
	{
		return m_pageInfo;
	}

	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("GachaMenu_NW_JankenList : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"gacha", false);
		AddField("func",		"janken_list", false);
		AddField("aol_id", GameStateManager.GetAolId());
		AddField("group", m_group);
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);
		m_enable = GetInt("ENABLE") != 0;

		JSONObject list = stData.jsonApiData.GetField("LIST");
		// A reply without LIST yields an empty array, so GetPageInfo never returns null.
		m_pageInfo = new stJankenPageInfo[(list == null) ? 0 : list.Count];
		for (int i = 0; i < m_pageInfo.Length; ++i)
		{
			// Moves the shared reader to item i, so the four reads below take their values from
			// that item.
			SetMainJsonObj(list[i]);
			m_pageInfo[i].m_jankenType = GetInt("JANKEN_TYPE");
			m_pageInfo[i].m_useStone = GetInt("USE_STONE");
			m_pageInfo[i].m_bannerURL = GetString("BANNER");
			m_pageInfo[i].m_webUrl = GetString("WEB_URL");
		}
	}
}
