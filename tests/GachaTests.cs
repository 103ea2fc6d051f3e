/*
 * Drives the Gacha scene's page manager through the engine player against a game server started
 * for each test, checking which requests the page makes, which page it shows, and which popups,
 * steps and scene changes follow each tap. The constructor resets the GameStateManager statics and
 * the TICKET preference, because statics outlive a test. Open loads the scene, takes the page from
 * GachaHost and waits for the asset announcement step. Tap, Answer, Turn and WaitStep send a
 * message or push a popup button, then run a fixed number of frames or run until a step is
 * reached, so each assert sees the state those frames left. Every request the server logs is
 * collected in m_requests for the order and parameter checks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Step = GachaPageManager.enGachaPageStep;

/// <summary>The gacha page on the example's Gacha scene, its requests answered by the server stand-in (user 1001).</summary>
public class GachaTests : PlayerTest, IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts its own server and gets an
	/// empty request log; the explicit Dispose stops it.
	/// </summary>
	private GameServer m_server = StartServer(GameServer.DataDir);
	private List<string> m_requests = new List<string>();

	public GachaTests()
	{
		// Each logged line is one request; the first test splits it on spaces and takes the second
		// word as the call name, such as gacha.gacha_list, while later tests search whole lines
		// for parameters such as group=1.
		m_server.m_log = delegate(string l) { lock (m_requests) m_requests.Add(l); };
		// These statics keep their values from one test to the next; e_NONE and page 0 mean no
		// page was asked for, which is also what the page must leave behind once it has used a
		// request.
		GameStateManager.g_tutorial = 0;
		GameStateManager.g_selectedGroup = SELECTED_GROUP.SELECTED_GROUP_AKB;
		GameStateManager.g_gachaFirstState = EGACHA_FIRST_STATE.e_NONE;
		GameStateManager.g_gachaPagenum = 0;
		GameStateManager.g_nJurenUseTicketCost = 0;
		PlayerPrefs.SetInt("TICKET", 1);
	}

	void IDisposable.Dispose()
	{
		// The server is stopped first, then the inherited Dispose runs, and the group and
		// change-button statics are set back after it so the next test starts on the AKB group.
		m_server.Dispose();
		Dispose();
		GameStateManager.g_selectedGroup = SELECTED_GROUP.SELECTED_GROUP_AKB;
		GameStateManager.g_DispChangeGroupBtn = false;
	}

	/// <summary>
	/// Set by Open and by the reload in the announcement test; it is static because the static
	/// helpers below read it.
	/// </summary>
	private static GachaPageManager M;
	private static PopUpManager Pop { get { return PopUpManager.Instance; } }
	/// <summary>
	/// The helpers assert on this result, so a wait that gives up shows up as a failed assert.
	/// </summary>
	private static bool Wait(Func<bool> condition) { return EnginePlayer.RunUntil(condition, 10); }
	/// <summary>
	/// The message names the step the page is actually on, which tells a failing run where the flow
	/// stopped.
	/// </summary>
	private static void WaitStep(Step step) { Assert.True(Wait(delegate { return M.m_step == step; }), "step " + M.m_step); }
	private static void Tap(string obj, string method, object arg = null)
	{
		// A null arg selects the overload without an argument, so a tap can't pass null; Find
		// returns only objects active in the hierarchy, so tapping something on a page that isn't
		// shown throws here.
		if (arg == null) GameObject.Find(obj).SendMessage(method); else GameObject.Find(obj).SendMessage(method, arg);
		EnginePlayer.RunFrames(1);
	}
	/// <summary>
	/// In these tests 1 goes on and 0 cancels: a 0 on the cost question brings the page back to the
	/// button step.
	/// </summary>
	private static void Answer(int button) { Pop.PushButton(button); EnginePlayer.RunFrames(3); }
	/// <summary>
	/// Name of the page now shown, read through the current page index.
	/// </summary>
	private static string Page() { return M.m_pageObj[M.m_pageNum].name; }

	/// <summary>Opens the page and closes the asset announcement (the announcements were seen, unless asked).</summary>
	private void Open(bool announcements = false)
	{
		// Marking the user's announcements as noticed keeps the news popups from opening after the
		// asset announcement closes; Open(true) leaves the flag as the server has it and returns
		// at the announcement step, so the test drives it from there.
		if (!announcements) m_server.User(1001)["ANNOUNCE_NOTICED"] = 1;
		Application.LoadLevel("Gacha");
		M = GameObject.Find("GachaHost").GetComponent<GachaHost>().m_page;
		WaitStep(Step.enWaitAssetAnnounce);
		if (announcements) return;
		M.CloseAssetAnnounce();
		WaitStep(Step.enWaitPushButton);
	}

	/// <summary>
	/// Each turn waits until the page is back at the button step and runs one more frame before the
	/// next tap.
	/// </summary>
	private void Turn(string method, int times)
	{
		for (int i = 0; i < times; i++) { Tap("GachaPageManager", method); WaitStep(Step.enWaitPushButton); EnginePlayer.RunFrames(1); }
	}

	[Fact]
	public void PageLoadsItsListsInOrderOpensOnTheFirstDassPageAndADrawLeavesForDass()
	{
		Open();
		// System calls are dropped, so only the page's own requests are compared, in the order
		// they were made.
		List<string> gacha = m_requests.FindAll(delegate(string l) { return !l.Contains("system."); });
		Assert.Equal(new string[] { "group.group_change", "janken.janken_score", "gacha.janken_list", "gacha.gacha_list", "gacha.ticket_item_list", "gacha.special_ticket_item_list", "gacha.memorial_shop_banner", "gacha.announce_list" },
			gacha.ConvertAll(delegate(string l) { return l.Split(' ')[1]; }).ToArray());
		// Nine pages, indexed 0 to 8: janken at 0, three dass pages at 1 to 3, tickets at 4,
		// special tickets at 5 and 6, and memorial banners at 7 and 8.
		Assert.Equal("JankenPage DassScrollParent(Clone) DassScrollParent(Clone) DassScrollParent(Clone) TicketPage SpecialTicketPage_0 SpecialTicketPage_1 MemorialBanner(Clone) MemorialBanner(Clone)",
			string.Join(" ", M.m_pageObj.ConvertAll(delegate(GameObject p) { return p.name; })));
		Assert.Equal(1, M.m_pageNum);
		Assert.Single(M.m_pageObj, delegate(GameObject p) { return p.activeSelf; });
		Assert.NotNull(GameObject.Find("Dass_12"));

		Tap("Dass_12", "PushDass");
		// The first answer closes the popup shown before the cost question; the second confirms 3
		// of the 30 stones.
		Answer(1);
		Assert.Equal("Stones: 30, this uses 3, 27 left.\nAfter: 30 -> 27", Pop.m_label);
		Answer(1);
		Assert.True(Wait(delegate { return Application.loadedLevelName == "Dass"; }));
		Assert.Equal(12, GameStateManager.g_sendDassId);
	}

	[Fact]
	public void TheFirstPageFollowsTheEntryRequestClampedToItsPagesAndTheRequestIsUsedUp()
	{
		// Each case is the entry request, the requested page number and the page expected. Read
		// this way, the number counts from the first page of the requested kind and is clamped to
		// that kind's last page: e_DASS with 5 gives 1 + 5 = 6, clamped to the last dass page, 3;
		// e_NONE with 1 gives dass page 2; e_SPECIAL_TICKET with 4 gives 5 + 4 = 9, clamped to 6.
		object[][] cases = {
			new object[] { EGACHA_FIRST_STATE.e_DASS, 5, 3 }, new object[] { EGACHA_FIRST_STATE.e_NONE, 1, 2 },
			new object[] { EGACHA_FIRST_STATE.e_TICKET, 0, 4 }, new object[] { EGACHA_FIRST_STATE.e_SPECIAL_TICKET, 4, 6 },
			new object[] { EGACHA_FIRST_STATE.e_JANKEN, 0, 0 } };
		foreach (object[] c in cases) {
			GameStateManager.g_gachaFirstState = (EGACHA_FIRST_STATE)c[0];
			GameStateManager.g_gachaPagenum = (int)c[1];
			Open();
			Assert.Equal((int)c[2], M.m_pageNum);
			Assert.True(M.m_pageObj[M.m_pageNum].activeSelf);
			// Both statics are back at their defaults after a single load, so a request applies to
			// one opening only.
			Assert.Equal(EGACHA_FIRST_STATE.e_NONE, GameStateManager.g_gachaFirstState);
			Assert.Equal(0, GameStateManager.g_gachaPagenum);
		}
	}

	[Fact]
	public void PagesWrapBothWaysAndTheScrollArrowShowsOnADassPageOfMoreThanOneItem()
	{
		Open();
		// Page 1, the first dass page, holds more than one item, so its arrow shows.
		Assert.True(M.m_arrowObject.activeSelf);
		// From page 1, two left turns go to 0 and then wrap to 8, the last memorial banner, where
		// the arrow is hidden.
		Turn("PressLeftCursol", 2);
		Assert.Equal(8, M.m_pageNum);
		Assert.False(M.m_arrowObject.activeSelf);
		Assert.Single(M.m_pageObj, delegate(GameObject p) { return p.activeSelf; });
		// Three right turns go from 8 through 0 and 1 to page 2, a dass page that, going by its
		// hidden arrow, holds no more than one item.
		Turn("PressRightCursol", 3);
		Assert.Equal("DassScrollParent(Clone)", Page());
		Assert.Equal(2, M.m_pageNum);
		Assert.False(M.m_arrowObject.activeSelf);
	}

	/// <summary>The messages linked to the dass and draw type come first; then the cost in stones, paid stones (60) or tickets.</summary>
	[Fact]
	public void ADrawShowsItsMessagesThenTheCostInItsCurrencyAndACancelledMessageStopsIt()
	{
		Open();
		// Each case gives the object to tap, its method, the messages expected before the cost
		// question joined with '|' (empty when there are none) and the cost question's text. The
		// ten-pull on dass 11 wants 50 of 30 stones, so it shows -20 left and still reaches the
		// question.
		string[][] cases = {
			new string[] { "Dass_11", "PushDass", "Dass 11 and 12 end on the 30th.", "Stones: 30, this uses 5, 25 left.\nAfter: 30 -> 25" },
			new string[] { "Dass_11", "PushDass10", "Dass 11 and 12 end on the 30th.|A ten-pull of dass 11 gives one SR or better.", "Stones: 30, this uses 50, -20 left.\nNot enough stones." },
			new string[] { "Dass_11", "PushDass10Ticket", "Dass 11 and 12 end on the 30th.|A ten-pull of dass 11 gives one SR or better.", "Draw ten for 10 tickets? Tickets: 20\nAfter: 20 -> 10" },
			new string[] { "Dass_13", "PushDass", "Dass 13 is paid with paid stones only.", "Paid stones: 15, this uses 10, 5 left.\nAfter (paid): 15 -> 5" },
			new string[] { "Dass_14", "PushDass10", "", "Draw ten with a ten-draw ticket?" },
			new string[] { "JankenPage", "PushJanken", "", "Stones: 30, this uses 10.\nAfter: 30 -> 20" } };
		foreach (string[] c in cases) {
			while (GameObject.Find(c[0]) == null) Turn("PressRightCursol", 1);
			if (c[1] == "PushJanken") Tap(c[0], c[1], 1); else Tap(c[0], c[1]);
			// Each linked message must show in order and is answered 1; with none, two frames run
			// before the cost question is checked.
			if (c[2] != "") foreach (string message in c[2].Split('|')) { Assert.Equal(message, Pop.m_label); Answer(1); }
			else EnginePlayer.RunFrames(2);
			Assert.Equal(Step.enWaitGachaYasNo, M.m_step);
			Assert.Equal(c[3], Pop.m_label);
			Answer(0);
			Assert.Equal(Step.enWaitPushButton, M.m_step);
			// Cancelling at the cost question leaves no ten-draw ticket cost set.
			Assert.Equal(0, GameStateManager.g_nJurenUseTicketCost);
		}
		while (GameObject.Find("Dass_11") == null) Turn("PressRightCursol", 1);
		Tap("Dass_11", "PushDass10Ticket");
		// Here 0 answers the first linked message instead of the cost question, and the draw stops
		// at once with no ticket cost held.
		Answer(0);
		Assert.Equal(Step.enWaitPushButton, M.m_step);
		Assert.Equal(0, GameStateManager.g_nJurenUseTicketCost);
	}

	[Fact]
	public void YesWithEnoughLeavesAfterTheOutAnimationsWithThePageKeptAndWithoutEnoughOffersTheShopThenAsksAgain()
	{
		Open();
		// Two messages are answered, then yes on the question whose cost of 50 exceeds the 30
		// stones, which brings up the shop offer.
		Tap("Dass_11", "PushDass10");
		Answer(1);
		Answer(1);
		Answer(1);
		Assert.Equal("Not enough stones. Buy some in the shop?", Pop.m_label);
		Answer(1);
		GameObject shop = GameObject.Find("Shop(Clone)");
		Assert.Equal(Step.enWaitShopping, M.m_step);
		// Hiding the shop is what the page waits for; two frames later the shop is destroyed and
		// the cost question is asked again.
		shop.SetActive(false);
		EnginePlayer.RunFrames(2);
		// This passes through the engine's overloaded ==, which reports a destroyed object as
		// null.
		Assert.True(shop == null);
		Assert.Equal(Step.enWaitGachaYasNo, M.m_step);
		Assert.Equal("Stones: 30, this uses 50, -20 left.\nNot enough stones.", Pop.m_label);
		Answer(0);

		// One right turn from page 1 reaches page 2, where dass 13 costs 10 of 15 paid stones,
		// which is enough.
		Turn("PressRightCursol", 1);
		Tap("Dass_13", "PushDass");
		Answer(1);
		Answer(1);
		Assert.Equal(Step.enWaitOutAnimation, M.m_step);
		Assert.True(M.m_pageAnim[M.m_pageNum].GetComponent<Animation>().IsPlaying("out"));
		// The value 1 records page 2 as the second dass page, the offset the first-page test reads
		// back when the page is opened again.
		Assert.Equal(1, GameStateManager.g_gachaPagenum);
		Assert.False(GameStateManager.g_isJuren);
		// The scene only changes after the out animation, so it is still Gacha three frames on.
		EnginePlayer.RunFrames(3);
		Assert.Equal("Gacha", Application.loadedLevelName);
		Assert.True(Wait(delegate { return Application.loadedLevelName == "Dass"; }));
	}

	[Fact]
	public void TheTicketListPagesBy20WithItsLabelAndButtons()
	{
		GameStateManager.g_gachaFirstState = EGACHA_FIRST_STATE.e_TICKET;
		Open();
		// Page one ends with Ticket_320 and holds 20 rows, and page two holds the three after it,
		// so the label reads 01/02; Prev is off on the first page and Next on the last.
		Assert.Equal("01/02", M.m_ticketListPageNum.text);
		Assert.False(M.m_ticketListPrev.isEnabled);
		Assert.True(M.m_ticketListNext.isEnabled);
		Assert.Equal(20, M.m_ticketGrid.GetComponentsInChildren<TicketKoukanItem>().Length);
		Tap("GachaPageManager", "PushTicketNextPage");
		Assert.Equal("02/02", M.m_ticketListPageNum.text);
		Assert.Equal("Ticket_321 Ticket_322 Ticket_323", string.Join(" ", Array.ConvertAll(M.m_ticketGrid.GetComponentsInChildren<TicketKoukanItem>(), delegate(TicketKoukanItem t) { return t.name; })));
		Assert.True(M.m_ticketListPrev.isEnabled);
		Assert.False(M.m_ticketListNext.isEnabled);
		Tap("GachaPageManager", "PushTicketPrevPage");
		Assert.Equal("01/02", M.m_ticketListPageNum.text);
		Assert.False(M.m_ticketListPrev.isEnabled);
		Assert.True(M.m_ticketListNext.isEnabled);
		Assert.NotNull(GameObject.Find("Ticket_320"));
	}

	/// <summary>User 1001 has 12 tickets and members 1101, 1102 in a box of 3.</summary>
	[Fact]
	public void AnExchangeChecksTheTicketsAsksThenShowsTheDetailOrTheNewMemberAndTheMailPopupWhenTheBoxIsFull()
	{
		GameStateManager.g_gachaFirstState = EGACHA_FIRST_STATE.e_TICKET;
		Open();
		Tap("Ticket_304", "OnClick");
		// With 12 tickets, Ticket_304 can't be paid and only an OK popup shows; Ticket_302 is then
		// declined at the confirm window.
		Assert.Equal("Not enough tickets.", Pop.m_label);
		Answer(1);
		Tap("Ticket_302", "OnClick");
		Tap("TicketConfirm", "PushNo");
		Assert.Equal(Step.enWaitPushButton, M.m_step);

		Tap("Ticket_301", "OnClick");
		Assert.Equal("Sakura", M.m_ticketConfirmWindow.GetComponent<TicketKoukanConfirmWindow>().m_nameLabel.text);
		Tap("TicketConfirm", "PushYes");
		WaitStep(Step.enWaitTicketKoukanDeteil);
		Assert.True(M.m_CharaDeteil.activeSelf && !M.m_UiRoot.activeSelf);
		// Ticket_301 costs 5, taking 12 tickets to 7, and opens the member detail with the UI root
		// hidden until Return.
		Assert.Equal(7, GameStateManager.g_ticketNum);
		Tap("GachaPageManager", "PressReturn");
		Assert.Equal(Step.enWaitPushButton, M.m_step);
		Assert.True(!M.m_CharaDeteil.activeSelf && M.m_UiRoot.activeSelf);

		// These two exchanges take the tickets from 7 to 1; the first adds 1103 and fills the box
		// of 3, so the second's member goes to mail and the popup step follows.
		foreach (string ticket in new string[] { "Ticket_303", "Ticket_308" }) {
			Tap(ticket, "OnClick");
			Tap("TicketConfirm", "PushYes");
			WaitStep(Step.enWaitTicketKoukanDirection);
			Assert.False(M.m_commonObj.activeSelf);
			Assert.Equal(ticket == "Ticket_303" ? "Rina loves baking." : "Nana loves ramen.", M.m_getDirection.m_profileLabel.text);
			Tap("CharaGetDirection", "PushDecide");
			EnginePlayer.RunFrames(1);
			Assert.True(M.m_commonObj.activeSelf);
		}
		Assert.Equal(Step.enWaitTicketPopUp, M.m_step);
		Assert.Equal("Your member box is full: the member was sent to your mail.", Pop.m_label);
		Assert.Equal(1, GameStateManager.g_ticketNum);
		Assert.Equal("[1101,1102,1103]", m_server.User(1001)["MEMBERS"].ToJsonString());
	}

	[Fact]
	public void ASpecialExchangeIsCheckedAgainstItsPagesTicketsAndUpdatesEveryPagesCount()
	{
		GameStateManager.g_gachaFirstState = EGACHA_FIRST_STATE.e_SPECIAL_TICKET;
		GameStateManager.g_gachaPagenum = 1;
		Open();
		// Page 6 shows SpecialTicketPage_1, where Ticket_211 can't be paid; one left turn reaches
		// SpecialTicketPage_0.
		Tap("Ticket_211", "OnClick");
		Assert.Equal("Not enough oshimen tickets.", Pop.m_label);
		Assert.Equal(Step.enWaitTicketPopUp, M.m_step);
		Answer(1);
		Turn("PressLeftCursol", 1);
		Tap("Ticket_202", "OnClick");
		Tap("TicketConfirm", "PushYes");
		WaitStep(Step.enWaitTicketKoukanDirection);
		Assert.Contains("currency_id=61", m_requests.Find(delegate(string l) { return l.Contains("exchange_ticket"); }));
		// After one exchange both special pages are refreshed: page 0 holds 1 ticket and page 1's
		// label reads 0.
		Assert.Equal(1, M.m_SpecialTicketPage[0].GetComponent<SpecialTicketPage>().m_specialTicketNum);
		Assert.Equal("0", M.m_SpecialTicketPage[1].GetComponent<SpecialTicketPage>().m_numLabel.text);
	}

	/// <summary>The face of a special ticket row, pressed over a second, opens that member's detail once.</summary>
	[Fact]
	public void AFacePressedOverASecondOpensTheMembersDetailOnceAndAShorterPressNothing()
	{
		GameStateManager.g_gachaFirstState = EGACHA_FIRST_STATE.e_SPECIAL_TICKET;
		Open();
		// Held for 27 frames the press has not yet opened the detail; by 32 frames it has, and
		// after Return and 40 more frames it hasn't opened again.
		Tap("Ticket_201", "OnPress", true);
		EnginePlayer.RunFrames(27);
		Assert.Equal(Step.enWaitPushButton, M.m_step);
		EnginePlayer.RunFrames(5);
		Assert.Equal(Step.enWaitSpecialTicketCharaDetail, M.m_step);
		Assert.Equal("Kokoro", M.m_CharaDeteil.GetComponent<CharacterDeteilWindow>().m_nameLabel.text);
		Tap("GachaPageManager", "PressReturn");
		EnginePlayer.RunFrames(40);
		Assert.Equal(Step.enWaitPushButton, M.m_step);

		Tap("Ticket_201", "OnPress", true);
		// Released after 25 frames, short of the hold, the press opens nothing.
		EnginePlayer.RunFrames(25);
		Tap("Ticket_201", "OnPress", false);
		EnginePlayer.RunFrames(40);
		Assert.Equal(Step.enWaitPushButton, M.m_step);
	}

	[Fact]
	public void AnnouncementsOpenOneAfterAnotherAfterTheAssetPagesWhichWrapSkippingAnEmptyOne()
	{
		Open(true);
		// From asset page 0, right goes to 2, skipping the empty page 1, then wraps to 0, and left
		// wraps back to 2.
		Tap("GachaPageManager", "PushAssetAnnounceRihgt");
		WaitStep(Step.enWaitAssetAnnounce);
		Assert.Equal(2, M.m_assetAnnouncePage);
		Tap("GachaPageManager", "PushAssetAnnounceRihgt");
		WaitStep(Step.enWaitAssetAnnounce);
		Assert.Equal(0, M.m_assetAnnouncePage);
		Tap("GachaPageManager", "PushAssetAnnounceLeft");
		WaitStep(Step.enWaitAssetAnnounce);
		Assert.Equal(2, M.m_assetAnnouncePage);
		M.CloseAssetAnnounce();
		Assert.False(M.m_assetAnnounce.activeSelf);
		// After the asset announcement closes, the two news pages open one after the other, each
		// closed through its own button.
		foreach (string n in new string[] { "1", "2" }) {
			Assert.True(Wait(delegate { return M.m_announce.activeSelf; }));
			Assert.Equal("https://example.com/game/news/gacha_" + n + ".html", M.m_announce.GetComponent<Webview>().m_Url);
			Tap("Announce", "PressClose");
		}
		WaitStep(Step.enWaitPushButton);
		Assert.True(M.m_shopBtnCollider.enabled);

		// Loaded again, the news pages closed above do not open.
		Open(true);
		M.CloseAssetAnnounce();
		WaitStep(Step.enWaitPushButton);
		Assert.False(M.m_announce.activeSelf);

		// With the asset announcement flag set, the page goes straight to the button step, which
		// is why the scene is loaded here without Open, since Open waits for the announcement
		// step.
		m_server.User(1001)["ASSET_ANNOUNCE_FLAG"] = 1;
		Application.LoadLevel("Gacha");
		M = GameObject.Find("GachaHost").GetComponent<GachaHost>().m_page;
		WaitStep(Step.enWaitPushButton);
		Assert.False(M.m_assetAnnounce.activeSelf);
	}

	[Fact]
	public void BannersGoToTheirSceneOrWebPageAndTheRulesOpenTheWebView()
	{
		Open();
		// From page 1 one left turn reaches janken at 0; a second wraps to 8 and a third reaches
		// 7.
		Turn("PressLeftCursol", 1);
		Tap("JankenPage", "PushJankenRule", 1);
		Assert.Equal(Step.enWaitWebview, M.m_step);
		Tap("WebView(Clone)", "PressClose");
		Assert.Equal(Step.enWaitPushButton, M.m_step);
		Turn("PressLeftCursol", 1);
		// Both banners are named MemorialBanner(Clone); Find returns only one active in the
		// hierarchy, so the tap reaches the banner on the shown page. This one opens a web view,
		// and the page stays at the button step.
		Tap("MemorialBanner(Clone)", "OnClick");
		Assert.Equal("https://example.com/game/memorial/info.html", GameObject.Find("WebView(Clone)").GetComponent<Webview>().m_Url);
		Assert.Equal(Step.enWaitPushButton, M.m_step);
		Turn("PressLeftCursol", 1);
		Tap("MemorialBanner(Clone)", "OnClick");
		Assert.True(Wait(delegate { return Application.loadedLevelName == "NewShop"; }));

		Open();
		Tap("MemorialShopButton", "OnClick");
		Assert.Equal(new int[] { 2, 5 }, new int[] { GameStateManager.g_newShopType, GameStateManager.g_newShopCategoryId });
		Assert.True(Wait(delegate { return Application.loadedLevelName == "NewShop"; }));
	}

	[Fact]
	public void AGroupChangeReloadsThePagesForTheNewGroupACancelKeepsThemAndReturnGoesHome()
	{
		Open();
		// Return from the group change closes it without a change, leaving the group change
		// objects inactive.
		Tap("GachaPageManager", "OnGroupChange");
		Tap("GachaPageManager", "PressReturn");
		Assert.Equal(Step.enWaitPushButton, M.m_step);
		Assert.False(M.m_groupChangeManager.activeSelf || M.m_groupChangeUI.activeInHierarchy);

		GameObject oldDass = M.m_pageObj[1];
		Tap("GachaPageManager", "OnGroupChange");
		Tap("GroupChangeManager", "PushGroup", 1);
		WaitStep(Step.enWaitAssetAnnounce);
		// The old dass page is destroyed by the reload, so it compares equal to null.
		Assert.True(oldDass == null);
		Assert.Contains(m_requests, delegate(string l) { return l.Contains("gacha.gacha_list") && l.Contains("group=1"); });
		// The new group has one dass page, so the list has seven pages instead of nine.
		Assert.Equal("JankenPage DassScrollParent(Clone) TicketPage SpecialTicketPage_0 SpecialTicketPage_1 MemorialBanner(Clone) MemorialBanner(Clone)",
			string.Join(" ", M.m_pageObj.ConvertAll(delegate(GameObject p) { return p.name; })));
		Assert.Equal("ske_dasstop_win_top", M.m_windowObj[0].spriteName);
		M.CloseAssetAnnounce();
		WaitStep(Step.enWaitPushButton);
		Assert.NotNull(GameObject.Find("Dass_21"));
		Assert.Equal(2, M.m_jankenParentObject.GetComponent<JankenParentManager>().GetLength());

		Tap("GachaPageManager", "PressReturn");
		Assert.True(Wait(delegate { return Application.loadedLevelName == "HomeMenu"; }));
	}
}
