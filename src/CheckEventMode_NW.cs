/*
 * Sends the event check request with the current API version and stores the returned EVENT_ID in
 * GameStateManager.g_eventId, which TitleManager tests for a value above 0.
 */
using UnityEngine;

public class CheckEventMode_NW : Network_NW_Base
{
	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("CheckEventMode_NW : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"event", false);
		AddField("func",		"event_check", false);
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);

		GameStateManager.g_eventId = GetInt("EVENT_ID");
	}
}
