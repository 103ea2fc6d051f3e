using UnityEngine;

/// <summary>
/// The game's static look-ups (URLs, asset names, group tags, download bits).
/// </summary>
public static class DataBase
{
}
