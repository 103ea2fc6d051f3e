/// <summary>
/// Step of the start-up tutorial: the server's STEP number, read and sent as a number.
/// </summary>
public enum ETutorialStep
{
}
