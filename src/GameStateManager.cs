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
	/** @brief  The tutorial step the player stands at (0: none). */
	public static int g_tutorial = 0;
	/** @brief  The idol group the player plays with (the group change sets it). */
	public static SELECTED_GROUP g_selectedGroup;
	/** @brief  The units (decks) by unit and member slot, and the unit played with. */
	public static stUnitData[,] g_UnitData;
	public static int g_mainUnitNum = 0;
	/** @brief  The judgement counts of the live being played. */
	public static stResultData g_outputResultData;

	public static int GetAolId()
	{
		return g_aolId;
	}

	public static void SetAolId(int aolId)
	{
		g_aolId = aolId;
	}

	public static bool g_isSkipTutorial;
	public static bool g_liveBgTutorialCheck;

	/// <summary>The recording option: plays are recorded when on (kept in PlayerPrefs).</summary>
	public static bool g_optionDorvanexRecord = false;

	/// <summary>The screens show their group change button only when this is set.</summary>
	public static bool g_DispChangeGroupBtn;
	/** @brief  Invite (takeover) codes switched off by the server. */
	public static bool g_bInviteCodeOff = false;
	/** @brief  The scene the takeover code check returns to. */
	public static string g_takeOverCheckNextName;
	/** @brief  The first download: the scene after it, its tutorial mode, and the asset and group bits it fetches. */
	public static string g_firstDLNextName;
	public static int g_firstDLTutorialMode;
	public static int g_firstDownloadBit;
	public static int g_firstDownloadGroupBit;
	/** @brief  The movie scene: which movie, whether it may not be skipped, and the scene after it. */
	public static CriMovie.EMovieType g_movieType;
	public static bool g_movieNotSkipFlag;
	public static string g_nextSceneName;
	/** @brief  The title screen's members. */
	public static stTitleMemberData memData;
	/** @brief  Each asset's last-modified unix time, by name (LastModifiedVersion). */
	public static Dictionary<string, long> dcAssetTimeStamp = new Dictionary<string, long>();

	/// <summary>The other menu shows the community plate when set (with this page).</summary>
	public static bool g_isCommunity;
	public static string g_communityUrl;
	/// <summary>The favourite member and its picture, as the screens show them.</summary>
	public static int g_oshimenId;
	public static int g_oshimenPictureId;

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
	/// Loads a scene. The second argument (true from the title and the tutorial's end, false between
	/// menu pages) changes nothing here.
	/// </summary>
	public static void LoadLevel(string sceneName, bool b)
	{
		Application.LoadLevel(sceneName);
	}

	/// <summary>The gacha page to open first and the page within that type (used up when it opens).</summary>
	public static EGACHA_FIRST_STATE g_gachaFirstState;
	public static int g_gachaPagenum;
	/// <summary>The draw the gacha page chose for the dass or janken scene: its id, a ten-pull, and
	/// the tickets a ten-pull paid with tickets costs (0: paid with stones).</summary>
	public static int g_sendDassId;
	public static int g_sendJankenId;
	public static bool g_isJuren;
	public static int g_nJurenUseTicketCost;
	/// <summary>The player's stones, paid stones and exchange tickets.</summary>
	public static int g_stoneNum;
	public static int g_PayStoneNum;
	public static int g_ticketNum;
	/// <summary>The shop page and category the shop scene opens on.</summary>
	public static int g_newShopType;
	public static int g_newShopCategoryId;

	/// <summary>
	/// Shows the message line at the foot of the screen on the header's label "BottomMessage" (when
	/// the scene has one).
	/// </summary>
	public static void SetBottomMessage(string message)
	{
		GameObject label = GameObject.Find("BottomMessage");
		if (label != null) {
			label.GetComponent<UILabel>().text = message;
		}
	}
}
