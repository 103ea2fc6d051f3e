using UnityEngine;

/// <summary>
/// Asks whether invite (takeover) codes are switched off (INVITE_CODE_OFF 1) and keeps it in
/// GameStateManager.g_bInviteCodeOff.
/// </summary>
public class InviteCode_NW : Network_NW_Base
{
	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("InviteCode_NW : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"system", false);
		AddField("func",		"invite_code", false);
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);

		GameStateManager.g_bInviteCodeOff = GetInt("INVITE_CODE_OFF") != 0;
	}
}
