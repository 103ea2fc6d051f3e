using UnityEngine;

/// <summary>
/// Creates the account of a new player from the device's guid and the chosen group; the server
/// answers with the new account's id (AOL_ID).
/// </summary>
public class UserCreate_NW : Network_NW_Base
{
	string m_guid;
	SELECTED_GROUP m_group;
	int m_aolId;

	public void SetParam(string guid, SELECTED_GROUP group)
	{
		m_guid = guid;
		m_group = group;
	}

	public int GetAolId()
	{
		return m_aolId;
	}

	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("UserCreate_NW : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"user", false);
		AddField("func",		"user_create", false);
		AddField("guid",		m_guid, false);
		AddField("group",		(int)m_group);
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);

		m_aolId = GetInt("AOL_ID");
	}
}
