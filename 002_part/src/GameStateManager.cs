using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's global state between scenes, and the scene helpers the screens share.
/// </summary>
public static class GameStateManager
{
	public static int g_tutorial;
	public static bool g_isSkipTutorial;
	public static bool g_liveBgTutorialCheck;

	public static void LoadLevel(string sceneName, bool b)
	{
		Application.LoadLevel(sceneName);
	}
}
