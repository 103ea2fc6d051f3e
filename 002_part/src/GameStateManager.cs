using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's global state between scenes, and the scene helpers the screens share.
/// </summary>
public static class GameStateManager
{
	/// <summary>The recording option: plays are recorded when on (kept in PlayerPrefs).</summary>
	public static bool g_optionDorvanexRecord = false;
	/// <summary>The player's name (null until known).</summary>
	public static string g_userName = null;

	/// <summary>
	/// Loads a scene. The second argument's meaning is not visible from the callers (true from the
	/// title and the tutorial's end, false between menu pages); it changes nothing here.
	/// </summary>
	public static void LoadLevel(string sceneName, bool b)
	{
		Application.LoadLevel(sceneName);
	}
}
