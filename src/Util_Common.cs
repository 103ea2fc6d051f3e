using UnityEngine;

/// <summary>
/// Shared helpers.
/// </summary>
public static class Util_Common {
	/// <summary>
	/// The absolute path of a file in the app's cache folder (downloaded sound, movies), which lies
	/// under the app's data path.
	/// </summary>
	public static string CachesDirectoryPath( string path ) {
		return Application.dataPath + "/Caches/" + path;
	}
}
