/// <summary>
/// Sound definitions.
/// </summary>
public static class AudioDefine {
	/// <summary>
	/// Cue ids of the Option sheet (CriManager.PlayOption), numbered from 0: A02 is the second.
	/// </summary>
	public enum AudioType {
		A02_TITLE = 1,
	}
}
