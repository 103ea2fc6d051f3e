/*
 * Requests title_member from the server's title page and turns the response's LIST into an array
 * of member ids. StartLoad_NW_Manager runs it and reads the result through GetTitleMemberData.
 */
using UnityEngine;

/// <summary>
/// Gets the members the title screen shows (LIST of member ids).
/// </summary>
public class GetTitleMember_NW : Network_NW_Base
{
	stTitleMemberData m_titleMemberData;

	public stTitleMemberData GetTitleMemberData()
	{
		return m_titleMemberData;
	}

	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("GetTitleMember_NW : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"title", false);
		AddField("func",		"title_member", false);
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);

		JSONObject list = stData.jsonApiData.GetField("LIST");
		// One id per LIST entry, in order. An empty LIST gives an empty array.
		int[] memberIDs = new int[list.Count];
		for (int i = 0; i < memberIDs.Length; ++i)
		{
			memberIDs[i] = list[i].i;
		}
		m_titleMemberData.m_memberIDs = memberIDs;
	}
}
