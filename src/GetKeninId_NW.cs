using UnityEngine;

/// <summary>
/// Gets the ids of the members who hold a post in more than one group (兼任, LIST).
/// </summary>
public class GetKeninId_NW : Network_NW_Base
{
	public int[] m_keninIDs;

	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("GetKeninId_NW : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"member", false);
		AddField("func",		"kenin_id", false);
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);

		JSONObject list = stData.jsonApiData.GetField("LIST");
		m_keninIDs = new int[list.Count];
		for (int i = 0; i < m_keninIDs.Length; ++i)
		{
			m_keninIDs[i] = list[i].i;
		}
	}
}
