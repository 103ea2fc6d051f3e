using UnityEngine;

/**
 * ファイル名 : GroupChange_NW_ChangeGroup.cs
 * 概要		  : Sends the group the player changed to and stores the member the answer gives for it
 *			  (the favourite member and picture the screens show).
 */
public class GroupChange_NW_ChangeGroup : Network_NW_Base
{
	public GroupChange_NW_ChangeGroup()
	{
	}

	protected override void InitNetwork()
	{
		SetApiName("group_change");
	}

	protected override void SetFormParam()
	{
		AddField("api_ver", string.Empty + GameDefine.sc_iAPIVersion);
		AddField("page", "group");
		AddField("func", "group_change");
		AddField("aol_id", GameStateManager.GetAolId());
		AddField("group", (int)GameStateManager.g_selectedGroup);
	}

	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);
		GameStateManager.g_oshimenId = GetInt("OSHIMEN_ID");
		GameStateManager.g_oshimenPictureId = GetInt("OSHIMEN_PICTURE_ID");
	}
}
