/// <summary>
/// Gets the game's text table: LIST of CATEGORY, ID and TEXT, kept in the SystemGlobalText.
/// </summary>
public class SystemText_NW : Network_NW_Base
{
	private SystemGlobalText m_owner;

	public SystemText_NW(SystemGlobalText owner)
	{
		m_owner = owner;
	}

	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("SystemText_NW : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"system", false);
		AddField("func",		"system_text", false);
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		JSONObject list = stData.jsonApiData.GetField("LIST");
		m_owner.m_textTable.Clear();
		for (int i = 0; i < list.Count; i++)
		{
			SetMainJsonObj(list[i]);
			m_owner.m_textTable[GetInt("CATEGORY") + "_" + GetInt("ID")] = GetString("TEXT");
		}
	}
}
