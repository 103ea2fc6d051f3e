/// <summary>
/// Cue numbers of the SE sheet for the menu buttons (DorvaNexManager plays 2 on return, as
/// OtherPageManager plays SE_BACK).
/// </summary>
public static class SEID {
	public const int SE_OK = 1;
	public const int SE_BACK = 2;
}
