using UnityEngine;

/// <summary>
/// The game's static look-ups (URLs, asset names, group tags, download bits).
/// </summary>
public static class DataBase
{
	/// <summary>The game's web site (a setting): the pages below lie under it.</summary>
	public static string g_webSiteUrl = "https://example.com/game/";

	/// <summary>Each page is indexed by eTEXT_INFO, in the enum's order.</summary>
	private static readonly string[] csPageName = {
		"rec/terminal_list.html",
		"help.html",
		"terms.html",
		"privacy.html",
		"settlement.html",
		"faq.html",
		"deal.html",
		"management_policy.html",
		"hint.html"
	};

	/// <summary>The URL of one of the game's web pages.</summary>
	public static string GetUrl(eTEXT_INFO info)
	{
		return g_webSiteUrl + csPageName[(int)info];
	}

	/// <summary>The title background's asset name (the server's file is it + ".png").</summary>
	public static string GetTitleBg()
	{
		return "title_bg_0";
	}

	/// <summary>The selected group's bit among the downloads' group bits.</summary>
	public static int GetGroupDownloadBit()
	{
		return 1 << (int)GameStateManager.g_selectedGroup;
	}

	/// <summary>Each group's tag on the play videos, indexed by SELECTED_GROUP.</summary>
	private static readonly string[] csGroupTagName = { "Group AKB", "Group SKE", "Group NMB", "Group HKT" };

	public static string GetGroupTagName(SELECTED_GROUP group)
	{
		return csGroupTagName[(int)group];
	}

	/// <summary>The asset-bundle path of a member's picture.</summary>
	public static string GetMemberCont(int oshimenId, int pictureId)
	{
		return "/UI/Member/member_" + oshimenId + "_" + pictureId;
	}
}
