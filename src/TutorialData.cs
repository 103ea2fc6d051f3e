/// <summary>
/// One tutorial checkpoint as the server keeps it: which tutorial, and the step reached in it.
/// </summary>
public class TutorialData
{
	public ETutorialType type;
	public ETutorialStep step;
	public ETutorialSimpliyStep simpliyStep;
}
