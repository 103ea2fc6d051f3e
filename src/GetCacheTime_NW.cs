using UnityEngine;

/// <summary>
/// Gets how long downloaded assets stay cached (CACHE_TIME, seconds; 0 when the server leaves it
/// to the game) and the key of the server's last cache clear (CACHE_CLEAR_KEY, null when none).
/// </summary>
public class GetCacheTime_NW : Network_NW_Base
{
	int m_cacheTime;
	string m_cacheClearKey;

	public int GetCacheTime()
	{
		return m_cacheTime;
	}

	public string GetCacheClearKey()
	{
		return m_cacheClearKey;
	}

	protected override void InitNetwork()
	{
	}

	protected override void SetFormParam()
	{
		DebugPrint_Normal("GetCacheTime_NW : START");

		AddField("api_ver",		""+GameDefine.sc_iAPIVersion, false);
		AddField("page",		"system", false);
		AddField("func",		"cache_time", false);
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);

		m_cacheTime = GetInt("CACHE_TIME");
		m_cacheClearKey = GetString("CACHE_CLEAR_KEY");
	}
}
