using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's global state between scenes, and the scene helpers the screens share.
/// </summary>
public static class GameStateManager
{
}
