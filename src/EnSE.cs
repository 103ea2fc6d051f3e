/// <summary>
/// Sound effects by name, as cue numbers of the SE sheet (SoundManager.PlaySE).
/// </summary>
public enum EnSE {
	Tap = 1,
}
