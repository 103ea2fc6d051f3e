using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's global state between scenes, and the scene helpers the screens share.
/// </summary>
public static class GameStateManager
{
	/** @brief  The account id every request sends as aol_id (0: no account on this device). */
	private static int g_aolId = 0;

	public static int g_eventId = 0;
	public static string g_userName;
	public static string g_friendCode;
	public static string g_inviteCode;
	/** @brief  The live chosen for the next play. */
	public static stLiveData g_LiveData;

	public static int GetAolId()
	{
		return g_aolId;
	}

	public static void SetAolId(int aolId)
	{
		g_aolId = aolId;
	}

	public static int g_tutorial;
	public static bool g_isSkipTutorial;
	public static bool g_liveBgTutorialCheck;

	/// <summary>The recording option: plays are recorded when on (kept in PlayerPrefs).</summary>
	public static bool g_optionDorvanexRecord = false;

	/// <summary>The idol group the player plays with (the group change sets it).</summary>
	public static SELECTED_GROUP g_selectedGroup;
	/// <summary>The screens show their group change button only when this is set.</summary>
	public static bool g_DispChangeGroupBtn;

	/// <summary>The other menu shows the community plate when set (with this page).</summary>
	public static bool g_isCommunity;
	public static string g_communityUrl;
	/// <summary>Hides the serial, takeover and invite code entries when set.</summary>
	public static bool g_bInviteCodeOff;
	/// <summary>The favourite member and its picture, as the screens show them.</summary>
	public static int g_oshimenId;
	public static int g_oshimenPictureId;
	/// <summary>The scene the takeover code check returns to.</summary>
	public static string g_takeOverCheckNextName;

	/// <summary>
	/// Shows the page's title on the header's label "PageTitle" (when the scene has one).
	/// </summary>
	public static void SetPageTitle(string title)
	{
		GameObject label = GameObject.Find("PageTitle");
		if (label != null) {
			label.GetComponent<UILabel>().text = title;
		}
	}

	/// <summary>
	/// Loads a scene. The second argument's meaning is not visible from the callers (true from the
	/// title and the tutorial's end, false between menu pages); it changes nothing here.
	/// </summary>
	public static void LoadLevel(string sceneName, bool b)
	{
		Application.LoadLevel(sceneName);
	}
}
