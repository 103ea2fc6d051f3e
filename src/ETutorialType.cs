/// <summary>
/// Which tutorial a checkpoint belongs to (the server's TYPE).
/// </summary>
public enum ETutorialType
{
	eStartUp = 0,	//! start-up tutorial, its step is an ETutorialStep
	eSimplify = 1,	//! simplified tutorial, its step is an ETutorialSimpliyStep
}
