/// <summary>
/// Exchanges tickets for a member: the result (failed, joined, or sent by mail), whether the
/// member is new to the player and her profile, kept per ticket type, and the ticket counts
/// after (normal tickets into GameStateManager.g_ticketNum, special tickets by page).
/// </summary>
public class GachaMenu_NW_ExchangeTicket : Network_NW_Base
{
	int m_id;
	GachaPageManager.ETicketType m_type;
	int m_group;
	int m_currencyId;
	EJoinMemberResult[] m_joinResult = new EJoinMemberResult[2];
	bool[] m_isNew = new bool[2];
	stNewCharacterInfo[] m_newCharaInfo = new stNewCharacterInfo[2];
	int[] m_specialTicketNums = new int[0];

	public void SetParam(int id, GachaPageManager.ETicketType type, int group, int currencyId)
	{
		m_id = id;
		m_type = type;
		m_group = group;
		m_currencyId = currencyId;
	}

	public EJoinMemberResult GetJoinResult(GachaPageManager.ETicketType type)
	{
		return m_joinResult[(int)type];
	}

	public bool GetIsNew(GachaPageManager.ETicketType type)
	{
		return m_isNew[(int)type];
	}

	public stNewCharacterInfo GetNewCharacterInfo(GachaPageManager.ETicketType type)
	{
		return m_newCharaInfo[(int)type];
	}

	public int[] GetSpecialTicketNums()
	{
		return m_specialTicketNums;
	}

	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("GachaMenu_NW_ExchangeTicket : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"gacha", false);
		AddField("func",		"exchange_ticket", false);
		AddField("aol_id", GameStateManager.GetAolId());
		AddField("id", m_id);
		AddField("type", (int)m_type);
		AddField("group", m_group);
		AddField("currency_id", m_currencyId);
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);
		m_joinResult[(int)m_type] = (EJoinMemberResult)GetInt("JOIN_RESULT");
		m_isNew[(int)m_type] = GetInt("IS_NEW") != 0;
		m_newCharaInfo[(int)m_type].m_profile = GetString("PROFILE");
		GameStateManager.g_ticketNum = GetInt("TICKET_NUM");

		JSONObject nums = stData.jsonApiData.GetField("SPECIAL_TICKET_NUMS");
		m_specialTicketNums = new int[(nums == null) ? 0 : nums.Count];
		for (int i = 0; i < m_specialTicketNums.Length; ++i)
		{
			m_specialTicketNums[i] = nums[i].i;
		}
	}
}
