/// <summary>
/// Gets the announcements of a kind (0: the gacha page's) and whether the player has already
/// seen them.
/// </summary>
public class GachaMenu_NW_AnnounceList : Network_NW_Base
{
	int m_kind;
	bool m_noticed;
	/// <summary>
	/// Null when the reply has no LIST; otherwise one entry per list item, holding its LINK.
	/// </summary>
	SAnnounceWebViewInfo[] m_info;

	/// <summary>
	/// Must be set before the request, since SetFormParam sends it as 'kind'.
	/// </summary>
	public void SetParam(int kind)
	{
		m_kind = kind;
	}

	public bool GetNoticed()
	{
		return m_noticed;
	}

	public SAnnounceWebViewInfo[] GetInfoList()
	{
		return m_info;
	}

	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("GachaMenu_NW_AnnounceList : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"gacha", false);
		AddField("func",		"announce_list", false);
		AddField("aol_id", GameStateManager.GetAolId());
		AddField("kind", m_kind);
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);
		// Any nonzero NOTICED counts as already seen.
		m_noticed = GetInt("NOTICED") != 0;

		JSONObject list = stData.jsonApiData.GetField("LIST");
		m_info = (list == null) ? null : new SAnnounceWebViewInfo[list.Count];
		for (int i = 0; list != null && i < list.Count; ++i)
		{
			// Each item becomes the object GetString reads from, so the read must follow this
			// call.
			SetMainJsonObj(list[i]);
			m_info[i].m_linkPass = GetString("LINK");
		}
	}
}
