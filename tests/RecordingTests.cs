/*
 * Drives DorvaNexCaptureController, mostly on the DorvaNexTest sample scene, and checks what
 * reaches DorvaNexRecorder's static settings, page and flags. The recorder's callbacks come back
 * as controller events on a later frame. The audio recorder turns fed float samples into 16-bit
 * PCM with spectrums and ends with a WAV header. The tests also cover the recorder's intake at 48
 * kHz, how the controller lives on across a scene load, the sample's buttons, and behaviour with
 * no AudioListener. LoadSample runs two frames so the sample has started.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Xunit;
using com.dorvanex.recx;

public class RecordingTests : PlayerTest
{
	private static DorvaNexCaptureController Controller() { return DorvaNexCaptureController.GetInstance(); }

	private static void LoadSample()
	{
		Application.LoadLevel("DorvaNexTest");
		EnginePlayer.RunFrames(2);
	}

	[Fact]
	public void RecordingControlReachesTheSdkAndItsCallbacksRaiseTheEvents()
	{
		LoadSample();
		List<string> events = new List<string>();
		DorvaNexCaptureController c = Controller();
		c.OnStartedEvent += delegate { events.Add("started"); };
		c.OnStoppedEvent += delegate { events.Add("stopped"); };
		c.OnRecxUIShown += delegate { events.Add("shown"); };
		c.OnRecxUIHidden += delegate { events.Add("hidden"); };
		c.OnRecxFaceCameraSettingShown += delegate { events.Add("faceShown"); };
		// The hidden event's args carry which face camera setting was chosen.
		c.OnRecxFaceCameraSettingHidden += delegate(object s, EventArgs e) { events.Add("faceHidden:" + ((RecxFaceCameraSettingHiddenEventArgs)e).recordFaceCameraSettingType); };

		c.StartRecording(true, false, RECXCaptureViewPosition.RECXCaptureViewPositionLeftBottom, true, RECXCaptureViewPosition.RECXCaptureViewPositionTopCenter);
		Assert.True(c.IsRecording());
		// Settings store a switch as "on@" plus the position or as "off"; here the camera is off
		// and the status overlay is on.
		Assert.Equal("off", DorvaNexRecorder.g_settings["camera"]);
		Assert.Equal("on@4", DorvaNexRecorder.g_settings["recordStatus"]);
		// The started event is raised one frame after the call, not inside it.
		EnginePlayer.RunFrames(1);
		Assert.Equal(new[] { "started" }, events);
		Assert.True(c.AudioRecorder.Recording);

		c.Pause();
		Assert.True(c.IsRecordingPaused());
		c.Resum();
		Assert.False(c.IsRecordingPaused());
		c.StopRecording();
		Assert.False(c.IsRecording());
		// StartCapture after a stop counts as a second start.
		c.StartCapture();
		EnginePlayer.RunFrames(1);
		Assert.Equal(2, DorvaNexRecorder.g_starts);

		c.ShowVideoView();
		EnginePlayer.RunFrames(1);
		// closePage(0) closes the video view ("hidden"); closePage(1) closes the face camera
		// setting with the video camera type.
		DorvaNexRecorder.closePage(0);
		c.ShowFaceCameraSetting();
		EnginePlayer.RunFrames(1);
		DorvaNexRecorder.closePage(1);
		EnginePlayer.RunFrames(1);
		Assert.Equal(new[] { "started", "stopped", "started", "shown", "hidden", "faceShown", "faceHidden:RECXFaceCameraSettingTypeVideoCamera" }, events);
	}

	[Fact]
	public void SettingsAndPagesReachTheSdkAndItsAnswersComeBack()
	{
		LoadSample();
		DorvaNexCaptureController c = Controller();
		// The sample has already set its key, so this call leaves the stored key unchanged.
		c.SetDeveloperKey("second key");
		Assert.Equal("xxxxxxxxxxxxxx", DorvaNexRecorder.g_settings["developerKey"]);
		c.SetMetaInfo("title");
		c.SetMetaTags("a b");
		c.SetNickname("nick");
		c.setCampaignId("camp");
		c.setNiconicoInfo("id", "secret", "http://redirect");
		c.SetOutPutVideoSize(640, 360);
		c.SetGameViewRect(0, 10, 640, 350);
		c.SetSkipFirstFrameCount(3);
		c.SetVoiceOverlayEnabled(true);
		c.SetCameraEnabled(true, RECXCaptureViewPosition.RECXCaptureViewPositionRightBottom);
		c.SetRecordStatusEnabled(false, RECXCaptureViewPosition.RECXCaptureViewPositionLeftTop);
		Dictionary<string, string> s = DorvaNexRecorder.g_settings;
		// Sizes are stored as "WxH", the rect as "x,y,WxH", booleans as "True", and the switches
		// as "on@" plus position or "off".
		Assert.Equal(new[] { "title", "a b", "nick", "camp", "id", "secret", "640x360", "0,10,640x350", "3", "True", "on@3", "off" },
			new[] { s["metaInfo"], s["metaTags"], s["nickname"], s["campaignId"], s["niconicoClientId"], s["niconicoClientSecret"],
				s["videoSize"], s["gameViewRect"], s["skipFirstFrameCount"], s["voiceOverlay"], s["camera"], s["recordStatus"] });

		c.ShowMyPage();
		Assert.Equal("myPage", DorvaNexRecorder.g_page);
		// A supported value of 2 comes back as Unknown.
		DorvaNexRecorder.g_supported = 2;
		Assert.Equal(RECXSDKSupportedStatus.RECXSDKSupportedStatusUnknown, c.IsSupportTheDevice());
		Assert.Equal(DorvaNexRecorder.g_version, c.SDKVersion());
	}

	private static float[] Samples(int count, float value)
	{
		float[] data = new float[count];
		// The first 128 values are +value and the rest −value, so one 256-value block holds 128
		// stereo frames.
		for (int i = 0; i < count; i++) data[i] = i < 128 ? value : -value;
		return data;
	}

	[Fact]
	public void RecorderWritesPcmFillsSpectrumsAndEndsWithAWavHeaderOneSecondAfterTheStop()
	{
		LoadSample();
		DorvaNexCaptureController c = Controller();
		DorvaNexAudioRecorder r = c.AudioRecorder;
		Assert.Same(GameObject.Find("Main Camera"), r.gameObject);
		List<RecordingEventArgs> recorded = new List<RecordingEventArgs>();
		byte[] header = null;
		// Sample 200 is in the negative half: −0.5 is written as −8192, as +0.5 is 8192.
		r.OnRecordingEvent += delegate(object o, RecordingEventArgs e) { recorded.Add(e); Assert.Equal(-8192, BitConverter.ToInt16(e.dataBuffer, 2 * 200)); };
		r.OnStopEvent += delegate(object o, StopEventArgs e) { header = (byte[])e.headerBuffer.Clone(); };
		r.NeedSpectrum = true;
		c.StartRecording(true, false, RECXCaptureViewPosition.RECXCaptureViewPositionLeftTop, false, RECXCaptureViewPosition.RECXCaptureViewPositionLeftTop);
		EnginePlayer.RunFrames(1);
		// Fifty milliseconds of real time pass before the first audio block.
		System.Threading.Thread.Sleep(50);
		EnginePlayer.FeedAudio(Samples(256, 0.5f), 2);
		Assert.Single(recorded);
		// 256 samples at 2 bytes each give 512 bytes in one event.
		Assert.Equal(512, recorded[0].dataLength);
		Assert.Equal(8192, BitConverter.ToInt16(recorded[0].dataBuffer, 0));
		Assert.Equal(64f, recorded[0].spectrums[0], 3);
		Assert.Equal(64f, recorded[0].spectrums[1], 3);

		c.StopRecording();
		// No header 25 frames after the stop; it arrives within 10 more frames.
		EnginePlayer.RunFrames(25);
		Assert.Null(header);
		EnginePlayer.RunFrames(10);
		Assert.Equal(44, header.Length);
		Assert.Equal("RIFF", Encoding.ASCII.GetString(header, 0, 4));
		// The RIFF size is the 512 data bytes plus 36 header bytes.
		Assert.Equal(512 + 36, BitConverter.ToInt32(header, 4));
		// The byte rate is 44100 × 2 channels × 2 bytes = 176400.
		Assert.Equal(new[] { 44100, 176400 }, new[] { BitConverter.ToInt32(header, 24), BitConverter.ToInt32(header, 28) });
		Assert.Equal("data", Encoding.ASCII.GetString(header, 36, 4));
		Assert.Equal(512, BitConverter.ToInt32(header, 40));
	}

	[Fact]
	public void AtA48kHzOutputTheRecorderTakesAllTheAudioThatArrivesInRealTime()
	{
		LoadSample();
		DorvaNexCaptureController c = Controller();
		// With audio settings enabled, the 48 kHz output rate applies.
		c.AudioRecorder.EnableAudioSettings = true;
		c.OutputSampleRate = 48000;
		int taken = 0;
		c.AudioRecorder.OnRecordingEvent += delegate(object o, RecordingEventArgs e) { taken += e.dataLength; };
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		c.StartRecording(true, false, RECXCaptureViewPosition.RECXCaptureViewPositionLeftTop, false, RECXCaptureViewPosition.RECXCaptureViewPositionLeftTop);
		EnginePlayer.RunFrames(1);
		System.Threading.Thread.Sleep(400);
		// 200 blocks of 256 zero samples are 102400 bytes. After the 400 ms wait, 0.45 s gives a
		// bound of about 176752.8 × 0.45 + 512 ≈ 80051 bytes.
		for (int i = 0; i < 200; i++) EnginePlayer.FeedAudio(new float[256], 2);
		double seconds = clock.Elapsed.TotalSeconds;
		// More than a cap of 44.1 kHz stereo (176752.8 bytes a second, one callback over) lets through.
		Assert.True(taken > 176752.8 * seconds + 512, taken + " bytes in " + seconds + " s");
	}

	[Fact]
	public void AfterASceneLoadTheRecorderMovesToTheNewListenerWithItsStatus()
	{
		LoadSample();
		DorvaNexCaptureController c = Controller();
		c.StartRecording(true, false, RECXCaptureViewPosition.RECXCaptureViewPositionLeftTop, false, RECXCaptureViewPosition.RECXCaptureViewPositionLeftTop);
		EnginePlayer.RunFrames(1);
		// The new scene holds only one AudioListener, on "Other Camera", which the recorder must
		// move to.
		EnginePlayer.RegisterScene("Next", delegate { new GameObject("Other Camera").AddComponent<AudioListener>(); });
		Application.LoadLevel("Next");
		EnginePlayer.RunFrames(1);
		// The same controller instance survives the load and keeps recording.
		Assert.Same(c, Controller());
		Assert.Same(GameObject.Find("Other Camera"), c.AudioRecorder.gameObject);
		Assert.True(c.AudioRecorder.Recording);
	}

	[Fact]
	public void SampleScreenButtonsDriveTheRecorderAndTheFaceCameraChoiceStartsCapture()
	{
		LoadSample();
		GUI.Click("start");
		EnginePlayer.RunFrames(2);
		// The start button sets the camera and the status overlay on with their positions and
		// draws the recording label.
		Assert.Equal("on@0", DorvaNexRecorder.g_settings["camera"]);
		Assert.Equal("on@1", DorvaNexRecorder.g_settings["recordStatus"]);
		Assert.Contains("label:recording...", GUI.g_drawn);
		GUI.Click("stop");
		EnginePlayer.RunFrames(2);
		Assert.False(DorvaNexRecorder.g_recording);
		GUI.Click("show UI");
		EnginePlayer.RunFrames(1);
		Assert.Equal("videoView", DorvaNexRecorder.g_page);
		GUI.Click("Home page");
		EnginePlayer.RunFrames(1);
		Assert.Equal("myPage", DorvaNexRecorder.g_page);
		GUI.Click("ShowFaceCameraSetting");
		EnginePlayer.RunFrames(1);
		// Closing the face camera page with 2 starts recording with voice overlay on and the
		// camera off.
		DorvaNexRecorder.closePage(2);
		EnginePlayer.RunFrames(1);
		Assert.Equal("True", DorvaNexRecorder.g_settings["voiceOverlay"]);
		Assert.Equal("off", DorvaNexRecorder.g_settings["camera"]);
		Assert.True(DorvaNexRecorder.g_recording);

		DorvaNexTest screen = GameObject.Find("DorvaNexTest").GetComponent<DorvaNexTest>();
		// Called directly, these alternate: the first ShowVideoView leaves no page and
		// StartRecording leaves it stopped; the second pair opens the video view and records.
		screen.ShowVideoView();
		Assert.Equal("", DorvaNexRecorder.g_page);
		screen.StartRecording();
		Assert.False(DorvaNexRecorder.g_recording);
		screen.ShowVideoView();
		Assert.Equal("videoView", DorvaNexRecorder.g_page);
		screen.StartRecording();
		Assert.True(DorvaNexRecorder.g_recording);
	}

	[Fact]
	public void WithoutAListenerRecordingDoesNothingAndASecondControllerRemovesItself()
	{
		DorvaNexCaptureController first = Scenes.AddCaptureController();
		EnginePlayer.RunFrames(1);
		// The warning is matched by its exact logged spelling.
		Assert.True(Logged("There is no AudioListenser in the scene."));
		// With no listener, StartRecording does not start the recorder, and StopRecording leaves a
		// capture started directly as it is.
		first.StartRecording(true, true, RECXCaptureViewPosition.RECXCaptureViewPositionLeftTop, true, RECXCaptureViewPosition.RECXCaptureViewPositionLeftTop);
		Assert.False(DorvaNexRecorder.g_recording);
		DorvaNexRecorder.startCapture();
		first.StopRecording();
		Assert.True(DorvaNexRecorder.g_recording);

		DorvaNexCaptureController second = Scenes.AddCaptureController();
		EnginePlayer.RunFrames(1);
		// The second controller removes itself, and GetInstance still returns the first.
		Assert.True(second == null);
		Assert.Same(first, DorvaNexCaptureController.GetInstance());
	}
}
