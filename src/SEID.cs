/// <summary>
/// Cue numbers of the SE sheet for the menu buttons.
/// </summary>
public static class SEID {
	public const int SE_OK = 1;
	public const int SE_BACK = 2;
}
