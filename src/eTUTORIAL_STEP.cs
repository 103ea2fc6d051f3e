/// <summary>
/// Tutorial steps. The values are those of GameStateManager.g_tutorial at each step, which the
/// screens cast to this type: 0 is no tutorial; the title screen resumes each checkpoint at the
/// next step (eEndUnit 6, eEndLiveTraining 26, eEndMain 29, eEndDass 35, eEndNormalLesson 38,
/// eEndSpecialLesson 42, eEndLivePerformance 69); the song select waits for the live at 18 and the
/// dass steps for 47, 48 and 49. The live tutorial's own steps are eAtomTutorialStep, from 100.
/// LIVE_TOUCH is the popup the live tutorial shows. TICKET, the gacha page's popup, is shown once
/// by its own flag, so it takes a value neither the counter nor eAtomTutorialStep has.
/// </summary>
public enum eTUTORIAL_STEP
{
	NONE = 0,
	LIVE_START = 6,
	LIVE_PRACTICE = 16,
	LIVE_SELECT = 17,
	LIVE_TOUCH = 24,
	HOME = 26,
	MAIN_TUTORIAL_END = 29,
	N_LESSON = 35,
	S_LESSON = 38,
	UNIT = 42,
	DASSSELECT = 47,
	DASSFRONT = 48,
	DASSEND = 49,
	TUTORIAL_END = 69,
	TICKET = 200,
}
