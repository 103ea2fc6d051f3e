/*
 * Drives the Live scene frame by frame and checks the song control, the stage lights, the camera
 * and the live tutorial by reading their fields after set frame counts. StartLive sets the
 * tutorial step and the live input, loads the scene and runs one frame, then looks up the
 * SoundControl under the sound_parent tag. The tests set statics such as GameStateManager fields
 * and the score counters before the load, because the scene reads them on its first frame.
 * LiveEnd's flags are static and outlive a test, so the constructor clears them for every case.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using com.dorvanex.recx;

/// <summary>
/// The live scene without a Pro licence: the sound manager is gone, so the music clock reads 0 and
/// the song's length 0; the tests drive what the code reads (SoundControl.m_time for the lights).
/// </summary>
public class LiveTests : PlayerTest
{
	public LiveTests()
	{
		// Static flags keep their values between tests in one process; without this reset, an
		// earlier live's end would already show as set here.
		LiveEnd.m_endFlag = LiveEnd.m_reslutFlag = false;
	}

	/// <summary>
	/// cameraKeys goes straight to LiveInput.Set. It is 150 in most cases and 0 in the case that
	/// expects the camera to hold still.
	/// </summary>
	private static SoundControl StartLive(int tutorial, int song, int cameraKeys)
	{
		GameStateManager.g_tutorial = tutorial;
		LiveInput.Set(song, 0, cameraKeys);
		Application.LoadLevel("Live");
		// This one frame lets the scene's start-up code run, so the first asserts see first-frame
		// state.
		EnginePlayer.RunFrames(1);
		return GameObject.FindWithTag("sound_parent").GetComponent<SoundControl>();
	}

	[Fact]
	public void TheSongControlSetsUpTheRecorderCountsDownAndEndsTheLiveAtOnceWithoutMusic()
	{
		// The texts are loaded while the server runs; the server is disposed at the end of the
		// using, and the texts stay loaded.
		using (StartServer(GameServer.DataDir)) LoadTexts();
		GameStateManager.g_userName = "Test User";
		GameStateManager.g_selectedGroup = SELECTED_GROUP.SELECTED_GROUP_SKE;
		GameStateManager.g_optionDorvanexRecord = true;
		SoundControl s = StartLive(0, 2, 150);
		Assert.Equal("GroupSKE TeamA Second\u3000Song Test\u3000User", DorvaNexRecorder.g_settings["metaTags"]);
		Assert.Equal("Test User", DorvaNexRecorder.g_settings["nickname"]);
		Assert.StartsWith("Second\u3000Song (", DorvaNexRecorder.g_settings["metaInfo"]);
		// The song number given to StartLive is the one SoundCreater ends up with.
		Assert.Equal(2, GameObject.Find("SoundCreater").GetComponent<SoundCreater>().m_soundNum);
		// Length 0 - 0.5 s is below the clock's 0: the live ends in its first frame.
		Assert.True(LiveEnd.m_endFlag && LiveEnd.m_reslutFlag);
		// After one frame the play start time is 10, the play check is set and the game-start
		// object is still hidden.
		Assert.Equal(new object[] { 10f, true, false }, new object[] { s.m_playStartTime, s.m_playCheck, s.m_gameStartObject.activeSelf });
		Assert.Equal(1, DorvaNexRecorder.g_starts);

		// The start object is still hidden after 21 frames and shown by 41, before icon creation
		// begins.
		EnginePlayer.RunFrames(20);
		Assert.False(s.m_gameStartObject.activeSelf);
		EnginePlayer.RunFrames(20);
		Assert.Equal(new[] { true, false }, new[] { s.m_gameStartObject.activeSelf, s.m_createIcomflag });
		// Icon creation is on by frame 191, yet no effect movie clone is found after it.
		EnginePlayer.RunFrames(150);
		Assert.True(s.m_createIcomflag);
		Assert.Null(GameObject.Find("EffectMovie(Clone)"));
		// By frame 311 play has stopped; the clock never moved off 0.
		EnginePlayer.RunFrames(120);
		Assert.Equal(new[] { false, false }, new[] { s.m_playCheck, s.m_isPlaying });
		Assert.Equal(0f, s.m_time);

		// Stopping does not restart the recorder: g_starts stays at the single start from scene
		// load.
		DorvaNexCaptureController.GetInstance().StopRecording();
		EnginePlayer.RunFrames(2);
		Assert.Equal(new object[] { false, 1 }, new object[] { DorvaNexRecorder.g_recording, DorvaNexRecorder.g_starts });
		// Reset clears the start time, length and flags, and the two frames after it show that
		// nothing sets them again.
		s.Reset();
		Assert.Equal(new object[] { 0f, 0f, false, false }, new object[] { s.m_playStartTime, s.m_maxTime, s.m_createIcomflag, s.m_playCheck });
		EnginePlayer.RunFrames(2);
		Assert.Equal(new object[] { 0f, false }, new object[] { s.m_playStartTime, s.m_createIcomflag });
	}

	[Fact]
	public void EachStageLightIsHeldAtTheMusicTimeSnappedToAFrameAndThinPartsAreHidden()
	{
		SoundControl s = StartLive(0, 1, 150);
		// Disabling the control keeps its update from overwriting m_time, so the lights read the
		// fixed 1.25 s.
		s.enabled = false;
		s.m_time = 1.25f;
		EnginePlayer.RunFrames(2);
		List<string> shown = new List<string>();
		foreach (GameObject light in GameObject.FindGameObjectsWithTag("stage_light")) {
			AnimationState take = light.GetComponent<Animation>()["Take 001"];
			// The expected time is 1.25 s × 30 = 37.5 frames, taken down to frame 37, giving 37/30
			// ≈ 1.2333 s (to five places).
			Assert.Equal(37 / 30f, take.time, 5);
			// Speed 0 keeps the animation on the set frame instead of playing it forward.
			Assert.Equal(0f, take.speed);
			foreach (Renderer r in light.GetComponentsInChildren<Renderer>()) shown.Add(light.name + "/" + r.name + "=" + r.enabled);
		}
		// Renderers are listed light by light in child order; only stage_light1's beam is hidden.
		Assert.Equal(new[] { "stage_light0/lamp=True", "stage_light0/beam=True", "stage_light1/lamp=True", "stage_light1/beam=False" }, shown);
	}

	[Fact]
	public void TheCameraTakesTheKeyOfTheMusicFrameFromTheCameraData()
	{
		StartLive(0, 1, 150);
		GameObject cam = GameObject.Find("Main Camera");
		Vector3 p = cam.transform.localPosition;
		// The position is the key for the music frame in song 1's camera data.
		Assert.Equal(new[] { -2f, 2.7f, -8.5f }, new[] { p.x, p.y, p.z });
		// The expected rotation treats the data's angles as radians: pitch −0.1 rad, and yaw 180°
		// minus 0.3 rad.
		Quaternion q = cam.transform.localRotation, e = Quaternion.Euler(-0.1f * Mathf.Rad2Deg, 180f - 0.3f * Mathf.Rad2Deg, 0);
		Assert.Equal(new[] { e.x, e.y, e.z, e.w }, new[] { q.x, q.y, q.z, q.w });
		// A field of view of 0.6 rad is about 34.3775°, compared to four places.
		Assert.Equal(0.6f * Mathf.Rad2Deg, cam.GetComponent<Camera>().fieldOfView, 4);
	}

	[Fact]
	public void PastTheLastKeyTheCameraHoldsWhereItIs()
	{
		// With 0 camera keys there is nothing to apply: position stays at zero, the field of view
		// at 0, and no exception is logged.
		StartLive(0, 1, 0);
		EnginePlayer.RunFrames(2);
		GameObject cam = GameObject.Find("Main Camera");
		Assert.Equal(new object[] { Vector3.zero, 0f }, new object[] { cam.transform.localPosition, cam.GetComponent<Camera>().fieldOfView });
		Assert.False(Logged("Exception"));
	}

	[Fact]
	public void TheLiveTutorialResetsTheLiveWalksItsStepsAndWaitsForTheTouchPopup()
	{
		// These non-default values let the asserts below show that the tutorial start resets them.
		ComboControl.m_combo = 5;
		ScoreControl.m_score = 100;
		MentalControl.m_mentalMaxFlag = false;
		GameStateManager.g_outputResultData.missCount = 3;
		SoundControl s = StartLive((int)eAtomTutorialStep.KASHIHILITE_STRAT, 1, 150);
		LiveTutorial t = GameObject.Find("LiveTutorial").GetComponent<LiveTutorial>();
		Assert.Equal(new[] { 0, 0, 0 }, new[] { ComboControl.m_combo, ScoreControl.m_score, GameStateManager.g_outputResultData.missCount });
		Assert.True(MentalControl.m_mentalMaxFlag && LiveTutorial.m_tutorialCheck && LiveTutorial.m_liveStartTutorialFlag);
		// Only the parent arrow shows at the start; the score and listener arrows stay off.
		Assert.Equal(new[] { true, false, false }, new[] { t.m_arrowParentObject.activeSelf, t.m_arrowScoreObject.activeSelf, t.m_arrowListenerObject.activeSelf });

		List<eAtomTutorialStep> steps = new List<eAtomTutorialStep>();
		steps.Add((eAtomTutorialStep)GameStateManager.g_tutorial);
		// The step is recorded once per frame for five frames. After the first frame the music is
		// set to start at 5 s.
		for (int i = 0; i < 5; i++) {
			EnginePlayer.RunFrames(1);
			steps.Add((eAtomTutorialStep)GameStateManager.g_tutorial);
			if (i == 0) Assert.Equal(new object[] { 5f, true }, new object[] { s.m_playStartTime, s.m_soundPlayCheck });
		}
		// FEVER_RULE appears twice, so that step holds for one extra frame before FINISH_RULE.
		Assert.Equal(new[] { eAtomTutorialStep.DROP_GENIE, eAtomTutorialStep.COMPLIATE_COLLECT, eAtomTutorialStep.DROP_BOTTOLE,
			eAtomTutorialStep.FEVER_RULE, eAtomTutorialStep.FEVER_RULE, eAtomTutorialStep.FINISH_RULE }, steps);
		Assert.True(LiveEnd.m_endFlag && s.m_playCheck);

		// Moving the step on from outside brings up the touch popup on the next frame.
		GameStateManager.g_tutorial = (int)eAtomTutorialStep.TUTORIAL_AQUARIUM_BUY;
		EnginePlayer.RunFrames(1);
		Assert.Equal("tutorial LIVE_TOUCH", PopUpManager.Instance.m_label);
		EnginePlayer.RunFrames(3);
		// A press this early leaves the step at TUTORIAL_AQUARIUM_BUY. The press after 12 more
		// frames moves it to TUTORIAL_END.
		PopUpManager.Instance.PushButton(1);
		EnginePlayer.RunFrames(2);
		Assert.Equal((int)eAtomTutorialStep.TUTORIAL_AQUARIUM_BUY, GameStateManager.g_tutorial);
		EnginePlayer.RunFrames(12);
		PopUpManager.Instance.PushButton(1);
		EnginePlayer.RunFrames(2);
		Assert.Equal((int)eAtomTutorialStep.TUTORIAL_END, GameStateManager.g_tutorial);
		// Leaving the tutorial sets the start time to 8, keeps the sound play check and clears
		// m_tutorialCheck.
		Assert.Equal(new object[] { 8f, true, false }, new object[] { s.m_startTime, s.m_soundPlayCheck, LiveTutorial.m_tutorialCheck });
	}

	[Fact]
	public void AtATutorialStepOutsideTheLiveTutorialNothingRunsAndTheArrowsGo()
	{
		SoundControl s = StartLive((int)eAtomTutorialStep.FEVER_RULE, 1, 150);
		LiveTutorial t = GameObject.Find("LiveTutorial").GetComponent<LiveTutorial>();
		// Unity's == reports a destroyed object as null, so this shows the arrows were removed.
		Assert.True(t.m_arrowParentObject == null);
		GameStateManager.g_tutorial = (int)eAtomTutorialStep.TUTORIAL_AQUARIUM_BUY;
		EnginePlayer.RunFrames(5);
		Assert.Null(GameObject.Find("PopUpManager"));
		// No recorder settings were written, so no live start was set up either.
		Assert.False(DorvaNexRecorder.g_settings.ContainsKey("metaTags"));
		Assert.Equal(new object[] { false, false, 0f }, new object[] { LiveEnd.m_endFlag, s.m_playCheck, s.m_playStartTime });
	}
}
