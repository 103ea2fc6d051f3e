using UnityEngine;

/// <summary>
/// Folders of the app's cache, under the app's data path as Util_Common's.
/// </summary>
public static class DirectoryUtil
{
	/// <summary>The cache folder (downloaded assets).</summary>
	public static string CachesDirectoryPath
	{
		get { return Application.dataPath + "/Caches"; }
	}

	/// <summary>Its folder of downloaded data files (the title background).</summary>
	public static string CachesDatasDirectoryPath
	{
		get { return CachesDirectoryPath + "/Datas"; }
	}
}
