// The host's part for the gacha page: the "Gacha" scene's objects and prefabs (scene files are
// not written), and the object "GachaHost", which loads the game's texts (the title screen would
// have) before it opens the page, prints a [gacha] line whenever the page's step or shown page
// changes (with what can be tapped on that page).
using System.Collections.Generic;
using UnityEngine;

public class GachaHost : MonoBehaviour
{
	public GachaPageManager m_page;
	private string m_last = "";

	void Start()
	{
		if (SystemGlobalText.Instance.GetText(0, 148) == "") SystemGlobalText.Instance.SetStartText();
	}

	void Update()
	{
		if (!m_page.gameObject.activeSelf && SystemGlobalText.Instance.GetText(0, 148) != "") m_page.gameObject.SetActive(true);
		string state = State(m_page);
		if (state != m_last) Debug.Log(state);
		m_last = state;
	}

	/// <summary>The step, the page shown (of all) and what can be tapped on it; the asset announcement's page.</summary>
	public static string State(GachaPageManager m)
	{
		string s = "[gacha] " + m.m_step;
		if (m.m_pageObj.Count == 0 || m.m_pageNum >= m.m_pageObj.Count || m.m_pageObj[m.m_pageNum] == null) return s;
		GameObject page = m.m_pageObj[m.m_pageNum];
		s += " | page " + (m.m_pageNum + 1) + "/" + m.m_pageObj.Count + " " + page.name + ":";
		List<string> items = new List<string>();
		foreach (MonoBehaviour b in page.GetComponentsInChildren<MonoBehaviour>())
			if (b is DassMenuItem || b is TicketKoukanItem || b is GachaMenu_AnnounceBanner) items.Add(b.name);
		if (page.GetComponent<JankenParentManager>() != null) foreach (Transform t in page.transform) items.Add(t.name);
		if (items.Count > 6) { items.RemoveRange(3, items.Count - 4); items.Insert(3, ".."); }
		s += " " + string.Join(" ", items.ToArray());
		if (m.m_assetAnnounce.activeSelf) s += " | asset announcement " + (m.m_assetAnnouncePage + 1) + "/" + m.m_assetAnnounceObj.Length;
		return s;
	}

	// ---- the scene ----
	private static UILabel Label(GameObject parent, string name) { return Scenes.Child(parent, name).AddComponent<UILabel>(); }

	/// <summary>
	/// The gacha page "GachaPageManager" (opened by the host) with its pages under "UI Root/Camera":
	/// "JankenPage", the dass pages (under "Anchor"), "TicketPage", the special ticket pages and the
	/// memorial banners; the asset announcement, the announcement web view "Announce",
	/// "CharaDetail", "CharaGetDirection", "TicketConfirm", the group change, the page's API
	/// managers, and the prefabs it makes. Signed in as the server stand-in's user 1001 with 30
	/// stones and 15 paid stones (the header would have loaded them).
	/// </summary>
	public static void Build()
	{
		new GameObject("GroupChange_NW_Manager").AddComponent<GroupChange_NW_Manager>();
		new GameObject("JankenGacha_NW_Manager").AddComponent<JankenGacha_NW_Manager>();
		new GameObject("GachaMenu_NW_Manager").AddComponent<GachaMenu_NW_Manager>();
		GameStateManager.SetAolId(1001);
		GameStateManager.g_stoneNum = 30;
		GameStateManager.g_PayStoneNum = 15;
		GameStateManager.g_DispChangeGroupBtn = true;

		GachaPageManager m = Scenes.Hidden(new GameObject("GachaPageManager")).AddComponent<GachaPageManager>();
		m.m_commonObj = Scenes.Child(null, "Common");
		m.m_commonObj.AddComponent<Common>();
		Label(m.m_commonObj, "PageTitle");
		Label(m.m_commonObj, "BottomMessage");
		m.m_ActiveOff = new GameObject[] { Scenes.Child(null, "Loading") };
		m.m_UiRoot = Scenes.Child(null, "UI Root");
		GameObject cam = Scenes.Child(m.m_UiRoot, "Camera");
		GameObject frame = Scenes.Animated(Scenes.Child(cam, "Frame"), 0.3f);
		m.m_windowObj = new UISprite[] { Scenes.Child(frame, "win_top").AddComponent<UISprite>(), Scenes.Child(frame, "win_bottom").AddComponent<UISprite>() };
		m.m_outAnimObjects.Add(frame);
		m.m_arrowObject = Scenes.Child(cam, "Arrow");
		m.m_gachaCursol = new GameObject[] { Scenes.Button(cam, "CursorLeft"), Scenes.Button(cam, "CursorRight") };
		m.m_memorialShopBtn = Scenes.Button(cam, "MemorialShopButton");
		m.m_shopBtnCollider = Scenes.Button(cam, "ShopButton").GetComponent<BoxCollider>();
		m.m_groupChangeButton = Scenes.Button(cam, "GroupChangeButton");

		// janken: a banner per janken with its wins and cost
		m.m_jankenParentObject = Scenes.Animated(Scenes.Child(cam, "JankenPage"), 0.3f);
		GameObject janken = EnginePlayer.NewPrefab("JankenItem");
		janken.AddComponent<UITexture>();
		foreach (string n in new string[] { "win", "max_win", "stone" }) Label(janken, n);
		m.m_jankenParentObject.AddComponent<JankenParentManager>().m_itemPrefab = janken;

		// dass pages: a scroll of dass items, each with its draw buttons
		m.m_Anchor = Scenes.Child(cam, "Anchor");
		GameObject dassItem = EnginePlayer.NewPrefab("DassItem");
		DassMenuItem di = dassItem.AddComponent<DassMenuItem>();
		di.m_banner = Scenes.Child(dassItem, "banner").AddComponent<UITexture>();
		Scenes.Button(dassItem, "btn_dass");
		di.m_dass10ButtonObjects = new GameObject[] { Scenes.Button(dassItem, "btn_dass10"), Scenes.Button(dassItem, "btn_dass10_ticket") };
		m.m_dassParentObject = Scenes.Animated(EnginePlayer.NewPrefab("DassScrollParent"), 0.3f);
		DassParentManager dp = m.m_dassParentObject.AddComponent<DassParentManager>();
		dp.m_parentObject = Scenes.Child(m.m_dassParentObject, "Items");
		dp.m_itemPrefab = dassItem;

		// the ticket exchange list, 20 rows a page
		m.m_ticketParentObject = Scenes.Child(cam, "TicketPage");
		m.m_ticketAnim = Scenes.Animated(Scenes.Child(m.m_ticketParentObject, "TicketAnim"), 0.3f);
		m.m_TicketBunner = Scenes.Child(m.m_ticketAnim, "TicketBanner");
		m.m_TicketBunner.AddComponent<UITexture>();
		GameObject scroll = Scenes.Child(m.m_ticketAnim, "TicketScroll");
		scroll.AddComponent<UIPanel>().clipRange = new Vector4(0f, -400f, 640f, 800f);
		m.m_ticketDraggablePanel = scroll.AddComponent<UIDraggablePanel>();
		scroll.AddComponent<ScrollReseter>();
		m.m_ticketScrollReseter = scroll;
		m.m_ticketGrid = Scenes.Child(scroll, "TicketGrid");
		m.m_ticketListPrev = Scenes.Button(m.m_ticketAnim, "btn_prev").GetComponent<UIButton>();
		m.m_ticketListNext = Scenes.Button(m.m_ticketAnim, "btn_next").GetComponent<UIButton>();
		m.m_ticketListPageNum = Label(m.m_ticketAnim, "page_num");
		m.m_ticketPref = EnginePlayer.NewPrefab("TicketItem");
		TicketKoukanItem ti = m.m_ticketPref.AddComponent<TicketKoukanItem>();
		m.m_ticketPref.AddComponent<BoxCollider>();
		ti.m_nameLabel = Label(m.m_ticketPref, "name");
		ti.m_ticketLabel = Label(m.m_ticketPref, "ticket");

		// a special (oshimen) ticket page and its rows, whose face takes a long press
		GameObject special = EnginePlayer.NewPrefab("SpecialTicketPage");
		SpecialTicketPage sp = special.AddComponent<SpecialTicketPage>();
		sp.m_pageAnim = Scenes.Animated(Scenes.Child(special, "PageAnim"), 0.3f);
		sp.m_itemParent = Scenes.Child(sp.m_pageAnim, "Items");
		sp.m_numLabel = Label(sp.m_pageAnim, "num");
		sp.m_itemPrefab = EnginePlayer.NewPrefab("SpecialTicketItem");
		SpecialTicketKoukanItem si = sp.m_itemPrefab.AddComponent<SpecialTicketKoukanItem>();
		sp.m_itemPrefab.AddComponent<SpecialTicketKoukanFaceItem>();
		sp.m_itemPrefab.AddComponent<BoxCollider>();
		si.m_nameLabel = Label(sp.m_itemPrefab, "name");
		si.m_ticketLabel = Label(sp.m_itemPrefab, "ticket");
		m.m_SpecialTicketPagePrefab = special;

		// a memorial-shop banner page
		m.m_memorialShopBanner = EnginePlayer.NewPrefab("MemorialBanner");
		m.m_memorialShopBanner.AddComponent<BoxCollider>();
		GachaMenu_AnnounceBanner mb = m.m_memorialShopBanner.AddComponent<GachaMenu_AnnounceBanner>();
		mb.m_anim = Scenes.Animated(Scenes.Child(m.m_memorialShopBanner, "BannerAnim"), 0.3f);
		mb.m_banner = Scenes.Child(mb.m_anim, "banner").AddComponent<UITexture>();

		// the asset announcement and its page prefab
		m.m_assetAnnounce = Scenes.Hidden(Scenes.Child(null, "AssetAnnounce"));
		m.m_assetAnnounceCreatePos = Scenes.Child(m.m_assetAnnounce, "CreatePos");
		m.m_assetAnnounceLeftBtn = Scenes.Button(m.m_assetAnnounce, "btn_left");
		m.m_assetAnnounceRightBtn = Scenes.Button(m.m_assetAnnounce, "btn_right");
		m.m_assetAnnouncePrefab = Scenes.Animated(EnginePlayer.NewPrefab("AssetAnnouncePage"), 0.3f);
		AssetInfomation ai = m.m_assetAnnouncePrefab.AddComponent<AssetInfomation>();
		ai.m_texture = m.m_assetAnnouncePrefab.AddComponent<UITexture>();
		ai.m_scroll = Scenes.Child(m.m_assetAnnouncePrefab, "scroll").AddComponent<ScrollReseter>();

		// web views, the shop, the member windows and the exchange confirmation
		m.m_announce = Scenes.Hidden(Scenes.Child(null, "Announce"));
		m.m_announce.AddComponent<Webview>();
		m.m_WebViewEventObj = EnginePlayer.NewPrefab("WebView");
		m.m_WebViewEventObj.AddComponent<Webview>();
		m.m_shopPref = EnginePlayer.NewPrefab("Shop");
		m.m_shopPref.AddComponent<ShopHost>();
		m.m_CharaDeteil = Scenes.Child(null, "CharaDetail");
		CharacterDeteilWindow cd = m.m_CharaDeteil.AddComponent<CharacterDeteilWindow>();
		cd.m_modelObject = Scenes.Hidden(Scenes.Child(m.m_CharaDeteil, "model"));
		cd.m_nameLabel = Label(m.m_CharaDeteil, "name");
		m.m_getDirection = Scenes.Hidden(Scenes.Child(null, "CharaGetDirection")).AddComponent<CharaGetDirection>();
		m.m_getDirection.m_decideButton = Scenes.Button(m.m_getDirection.gameObject, "btn_decide");
		m.m_getDirection.m_nameLabel = Label(m.m_getDirection.gameObject, "name");
		m.m_getDirection.m_profileLabel = Label(m.m_getDirection.gameObject, "profile");
		m.m_ticketConfirmWindow = Scenes.Hidden(Scenes.Child(null, "TicketConfirm"));
		TicketKoukanConfirmWindow tc = m.m_ticketConfirmWindow.AddComponent<TicketKoukanConfirmWindow>();
		tc.m_nameLabel = Label(m.m_ticketConfirmWindow, "name");
		tc.m_ticketLabel = Label(m.m_ticketConfirmWindow, "ticket");

		// the group change: its select (a button per group and the cursor) and a wipe per group
		m.m_groupChangeManager = Scenes.Hidden(Scenes.Child(null, "GroupChangeManager"));
		m.m_groupChangeUI = Scenes.Hidden(Scenes.Child(m.m_groupChangeManager, "GroupChangeUI"));
		GroupChangeManager g = m.m_groupChangeManager.AddComponent<GroupChangeManager>();
		g.m_groupChangeUI = m.m_groupChangeUI;
		g.m_cursor = Scenes.Child(m.m_groupChangeUI, "cursor");
		string[] groups = { "akb", "ske", "nmb", "hkt" };
		g.m_groupButton = new GameObject[groups.Length];
		g.m_wipeObj = new GameObject[groups.Length];
		for (int i = 0; i < groups.Length; i++) {
			g.m_groupButton[i] = Scenes.Button(m.m_groupChangeUI, "btn_" + groups[i]);
			g.m_groupButton[i].transform.localPosition = new Vector3(160f * i, 0f, 0f);
			g.m_wipeObj[i] = Scenes.Hidden(Scenes.Animated(Scenes.Child(m.m_groupChangeManager, "wipe_" + groups[i]), 0.3f));
		}

		new GameObject("GachaHost").AddComponent<GachaHost>().m_page = m;
	}
}
