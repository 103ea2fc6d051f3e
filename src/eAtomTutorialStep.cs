/// <summary>
/// The live tutorial's steps, as values of GameStateManager.g_tutorial. They lie above the main
/// tutorial's values (eTUTORIAL_STEP and the title's checkpoints, all below 100), so a live played
/// outside the live tutorial never stops at one of them.
/// </summary>
public enum eAtomTutorialStep
{
	KASHIHILITE_STRAT = 100,
	TUTORIAL_AQUARIUM_BUY,
	CUSTOM_ROOM_OPEN,
	INTRODUCTION,
	CASINO_GENIE,
	CASINO_TUTROAL,
	NOLL,
	KASHIHILITE,
	KASHIHILITE_END,
	OPEN_AQUARIUM_HIGHER,
	DROP_GENIE,
	COMPLIATE_COLLECT,
	DROP_BOTTOLE,
	FEVER_RULE,
	FINISH_RULE,
	TUTORIAL_END,
}
