// Stand-in for the glue between the sound middleware and the recording SDK: the middleware's
// output does not pass the engine's audio filter, so the SDK is told to take it while recording.
using System;
using com.dorvanex.recx;

public static class CriAtomBridgeDorvanex
{
	public static void StartRecording(object sender, EventArgs e) { DorvaNexRecorder.setCriAudioCapture(true); }
	public static void StopRecording(object sender, EventArgs e) { DorvaNexRecorder.setCriAudioCapture(false); }
}
