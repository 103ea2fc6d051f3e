/// <summary>
/// Tutorial steps. The values are those of GameStateManager.g_tutorial at each step, which the
/// screens cast to this type and compare against.
/// </summary>
public enum eTUTORIAL_STEP
{
	NONE = 0,
	HOME = 10,
	LIVE_PRACTICE = 12,
	LIVE_START = 14,
	LIVE_SELECT = 16,
	LIVE_TOUCH = 17,
	UNIT = 20,
	N_LESSON = 22,
	S_LESSON = 24,
	MAIN_TUTORIAL_END = 29,
	TICKET = 40,
	DASSSELECT = 47,
	DASSFRONT = 48,
	DASSEND = 49,
	TUTORIAL_END = 99,
}
