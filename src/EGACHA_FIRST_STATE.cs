/// <summary>
/// Which gacha page opens first (GameStateManager.g_gachaFirstState); e_NONE, the default entry,
/// opens the dass pages.
/// </summary>
public enum EGACHA_FIRST_STATE
{
	e_NONE = 0,
	e_DASS,
	e_TICKET,
	e_SPECIAL_TICKET,
	e_JANKEN,
}
