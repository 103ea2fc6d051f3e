/*
 * Payloads for the recorder's and the controller's events. The recorder creates one instance of
 * each args type and reuses it, so handlers must copy any buffer they keep.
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

public class StartEventArgs: EventArgs
{
	public byte[] headerBuffer;
	/// <summary>
	/// For start and stop events this is the header length, 44.
	/// </summary>
	public int dataLength;
	
	public StartEventArgs()
	{
		headerBuffer = null;
		dataLength = 0;
	}
}

public class StopEventArgs: EventArgs
{
	public byte[] headerBuffer;
	public int dataLength;
	
	public StopEventArgs()
	{
		headerBuffer = null;
		dataLength = 0;
	}
}

public class RecxFaceCameraSettingHiddenEventArgs : EventArgs {
	public string needRecordFaceCamera;
}
