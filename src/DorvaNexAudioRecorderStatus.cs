/// <summary>
/// Plain holder for a recorder's flag and counters, filled by CopyStatus and read by SetStatus.
/// </summary>
public class DorvaNexAudioRecorderStatus
{
	public bool recording;
	public int bufferLength;
	public long lastTime;
	public int audioDataLength;
	public long captureTime;
}
