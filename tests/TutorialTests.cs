/*
 * Checks TutorialProcess on the HomeMenu scene by reading the text that TutorialHost.State()
 * returns. That text covers each button's flags, collider and button counts and the arrows
 * section. The constructor resets the globals, clears the gacha page, loads the scene and sets
 * step NONE and stage eIDLE, so each test starts from the same state. Steps are set through
 * SetTutorial, then advanced by changing GameStateManager.g_tutorial or the select stage and
 * running frames.
 */
using System;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>The tutorial process on the example's HomeMenu scene (header, home, dass and song select objects).</summary>
public class TutorialTests : PlayerTest
{
	/// <summary>
	/// The process is a shared singleton, which is why the constructor resets its step, gacha page
	/// and stage for every test.
	/// </summary>
	private static TutorialProcess P { get { return TutorialProcess.Instance; } }
	/// <summary>
	/// The state text when every button but live is greyed out.
	/// </summary>
	private const string LOCKED = "janken:grey lesson:grey member:grey menu:grey Button_L:grey";

	public TutorialTests()
	{
		GameStateManager.g_tutorial = 0;
		GameStateManager.g_isSkipTutorial = false;
		GameStateManager.g_liveBgTutorialCheck = false;
		// With no gacha page the home layout applies. The dass select test sets a page to switch
		// layouts.
		P.Set((GachaPageManager)null);
		Application.LoadLevel("HomeMenu");
		EnginePlayer.RunFrames(1);
		P.SetTutorial(eTUTORIAL_STEP.NONE, false);
		P.step = TutorialProcess.LiveSelect.eIDLE;
	}

	private static void Has(string part) { string s = TutorialHost.State(); Assert.True(s.Contains(part), s); }
	private static GameObject Go(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Only the text after "arrows:" is searched, so a button name that appears earlier in the
	/// state doesn't count as a shown arrow.
	/// </summary>
	private static bool Shown(string arrow) { return TutorialHost.State().Split("arrows:")[1].Contains(arrow); }
	private static bool Wait(Func<bool> condition) { return EnginePlayer.RunUntil(condition, 10); }

	[Fact]
	public void LiveStepLocksAllButTheLiveButtonAfterTheAnimationsAndResetGivesThemBack()
	{
		AnimationController anim = Go("home_anim").GetComponent<AnimationController>();
		P.SetTutorial(eTUTORIAL_STEP.LIVE_PRACTICE, true);
		Assert.True(P.PhotoButtonFlag);
		// Right after the step is set, 5 of 14 colliders and buttons are on. While home_anim
		// plays, all 14 buttons come on, and one frame after it ends the lock is back.
		Has("live:on+col+msg+mark " + LOCKED + " | scene colliders on 5/14, buttons on 5/14");
		Assert.True(Go("btn_janken").transform.FindChild("gray_out").gameObject.activeSelf);
		Assert.True(Wait(delegate { return anim.isAnimationEnd; }));
		Has("buttons on 14/14");
		EnginePlayer.RunFrames(1);
		Has("live:on+col+msg+mark " + LOCKED + " | scene colliders on 5/14, buttons on 5/14");

		// Reset clears the photo flag, turns all 14 colliders and buttons back on and removes
		// janken's grey-out.
		P.Reset();
		Assert.False(P.PhotoButtonFlag);
		Has("live:on+col+msg+ofs+mark janken:on+col+msg+ofs lesson:on+col+msg+ofs member:on+col+msg+ofs menu:on+col+msg Button_L:on+col+msg | scene colliders on 14/14, buttons on 14/14");
		Assert.False(Go("btn_janken").transform.FindChild("gray_out").gameObject.activeSelf);
	}

	[Fact]
	public void LessonStepOnlyTakesTheCollidersAndFreesTheLessonButton()
	{
		P.SetTutorial(eTUTORIAL_STEP.N_LESSON, true);
		// Unlike the live step, the other buttons keep their message but lose their collider; only
		// lesson keeps its own.
		Has("photo=False | live:grey+msg janken:grey+msg lesson:on+col+msg+mark member:grey+msg menu:grey+msg Button_L:grey+msg | scene colliders on 5/14, buttons on 5/14");
	}

	[Fact]
	public void HomeStepFreesTheJankenButtonAgainWhenTheCounterReaches47()
	{
		P.SetTutorial(eTUTORIAL_STEP.HOME, true);
		Has("photo=True | live:grey+msg janken:on+col+msg+mark lesson:grey+msg");
		// Janken is disabled by hand: after 60 frames it is still grey. Once the counter reaches
		// 47, one frame brings it back on.
		Go("btn_janken").GetComponent<UIButton>().isEnabled = false;
		EnginePlayer.RunFrames(60);
		Has("janken:grey+msg+mark");
		GameStateManager.g_tutorial = 47;
		EnginePlayer.RunFrames(1);
		Has("janken:on+col+msg+mark");
	}

	[Fact]
	public void DassSelectFreesJankenAndMenuInHomeAndOnTheGachaPageShowsTheDrawArrowAfterStep48AndThePopup()
	{
		P.SetTutorial(eTUTORIAL_STEP.DASSSELECT, true);
		Has("photo=True | live:grey+msg janken:on+col+msg+mark lesson:grey+msg member:grey+msg menu:on+col+msg");

		// With a gacha page set, the same step greys every button and turns on only 4 colliders.
		// The draw arrow appears only after the counter reaches 48 and the popup is closed.
		P.Set(new GachaPageManager());
		P.SetTutorial(eTUTORIAL_STEP.DASSSELECT, true);
		Has("live:grey janken:grey+mark lesson:grey member:grey menu:grey Button_L:grey | scene colliders on 4/14");
		TutorialManager.Instance.StartTutorial(eTUTORIAL_STEP.DASSFRONT);
		GameStateManager.g_tutorial = 48;
		EnginePlayer.RunFrames(5);
		Assert.False(Shown("dass_draw"));
		PopUpManager.Instance.PushButton(1);
		EnginePlayer.RunFrames(1);
		Assert.True(Shown("dass_draw"));
		// Moving to eDASS_SELECT hides the draw arrow again.
		P.step = TutorialProcess.LiveSelect.eDASS_SELECT;
		EnginePlayer.RunFrames(1);
		Assert.False(Shown("dass_draw"));
	}

	[Fact]
	public void DassFrontGuidesToTheDecideButtonReportsTheStepAndReturnsHomeAfterTheEndPopup()
	{
		using (GameServer server = StartServer(GameServer.DataDir)) {
			// Account 1002 is used so the step report lands in that user's server record.
			GameStateManager.SetAolId(1002);
			DassManager dass = Go("DassManager").GetComponent<DassManager>();
			dass.m_mainAnimation.Play("main");
			P.SetTutorial(eTUTORIAL_STEP.DASSFRONT, true);
			BoxCollider skip = dass.m_skipButton.GetComponent<BoxCollider>();
			// The skip collider is turned off by hand and comes back on after one frame. It goes
			// off again once the main animation and the network access have both ended.
			skip.enabled = false;
			EnginePlayer.RunFrames(1);
			Assert.True(skip.enabled);
			Assert.True(Wait(delegate { return !dass.m_mainAnimation.isPlaying && Title_NW_Manager.GetInst().IsAccessEnd(); }));
			Has("decide icon on");
			Assert.False(skip.enabled);
			Assert.True(dass.m_getDirection.m_decideButton.GetComponent<BoxCollider>().enabled);
			JsonNode step = server.User(1002)["TUTORIAL"][0];
			// The reported step reads TYPE 1, STEP 9.
			Assert.Equal("1/9", step["TYPE"] + "/" + step["STEP"]);

			EnginePlayer.RunFrames(2);
			// While dass_dialog is active, Button_L stays grey with 2 of 14 colliders. Hiding the
			// dialog gives 4 and shows the decision icon arrow, which goes when the decide button
			// is hidden.
			Has("Button_L:grey+msg | scene colliders on 2/14");
			Go("dass_dialog").SetActive(false);
			EnginePlayer.RunFrames(1);
			Has("Button_L:on+col+msg | scene colliders on 4/14");
			Assert.True(Shown("dass_decision_icon"));
			dass.m_DecideButton.SetActive(false);
			EnginePlayer.RunFrames(1);
			Assert.False(Shown("dass_decision_icon"));

			// Counter 49 opens the DASSEND popup and hides chara_model. OK sets the counter to 35
			// and destroys DassManager, which Unity's null comparison then reports as null.
			GameStateManager.g_tutorial = 49;
			EnginePlayer.RunFrames(1);
			Assert.Equal("tutorial DASSEND", PopUpManager.Instance.m_label);
			Assert.False(Go("chara_detail").transform.FindChild("chara_model").gameObject.activeSelf);
			PopUpManager.Instance.PushButton(1);
			EnginePlayer.RunFrames(1);
			Assert.Equal(35, GameStateManager.g_tutorial);
			Assert.True(dass == null);
		}
	}

	[Fact]
	public void LiveSelectLeadsThroughMusicGuestAndStartArrowsUntilTheLiveAt18()
	{
		P.SetTutorial(eTUTORIAL_STEP.LIVE_SELECT, true);
		Has("menu:grey+msg Button_L:grey+msg | scene colliders on 7/14, buttons on 7/14");
		Assert.False(Go("btn_release_list").GetComponent<BoxCollider>().enabled);
		// eANIME shows the music arrow, but only while reward_detail is inactive.
		P.step = TutorialProcess.LiveSelect.eANIME;
		EnginePlayer.RunFrames(1);
		Assert.True(Shown("stage_select_music"));
		GameObject reward = Go("SongSelectManager").transform.FindChild("reward_detail").gameObject;
		reward.SetActive(true);
		EnginePlayer.RunFrames(1);
		Assert.False(Shown("stage_select_music"));
		reward.SetActive(false);
		// At eSELECT_MUSIC the unit_1 drag is off and there is no cursor. The guest arrow is still
		// hidden after 59 frames and shown by 62.
		P.step = TutorialProcess.LiveSelect.eSELECT_MUSIC;
		EnginePlayer.RunFrames(1);
		Assert.False(Go("unit_1").GetComponent<UIDragPanelContents>().enabled);
		Assert.Null(Go("unit_cursor"));
		EnginePlayer.RunFrames(58);
		Assert.False(Shown("stage_select_guest"));
		EnginePlayer.RunFrames(3);
		Assert.True(Shown("stage_select_guest"));
		P.step = TutorialProcess.LiveSelect.eSELECT_LIVE;
		EnginePlayer.RunFrames(1);
		Assert.True(Shown("stage_select_start") && !Shown("stage_select_guest"));
		// Counter 18 removes every arrow and sets g_liveBgTutorialCheck.
		GameStateManager.g_tutorial = 18;
		EnginePlayer.RunFrames(1);
		Assert.Null(Go("TutorialArrow(Clone)"));
		Assert.True(GameStateManager.g_liveBgTutorialCheck);
	}

	[Fact]
	public void EndStepsClearThePhotoFlagAndWithoutAHeaderNothingChanges()
	{
		P.SetTutorial(eTUTORIAL_STEP.HOME, true);
		// NONE after HOME clears the photo flag. With no header in the Empty scene, TUTORIAL_END
		// leaves the flag as HOME set it.
		P.SetTutorial(eTUTORIAL_STEP.NONE, true);
		Assert.False(P.PhotoButtonFlag);
		P.SetTutorial(eTUTORIAL_STEP.HOME, true);
		Application.LoadLevel("Empty");
		P.SetTutorial(eTUTORIAL_STEP.TUTORIAL_END, true);
		Assert.True(P.PhotoButtonFlag);
	}
}
