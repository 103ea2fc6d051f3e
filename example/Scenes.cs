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
		EnginePlayer.RegisterScene("Title", BuildTitle);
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
		m.m_inAnimationObjects = m.m_outAnimationObjects = new GameObject[] { Animated("Logo", "ex1", "ex2").gameObject };
		m.m_anim = Animated("TitlePanel", "in", "out");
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

	private static AnimationController Animated(string name, string first, string second)
	{
		GameObject go = new GameObject(name);
		Animation anim = go.AddComponent<Animation>();
		anim.AddClip(first, 0.5f);
		anim.AddClip(second, 0.5f);
		return go.AddComponent<AnimationController>();
	}

	private static GameObject[] Members(GameObject parent)
	{
		GameObject[] members = new GameObject[5];
		for (int i = 0; i < members.Length; i++) members[i] = Child(parent, parent.name + i);
		return members;
	}

	private static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}
}
