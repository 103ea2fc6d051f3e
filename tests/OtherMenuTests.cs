/*
 * Checks the other menu scene with the game's texts loaded and a GameServer running for the group
 * change. Tap sends a message to OtherPageManager and runs one frame. Plates lists the slot plates
 * first and then the grid plates with their y position. Taps only take effect once the menu has
 * come in, about ten frames after load. A scene change, once started, blocks later taps, and the
 * shop and the group change hold the page while they are open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The other menu, with the game's texts and the group change from the server stand-in.</summary>
public class OtherMenuTests : PlayerTest, IDisposable
{
	/// <summary>
	/// The grid plates follow one another 100 units apart. When optional plates are missing, the
	/// later ones move up, as the list in the second case shows.
	/// </summary>
	private const string CODES = "Serial code@-700,Purchase history@-800,Help@-900,FAQ@-1000,Hint site@-1100,Takeover code@-1200,Invite code@-1300,Terms of use@-1400";
	private GameServer m_server = StartServer(GameServer.DataDir);
	private OtherPageManager m_page;

	public OtherMenuTests()
	{
		LoadTexts();
		Application.LoadLevel("other_menu");
		m_page = GameObject.Find("OtherPageManager").GetComponent<OtherPageManager>();
	}

	void IDisposable.Dispose() { m_server.Dispose(); Dispose(); }

	/// <summary>
	/// SendMessage calls the method by name on the page manager, and the frame lets its result take
	/// hold.
	/// </summary>
	private void Tap(string method) { m_page.SendMessage(method); EnginePlayer.RunFrames(1); }
	private static void Frames(int n) { EnginePlayer.RunFrames(n); }
	private GroupChangeManager Group() { return m_page.m_groupChangeManager.GetComponent<GroupChangeManager>(); }
	private string Member() { return m_page.m_memberImage.GetComponent<UITexture>().mainTexture.name; }

	/// <summary>The plates' labels in slot order; those on the grid with their height.</summary>
	private List<string> Plates()
	{
		List<string> list = new List<string>();
		// Slot plates come first with bare labels; grid plates follow with "@y" so their spacing
		// is checked too.
		foreach (GameObject slot in m_page.m_animObj) foreach (Transform t in slot.transform) list.Add(t.GetComponent<MenuPlate>().m_label.text);
		foreach (Transform t in m_page.m_Grid.transform) list.Add(t.GetComponent<MenuPlate>().m_label.text + "@" + t.localPosition.y);
		return list;
	}

	[Fact]
	public void TheMenuShowsItsPlatesAndTheRecordingPlateLeavesForTheRecordingScreen()
	{
		// The capture controller is added before the first frame; the assert below expects the
		// menu to remove it.
		Scenes.AddCaptureController();
		Frames(1);
		Assert.Equal("Profile,Recording,Shop,Friends,Community@-400,Options@-500,Badges@-600," + CODES
			+ ",Privacy policy@-1500,Payment services act@-1600,Specified commercial transactions@-1700,Management policy@-1800", string.Join(",", Plates()));
		Assert.True(Logged("[ngui] PageTitle text Other"));
		Assert.Equal("/UI/Member/member_12_1", Member());
		Assert.Null(GameObject.Find("DorvaNexCaptureController"));
		// The panel stays disabled until the menu's entry frames have passed.
		Assert.False(m_page.m_panel.enabled);
		Frames(10);
		Assert.True(m_page.m_panel.enabled);
		// The second slot holds the Recording plate. Its scene change to DorvaNex takes effect
		// after some frames, not in the click's frame.
		m_page.m_animObj[1].transform.GetChild(0).gameObject.SendMessage("OnClick");
		Frames(1);
		Assert.Equal("other_menu", Application.loadedLevelName);
		Frames(10);
		Assert.Equal("DorvaNex", Application.loadedLevelName);
	}

	[Fact]
	public void OptionalPlatesComeOnlyWithTheirFlagsAndTheCodeScreensStayShut()
	{
		GameStateManager.g_isCommunity = false;
		GameStateManager.g_bInviteCodeOff = true;
		Frames(10);
		Assert.Equal("Profile,Recording,Shop,Friends,Options@-400,Badges@-500,Purchase history@-600,Help@-700,FAQ@-800,Hint site@-900,Terms of use@-1000,"
			+ "Privacy policy@-1100,Payment services act@-1200,Specified commercial transactions@-1300,Management policy@-1400", string.Join(",", Plates()));
		// With the flags off, the serial and invite code taps open nothing, and the scene stays.
		Tap("PushSerialCode");
		Tap("PressInviteCode");
		Frames(10);
		Assert.Equal("other_menu", Application.loadedLevelName);
	}

	[Fact]
	public void PagesOpenOnlyOnceTheMenuIsInInTheWebViewOrTheBrowser()
	{
		Frames(1);
		// Taps in the menu's first frames are ignored: no web view opens and no URL is logged.
		Tap("PushHelp");
		Tap("PushFAQ");
		Assert.False(m_page.m_webViewRoot.activeSelf);
		Assert.False(Logged("OpenURL"));
		Frames(10);
		Tap("PushHelp");
		Assert.True(Logged("[engine] OpenURL " + DataBase.GetUrl(eTEXT_INFO.eSETTING_HELP)));
		// While the Help page holds the web view, OpenCommunity logs nothing; after PressClose it
		// opens the community URL.
		Tap("OpenCommunity");
		Assert.False(Logged("community.html"));
		m_page.m_webViewRoot.SendMessage("PressClose");
		Tap("OpenCommunity");
		Assert.True(Logged("[engine] OpenURL " + GameStateManager.g_communityUrl));
		string[] taps = { "PushKiyaku", "PushPrivacy", "PushSettlement", "PushFAQ", "PushDeal", "PushUneiPolicy", "PushHintSite" };
		eTEXT_INFO[] pages = { eTEXT_INFO.eOTHER_MENU_TERM_OF_USE, eTEXT_INFO.eOTHER_MENU_PRIVACY, eTEXT_INFO.eOTHER_MENU_SETTLEMENT, eTEXT_INFO.eOTHER_MENU_FAQ,
			eTEXT_INFO.eOTHER_MENU_DEAL, eTEXT_INFO.eOTHER_MENU_MANAGEMENTPOLICY, eTEXT_INFO.eOTHER_MENU_KORYAKU };
		// Each tap must log the URL of its own page; the tap name is the assert message on
		// failure.
		for (int i = 0; i < taps.Length; i++) {
			Tap(taps[i]);
			Assert.True(Logged("[engine] OpenURL " + DataBase.GetUrl(pages[i])), taps[i]);
		}
	}

	[Fact]
	public void ASceneChangeStartsBeforeTheMenuIsInAndIgnoresLaterTaps()
	{
		Frames(1);
		// Profile, tapped while the menu is still coming in, starts the change to MyPage. The shop
		// and group change taps after it do nothing.
		Tap("PushProfile");
		Tap("PushFriend");
		Tap("PushShop");
		Tap("OnGroupChangeButton");
		Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(ShopHost)));
		Assert.False(m_page.m_groupChangeManager.activeSelf);
		Frames(10);
		Assert.Equal("MyPage", Application.loadedLevelName);
	}

	[Fact]
	public void TheShopOpensOnceHoldsThePageAndGoesWhenItCloses()
	{
		Frames(10);
		Tap("PushShop");
		// A second shop tap does not open a second shop.
		Tap("PushShop");
		UnityEngine.Object[] shops = UnityEngine.Object.FindObjectsOfType(typeof(ShopHost));
		Assert.Single(shops);
		// While the shop is open, Profile does not leave the scene; the change to MyPage comes
		// only after the shop has closed.
		Tap("PushProfile");
		Frames(10);
		Assert.Equal("other_menu", Application.loadedLevelName);
		((ShopHost)shops[0]).SendMessage("PressClose");
		Frames(1);
		// Unity's == reports the destroyed shop as null.
		Assert.True(shops[0] == null);
		Frames(10);
		Assert.Equal("MyPage", Application.loadedLevelName);
	}

	[Fact]
	public void AGroupChangeSendsTheNewGroupAndComesBackWithItsMember()
	{
		Frames(10);
		Tap("OnGroupChangeButton");
		GroupChangeManager g = Group();
		Assert.True(g.m_groupChangeUI.activeInHierarchy);
		Assert.False(m_page.m_groupChangeButton.activeSelf);
		// Group 2 is the one stored as SELECTED_GROUP_NMB and on the server, and its member image
		// is shown.
		g.SendMessage("PushGroup", 2);
		// The manager object going inactive marks the end of the change, within 10 frames.
		Assert.True(EnginePlayer.RunUntil(delegate { return !m_page.m_groupChangeManager.activeSelf; }, 10));
		Assert.Equal(GROUP_CHANGE_STEP.eEND, g.GetStep());
		Assert.Equal(SELECTED_GROUP.SELECTED_GROUP_NMB, GameStateManager.g_selectedGroup);
		Assert.Equal(2, (int)m_server.User(1001)["GROUP"]);
		Assert.Equal("/UI/Member/member_318_1", Member());
		Assert.True(m_page.m_groupChangeButton.activeSelf);
		Tap("PushKiyaku");
		Assert.True(Logged("OpenURL " + DataBase.GetUrl(eTEXT_INFO.eOTHER_MENU_TERM_OF_USE)));
		// Opened again (its select was hidden under the wipe), the cursor is on the new group.
		Tap("OnGroupChangeButton");
		Assert.True(g.m_groupChangeUI.activeInHierarchy);
		// The cursor's x of 100 is where the test expects group 2's position.
		Assert.Equal(100f, g.m_cursor.transform.localPosition.x);
		// Back in the menu from another screen, the chosen group stays.
		Application.LoadLevel("other_menu");
		m_page = GameObject.Find("OtherPageManager").GetComponent<OtherPageManager>();
		Frames(1);
		Assert.Equal("/UI/Member/member_318_1", Member());
	}

	[Fact]
	public void BackCancelsAGroupChangeElseGoesHome()
	{
		Frames(10);
		Tap("OnGroupChangeButton");
		// Return during a group change closes it without sending, so the server's group stays 0.
		// The next Return goes to HomeMenu.
		Tap("PressReturn");
		Frames(10);
		Assert.False(m_page.m_groupChangeManager.activeSelf);
		Assert.Equal(0, (int)m_server.User(1001)["GROUP"]);
		Assert.Equal("other_menu", Application.loadedLevelName);
		Tap("PressReturn");
		Frames(10);
		Assert.Equal("HomeMenu", Application.loadedLevelName);
	}
}
