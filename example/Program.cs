// The host's part: a console player for the game's scripts. It sets the platform, loads the
// first scene, runs frames and takes typed commands (see README.md).
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using com.dorvanex.recx;

/// <summary>
/// Runs the game's scenes from the console. Main prepares the engine and the server, then hands
/// each typed line to Command. Most commands act and then advance frames with Steps, so their
/// effect shows up in the printed GUI state.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		// The platform and the prefs file are set first, before the server, the texts or any scene
		// is touched. The prefs file sits in the temp folder.
		EnginePlayer.g_platform = RuntimePlatform.Android;
		PlayerPrefs.g_filePath = Path.Combine(Path.GetTempPath(), "dorvanex-example-prefs.txt");
		// The server's user file also goes under the temp folder. The server's Url becomes the
		// base of both the API path and the asset path.
		GameServer server = new GameServer(GameServer.DataDir, 0, Path.Combine(Path.GetTempPath(), "dorvanex-example-users.json"));
		// Server log lines go straight to the console.
		server.m_log = Console.WriteLine;
		GameDefine.g_serverPath_Api = server.Url + "api";
		GameDefine.g_serverPath_Asset = server.Url + "asset/";
		Console.WriteLine("[server] game server stand-in at " + server.Url);
		// The game's texts, loaded as the title screen does (the example may start on another screen).
		EnginePlayer.g_echo = false;
		SystemGlobalText.Instance.SetStartText();
		// Frames run until the text load reports its end. Echo stays off for those frames, so they
		// print nothing, and it is turned back on before the first scene.
		EnginePlayer.RunUntil(SystemGlobalText.Instance.IsEnd, 10);
		EnginePlayer.g_echo = true;
		// Registration comes before the first LoadLevel, which loads scenes by name. The first
		// command-line argument, when given, picks the starting scene instead of Scenes.FIRST.
		Scenes.RegisterAll();
		Application.LoadLevel(args.Length > 0 ? args[0] : Scenes.FIRST);
		// Two frames let the loaded scene start and draw before the prompt appears.
		Steps(2);
		Console.WriteLine("ready; type 'help' for the commands");
		string line;
		// The loop reads until end of input. An exception from one command is printed and the loop
		// goes on; only 'quit' ends it early.
		while ((line = Console.ReadLine()) != null) {
			// The line is split on spaces into at most four words, so the fourth word holds the
			// rest of the line, spaces and all.
			string[] w = line.Trim().Split(new char[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			try {
				if (!Command(w, line.Trim())) break;
			}
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
		return 0;
	}

	/// <summary>
	/// Runs one command. w holds the split words, and line holds the trimmed text for commands
	/// whose argument may contain spaces. Returns false only for 'quit'. A missing or unparsable
	/// argument throws, and Main prints the error.
	/// </summary>
	private static bool Command(string[] w, string line)
	{
		switch (w[0]) {
		case "quit": return false;
		case "help":
			Console.WriteLine("step N | click LABEL | tap OBJECT METHOD [ARG] | audio SECONDS | load SCENE | gui | sdk | sdk close [0|1|2] | objects | nw | live [SONG [MOTION [STEP]]] | watch N [EVERY] | tutorial STEP | quit");
			Console.WriteLine("tree OBJECT | scroll PANEL DY | owakare HEART TICKET");
			return true;
		// step N runs N frames, or 1 frame when N is left out.
		case "step": Steps(w.Length > 1 ? int.Parse(w[1]) : 1); return true;
		// The label is everything after 'click ' (six characters), so it may contain spaces.
		case "click": GUI.Click(line.Substring(6)); Steps(2); return true;
		case "tap": {
			GameObject go = GameObject.Find(w[1]);
			if (go == null) { Console.WriteLine("no active object named " + w[1]); return true; }
			// With no argument the method is sent bare. Otherwise the argument is sent as an int
			// if it parses, else as a bool, else as the text: 'tap Btn OnSet 3' sends 3, 'true'
			// sends true, and 'abc' sends "abc".
			if (w.Length < 4) go.SendMessage(w[2]);
			else { int i; bool b; go.SendMessage(w[2], int.TryParse(w[3], out i) ? (object)i : bool.TryParse(w[3], out b) ? (object)b : w[3]); }
			Steps(2);
			return true;
		}
		// Feeds SECONDS of tone in real time, then runs two frames.
		case "audio": Feed(float.Parse(w[1])); Steps(2); return true;
		case "load": Application.LoadLevel(w[1]); Steps(2); return true;
		// Prints the drawn GUI even when it has not changed. g_lastGui is left alone, so the next
		// Steps still compares against what it last printed.
		case "gui": Console.WriteLine("[gui] " + string.Join(" | ", GUI.g_drawn)); return true;
		case "objects":
			// Only root transforms are printed, one per top-level object.
			foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
				if (((Transform)o).parent == null) Console.WriteLine("[objects] " + o.name);
			return true;
		case "sdk":
			// 'sdk close [N]' passes N (0 by default) to closePage. Plain 'sdk' prints the
			// recorder's counters and each stored setting.
			if (w.Length > 1 && w[1] == "close") { DorvaNexRecorder.closePage(w.Length > 2 ? int.Parse(w[2]) : 0); Steps(2); return true; }
			Console.WriteLine("[sdk] recording=" + DorvaNexRecorder.g_recording + " paused=" + DorvaNexRecorder.g_paused
				+ " page=" + DorvaNexRecorder.g_page + " bytes=" + DorvaNexRecorder.g_bytesReceived + " starts=" + DorvaNexRecorder.g_starts);
			foreach (var p in DorvaNexRecorder.g_settings) Console.WriteLine("[sdk] " + p.Key + " = " + p.Value);
			return true;
		case "nw": Network(); return true;
		case "tree": {
			// The object name is the text after 'tree ' (five characters), so it may contain
			// spaces.
			GameObject go = GameObject.Find(line.Substring(5).Trim());
			if (go == null) Console.WriteLine("no active object named " + line.Substring(5).Trim());
			else Tree(go.transform, "");
			return true;
		}
		case "scroll": {
			// The user drags a scroll panel: it moves by DY and its clip range the other way, keeping the view.
			UIPanel panel = GameObject.Find(w[1]).GetComponent<UIPanel>();
			Vector3 p = panel.transform.localPosition;
			Vector4 c = panel.clipRange;
			// Example: DY 100 moves the panel from y 0 to 100 and the clip centre from y 0 to
			// -100.
			panel.transform.localPosition = new Vector3(p.x, p.y + float.Parse(w[2]), p.z);
			panel.clipRange = new Vector4(c.x, c.y - float.Parse(w[2]), c.z, c.w);
			// The panel's tree is printed so the new position and clip range can be checked.
			Tree(panel.transform, "");
			return true;
		}
		case "owakare":
			// The farewell call takes two numbers, which a tap cannot pass.
			GameObject.Find("ConfirmMultiCharaWindow").GetComponent<ConfirmMultiCharaWindow>().SettingOwakareParam(int.Parse(w[1]), int.Parse(w[2]));
			Steps(2);
			return true;
		case "live": Live(w); return true;
		case "watch":
			// Runs N single frames and shows the live state after every EVERY-th frame (30 by
			// default): 'watch 90' shows it after frames 30, 60 and 90.
			for (int i = 1; i <= int.Parse(w[1]); i++) { Steps(1); if (i % (w.Length > 2 ? int.Parse(w[2]) : 30) == 0) ShowLive(); }
			return true;
		// STEP may be a number or an eAtomTutorialStep name. An unknown name throws from
		// Enum.Parse.
		case "tutorial": GameStateManager.g_tutorial = TutorialStep(w[1]); Console.WriteLine("[live] tutorial=" + (eAtomTutorialStep)GameStateManager.g_tutorial); return true;
		}
		// Reached for any first word that no case matches.
		Console.WriteLine("unknown command; type 'help'");
		return true;
	}

	/// <summary>
	/// The GUI text last printed by Steps, kept so that frames which change nothing print nothing.
	/// </summary>
	private static string g_lastGui = "";
	/// <summary>
	/// Advances count frames, sleeping 5 ms after each. It then prints the drawn GUI only if the
	/// text differs from the last print.
	/// </summary>
	private static void Steps(int count)
	{
		for (int i = 0; i < count; i++) {
			EnginePlayer.Frame();
			Thread.Sleep(5);
		}
		string gui = string.Join(" | ", GUI.g_drawn);
		if (gui != g_lastGui) { Console.WriteLine("[gui] " + gui); g_lastGui = gui; }
	}

	/// <summary>An object and those under it: inactive ones marked, a label's text, a button's state, a panel's position and clip range.</summary>
	private static void Tree(Transform t, string indent)
	{
		// activeSelf reads the object's own flag, so a child under an inactive parent is not
		// marked unless it is switched off itself.
		string s = "[tree] " + indent + t.name + (t.gameObject.activeSelf ? "" : " (inactive)");
		if (t.GetComponent<UILabel>() != null) s += " text \"" + t.GetComponent<UILabel>().text + "\"";
		if (t.GetComponent<UIButton>() != null) s += t.GetComponent<UIButton>().isEnabled ? " enabled" : " disabled";
		if (t.GetComponent<UITexture>() != null && t.GetComponent<UITexture>().mainTexture != null) s += " texture " + t.GetComponent<UITexture>().mainTexture.name;
		UIPanel panel = t.GetComponent<UIPanel>();
		if (panel != null) s += " position " + t.localPosition + " clip (" + panel.clipRange.x + ", " + panel.clipRange.y + ", " + panel.clipRange.z + ", " + panel.clipRange.w + ")";
		Console.WriteLine(s);
		// Depth first: each child is printed right after its parent with two more spaces of
		// indent. Inactive children are walked too, since iterating a Transform yields all of its
		// children.
		foreach (Transform c in t) Tree(c, indent + "  ");
	}

	/// <summary>Waits for the API requests under way, then prints what the calls stored.</summary>
	private static void Network()
	{
		Title_NW_Manager t = Title_NW_Manager.GetInst();
		LivePrepare_NW_Manager l = LivePrepare_NW_Manager.GetInst();
		// Both manager singletons must exist; the message asks for the Network scene to be loaded.
		if (t == null || l == null) { Console.WriteLine("[nw] load Network first"); return; }
		// Waits until neither manager is still in eAccess, so the printed values come from
		// finished requests.
		EnginePlayer.RunUntil(delegate { return t.m_eAccessStep != Network_NW_ManagerBase.eAccessStep.eAccess && l.m_eAccessStep != Network_NW_ManagerBase.eAccessStep.eAccess; }, 10);
		NetworkInfo info = System_GlobalValue.GetNetworkInfo();
		Console.WriteLine("[nw] user=" + GameStateManager.g_userName + " friend=" + GameStateManager.g_friendCode + " invite=" + GameStateManager.g_inviteCode
			+ " session=" + info.iSessionID + " count=" + info.iSessionCount + " event=" + GameStateManager.g_eventId);
		string list = t.GetTutorialData() == null ? " null" : "";
		if (t.GetTutorialData() != null)
			foreach (TutorialData d in t.GetTutorialData()) list += " " + d.type + ":" + (d.type == ETutorialType.eSimplify ? d.simpliyStep.ToString() : ((int)d.step).ToString());
		Console.WriteLine("[nw] tutorial result=" + t.GetResultType() + " list=" + list);
		Console.WriteLine("[nw] access Title_NW_Manager=" + t.m_eAccessStep + " LivePrepare_NW_Manager=" + l.m_eAccessStep);
	}

	private static int TutorialStep(string s)
	{
		int n;
		// '3' gives 3, and an eAtomTutorialStep name gives that member's value.
		return int.TryParse(s, out n) ? n : (int)Enum.Parse(typeof(eAtomTutorialStep), s);
	}

	/// <summary>Sets the live's input with a camera path of 150 frames, loads "Live".</summary>
	private static void Live(string[] w)
	{
		// 'live [SONG [MOTION [STEP]]]' uses song 1, motion 0 and tutorial 0 for any value left
		// out.
		GameStateManager.g_tutorial = w.Length > 3 ? TutorialStep(w[3]) : 0;
		LiveInput.Set(w.Length > 1 ? int.Parse(w[1]) : 1, w.Length > 2 ? int.Parse(w[2]) : 0, 150);
		Application.LoadLevel("Live");
		// One frame lets Live start before its state is printed.
		Steps(1);
		ShowLive();
	}

	/// <summary>The live's state: song control and flags, the camera, each stage light.</summary>
	private static void ShowLive()
	{
		GameObject sound = GameObject.FindWithTag("sound_parent");
		GameObject cam = GameObject.Find("Main Camera");
		// Without both objects, only the hint is printed.
		if (sound == null || cam == null) { Console.WriteLine("[live] type 'live' first"); return; }
		SoundControl s = sound.GetComponent<SoundControl>();
		Console.WriteLine(string.Format("[live] music={0:F2}s countdown={1:F2}s start={2} readygo={3} end={4} result={5} tutorial={6} inTutorial={7} popup={8}",
			s.m_time, s.m_playStartTime, s.m_gameStartObject.activeSelf, s.m_createIcomflag, LiveEnd.m_endFlag, LiveEnd.m_reslutFlag,
			GameStateManager.g_tutorial >= 100 ? ((eAtomTutorialStep)GameStateManager.g_tutorial).ToString() : GameStateManager.g_tutorial.ToString(),
			LiveTutorial.m_tutorialCheck, PopUpManager.Instance.m_isOpen ? PopUpManager.Instance.m_label : "-"));
		Quaternion q = cam.transform.localRotation;
		Console.WriteLine(string.Format("[camera] position={0} rotation=({1:F3}, {2:F3}, {3:F3}, {4:F3}) fov={5:F2}", cam.transform.localPosition, q.x, q.y, q.z, q.w, cam.GetComponent<Camera>().fieldOfView));
		foreach (GameObject light in GameObject.FindGameObjectsWithTag("stage_light")) {
			// Each stage light reports the time and speed of its 'Take 001' animation state, and
			// whether each renderer under it is shown.
			AnimationState a = light.GetComponent<Animation>()["Take 001"];
			string parts = "";
			foreach (Renderer r in light.GetComponentsInChildren<Renderer>()) parts += " " + r.name + "=" + (r.enabled ? "shown" : "hidden");
			Console.WriteLine(string.Format("[light] {0} time={1:F4}s speed={2}{3}", light.name, a.time, a.speed, parts));
		}
	}

	/// <summary>Feeds a stereo 440 Hz tone at the real rate (the recorder paces itself by the wall clock).</summary>
	private static void Feed(float seconds)
	{
		const int rate = 44100, frames = 1024;
		DateTime start = DateTime.Now;
		int sent = 0;
		// Sends whole 1024-frame chunks until at least seconds × 44100 frames are out. One second
		// needs 44100 frames, so 44 chunks go out and 45056 frames are reported.
		while (sent < seconds * rate) {
			float[] data = new float[frames * 2];
			// Interleaved stereo: sample i of the chunk goes to both slot 2i and slot 2i+1 at half
			// amplitude. The phase uses the running count, so chunks join without a jump.
			for (int i = 0; i < frames; i++) data[2 * i] = data[2 * i + 1] = 0.5f * (float)Math.Sin(2 * Math.PI * 440 * (sent + i) / rate);
			EnginePlayer.FeedAudio(data, 2);
			sent += frames;
			// ahead is how far the sent audio leads the wall clock; sleeping it off keeps the feed
			// near real time. After the first chunk, ahead is about 0.023 s.
			double ahead = (double)sent / rate - (DateTime.Now - start).TotalSeconds;
			if (ahead > 0) Thread.Sleep((int)(ahead * 1000));
		}
		Console.WriteLine("[audio] fed " + sent + " frames");
	}
}
