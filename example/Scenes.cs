// The host's scene builders: the objects each scene file would hold (scene files are not written).
// The example and the tests both use them.
using UnityEngine;

public static class Scenes
{
	public const string FIRST = "DorvaNexTest";

	public static void RegisterAll()
	{
		EnginePlayer.RegisterScene("DorvaNexTest", BuildDorvaNexTest);
		EnginePlayer.RegisterScene("Network", BuildNetwork);
		EnginePlayer.RegisterScene("HomeMenu", BuildHomeMenu);
	}

	/// <summary>The capture controller under the name the SDK calls back, a listener and the sample screen.</summary>
	public static void BuildDorvaNexTest()
	{
		AddCaptureController();
		new GameObject("Main Camera").AddComponent<AudioListener>();
		new GameObject("DorvaNexTest").AddComponent<DorvaNexTest>();
	}

	public static DorvaNexCaptureController AddCaptureController()
	{
		return new GameObject(com.dorvanex.recx.DorvaNexRecorder.CALLBACK_OBJECT).AddComponent<DorvaNexCaptureController>();
	}

	/// <summary>The API managers of the title screen and the live preparation, on objects of their names.</summary>
	public static void BuildNetwork()
	{
		new GameObject("Title_NW_Manager").AddComponent<Title_NW_Manager>();
		new GameObject("LivePrepare_NW_Manager").AddComponent<LivePrepare_NW_Manager>();
		// The account this device saved when it was made (the server stand-in's user 1001), and the
		// live the song selection would have chosen: the screens that set them are not in this scene.
		GameStateManager.SetAolId(1001);
		PlayerPrefs.SetString("guid", "0f8e4c2a-5b1d-4e7a-9c3f-2d6b8a1e7f40");
		GameStateManager.g_LiveData.GameId = 1;
	}

	/// <summary>
	/// The home menu with the common header (global buttons live, janken, lesson, member, the menu
	/// button and Button_L), the home screen's buttons and its entry animation (1 s), the dass and
	/// song select screens' objects the tutorial uses, the tutorial arrow prefab, the API manager the
	/// dass step reports to, and the host "Tutorial" that registers the screens and runs the steps.
	/// </summary>
	public static void BuildHomeMenu()
	{
		GameObject common = new GameObject("Common");
		Common header = common.AddComponent<Common>();
		string[] names = { "live", "janken", "lesson", "member" };
		header.m_menuButton = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) {
			GameObject btn = Button(common, "btn_" + names[i]);
			btn.AddComponent<UIButtonOffset>();
			header.m_menuButton[i] = Child(btn, "global_btn_" + names[i], true);
			Child(btn, "gray_out", false);
			Child(btn, "tutorial_mark_in", false);
		}
		header.m_menuButtonOBject = Button(common, "btn_menu");
		Button(common, "Button_L");

		HomeMenuManager home = new GameObject("HomeMenuManager").AddComponent<HomeMenuManager>();
		home.m_commonObj = common;
		home.m_AllButtonObjects = new GameObject[] { Button(home.gameObject, "btn_present"), Button(home.gameObject, "btn_mission") };
		GameObject panel = Child(home.gameObject, "home_panel", true);
		Button(panel, "btn_event");
		GameObject anim = Child(panel, "home_anim", true);
		home.m_outAnimObjects = new GameObject[] { Child(anim, "home_banner", true) };
		anim.AddComponent<Animation>().AddClip("in", 1f);
		anim.GetComponent<Animation>().Play("in");
		anim.AddComponent<AnimationController>();
		home.m_shinmituButton = Button(home.gameObject, "btn_shinmitu");

		DassManager dass = new GameObject("DassManager").AddComponent<DassManager>();
		dass.m_mainAnimation = dass.gameObject.AddComponent<Animation>();
		dass.m_mainAnimation.AddClip("main", 2f);
		dass.m_skipButton = Button(dass.gameObject, "btn_skip");
		dass.m_getDirection = Child(dass.gameObject, "chara_get", true).AddComponent<CharaGetDirection>();
		dass.m_getDirection.m_decideButton = Button(dass.m_getDirection.gameObject, "btn_get_decide");
		Child(dass.m_getDirection.m_decideButton, "dass_decision_icon", false);
		dass.m_dialog = Child(dass.gameObject, "dass_dialog", true).AddComponent<DassDialog>();
		dass.m_DecideButton = Button(dass.gameObject, "btn_decide");
		dass.m_charaDeteil = Child(dass.gameObject, "chara_detail", true);
		dass.m_charaDeteil.AddComponent<CharacterDeteilWindow>().m_modelObject = Child(dass.m_charaDeteil, "chara_model", true);

		SongSelectManager song = new GameObject("SongSelectManager").AddComponent<SongSelectManager>();
		song.m_releaseMusicListBtn = Button(song.gameObject, "btn_release_list");
		song.m_rewardDetailPanel = Child(song.gameObject, "reward_detail", false);
		song.m_unitSelectObj = Child(song.gameObject, "unit_select", true);
		Child(song.m_unitSelectObj, "unit_1", true).AddComponent<UIDragPanelContents>();
		Child(song.m_unitSelectObj, "unit_2", true).AddComponent<UIDragPanelContents>();
		Child(song.m_unitSelectObj, "unit_cursor", true);

		GameObject arrow = EnginePlayer.NewPrefab("TutorialArrow");
		arrow.AddComponent<TutorialArrow>();
		foreach (string a in new string[] { "dass_draw", "dass_decision_icon", "stage_select_music", "stage_select_start", "stage_select_guest" }) Child(arrow, a, false);
		new GameObject("TutorialManager").AddComponent<TutorialManager>().m_tutorialArrow = arrow;
		new GameObject("Title_NW_Manager").AddComponent<Title_NW_Manager>();
		new GameObject("Tutorial").AddComponent<TutorialHost>();
		// The account the dass step's request is sent for (the server stand-in's user 1001).
		GameStateManager.SetAolId(1001);
	}

	/// <summary>A button as the header's are: UIButton, collider and message on the object.</summary>
	public static GameObject Button(GameObject parent, string name)
	{
		GameObject go = Child(parent, name, true);
		go.AddComponent<UIButton>();
		go.AddComponent<BoxCollider>();
		go.AddComponent<UIButtonMessage>();
		return go;
	}

	public static GameObject Child(GameObject parent, string name, bool active)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}
}
