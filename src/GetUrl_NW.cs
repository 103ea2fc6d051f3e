using UnityEngine;

/// <summary>
/// Gets the game's web site (WEB_URL), under which DataBase.GetUrl finds its pages.
/// </summary>
public class GetUrl_NW : Network_NW_Base
{
	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("GetUrl_NW : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"system", false);
		AddField("func",		"url", false);
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);

		DataBase.g_webSiteUrl = GetString("WEB_URL");
	}
}
