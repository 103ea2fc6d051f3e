/// <summary>
/// The user's volume settings, 0 (silent) to 1 (full), read by the sound and movie players.
/// </summary>
public struct stSoundVolume {
	public float BGM;
	public float SE;
	public float Voice;
}
