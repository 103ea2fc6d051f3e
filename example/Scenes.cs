// The host's scene builders: the objects each scene file would hold (scene files are not written).
// The example and the tests both use them.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	public const string FIRST = "Title";

	public static void RegisterAll()
	{
		EnginePlayer.RegisterScene("DorvaNexTest", BuildDorvaNexTest);
		EnginePlayer.RegisterScene("Network", BuildNetwork);
		EnginePlayer.RegisterScene("DorvaNex", BuildDorvaNex);
		EnginePlayer.RegisterScene("Movie", BuildMovie);
		EnginePlayer.RegisterScene("HomeMenu", BuildHomeMenu);
		EnginePlayer.RegisterScene("PointExchange", BuildPointExchange);
		EnginePlayer.RegisterScene("Title", BuildTitle);
		EnginePlayer.RegisterScene("Live", BuildLive);
		EnginePlayer.RegisterScene("other_menu", BuildOtherMenu);
		EnginePlayer.RegisterScene("Gacha", GachaHost.Build);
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

	public static CriMovie AddMovie(string name, bool autoDestroy, bool prefab = false)
	{
		GameObject go = prefab ? EnginePlayer.NewPrefab(name) : new GameObject(name);
		CriMovie movie = go.AddComponent<CriMovie>();
		movie.m_criMana = go.AddComponent<CriManaPlayer>();
		movie.m_mesh = go.AddComponent<MeshRenderer>();
		movie.m_mesh.enabled = false;
		movie.m_autoDestroy = autoDestroy;
		return movie;
	}

	/// <summary>
	/// The title screen: its API managers, the manager and the objects its fields name (the intro and
	/// out animations 0.5 s each), the group choice and the background with its fade.
	/// </summary>
	public static void BuildTitle()
	{
		new GameObject("StartLoad_NW_Manager").AddComponent<StartLoad_NW_Manager>();
		new GameObject("Title_NW_Manager").AddComponent<Title_NW_Manager>();
		new GameObject("Select_NW_Manager").AddComponent<Select_NW_Manager>();
		new GameObject("InitialInput_NW_Manager").AddComponent<InitialInput_NW_Manager>();
		GameObject title = new GameObject("Title");
		title.SetActive(false);	// woken once its fields are set
		TitleManager m = title.AddComponent<TitleManager>();
		m.m_inAnimationObjects = m.m_outAnimationObjects = new GameObject[] { Animated(new GameObject("Logo"), 0.5f, "ex1", "ex2") };
		m.m_anim = Animated(new GameObject("TitlePanel"), 0.5f).GetComponent<AnimationController>();
		m.m_titleObj = new GameObject("TitleLogo");
		m.m_leftMember = Members(m.m_memberLeftObject = new GameObject("MemberLeft"));
		m.m_rightMember = Members(m.m_memberRightObject = new GameObject("MemberRight"));
		m.m_takeoverButton = new GameObject("TakeoverButton");
		m.m_takeoverInputButton = new GameObject("TakeoverInputButton");
		m.m_loadingBarObject = new GameObject("LoadingBar");
		m.m_chashClearWaitObject = new GameObject("CacheClearWait");
		m.m_chashClearWaitLabel = Child(m.m_chashClearWaitObject, "CacheClearWaitLabel").AddComponent<UILabel>();
		m.m_TapStartText = new GameObject("TapStart");
		m.m_FirstGroupChangeManager = new GameObject("FirstGroupChange").AddComponent<FirstGroupChangeManager>();
		m.m_FirstGroupChangeManager.m_groupSelectObject = new GameObject("GroupSelect");
		m.m_FirstGroupChangeManager.m_groupSelectObject.SetActive(false);
		m.m_BgTexture = new GameObject("BgTexture").AddComponent<UITexture>();
		m.m_BgSprite = new GameObject("BgSprite").AddComponent<UISprite>();
		m.m_BgSprite.gameObject.AddComponent<Animation>().AddClip("title_bg", 0.5f);
		title.SetActive(true);
	}

	private static GameObject[] Members(GameObject parent)
	{
		GameObject[] members = new GameObject[5];
		for (int i = 0; i < members.Length; i++) members[i] = Child(parent, parent.name + i);
		return members;
	}

	/// <summary>
	/// The live (its input is set first: LiveInput.Set): the recorder, the ready-go movie prefab, the note creator, the song control on the object tagged "sound_parent"
	/// (start object "GameStart", a 10 s countdown), the song loader, two lights tagged "stage_light"
	/// (clip "Take 001"; a lamp and a beam, the second light's beam scaled to 0.1 on x), the stage,
	/// the camera with Moani, and the live tutorial with its arrows (hidden until the tutorial shows them).
	/// </summary>
	public static void BuildLive()
	{
		AddCaptureController();
		EnginePlayer.RegisterResource("CRI/Movie/EffectMovie", AddMovie("EffectMovie", true, true).gameObject);
		new GameObject("RhythmIcomCreater").AddComponent<RhythmIcomCreater>();
		GameObject sound = new GameObject("SoundControl");
		sound.tag = "sound_parent";
		SoundControl control = sound.AddComponent<SoundControl>();
		control.m_gameStartObject = Child(sound, "GameStart");
		control.m_startTime = 10f;
		new GameObject("SoundCreater").AddComponent<SoundCreater>().m_soundNum = 1;
		for (int i = 0; i < 2; i++) {
			GameObject light = new GameObject("stage_light" + i);
			light.tag = "stage_light";
			light.AddComponent<Animation>().AddClip("Take 001", 120f);
			Child(light, "lamp").AddComponent<MeshRenderer>();
			GameObject beam = Child(light, "beam");
			beam.AddComponent<MeshRenderer>();
			beam.transform.localScale = new Vector3(i == 0 ? 1f : 0.1f, 1f, 1f);
		}
		new GameObject("Stage").AddComponent<StageControl>();
		GameObject cam = new GameObject("Main Camera");
		cam.AddComponent<AudioListener>();
		cam.AddComponent<Moani>().m_camera = cam.AddComponent<Camera>();
		GameObject tutorial = new GameObject("LiveTutorial");
		tutorial.SetActive(false);
		LiveTutorial t = tutorial.AddComponent<LiveTutorial>();
		t.m_arrowParentObject = Child(tutorial, "arrow");
		t.m_arrowParentObject.SetActive(false);
		t.m_arrowScoreObject = Child(t.m_arrowParentObject, "score");
		t.m_arrowMentalObject = Child(t.m_arrowParentObject, "mental");
		t.m_arrowIconObject = Child(t.m_arrowParentObject, "icon");
		t.m_arrowListenerObject = Child(t.m_arrowParentObject, "listener");
		tutorial.SetActive(true);
	}

	/// <summary>A new object under parent (at the root when parent is null).</summary>
	public static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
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
	/// The point-exchange top view "PointExchangeTop" (list root, category and detail buttons,
	/// banner; its Init is called by a screen not held here), the two prefabs the views load by path
	/// (a list item; the detail popup with its close button and a 0.5 s "out" animation), and the
	/// confirmation window "ConfirmMultiCharaWindow" (title, message, heart and ticket icons, counts
	/// and effects in its scroll panel "member_scroll").
	/// </summary>
	public static void BuildPointExchange()
	{
		GameObject item = EnginePlayer.NewPrefab("ListItem_PointExchange");
		item.AddComponent<ListItem_PointExchange>();
		EnginePlayer.RegisterResource("Game/PointExchange/ListItem_PointExchange", item);
		GameObject pop = EnginePlayer.NewPrefab("UI Root (2D)_common_pop_01_S_PointDetail");
		Button(pop, "btn_close");
		GameObject pivot = Child(pop, "pivot_common_pop_all");
		pivot.AddComponent<Animation>().AddClip("out", 0.5f);
		pivot.AddComponent<AnimationController>();
		pop.AddComponent<View_PointDetail>();
		EnginePlayer.RegisterResource("Game/PointExchange/UI Root (2D)_common_pop_01_S_PointDetail", pop);

		GameObject top = new GameObject("PointExchangeTop");
		Child(top, "root").AddComponent<UIRoot>();
		Button(top, "btn_categoty");
		Button(top, "btn_detail");
		Child(top, "banner").AddComponent<UITexture>();
		top.AddComponent<View_PointExchangeTop>();

		// Awake reads the scroll panel, so the window wakes once its fields are set.
		ConfirmMultiCharaWindow w = Hidden(new GameObject("ConfirmMultiCharaWindow")).AddComponent<ConfirmMultiCharaWindow>();
		w.m_TitleLabel = Label(w.gameObject, "title");
		w.m_ConfirmMessageLabel = Label(w.gameObject, "message");
		w.m_sclollPanel = Child(w.gameObject, "member_scroll");
		w.m_sclollPanel.AddComponent<UIPanel>().clipRange = new Vector4(0, 0, 560, 320);
		w.m_heartIconSprite = Child(w.m_sclollPanel, "icon_heart");
		w.m_heartNumLabel = Label(w.m_sclollPanel, "num_heart");
		w.m_heartIconEff = Child(w.m_sclollPanel, "eff_heart");
		w.m_ticketIconSprite = Child(w.m_sclollPanel, "icon_ticket");
		w.m_ticketNumLabel = Label(w.m_sclollPanel, "num_ticket");
		w.m_ticketIconEff = Child(w.m_sclollPanel, "eff_ticket");
		w.gameObject.SetActive(true);
	}

	private static GameObject Label(GameObject parent, string name)
	{
		GameObject go = Child(parent, name);
		go.AddComponent<UILabel>();
		return go;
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
			group.m_wipeObj[i] = Hidden(Animated(Child(change, "wipe_" + names[i]), 0.5f));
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
		GameObject anim = Animated(Child(menu, "menu_anim"), 0.3f);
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

		// What the title screen and the login would have set (they are not in this scene), unless
		// the game has set them already (an account is signed in): what the player chose stays.
		if (GameStateManager.GetAolId() != 0) return;
		GameStateManager.SetAolId(1001);
		GameStateManager.g_selectedGroup = SELECTED_GROUP.SELECTED_GROUP_AKB;
		GameStateManager.g_oshimenId = 12;
		GameStateManager.g_oshimenPictureId = 1;
		GameStateManager.g_isCommunity = true;
		GameStateManager.g_bInviteCodeOff = false;
		GameStateManager.g_communityUrl = DataBase.g_webSiteUrl + "community.html";
		GameStateManager.g_DispChangeGroupBtn = true;
	}

	/// <summary>Gives the object two clips of that length ("in" and "out" unless named) and the controller that plays them.</summary>
	public static GameObject Animated(GameObject go, float seconds, string first = "in", string second = "out")
	{
		Animation a = go.AddComponent<Animation>();
		a.AddClip(first, seconds);
		a.AddClip(second, seconds);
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

	public static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}
}
