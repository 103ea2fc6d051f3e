/*
 * Drives the Title scene against an in-process GameServer and checks where each kind of account
 * ends up. The constructor points the client's data path at a per-test temporary folder, starts a
 * server on the default data and resets the static globals. Serve swaps servers and records every
 * request line, which Requests then counts. Data builds a copy of the server data with one file
 * changed. Title loads the scene and runs it to STEP.TITLE, keeping m_title for BgShown and Tap.
 * Dispose stops the server and restores the data path before deleting the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>The title screen, from the example's Title scene, with the server stand-in in-process.</summary>
public class TitleTests : PlayerTest, IDisposable
{
	private const string GUID_1001 = "0f8e4c2a-5b1d-4e7a-9c3f-2d6b8a1e7f40";
	/// <summary>
	/// Each test instance has its own folder, which holds the client data and any modified server
	/// copy. Dispose deletes it recursively.
	/// </summary>
	private readonly string m_dir = Directory.CreateTempSubdirectory().FullName;
	/// <summary>
	/// g_dataPath is static and shared by all tests, so its value is saved here for Dispose to put
	/// back.
	/// </summary>
	private readonly string m_dataPath = EnginePlayer.g_dataPath;
	/// <summary>
	/// Filled by the server's log callback, so both that callback and Requests lock it.
	/// </summary>
	private readonly List<string> m_requests = new List<string>();
	private GameServer m_server;
	private TitleManager m_title;

	public TitleTests()
	{
		EnginePlayer.g_dataPath = Path.Combine(m_dir, "Data");
		Serve(GameServer.DataDir);
		// Static state would otherwise carry over between tests. expirationDelay is zeroed so the
		// first test can see the Title scene set it.
		GameStateManager.g_tutorial = 0;
		GameStateManager.g_firstDLNextName = null;
		GameStateManager.memData.m_memberIDs = null;
		Caching.expirationDelay = 0;
	}

	void IDisposable.Dispose()
	{
		// The server goes first, then the inherited Dispose, and only then are the path restored
		// and the folder removed.
		m_server.Dispose();
		Dispose();
		EnginePlayer.g_dataPath = m_dataPath;
		Directory.Delete(m_dir, true);
	}

	private void Serve(string dataDir)
	{
		// Only one server runs at a time; the old one is disposed before a new one starts.
		if (m_server != null) m_server.Dispose();
		m_server = StartServer(dataDir);
		m_server.m_log = delegate(string l) { lock (m_requests) m_requests.Add(l); };
		// The asset base URL is global, so each new server must be registered here again.
		GameDefine.g_serverPath_Asset = m_server.Url + "asset/";
	}

	/// <summary>A copy of the server's data with one file changed (null: removed).</summary>
	private string Data(string file, string text)
	{
		string dir = Path.Combine(m_dir, "server");
		foreach (string f in Directory.GetFiles(GameServer.DataDir, "*", SearchOption.AllDirectories)) {
			// Cutting off the DataDir prefix keeps the relative path. For example,
			// DataDir/api/x.json is copied to m_dir/server/api/x.json.
			string to = dir + f.Substring(GameServer.DataDir.Length);
			Directory.CreateDirectory(Path.GetDirectoryName(to));
			File.Copy(f, to, true);
		}
		// The file name is relative to the copy's root. Passing null deletes the file, so the
		// server has nothing to send for it.
		if (text == null) File.Delete(Path.Combine(dir, file)); else File.WriteAllText(Path.Combine(dir, file), text);
		return dir;
	}

	/// <summary>
	/// Fails the test unless the condition holds within the limit of 10 that is passed to RunUntil.
	/// </summary>
	private static void RunTo(Func<bool> condition) { Assert.True(EnginePlayer.RunUntil(condition, 10)); }

	private static bool Loaded(string scene) { return Application.loadedLevelName == scene; }

	/// <summary>
	/// Matching is by substring, so "asset title_bg_0.png" also counts the "-&gt; 404" line.
	/// </summary>
	private int Requests(string what) { lock (m_requests) return m_requests.FindAll(delegate(string l) { return l.Contains(what); }).Count; }

	/// <summary>Loads the Title scene and runs it until it waits for the tap.</summary>
	private TitleManager Title()
	{
		Application.LoadLevel("Title");
		m_title = GameObject.Find("Title").GetComponent<TitleManager>();
		RunTo(delegate { return m_title.m_step == TitleManager.STEP.TITLE; });
		return m_title;
	}

	/// <summary>The background's load has ended: its fade has begun.</summary>
	private bool BgShown() { return m_title.m_BgSprite.GetComponent<Animation>()["title_bg"].time > 0; }

	/// <summary>A tap on the title once the intro has played.</summary>
	private void Tap()
	{
		// The first test shows that an OnClick sent before these frames is ignored.
		EnginePlayer.RunFrames(20);
		m_title.SendMessage("OnClick");
	}

	/// <summary>This device holds the account 1001, whose tutorial result and checkpoints the server now has.</summary>
	private void Returning(int result, string tutorial)
	{
		// Clears the prefs so the device holds only this account's id and guid.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("aolId", 1001);
		PlayerPrefs.SetString("guid", GUID_1001);
		// The tutorial text is parsed as JSON into the server's record, e.g.
		// "[{\"TYPE\":1,\"STEP\":14}]".
		m_server.User(1001)["TUTORIAL_RESULT"] = result;
		m_server.User(1001)["TUTORIAL"] = JsonNode.Parse(tutorial);
	}

	[Fact]
	public void ANewPlayerPicksAGroupAndGetsAnAccountThenGoesToTheFirstDownload()
	{
		Title();
		// The Title scene sets these exact values before any tap: the cache delay and ten member
		// IDs.
		Assert.Equal(12960000, Caching.expirationDelay);
		Assert.Equal(10, GameStateManager.memData.m_memberIDs.Length);
		Assert.False(m_title.m_takeoverButton.activeSelf);
		Assert.True(m_title.m_takeoverInputButton.activeSelf);
		m_title.SendMessage("OnClick");
		EnginePlayer.RunFrames(1);
		Assert.Equal(TitleManager.STEP.TITLE, m_title.m_step);	// during the intro: dropped
		Tap();
		// With no account in the prefs, the tap cleans the cache and opens group select. Pressing
		// group 2 creates the account.
		RunTo(delegate { return GameObject.Find("GroupSelect") != null; });
		Assert.True(Logged("[engine] Caching.CleanCache"));
		GameObject.Find("FirstGroupChange").SendMessage("PressGroup", 2);
		RunTo(delegate { return Loaded("FirstDownload"); });

		// The id is read back from the prefs. The server record must hold the same guid, group 2
		// and a tutorial at TYPE 1 STEP 1, and the globals must hold the asserted values.
		JsonObject user = m_server.User(PlayerPrefs.GetInt("aolId"));
		Assert.Equal(PlayerPrefs.GetString("guid"), (string)user["guid"]);
		Assert.Equal("[{\"TYPE\":1,\"STEP\":1}]", user["TUTORIAL"].ToJsonString());
		Assert.Equal(PlayerPrefs.GetInt("aolId"), GameStateManager.GetAolId());
		Assert.Equal(new object[] { 2, 67, "Startup", 1, 2048, 4 }, new object[] { (int)user["GROUP"], GameStateManager.g_tutorial,
			GameStateManager.g_firstDLNextName, GameStateManager.g_firstDLTutorialMode, GameStateManager.g_firstDownloadBit, GameStateManager.g_firstDownloadGroupBit });
	}

	[Fact]
	public void AReturningPlayerPastTheTutorialGoesThroughTheFirstDownloadToTheEventMovie()
	{
		Returning(0, "[{\"TYPE\":1,\"STEP\":14}]");
		Title();
		// The session id from the server record already reaches the network info before the tap.
		Assert.Equal((string)m_server.User(1001)["SID"], System_GlobalValue.GetNetworkInfo().iSessionID);
		Tap();
		RunTo(delegate { return Loaded("FirstDownload"); });
		// Exactly one member.kenin_id request is sent on the way to FirstDownload.
		Assert.Equal(1, Requests("member.kenin_id"));
		Assert.Equal(new object[] { "MovieScene", CriMovie.EMovieType.eMOVIE_EVENT, "HomeMenu", 2051 }, new object[] { GameStateManager.g_firstDLNextName,
			GameStateManager.g_movieType, GameStateManager.g_nextSceneName, GameStateManager.g_firstDownloadBit });
	}

	/// <summary>Result 1: the tutorial is saved as ended, then the event check; 2: a fresh start; 0 at eInit: a new account, no group choice.</summary>
	[Fact]
	public void TheResultTypeAndCheckpointChooseTheWay()
	{
		// Result 1 at step 3: the server's tutorial is rewritten to step 14, and MovieScene comes
		// next.
		Returning(1, "[{\"TYPE\":1,\"STEP\":3}]");
		Title();
		Tap();
		RunTo(delegate { return Loaded("FirstDownload"); });
		Assert.Equal("[{\"TYPE\":1,\"STEP\":14}]", m_server.User(1001)["TUTORIAL"].ToJsonString());
		Assert.Equal("MovieScene", GameStateManager.g_firstDLNextName);

		// Result 2: the aolId key is removed and group select opens, as it does for a new player.
		Returning(2, "[{\"TYPE\":1,\"STEP\":3}]");
		Title();
		Tap();
		RunTo(delegate { return GameObject.Find("GroupSelect") != null; });
		Assert.False(PlayerPrefs.HasKey("aolId"));

		// Result 0 at step 0: a single user.user_create call leaves aolId 1003 in the prefs, with
		// no group choice.
		Returning(0, "[{\"TYPE\":1,\"STEP\":0}]");
		Title();
		Tap();
		RunTo(delegate { return Loaded("FirstDownload"); });
		Assert.Equal(1003, PlayerPrefs.GetInt("aolId"));
		Assert.Equal(1, Requests("user.user_create"));
	}

	[Fact]
	public void TheCacheButtonClearsTheCacheFolderOnlyOnYes()
	{
		Title();
		// Waiting for the background ensures title_bg_0.png is in the cache folder before the
		// button is pressed.
		RunTo(BgShown);
		string file = Path.Combine(DirectoryUtil.CachesDatasDirectoryPath, "title_bg_0.png");
		PopUpManager popup = PopUpManager.Instance;
		m_title.SendMessage("CacheButton");
		Assert.Equal(new object[] { SystemGlobalText.Instance.GetText(0, 531), PopupConst.ButtonType.YESNO }, new object[] { popup.m_label, popup.m_buttonType });
		// Button 0 declines: the step stays TITLE and the file is kept.
		popup.PushButton(0);
		EnginePlayer.RunFrames(1);
		Assert.Equal(TitleManager.STEP.TITLE, m_title.m_step);
		Assert.True(File.Exists(file));

		m_title.SendMessage("CacheButton");
		// Button 1 accepts. Two frames later the file is gone and an OK popup with text 532 is
		// open.
		popup.PushButton(1);
		EnginePlayer.RunFrames(2);
		Assert.False(File.Exists(file));
		Assert.Equal(new object[] { SystemGlobalText.Instance.GetText(0, 532), PopupConst.ButtonType.OK }, new object[] { popup.m_label, popup.m_buttonType });
		popup.PushButton(1);
		EnginePlayer.RunFrames(1);
		Assert.Equal(TitleManager.STEP.TITLE, m_title.m_step);
	}

	[Fact]
	public void TheTakeoverButtonsShowWhileInviteCodesAreOnAndGoToTheirScenes()
	{
		// An empty tutorial list. Invite codes are on in the default data, so both takeover
		// buttons show.
		Returning(0, "[]");
		Title();
		Assert.True(m_title.m_takeoverButton.activeSelf && m_title.m_takeoverInputButton.activeSelf);
		// The takeover scene keeps the member IDs. The code-check scene, opened from a fresh
		// Title, sets Title as its return scene and clears them.
		m_title.SendMessage("PressHikitugi");
		RunTo(delegate { return Loaded("takeover_code"); });
		Assert.NotNull(GameStateManager.memData.m_memberIDs);
		Title().SendMessage("TakeCodeCheckButton");
		RunTo(delegate { return Loaded("takeover_code_check"); });
		Assert.Equal("Title", GameStateManager.g_takeOverCheckNextName);
		Assert.Null(GameStateManager.memData.m_memberIDs);

		// Serving a copy with INVITE_CODE_OFF set to 1 hides both buttons.
		Serve(Data("api/system.invite_code.json", "{ \"INVITE_CODE_OFF\": 1 }"));
		Title();
		Assert.False(m_title.m_takeoverButton.activeSelf || m_title.m_takeoverInputButton.activeSelf);
	}

	/// <summary>Kept as PNG with its time stamp; read from the cache while the stamp matches, else downloaded again.</summary>
	[Fact]
	public void TheBackgroundIsDownloadedOnceThenReadFromTheCacheWhileItsStampMatches()
	{
		string cached = Path.Combine(DirectoryUtil.CachesDatasDirectoryPath, "title_bg_0.png");
		string asset = Path.Combine(GameServer.DataDir, "asset", "title_bg_0.png");
		// Run 0 downloads the image and run 1 reads the cache, so the count stays at 1. Run 2
		// stores a stamp that doesn't match, forcing a second download.
		for (int run = 0; run < 3; run++) {
			if (run == 2) PlayerPrefs.SetString("title_bg_0", "1");
			Title();
			RunTo(BgShown);
			// The width is 1140 every run, whether the texture came from the download or from the
			// cache.
			Assert.Equal(1140, ((Texture2D)m_title.m_BgTexture.mainTexture).width);
			Assert.Equal(run == 2 ? 2 : 1, Requests("asset title_bg_0.png"));
		}
		Assert.Equal(File.ReadAllBytes(asset), File.ReadAllBytes(cached));
		// The stored stamp is the asset's last write time in Unix seconds, kept as a string.
		Assert.Equal(new DateTimeOffset(File.GetLastWriteTimeUtc(asset)).ToUnixTimeSeconds().ToString(), PlayerPrefs.GetString("title_bg_0"));
	}

	[Fact]
	public void AFailedBackgroundDownloadShowsTheRetryPopupAndTriesAgainAfterOk()
	{
		// The server starts without the background, so the first request fails and the retry popup
		// opens.
		string data = Data("asset/title_bg_0.png", null);
		Serve(data);
		Title();
		RunTo(delegate { return PopUpManager.Instance.m_isOpen; });
		// The file is restored while the popup is open. Five frames later there is still only the
		// one failed request and no texture, so nothing retries before OK.
		File.Copy(Path.Combine(GameServer.DataDir, "asset", "title_bg_0.png"), Path.Combine(data, "asset", "title_bg_0.png"));
		EnginePlayer.RunFrames(5);
		Assert.Equal(1, Requests("asset title_bg_0.png -> 404"));
		Assert.Null(m_title.m_BgTexture.mainTexture);
		// Button 1 retries; the download now succeeds and the image is cached.
		PopUpManager.Instance.PushButton(1);
		RunTo(BgShown);
		Assert.True(File.Exists(Path.Combine(DirectoryUtil.CachesDatasDirectoryPath, "title_bg_0.png")));
	}
}
