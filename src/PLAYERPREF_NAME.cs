/// <summary>
/// PlayerPrefs keys.
/// </summary>
public static class PLAYERPREF_NAME {
	//! 録画オプション (1=ON/0=OFF).
	public const string OPTIOIN_DORVANEX_RECORD = "OptionDorvanexRecord";
}
