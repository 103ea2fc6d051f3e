/*
 * Logs in with the stored aol_id and the guid saved in PlayerPrefs, or a fixed literal when none
 * is saved. It then copies the handle name, friend code and invite code into GameStateManager, and
 * the session ID and count into the global network info.
 */
using UnityEngine;


public class Login_NW : Network_NW_Base
{
	public Login_NW()
	{
	}

	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("Login_NW : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"user", false);
		AddField("func",		"user_login", false);
        AddField("aol_id", GameStateManager.GetAolId());

		if(!string.IsNullOrEmpty(PlayerPrefs.GetString("guid")))
		{
			AddField("guid", PlayerPrefs.GetString("guid"), false);
		}
		else
		{
			AddField("guid",		"1234", false);
		}
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);

		int dataLength = GetInt("COUNT");
        GameStateManager.g_userName = GetString("HANDLE_NAME");

        // FRIEND_CODE is read as an int and stored as its decimal string.
        GameStateManager.g_friendCode = GetInt("FRIEND_CODE").ToString();

        GameStateManager.g_inviteCode = GetString("INVITE_CODE");

		// セッションIDの登録
		System_GlobalValue.GetNetworkInfo().iSessionID		= GetString("SID");
		System_GlobalValue.GetNetworkInfo().iSessionCount	= GetInt("SCNT");
	}
}
