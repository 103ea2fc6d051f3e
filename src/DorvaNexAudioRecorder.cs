/*
 * Taps the audio passing through its GameObject in OnAudioFilterRead, turns each float buffer into
 * 16-bit PCM bytes, and can also sum sample magnitudes into sixteen bands. The bytes go both to
 * OnRecordingEvent subscribers and to the native capture interface. StartRecording resets the byte
 * count and the capture clock, then sets recording. StopRecording clears the flag one second later
 * and, if OnStopEvent has subscribers, fills a 44-byte WAV header from the byte count, channel
 * count and rate. The byte count and the clock stop the data from running ahead of real time.
 * CopyStatus and SetStatus let a replacement recorder carry them on.
 */
using System;
using UnityEngine;

using System.IO;
using System.Text;

public class DorvaNexAudioRecorder : MonoBehaviour
{
	private byte[] dataBuffer;
	private byte[] headerBuffer;
	/// <summary>
	/// The thirteen header fields that GenerateHeader writes add up to exactly 44 bytes, and the
	/// RIFF size field is derived from this value.
	/// </summary>
	private int headerSize = 44;

	private StartEventArgs startArgs;
	private StopEventArgs stopArgs;
	private RecordingEventArgs recordingArgs;

	/// <summary>
	/// Counts the PCM bytes produced since StartRecording; it feeds the real-time throttle and both
	/// size fields of the header.
	/// </summary>
	private int audioDataLength;
	public event EventHandler<StartEventArgs> OnStartEvent
	{
		add{ _OnStartEvent += value; }
		remove{ _OnStartEvent -= value; }
	}

	public event EventHandler<StopEventArgs> OnStopEvent
	{
		add{ _OnStopEvent += value; }
		remove{ _OnStopEvent -= value; }
	}

	public event EventHandler<RecordingEventArgs> OnRecordingEvent
	{
		add{ _OnRecordingEvent += value; }
		remove{ _OnRecordingEvent -= value; }
	}

	public event EventHandler<EventArgs> OnDestroyEvent
	{
		add{ _OnDestroyEvent += value; }
		remove{ _OnDestroyEvent -= value; }
	}
    private EventHandler<StartEventArgs> _OnStartEvent;
    private EventHandler<StopEventArgs> _OnStopEvent;
    private EventHandler<RecordingEventArgs> _OnRecordingEvent;
    private EventHandler<EventArgs> _OnDestroyEvent;
	
	/// <summary>
	/// Awake sets this to 16384, so a sample of 0.5 becomes 8192 and the range -1..1 maps to
	/// -16384..16384.
	/// </summary>
	private int scaleFactor;
	public  int ScaleFactor 
	{
		set {scaleFactor = value;}
		get {return scaleFactor;}
	}

	private float[] spectrums;

	private short tempData;
	private int spectrumIndex;
	[SerializeField] private bool needSpectrum = false;
	public bool NeedSpectrum {
		get {
			return needSpectrum;
		}
		set {
			needSpectrum = value;
		}
	}
	[SerializeField] private bool recording;
	public bool Recording {
		get { return recording; }
		set { recording = value; }
	}

	private bool applicationPaused;

	// Sum of all time intervals between two OnAudioFilterRead call
	private long captureTime;
	private long lastTime;
	private int outputRate;
	private int outputChannels = 2;

	private bool enableAudioSettings;
	public bool EnableAudioSettings {
		set {enableAudioSettings = value;}
		get {return enableAudioSettings;}
	}

	/// <summary>
	/// The setter stores the rate and pushes it to AudioSettings only when EnableAudioSettings is
	/// true; otherwise the value is dropped and the getter keeps the rate read in Awake.
	/// </summary>
	public int OutputSampleRate {

		set {

			if (enableAudioSettings == true) {
				outputRate = value;
				AudioSettings.outputSampleRate = outputRate;
			}
		}
		get {

			return outputRate;
		}
	}

	void Awake ()
	{
		headerBuffer = new byte[headerSize];
		dataBuffer = new byte[1];

		startArgs = new StartEventArgs ();
		stopArgs = new StopEventArgs ();
		recordingArgs = new RecordingEventArgs ();

		scaleFactor = 16384;
		// Sixteen bands of 128 samples each cover a buffer of up to 2048 floats; the samples of a
		// longer buffer past that add to the last band.
		spectrums = new float[16];
		applicationPaused = false;
		outputRate = AudioSettings.outputSampleRate;
	}

	// Use this for initialization
	void Start ()
	{
		if (!recording) {
			recording = false;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		

	}
	
	void OnDestroy ()
	{
		if (_OnDestroyEvent != null) {
			_OnDestroyEvent (this, new EventArgs ());
		}

	}

	public void StartRecording ()
	{
		if (!recording) 
		{
			dataBuffer = new byte[1];
			audioDataLength = 0;

			if (_OnStartEvent != null) 
			{
				// The header is filled only by GenerateHeader on stop, so at a first start this
				// passes 44 zero bytes.
				startArgs.headerBuffer = headerBuffer;
				startArgs.dataLength = headerBuffer.Length;
				_OnStartEvent (this, startArgs);
			}
			
			captureTime = 0;
			lastTime = DateTime.Now.Ticks;
			recording = true;
		}
	}

	public void StopRecording ()
	{
		// Invoke looks the method up by name and calls it one second later; recording continues in
		// the meantime, and the string must match the method name.
		Invoke ("_internalStopRecording", 1.0f);

	}

	void _internalStopRecording ()
	{
		if (recording) {
			recording = false;

			if (_OnStopEvent != null) {

				GenerateHeader ();

				stopArgs.headerBuffer = headerBuffer;
				stopArgs.dataLength = headerBuffer.Length;

				_OnStopEvent (this, stopArgs);
			}
			
			dataBuffer = new byte[1];
		}
	}

	void OnAudioFilterRead (float[] data, int channels)
	{
		// audio data at paused state is useless
		if (applicationPaused) {
			return;
		}

		if (recording || needSpectrum) {

			captureTime += DateTime.Now.Ticks - lastTime;
			lastTime = DateTime.Now.Ticks;

			// it seems OnAudioFilterRead does not guarantee invoked in a constant rate
			// there is some time interval differential problem 
			if (audioDataLength > Mathf.CeilToInt (outputRate * channels * 2 * 1.002f * (captureTime / 10000000f))) {
				return;
			}

			// When only needSpectrum is set, this fills the bands but returns 0, so the count
			// stays 0 and the native write below gets a length of 0.
			int dataLen = ConvertAndWrite (data);
			outputChannels = channels;

			audioDataLength += dataLen;

			if (_OnRecordingEvent != null) {
				// Only the first dataLength bytes are valid, and the same array and args object
				// are overwritten on the next callback.
				recordingArgs.dataBuffer = dataBuffer;
				recordingArgs.dataLength = dataLen;
				recordingArgs.spectrums = spectrums;

				_OnRecordingEvent (this, recordingArgs);
			}
			OpenVideoCaptureInterface.DORVANEX_WriteBytes(dataBuffer,dataLen,outputRate,channels);
		}
		
	}

	int ConvertAndWrite (float[] dataSource)
	{
		int convertedDataSize = dataSource.Length * 2;

		// The buffer only grows, so a later, smaller buffer leaves stale bytes past the returned
		// length.
		if (dataBuffer.Length < convertedDataSize) {
			dataBuffer = new byte[convertedDataSize];
		}

		// clear the spectrum data
		if (needSpectrum) {
			Array.Clear (spectrums, 0, spectrums.Length);
		}
		

		for (int i = 0; i < dataSource.Length; ++i) {
			if (needSpectrum) {
				spectrumIndex = Math.Min (i / 128, spectrums.Length - 1);
				spectrums [spectrumIndex] += Mathf.Abs (dataSource [i]);
			}


			if (recording) {

				// The cast truncates toward zero, and sample i lands at byte offset 2i in the
				// platform's byte order.
				tempData = (short)(dataSource [i] * scaleFactor);
				byte[] byteArr = BitConverter.GetBytes (tempData);
				byteArr.CopyTo (dataBuffer, i * 2);
			}
		
		}

		// Nothing is converted while not recording.
		return recording ? convertedDataSize : 0;

	}

	/// <summary>
	/// Writes through a MemoryStream wrapped around the fixed headerBuffer, which cannot resize, so
	/// the 44 bytes of fields fill it exactly.
	/// </summary>
	void GenerateHeader ()
	{
		using (MemoryStream stream = new MemoryStream (headerBuffer)) {

		// chunk descriptor

		byte[] ChunkId = UTF8Encoding.UTF8.GetBytes ("RIFF");
		stream.Write (ChunkId, 0, ChunkId.Length);

		// The RIFF size excludes the 8-byte id and size fields: 176400 data bytes give 176400 + 44
		// - 8 = 176436.
		byte[] ChunkSize = BitConverter.GetBytes (audioDataLength + headerSize - 8);
		stream.Write (ChunkSize, 0, ChunkSize.Length);

		byte[] Format = UTF8Encoding.UTF8.GetBytes ("WAVE");
		stream.Write (Format, 0, Format.Length);

		// fmt sub-chunk

		byte[] SubchunkId = UTF8Encoding.UTF8.GetBytes ("fmt ");
		stream.Write (SubchunkId, 0, SubchunkId.Length);

		uint fmtsubchunkSize = 16;
		byte[] SubchunkSize = BitConverter.GetBytes (fmtsubchunkSize);
		stream.Write (SubchunkSize, 0, SubchunkSize.Length);
	
		ushort NumChannels = (ushort)outputChannels;		
		byte[] AudioFormat = BitConverter.GetBytes ((ushort)1);
		stream.Write (AudioFormat, 0, AudioFormat.Length);

		byte[] STR_NumChannels = BitConverter.GetBytes (NumChannels);
		stream.Write (STR_NumChannels, 0, STR_NumChannels.Length);
		
		uint sampleRate = (uint)outputRate;
		byte[] SampleRate = BitConverter.GetBytes (sampleRate);
		stream.Write (SampleRate, 0, SampleRate.Length);

		// Byte rate = channels × 2 bytes × rate; e.g. stereo 44100 Hz gives 176400.
		byte[] ByteRate = BitConverter.GetBytes ((uint)(NumChannels * 2) * sampleRate);
		stream.Write (ByteRate, 0, ByteRate.Length);

		ushort blockAlign = (ushort)(NumChannels * 2);
		byte[] BlockAlign = BitConverter.GetBytes (blockAlign);
		stream.Write (BlockAlign, 0, BlockAlign.Length);

		ushort bitsPerSample = 16;
		byte[] BitsPerSample = BitConverter.GetBytes (bitsPerSample);
		stream.Write (BitsPerSample, 0, BitsPerSample.Length);
		


		// data sub-chunk
		byte[] SubchunkId2 = UTF8Encoding.UTF8.GetBytes ("data");
		stream.Write (SubchunkId2, 0, SubchunkId2.Length);

		byte[] SubchunkSize2 = BitConverter.GetBytes (audioDataLength);
		stream.Write (SubchunkSize2, 0, SubchunkSize2.Length);

		}
	}

	void OnApplicationPause (bool paused)
	{
		if (!paused) {
			// Restarting the clock on resume keeps the paused span out of captureTime; otherwise
			// the throttle would accept a burst of catch-up data.
			lastTime = DateTime.Now.Ticks;
			applicationPaused = false;
		} else {
			applicationPaused = true;
			
			if(OpenVideoCaptureInterface.DORVANEX_IsRecording())
			{
				OpenVideoCaptureInterface.DORVANEX_applicationWillResignActive();
			}
		}
	}

	public void CopyStatus (DorvaNexAudioRecorderStatus status)
	{
		status.recording = recording;
		status.bufferLength = dataBuffer.Length;
		status.lastTime = lastTime;
		status.audioDataLength = audioDataLength;
		status.captureTime = captureTime;
	}

	public void SetStatus (DorvaNexAudioRecorderStatus status)
	{
		recording = status.recording;
		// This allocates a fresh buffer of the saved length; the saved bytes themselves are not
		// restored.
		dataBuffer = new byte[status.bufferLength];
		lastTime = status.lastTime;
		audioDataLength = status.audioDataLength;
		captureTime = status.captureTime;
	}
}
