/*
 * Event arguments with a header buffer and length, initially null and zero.
 */
using System;

public class StartEventArgs : EventArgs
{
	public byte[] headerBuffer;
	public int dataLength;
	public StartEventArgs()
	{
		headerBuffer = null;
		dataLength = 0;
	}
}
