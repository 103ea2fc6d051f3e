/*
 * Event arguments with a header buffer and length, initially null and zero.
 */
using System;

public class StopEventArgs : EventArgs
{
	public byte[] headerBuffer;
	public int dataLength;
	public StopEventArgs()
	{
		headerBuffer = null;
		dataLength = 0;
	}
}
