/*
 * Holds a recording's data buffer, its length and spectrum values.
 */
using System;
public class RecordingEventArgs : EventArgs
{
	public byte[] dataBuffer;
	public int dataLength;
	public float[] spectrums;
    public RecordingEventArgs()
	{
		dataBuffer = null;
		dataLength = 0;
		spectrums = null;
	}
}
