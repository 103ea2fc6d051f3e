/// <summary>
/// The tutorial arrow prefab: one child arrow per place it points at, found by name with GetScript.
/// </summary>
public class TutorialArrow : ViewBase
{
}
