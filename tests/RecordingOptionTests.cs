/*
 * Checks the DorvaNex options screen: opening it initialises the recorder settings once, the
 * record choice is kept in PlayerPrefs under KEY, and leaving tears the recorder down. Open loads
 * the scene and runs a frame. Tap messages DorvaNexManager and runs a frame. RecorderGone requires
 * both the capture controller object and any DorvaNex-tagged object to be absent.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using com.dorvanex.recx;

public class RecordingOptionTests : PlayerTest
{
	private const string KEY = PLAYERPREF_NAME.OPTIOIN_DORVANEX_RECORD;

	private static DorvaNexManager Open()
	{
		Application.LoadLevel("DorvaNex");
		EnginePlayer.RunFrames(1);
		return GameObject.Find("DorvaNexManager").GetComponent<DorvaNexManager>();
	}
	private static void Tap(string method)
	{
		GameObject.Find("DorvaNexManager").SendMessage(method);
		EnginePlayer.RunFrames(1);
	}
	private static string Sprites(DorvaNexManager m) { return m.m_dorvaNexRecordOn.spriteName + "/" + m.m_dorvaNexRecordOff.spriteName; }
	private static bool RecorderGone() { return GameObject.Find("DorvaNexCaptureController") == null && GameObject.FindWithTag("DorvaNex") == null; }

	[Fact]
	public void OpeningTheScreenInitialisesTheRecorderOnceAndHooksTheCriBridge()
	{
		// With no user name, the nickname takes the default shown in the expected list.
		GameStateManager.g_userName = null;
		Open();
		Dictionary<string, string> s = DorvaNexRecorder.g_settings;
		Assert.Equal(new[] { "YOUR_DEVELOPER_KEY", "プレイ動画", "音ゲー", "プレイヤー", "1" },
			new[] { s["developerKey"], s["metaInfo"], s["metaTags"], s["nickname"], s["skipFirstFrameCount"] });
		DorvaNexCaptureController c = DorvaNexCaptureController.GetInstance();
		// The audio capture setting reads "True" while capturing and "False" after the stop.
		c.StartCapture();
		EnginePlayer.RunFrames(1);
		Assert.Equal("True", s["criAudioCapture"]);
		c.StopRecording();
		EnginePlayer.RunFrames(1);
		Assert.Equal("False", s["criAudioCapture"]);

		// Initialised: another screen's call changes nothing until the recorder is torn down.
		GameStateManager.g_userName = "Aki";
		// A second manager in the same scene leaves the nickname unchanged, because the recorder
		// is still initialised.
		new GameObject("second").AddComponent<DorvaNexManager>();
		EnginePlayer.RunFrames(1);
		Assert.Equal("プレイヤー", s["nickname"]);
		// Leaving tears the recorder down, so opening the screen again writes the new name.
		Application.LoadLevel("other_menu");
		EnginePlayer.RunFrames(1);
		Open();
		Assert.Equal("Aki", s["nickname"]);
	}

	[Fact]
	public void AnUnsupportedDeviceOrNoControllerTearsTheRecorderDown()
	{
		// A supported status of 0 tears the recorder down at open.
		DorvaNexRecorder.g_supported = 0;
		Open();
		Assert.True(RecorderGone());

		DorvaNexRecorder.g_supported = 1;
		Application.LoadLevel("DorvaNex");
		// The controller is destroyed before the scene's first frame, and the screen then removes
		// the rest of the recorder.
		Object.DestroyImmediate(GameObject.Find("DorvaNexCaptureController"));
		EnginePlayer.RunFrames(1);
		Assert.True(RecorderGone());
	}

	[Fact]
	public void TheScreenStoresTheChoiceOpensItsPagesAndLeaves()
	{
		DorvaNexManager m = Open();
		// Until a choice is made the key is absent and the off button shows as selected.
		Assert.False(PlayerPrefs.HasKey(KEY));
		Assert.Equal("REC_btn_on_grayout/REC_btn_off", Sprites(m));
		Tap("PressRecordOn");
		Assert.Equal(1, PlayerPrefs.GetInt(KEY));
		Assert.Equal("REC_btn_on/REC_btn_off_grayout", Sprites(m));
		Tap("PressTerminalList");
		Assert.True(Logged("[engine] OpenURL " + DataBase.GetUrl(eTEXT_INFO.eOPEN_REC_WEBVIEW_URL)));
		Tap("PressMyMoviePage");
		Assert.Equal("myPage", DorvaNexRecorder.g_page);
		Tap("PressReturn");
		Assert.Equal("other_menu", Application.loadedLevelName);
		Assert.True(RecorderGone());
	}

	[Fact]
	public void TheStoredChoiceIsReadAtStartAndWrittenOnlyWhenItChanges()
	{
		PlayerPrefs.SetInt(KEY, 1);
		DorvaNexManager m = Open();
		Assert.True(GameStateManager.g_optionDorvanexRecord);
		Assert.Equal("REC_btn_on/REC_btn_off_grayout", Sprites(m));
		// After DeleteAll, pressing On again, which is no change, writes nothing. Pressing Off is
		// a change and writes the key.
		PlayerPrefs.DeleteAll();
		Tap("PressRecordOn");
		Assert.False(PlayerPrefs.HasKey(KEY));
		Tap("PressRecordOff");
		Assert.Equal("0", PlayerPrefs.GetString(KEY));
	}
}
