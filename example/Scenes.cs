// The host's scene builders: the objects each scene file would hold (scene files are not written).
// The example and the tests both use them.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	public const string FIRST = "DorvaNexTest";

	public static void RegisterAll()
	{
		EnginePlayer.RegisterScene("DorvaNexTest", BuildDorvaNexTest);
		EnginePlayer.RegisterScene("Network", BuildNetwork);
		EnginePlayer.RegisterScene("DorvaNex", BuildDorvaNex);
		EnginePlayer.RegisterScene("Movie", BuildMovie);
		EnginePlayer.RegisterScene("HomeMenu", BuildHomeMenu);
		EnginePlayer.RegisterScene("other_menu", BuildOtherMenu);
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

	/// <summary>The sound manager's object as the game has it (its SE list as the scene file holds it: empty).</summary>
	public static CriManager AddCriManager()
	{
		CriManager cri = new GameObject("CRIManager").AddComponent<CriManager>();
		cri.m_seSource = new List<CriAtomSource>();
		return cri;
	}

	/// <summary>The recording option screen: its on/off sprites, movie button, web view, the recorder and the sound manager.</summary>
	public static void BuildDorvaNex()
	{
		AddCriManager();
		AddCaptureController();
		new GameObject("Main Camera").AddComponent<AudioListener>();
		new GameObject("DorvaNex").tag = "DorvaNex";
		GameObject web = new GameObject("WebView");
		web.SetActive(false);
		web.AddComponent<Webview>();
		DorvaNexManager m = new GameObject("DorvaNexManager").AddComponent<DorvaNexManager>();
		m.m_dorvaNexRecordOn = Child(m.gameObject, "REC_on").AddComponent<UISprite>();
		m.m_dorvaNexRecordOff = Child(m.gameObject, "REC_off").AddComponent<UISprite>();
		m.m_dorvaNexMovieButton = Child(m.gameObject, "MovieButton").AddComponent<UITexture>();
		m.m_webView = web;
	}

	/// <summary>Two movies: "TitleMovie" waits to be played, "EffectMovie" removes itself when it ends.</summary>
	public static void BuildMovie()
	{
		AddMovie("TitleMovie", false);
		AddMovie("EffectMovie", true);
	}

	public static CriMovie AddMovie(string name, bool autoDestroy)
	{
		GameObject go = new GameObject(name);
		CriMovie movie = go.AddComponent<CriMovie>();
		movie.m_criMana = go.AddComponent<CriManaPlayer>();
		movie.m_mesh = go.AddComponent<MeshRenderer>();
		movie.m_mesh.enabled = false;
		movie.m_autoDestroy = autoDestroy;
		return movie;
	}

	private static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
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
			header.m_menuButton[i] = Child(btn, "global_btn_" + names[i]);
			Hidden(Child(btn, "gray_out"));
			Hidden(Child(btn, "tutorial_mark_in"));
		}
		header.m_menuButtonOBject = Button(common, "btn_menu");
		Button(common, "Button_L");

		HomeMenuManager home = new GameObject("HomeMenuManager").AddComponent<HomeMenuManager>();
		home.m_commonObj = common;
		home.m_AllButtonObjects = new GameObject[] { Button(home.gameObject, "btn_present"), Button(home.gameObject, "btn_mission") };
		GameObject panel = Child(home.gameObject, "home_panel");
		Button(panel, "btn_event");
		GameObject anim = Child(panel, "home_anim");
		home.m_outAnimObjects = new GameObject[] { Child(anim, "home_banner") };
		anim.AddComponent<Animation>().AddClip("in", 1f);
		anim.GetComponent<Animation>().Play("in");
		anim.AddComponent<AnimationController>();
		home.m_shinmituButton = Button(home.gameObject, "btn_shinmitu");

		DassManager dass = new GameObject("DassManager").AddComponent<DassManager>();
		dass.m_mainAnimation = dass.gameObject.AddComponent<Animation>();
		dass.m_mainAnimation.AddClip("main", 2f);
		dass.m_skipButton = Button(dass.gameObject, "btn_skip");
		dass.m_getDirection = Child(dass.gameObject, "chara_get").AddComponent<CharaGetDirection>();
		dass.m_getDirection.m_decideButton = Button(dass.m_getDirection.gameObject, "btn_get_decide");
		Hidden(Child(dass.m_getDirection.m_decideButton, "dass_decision_icon"));
		dass.m_dialog = Child(dass.gameObject, "dass_dialog").AddComponent<DassDialog>();
		dass.m_DecideButton = Button(dass.gameObject, "btn_decide");
		dass.m_charaDeteil = Child(dass.gameObject, "chara_detail");
		dass.m_charaDeteil.AddComponent<CharacterDeteilWindow>().m_modelObject = Child(dass.m_charaDeteil, "chara_model");

		SongSelectManager song = new GameObject("SongSelectManager").AddComponent<SongSelectManager>();
		song.m_releaseMusicListBtn = Button(song.gameObject, "btn_release_list");
		song.m_rewardDetailPanel = Hidden(Child(song.gameObject, "reward_detail"));
		song.m_unitSelectObj = Child(song.gameObject, "unit_select");
		Child(song.m_unitSelectObj, "unit_1").AddComponent<UIDragPanelContents>();
		Child(song.m_unitSelectObj, "unit_2").AddComponent<UIDragPanelContents>();
		Child(song.m_unitSelectObj, "unit_cursor");

		GameObject arrow = EnginePlayer.NewPrefab("TutorialArrow");
		arrow.AddComponent<TutorialArrow>();
		foreach (string a in new string[] { "dass_draw", "dass_decision_icon", "stage_select_music", "stage_select_start", "stage_select_guest" }) Hidden(Child(arrow, a));
		new GameObject("TutorialManager").AddComponent<TutorialManager>().m_tutorialArrow = arrow;
		new GameObject("Title_NW_Manager").AddComponent<Title_NW_Manager>();
		new GameObject("Tutorial").AddComponent<TutorialHost>();
		// The account the dass step's request is sent for (the server stand-in's user 1001).
		GameStateManager.SetAolId(1001);
	}

	/// <summary>
	/// The other menu: the header (page title, group change button), the menu (the animated parents
	/// of the first plates, the drag panel with its grid, the member picture, two buttons the screen
	/// turns off), the web view, the shop and menu-plate prefabs, the group change (a button per
	/// group, a cursor and a wipe per group) and its API manager. Signed in as the server
	/// stand-in's user 1001, in AKB with member 12; the community and code plates and the group
	/// change button on.
	/// </summary>
	public static void BuildOtherMenu()
	{
		GameObject common = new GameObject("Common");
		Common header = common.AddComponent<Common>();
		Child(common, "PageTitle").AddComponent<UILabel>();
		GameObject groupChangeButton = Button(common, "btn_group_change");

		GameObject change = Hidden(new GameObject("GroupChange"));
		GroupChangeManager group = change.AddComponent<GroupChangeManager>();
		group.m_groupChangeUI = Child(change, "GroupSelect");
		string[] names = { "AKB", "SKE", "NMB", "HKT" };
		group.m_groupButton = new GameObject[names.Length];
		group.m_wipeObj = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) {
			group.m_groupButton[i] = Button(group.m_groupChangeUI, "btn_" + names[i]);
			group.m_groupButton[i].transform.localPosition = new Vector3(200 * i - 300, 0, 0);
			group.m_wipeObj[i] = Hidden(Animated(change, "wipe_" + names[i], 0.5f));
		}
		group.m_cursor = Child(group.m_groupChangeUI, "cursor");
		header.m_groupChangeUI = group.m_groupChangeUI;
		new GameObject("GroupChange_NW_Manager").AddComponent<GroupChange_NW_Manager>();

		GameObject web = Hidden(new GameObject("WebView"));
		web.AddComponent<Webview>();
		GameObject shop = EnginePlayer.NewPrefab("Shop");
		shop.AddComponent<ShopHost>();
		GameObject plate = EnginePlayer.NewPrefab("MenuPlate");
		UILabel label = Child(plate, "plate_label").AddComponent<UILabel>();
		plate.AddComponent<MenuPlate>().m_label = label;

		GameObject menu = new GameObject("OtherMenu");
		GameObject anim = Animated(menu, "menu_anim", 0.3f);
		GameObject panel = Child(menu, "Panel");
		OtherPageManager page = new GameObject("OtherPageManager").AddComponent<OtherPageManager>();
		page.m_invitecodeButton = Button(menu, "btn_invitecode");
		page.m_codeButton = Button(menu, "btn_code");
		page.m_ActiveOffObj = new GameObject[] { page.m_invitecodeButton, page.m_codeButton };
		page.m_animObj = new GameObject[4];
		for (int i = 0; i < page.m_animObj.Length; i++) page.m_animObj[i] = Child(anim, "plate_slot_" + i);
		page.m_animControler = anim;
		page.m_outAnimObjects = new GameObject[] { anim };
		page.m_panel = panel.AddComponent<UIDraggablePanel>();
		page.m_Grid = Child(panel, "Grid");
		page.m_Grid.AddComponent<UIGrid>().cellHeight = 100f;
		page.m_memberImage = Child(menu, "member_image");
		page.m_memberImage.AddComponent<UITexture>();
		page.m_commonObj = common;
		page.m_webViewRoot = web;
		page.m_shopPref = shop;
		page.m_menuPlatePrefab = plate;
		page.m_groupChangeManager = change;
		page.m_groupChangeUI = group.m_groupChangeUI;
		page.m_groupChangeButton = groupChangeButton;
		page.m_otherMenu = menu;

		// What the title screen and the login would have set (they are not in this scene).
		GameStateManager.SetAolId(1001);
		GameStateManager.g_selectedGroup = SELECTED_GROUP.SELECTED_GROUP_AKB;
		GameStateManager.g_oshimenId = 12;
		GameStateManager.g_oshimenPictureId = 1;
		GameStateManager.g_isCommunity = true;
		GameStateManager.g_bInviteCodeOff = false;
		GameStateManager.g_communityUrl = DataBase.g_webSiteUrl + "community.html";
		GameStateManager.g_DispChangeGroupBtn = true;
	}

	/// <summary>A child with "in" and "out" clips of that length and the controller that plays them.</summary>
	private static GameObject Animated(GameObject parent, string name, float seconds)
	{
		GameObject go = Child(parent, name);
		Animation a = go.AddComponent<Animation>();
		a.AddClip("in", seconds);
		a.AddClip("out", seconds);
		go.AddComponent<AnimationController>();
		return go;
	}

	/// <summary>A button as the header's are: UIButton, collider and message on the object.</summary>
	public static GameObject Button(GameObject parent, string name)
	{
		GameObject go = Child(parent, name);
		go.AddComponent<UIButton>();
		go.AddComponent<BoxCollider>();
		go.AddComponent<UIButtonMessage>();
		return go;
	}

	private static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}
}
