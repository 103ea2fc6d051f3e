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
		EnginePlayer.RegisterScene("Live", BuildLive);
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

	private static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}
}
