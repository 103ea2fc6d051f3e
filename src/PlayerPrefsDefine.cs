/// <summary>
/// PlayerPrefs keys.
/// </summary>
public static class PlayerPrefsDefine
{
	//! グループ変更の状態 (the title's cache clear resets it to 0).
	public const string KEY_GROUP_CHANGE = "GroupChange";
}
