/*
 * Sends the gacha_list request for one group and parses the reply into fields that the getters
 * hand out afterwards. Analysis moves the shared JSON reader with SetMainJsonObj before each group
 * of GetInt and GetString reads: first the top level, then each list item and each cost. Every
 * parse replaces the previous results. The currency arrays start empty, so lookups before the
 * first reply return 0, and a missing ADD_INFO or ASSET_ANNOUNCE gives null rather than an empty
 * collection.
 */
using System.Collections.Generic;

/// <summary>
/// Gets the dass list of a group with each dass's costs, the extra messages shown before some
/// draws, the player's ticket currencies, and the asset announcements with the flag that says
/// they were already shown.
/// </summary>
public class GachaMenu_NW_GachaList : Network_NW_Base
{
	int m_group;
	bool m_enable;
	List<stGachaPageInfo> m_pageInfo = new List<stGachaPageInfo>();
	List<stDassAddInfo> m_addInfo;
	/// <summary>
	/// Parallel arrays: m_currencyNum[i] is the amount held of currency m_currencyId[i].
	/// </summary>
	int[] m_currencyId = new int[0];
	int[] m_currencyNum = new int[0];
	string[] m_announceUrl;
	bool m_announceFlag;

	public void SetParam(int group)
	{
		m_group = group;
	}

	public bool IsEnable()
	{
		return m_enable;
	}

	public List<stGachaPageInfo> GetPageInfoList()
	{
		return m_pageInfo;
	}

	public List<stDassAddInfo> GetAddInfoList()
	{
		return m_addInfo;
	}

	public string[] GetAnnounceURL()
	{
		return m_announceUrl;
	}

	public bool GetAnnounceFlag()
	{
		return m_announceFlag;
	}

	/// <summary>
	/// The dass's cost paid with tickets (a currency other than stones); all 0 when it has none.
	/// </summary>
	public stDassCostData GetCostWithTicket(int dassId)
	{
		// Returns the first cost, in the first matching dass, whose primary currency is neither 1
		// nor 60. For costs with primaries 1 and 5, the one with 5 is returned. No match gives a
		// default struct with every field 0.
		foreach (stGachaPageInfo info in m_pageInfo)
		{
			if (info.m_dassId != dassId)
			{
				continue;
			}
			foreach (stDassCostData cost in info.m_dassCost)
			{
				if (cost.m_primaryCurrencyId != 1 && cost.m_primaryCurrencyId != 60)
				{
					return cost;
				}
			}
		}
		return new stDassCostData();
	}

	/// <summary>
	/// How many of that currency the player has (0 when none).
	/// </summary>
	public int GetHaveCurrencyNum(int currencyId)
	{
		// Linear search; the first matching id wins.
		for (int i = 0; i < m_currencyId.Length; ++i)
		{
			if (m_currencyId[i] == currencyId)
			{
				return m_currencyNum[i];
			}
		}
		return 0;
	}

	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("GachaMenu_NW_GachaList : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"gacha", false);
		AddField("func",		"gacha_list", false);
		AddField("aol_id", GameStateManager.GetAolId());
		AddField("group", m_group);
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		JSONObject json = stData.jsonApiData;
		SetMainJsonObj(json);
		m_enable = GetInt("ENABLE") != 0;
		m_announceFlag = GetInt("ASSET_ANNOUNCE_FLAG") != 0;

		// The list is replaced rather than cleared, so a list handed out earlier keeps its old
		// entries.
		m_pageInfo = new List<stGachaPageInfo>();
		JSONObject list = json.GetField("LIST");
		for (int i = 0; list != null && i < list.Count; ++i)
		{
			SetMainJsonObj(list[i]);
			stGachaPageInfo info = new stGachaPageInfo();
			info.m_dassId = GetInt("DASS_ID");
			info.dassType = GetInt("DASS_TYPE");
			info.m_dassPos = GetInt("POS");
			info.m_bannerURL = GetString("BANNER");
			JSONObject costs = list[i].GetField("COST");
			// A page without COST gets an empty cost array, never null.
			info.m_dassCost = new stDassCostData[(costs == null) ? 0 : costs.Count];
			for (int j = 0; j < info.m_dassCost.Length; ++j)
			{
				SetMainJsonObj(costs[j]);
				info.m_dassCost[j].m_primaryCurrencyId = GetInt("PRIMARY");
				info.m_dassCost[j].m_secondaryCurrencyId = GetInt("SECONDARY");
				info.m_dassCost[j].m_useStone = GetInt("USE");
				info.m_dassCost[j].m_continueUseStone = GetInt("CONTINUE");
			}
			m_pageInfo.Add(info);
		}

		list = json.GetField("ADD_INFO");
		// Null, not empty, when ADD_INFO is missing.
		m_addInfo = (list == null) ? null : new List<stDassAddInfo>();
		for (int i = 0; list != null && i < list.Count; ++i)
		{
			SetMainJsonObj(list[i]);
			stDassAddInfo add = new stDassAddInfo();
			add.m_popupMessage = GetString("MESSAGE");
			add.m_dassType = GetInt("DASS_TYPE");
			JSONObject ids = list[i].GetField("DASS_ID");
			add.m_dassID = new int[(ids == null) ? 0 : ids.Count];
			for (int j = 0; j < add.m_dassID.Length; ++j)
			{
				// DASS_ID is read as a plain list of numbers.
				add.m_dassID[j] = ids[j].i;
			}
			m_addInfo.Add(add);
		}

		list = json.GetField("CURRENCY");
		m_currencyId = new int[(list == null) ? 0 : list.Count];
		m_currencyNum = new int[m_currencyId.Length];
		for (int i = 0; i < m_currencyId.Length; ++i)
		{
			SetMainJsonObj(list[i]);
			m_currencyId[i] = GetInt("ID");
			m_currencyNum[i] = GetInt("NUM");
		}

		list = json.GetField("ASSET_ANNOUNCE");
		m_announceUrl = (list == null) ? null : new string[list.Count];
		for (int i = 0; list != null && i < list.Count; ++i)
		{
			// Each entry is taken as a string value.
			m_announceUrl[i] = list[i].str;
		}
	}
}
