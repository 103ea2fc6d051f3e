using System.Collections;
using UnityEngine;

/// <summary>
/// Asks the server when an asset file last changed, and keeps that unix time in
/// GameStateManager.dcAssetTimeStamp by the asset's name (0 when it could not be had).
/// </summary>
public static class LastModifiedVersion
{
	public enum AssetType
	{
		Png = 0,
	}

	/** @brief  File extension of each AssetType, in the enum's order */
	private static readonly string[] csExtension = { ".png" };

	public static IEnumerator CallLastModifiedAPI(string name, AssetType type)
	{
		WWWForm form = new WWWForm();
		form.AddField("api_ver", ""+GameDefine.sc_iAPIVersion);
		form.AddField("page", "asset");
		form.AddField("func", "last_modified");
		form.AddField("name", name + csExtension[(int)type]);

		WWW www = new WWW(GameDefine.g_serverPath_Api, form);
		yield return www;

		long unixtime = 0;
		if (string.IsNullOrEmpty(www.error))
		{
			JSONObject time = new JSONObject(www.text).GetField("LAST_MODIFIED");
			if (time != null)
			{
				unixtime = time.i;
			}
		}
		else
		{
			Debug.LogError("LastModifiedVersion : " + www.error);
		}
		GameStateManager.dcAssetTimeStamp[name] = unixtime;
	}
}
