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

	/// <summary>The recording option: plays are recorded when on (kept in PlayerPrefs).</summary>
	public static bool g_optionDorvanexRecord = false;

	/// <summary>
	/// Loads a scene. The second argument's meaning is not visible from the callers (true from the
	/// title and the tutorial's end, false between menu pages); it changes nothing here.
	/// </summary>
	public static void LoadLevel(string sceneName, bool b)
	{
		Application.LoadLevel(sceneName);
	}
}
