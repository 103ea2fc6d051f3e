using System;

/// <summary>
/// Runs a tutorial step through the TutorialManager and calls back when the step ends.
/// </summary>
public class TutorialHelper
{
	private static TutorialHelper g_instance = null;

	public static TutorialHelper Instance
	{
		get {
			if (g_instance == null) {
				g_instance = new TutorialHelper();
			}
			return g_instance;
		}
	}

	public void Start(eTUTORIAL_STEP step, Action onEnd)
	{
		TutorialManager.Instance.StartTutorial(step, onEnd);
	}
}
