/*
 * Runs the gacha menu screen as a per-frame step machine: Update calls UpdateStep, which switches
 * on m_step, and then clears the input latches that the button handlers set, so each press is seen
 * for one frame. On entry, and again after a group change, a fixed chain of network requests
 * through GachaMenu_NW_Manager and related singletons fills the parallel lists m_pageObj and
 * m_pageAnim. It records in m_pageList where each page type starts, then picks the opening page
 * from GameStateManager's entry state. In the input step, latched presses open confirm popups
 * whose answers are polled from PopUpManager.m_returnData, check stone, paid stone or ticket
 * balances, send short balances to a shop prefab, and leave for another scene. Ticket exchange
 * items are paged 20 at a time by reusing the same item objects, and an exchange ends in a get
 * direction or a character detail window.
 */
using System;
using UnityEngine;

public partial class GachaPageManager : BaseManager
{
    // チケット交換一覧の取得アイテム数
    private const int scTicketListNum = 20;

    // ====================================
    // Prefab系追加
    // ====================================
    //汎用ロードアペンド画面 
    public GameObject[]		        m_ActiveOff;

	/// <summary>
	/// Set only by a long tap on a special ticket item; Update clears it every frame, so it acts as
	/// a one-frame event flag.
	/// </summary>
	private GameObject				m_choiceCharaObj;
	/// <summary>
	/// SetTicketItemInfo resets this panel's drag amount to zero each time it refills the reused
	/// items, so a newly shown sublist page is not left scrolled to where the previous page was.
	/// </summary>
	public UIDraggablePanel			m_ticketDraggablePanel;
	/// <summary>
	/// Chosen by which exchange button was pressed last; the exchange request and its result
	/// lookups all read this same value.
	/// </summary>
	private ETicketType				m_ticketType;
	/// <summary>
	/// Taken from the current special ticket page at press time and sent with the exchange request,
	/// so it must be captured before the page changes.
	/// </summary>
	private int				        m_currencyID;

    //外にでる時用プレハブ 
    public GameObject               m_shopPref;
    /// <summary>
    /// The confirm step waits for this window to deactivate itself, then reads its result, and the
    /// exchange request takes the item id from its GetInfo.
    /// </summary>
    public GameObject m_ticketConfirmWindow;  // チケット交換確認ウィンドウ
    public GameObject m_ticketGrid;     // チケット交換リストのスクロールビューのアンカー
    public GameObject m_ticketPref;     // チケット交換アイテムプレハブ

	/// <summary>
	/// Hidden in Start and shown only once every page has been built; it is hidden again while the
	/// character detail window is open. Its "Camera" child becomes the parent of special ticket
	/// pages and memorial banners.
	/// </summary>
	public GameObject		m_UiRoot;

	// チケット情報セット用
    private GameObject[] m_ticketItems;
    // ====================================
    // オブジェクト系
    // ====================================
	private GameObject				m_shopObjectInstance;	// インスタンス化したショップ画面

    // ====================================
    // 単機能用フラグ
    // ====================================
    public enum enGachaPageStep
    {
        /// <summary>
        /// UpdateStep starts the load chain here, and enChangeGroup sets this step again so that a
        /// group change reloads every page type in the same order.
        /// </summary>
        enGetGroupChangeNW,
        enWaitGroupChangeNW,
        enInit,
        enWaitGachaInfoAPI,
        enWaitJankenListAPI,
        enWaitJankenInfoAPI,
        enWaitTicketListAPI,
        enWaitSpecialTicketListAPI,
        enWaitSpecialTicketCharaDetail,
		/// <summary>
		/// The last load step: it places the memorial banners, shows the UI root, chooses the
		/// opening page, and then moves to the tutorial or the asset announcement.
		/// </summary>
		enWaitMemorialShopBanner,
		enWaitTutorial,
        enWaitAnnounceAPI,
        enWaitAnnounceView,
        /// <summary>
        /// The only step that reads the gacha, ticket, arrow and long-tap latches; presses made in
        /// any other step are dropped when Update clears the latches.
        /// </summary>
        enWaitPushButton,
        enWaitAnimation,
		enWaitTicketTutorial,
        /// <summary>
        /// The two YasNo steps poll PopUpManager.m_returnData: 1 goes ahead, 0 returns to
        /// enWaitPushButton, and any other value keeps the step waiting.
        /// </summary>
        enWaitGachaYasNo,
        enWaitKakinYasNo,
        /// <summary>
        /// Left when the shop instance deactivates itself; the step then destroys it and rebuilds
        /// the gacha confirm popup so the player can confirm again with the new balance.
        /// </summary>
        enWaitShopping,
        enWaitJankenErrPopup,
        enWaitTicketErrPopup,
        enWaitTicketConfirm,
        enWaitTicketKoukanAPI,
        enWaitTicketKoukanDeteil,
        enWaitTicketKoukanDirection,
        enWaitTicketPopUp,
        /// <summary>
        /// Waits until every active object in m_outAnimObjects has finished its animation, then
        /// loads m_nextSceneName.
        /// </summary>
        enWaitOutAnimation,
        enWaitWebview,
        /// <summary>
        /// While in this step, UpdateStep hides the group change button, and PressReturn ends the
        /// group change instead of latching a return.
        /// </summary>
        enGroupSelect,
        enChangeGroup,
        enCreateAssetAnnounce,
        enWaitAssetAnnounce,
        enWaitAssetAnimationAnnounce,
        enWaitThisManager,
		enWaitPopupList,
    }
    /// <summary>
    /// Drives UpdateStep once per frame; many public handlers act only when this is
    /// enWaitPushButton, so they are ignored during network waits and popups.
    /// </summary>
    public enGachaPageStep	m_step;
    /// <summary>
    /// This flag and the ones below are input latches: handlers set them and Update clears them
    /// after UpdateStep, so each press is seen for exactly one frame.
    /// </summary>
    private bool			m_pushreturn;
    private GameObject		m_pushTicketButton;
	private GameObject		m_pushSpecialTicketButton;
    /// <summary>
    /// Left is tested before right in enWaitPushButton, so if both arrows are latched in the same
    /// frame only the left move runs.
    /// </summary>
    private bool			m_pushLeft;
    private bool			m_pushRight;
	
	/// <summary>
	/// The index into both m_pageObj and m_pageAnim; the two lists must stay the same length and
	/// order for this to point at a matching page and animation.
	/// </summary>
	public int				m_pageNum;

    /// <summary>
    /// enNone in m_pushedGachaButton means that no gacha button was pressed this frame.
    /// </summary>
    public enum enGachaType
    {
        enNone,
        enDass,//聖書
        en10RenDass,//聖書
        enJanken,//福引き
    }
    /// <summary>
    /// A press latched by PushDass or PushGacha; m_choicedGachaButton keeps the value across the
    /// confirm, shop and retry steps.
    /// </summary>
    enGachaType				m_pushedGachaButton;
    /// <summary>
    /// Decides which cost lookup runs in the confirm, shop and retry steps, and which scene name is
    /// handed to OutScene.
    /// </summary>
    enGachaType				m_choicedGachaButton;

    /// <summary>
    /// The values are used only as indexes into m_pageList.
    /// </summary>
    enum enPageType
    {
        enJanken,
        enDass,
        enTicket,
        enSpecialTicket,
        enMemorialBanner,
    }
    /// <summary>
    /// Besides choosing the confirm flow, the value is sent with the exchange request and passed to
    /// the result getters, so the result read back always matches the type requested.
    /// </summary>
    public enum ETicketType
    {
        eNORMAL,        // 一般チケット
        eSPECIAL,       // 推しメンチケット
    }
    enum EPageID
    {
        eJANKEN,        // 福引
        eDASS,          // 聖書
        eTICKET,        // チケット
        eSPECIAL_TICKET,//推しメンチケット
    }

    /// <summary>
    /// Holds the index in m_pageObj where each page type begins, indexed by enPageType; each load
    /// step records m_pageObj.Count before it adds pages.
    /// </summary>
    int[] m_pageList = new int[] { (int)enPageType.enJanken, (int)enPageType.enDass, (int)enPageType.enTicket, (int)enPageType.enSpecialTicket, (int)enPageType.enMemorialBanner };

    //アニメーション関係
	public System.Collections.Generic.List<GameObject> m_pageObj = new System.Collections.Generic.List<GameObject>();
	/// <summary>
	/// Parallel to m_pageObj by index. For janken and dass pages the entry is the page itself; for
	/// ticket, special ticket and banner pages it is a separate animation object that the page
	/// owns.
	/// </summary>
	public System.Collections.Generic.List<GameObject> m_pageAnim = new System.Collections.Generic.List<GameObject>();
    /// <summary>
    /// The page left by an arrow move; it stays active until the new page's animation ends, and is
    /// deactivated then.
    /// </summary>
    GameObject				m_prevPage;
	
    public GameObject		m_DassBunner;
    public GameObject		m_JankenBunner;
	/// <summary>
	/// When set, its UITexture gets the ticket banner image from the URL returned with the ticket
	/// list.
	/// </summary>
	public GameObject		m_TicketBunner;

	/// <summary>
	/// Hidden while the get direction plays and shown again when it ends; the asset announcement
	/// step hands this manager to its Common component.
	/// </summary>
	public GameObject		m_commonObj;
	/// <summary>
	/// Passed to GameStateManager.LoadLevel once every active out-animation object has finished.
	/// </summary>
	public string			m_nextSceneName;
	/// <summary>
	/// Additions are guarded by Contains, so reloading the same janken, ticket or special page
	/// animation does not add it twice; the group change step removes the entries of the pages it
	/// destroys.
	/// </summary>
	public System.Collections.Generic.List<GameObject> m_outAnimObjects = new System.Collections.Generic.List<GameObject>();

	/// <summary>
	/// Opened with m_UiRoot hidden and closed on a return press, after which the model data is
	/// unloaded through AssetBundleCtrl.
	/// </summary>
	public GameObject		m_CharaDeteil;
	/// <summary>
	/// Started only for a newly obtained character; enWaitTicketKoukanDirection polls IsEnd.
	/// </summary>
	public CharaGetDirection m_getDirection;

	public GameObject		m_WebViewEventObj;	    // アナウンスのWebViewのプレファブ

	/// <summary>
	/// Created on the first banner tap that reaches GoToPathScene and kept inactive; enWaitWebview
	/// destroys it once it deactivates.
	/// </summary>
	GameObject				m_webView;

    // チケット交換関連 --------------------------------------------------------
    private int m_ticketListPage;
    /// <summary>
    /// Equals ceil(item count / 20): 41 items give 3 pages, 20 give 1, and 0 give 0.
    /// </summary>
    private int m_ticketListPageMax;
    public UIButton m_ticketListPrev;   // チケット交換リスト前ページボタン
    public UIButton m_ticketListNext;   // チケット交換リスト次ページボタン
    /// <summary>
    /// Its ResetScroll is called after the item list is built and after each refill.
    /// </summary>
    public GameObject m_ticketScrollReseter;
    public UILabel m_ticketListPageNum; // チケット交換リストページ情報テキスト
    // --------------------------------------------------------------------------

    public GameObject		m_arrowObject;	        // 矢印ボタンの参照

	public GameObject		m_dassParentObject;		//外部からの大量のオブジェクトがはまるオブジェクト
	public GameObject		m_jankenParentObject;	//外部からの大量のオブジェクトがはまるオブジェクト

    // ====================================
    //チケット交換やらの機能追加
    // ====================================
	public int				m_SpecialTicketPageNum = 1;
    public GameObject       m_ticketParentObject;//外部からの大量のオブジェクトがはまるオブジェクト
    /// <summary>
    /// Registered in m_pageAnim and m_outAnimObjects in place of the ticket page, so page moves and
    /// scene exits animate this object.
    /// </summary>
    public GameObject       m_ticketAnim; //

    //推しメンチケット交換アニメーション置き場用のアンカー。主にSpecialTicketPageの横に生成される
    public GameObject       m_Anchor;

    //推しメンチケット交換用のプレハブ
	private GameObject		m_SpecialTicketObj;
	private GameObject		m_SpecialTicketAnim;

	/// <summary>
	/// Elements 0 and 1 are given group-prefixed sprite names in Start and again after a group
	/// change, so the array needs at least two entries.
	/// </summary>
	public UISprite[]		m_windowObj;
   	/// <summary>
   	/// Hidden when there is one page or none, and in the dassType 1 case while the dass pages are
   	/// being built.
   	/// </summary>
   	public GameObject[]		m_gachaCursol;
    /// <summary>
    /// enGroupSelect polls GetStep on this object's GroupChangeManager to know when to reload and
    /// when to finish.
    /// </summary>
    public GameObject		m_groupChangeManager;
    public GameObject		m_groupChangeUI;
    /// <summary>
    /// Its visibility is set every frame, but only while GameStateManager.g_DispChangeGroupBtn is
    /// true.
    /// </summary>
    public GameObject		m_groupChangeButton;

    //Webview系
    public GameObject		m_announce;
    /// <summary>
    /// Counts the announcements opened so far and is also the index of the next one to open.
    /// </summary>
    private int				m_announceCount;

	//--------------------------------------------
	public GameObject m_SpecialTicketPagePrefab;	// 推しメンチケットページのプレハブ

    //2016/04/07 Asset Before
	public GameObject		m_assetAnnounce;
	/// <summary>
	/// One instance is made per announcement URL, under m_assetAnnounceCreatePos.
	/// </summary>
	public GameObject		m_assetAnnouncePrefab;
	public GameObject[]		m_assetAnnounceObj;
	public GameObject		m_assetAnnounceCreatePos;
	/// <summary>
	/// enWaitAssetAnimationAnnounce waits on the animation of the object at this index.
	/// </summary>
	public int				m_assetAnnouncePage;
	public GameObject		m_assetAnnounceLeftBtn;
	public GameObject		m_assetAnnounceRightBtn;
	/// <summary>
	/// Disabled while asset announcements are built and shown, and enabled again when the
	/// announcement view step hands over to input.
	/// </summary>
	public BoxCollider		m_shopBtnCollider;
	//--------------------------------------------
    public GameObject m_memorialShopBtn;    // メモリアルショップボタン
    public GameObject m_memorialShopBanner; // メモリアルショップ用アナウンスバナー

	// 推しメンチケット交換処理用配列
	public GameObject[]	m_SpecialTicketPage;

	/// <summary>
	/// Hides the placeholder objects and the UI root until the page lists have loaded, then tints
	/// the window frame sprites for the selected group.
	/// </summary>
	private void Start()
    {
        for (int loop = 0;loop < m_ActiveOff.Length;loop++)
        {
            m_ActiveOff[loop].SetActive(false);
        }
        // The button stays hidden unless the memorial banner step finds a non-tutorial player and
        // a positive memorial shop id.
        m_memorialShopBtn.SetActive(false);
        m_UiRoot.SetActive(false);
        // The page index and lists start empty; the load chain appends pages and recomputes
        // m_pageNum once it is done.
        m_pageNum = 0;
        GameStateManager.SetPageTitle(SystemGlobalText.Instance.GetText(0, 148));
        GameStateManager.SetBottomMessage(SystemGlobalText.Instance.GetText(0, 218));
        m_pageObj.Clear();
        m_pageAnim.Clear();
		m_CharaDeteil.SetActive(false);

        // ページの色
        string[] color = { "akb_", "ske_", "nmb_", "hkt_"};
        // Any group outside the four cases keeps index 0, the first prefix.
        int id = 0;
        switch (GameStateManager.g_selectedGroup)
        {
        case SELECTED_GROUP.SELECTED_GROUP_AKB:
            id = 0;
            break;
        case SELECTED_GROUP.SELECTED_GROUP_SKE:
            id = 1;
            break;
        case SELECTED_GROUP.SELECTED_GROUP_NMB:
            id = 2;
            break;
        case SELECTED_GROUP.SELECTED_GROUP_HKT:
            id = 3;
            break;
        
        }
        
        // The prefix is joined to a fixed sprite suffix; for the SKE group the top frame becomes
        // "ske_dasstop_win_top".
        m_windowObj[0].spriteName = color[id] + "dasstop_win_top";
        m_windowObj[1].spriteName = color[id] + "dasstop_win_bottom";

        // The tutorial process is registered with this manager before the stored step is applied.
        TutorialProcess.Instance.Set(this);
        TutorialProcess.Instance.SetTutorial((eTUTORIAL_STEP)GameStateManager.g_tutorial, 
        true);
	}

    /// <summary>
    /// UpdateStep must run before the latches are cleared, or presses from event handlers this
    /// frame would be lost.
    /// </summary>
    private void Update()
    {
        UpdateStep();

        m_pushreturn = false;
        m_pushLeft = false;
        m_pushRight = false;
        m_pushedGachaButton = enGachaType.enNone;
        m_pushTicketButton = null;
        m_pushSpecialTicketButton = null;
        m_choiceCharaObj = null;
	}

    /// <summary>
    /// Each case either starts a request and moves to its wait step, or polls a singleton, popup or
    /// animation and moves on once it reports done; a case that is not ready leaves m_step
    /// unchanged, so the same check runs again next frame.
    /// </summary>
    private void UpdateStep()
    {
        // The group change button is hidden only while the group select screen is open.
        if (GameStateManager.g_DispChangeGroupBtn == true)
        {
            if(m_step == enGachaPageStep.enGroupSelect)
            {
                m_groupChangeButton.SetActive(false);
            }
            else
            {
                m_groupChangeButton.SetActive(true);
            }
        }
        // 通信系
        switch (m_step)
        {
        // The load chain runs in a fixed order: group, janken score, janken list, gacha list,
        // ticket list, special ticket list, memorial banners. Each step starts the next request
        // only after the previous access ends, and each appends its pages to m_pageObj in that
        // order.
        case enGachaPageStep.enGetGroupChangeNW:
			// Moves to the wait step at once and does not poll until the next frame.
			GroupChange_NW_Manager.GetInst().RequestAccsessChangeGroupFirst();
            m_step = enGachaPageStep.enWaitGroupChangeNW;
            break;

        case enGachaPageStep.enWaitGroupChangeNW:
            if(GroupChange_NW_Manager.GetInst().IsAccessEnd())
            {
                m_step = enGachaPageStep.enInit;
            }
            break;

	 	case enGachaPageStep.enInit:
			// The janken score is requested first because building the janken pages needs its
			// total and max wins; the step that waits for it is the one that then requests the
			// janken list.
			JankenGacha_NW_Manager.GetInst().JankenScore();
			m_step = enGachaPageStep.enWaitJankenListAPI;
			break;
			
		case enGachaPageStep.enWaitJankenListAPI:
			if(JankenGacha_NW_Manager.GetInst().IsAccessEnd())
			{
				// Every list request is keyed by the selected group cast to int.
				GachaMenu_NW_Manager.GetInst().RequestJankenListAPI((int)GameStateManager.g_selectedGroup);
				m_step = enGachaPageStep.enWaitJankenInfoAPI;
			}
			break;

		case enGachaPageStep.enWaitJankenInfoAPI:
			if(GachaMenu_NW_Manager.GetInst().IsAccessEnd())
			{
			    // The janken page type starts at the current end of the page list, whether or not
			    // any janken page is added.
			    m_pageList[(int)enPageType.enJanken] = m_pageObj.Count;

				// Each janken info entry becomes one item inside the single janken parent, with
				// its index passed as the last argument.
				for(int i=0;i < GachaMenu_NW_Manager.GetInst().GetJankenPageInfo().Length;i++)
				{
					m_jankenParentObject.GetComponent<JankenParentManager>().JankenCreater(JankenGacha_NW_Manager.GetInst().GetJankenScoreResult().m_totalWin,
					                                                                       JankenGacha_NW_Manager.GetInst().GetJankenScoreResult().m_maxWin,
					                                                                       GachaMenu_NW_Manager.GetInst().GetJankenPageInfo()[i].m_useStone,
					                                                                       GachaMenu_NW_Manager.GetInst().GetJankenPageInfo()[i].m_bannerURL,
					                                                                       gameObject.GetComponent<GachaPageManager>(),
					                                                                       GachaMenu_NW_Manager.GetInst().GetJankenPageInfo()[i].m_jankenType,
					                                                                       GachaMenu_NW_Manager.GetInst().GetJankenPageInfo()[i].m_webUrl,
					                                                                       i);
				}
				// The janken page is added only when at least one entry exists; otherwise
				// m_pageList points at the slot the next page type will fill.
				if(GachaMenu_NW_Manager.GetInst().GetJankenPageInfo().Length > 0)
				{
				    m_pageObj.Add(m_jankenParentObject);
				    m_pageAnim.Add(m_jankenParentObject);
					if(m_outAnimObjects.Contains(m_jankenParentObject)==false)
					{
						m_outAnimObjects.Add(m_jankenParentObject);
					}
				}
    	        
				// The dass list is requested only after the janken pages exist, so the dass pages
				// follow them in m_pageObj.
				GachaMenu_NW_Manager.GetInst().RequestGachaListAPI((int)GameStateManager.g_selectedGroup);
				m_step = enGachaPageStep.enWaitGachaInfoAPI;
			}
			break;


	    case enGachaPageStep.enWaitGachaInfoAPI:
			if(GachaMenu_NW_Manager.GetInst().IsAccessEnd())
			{
			    // Recorded before any dass page is added, so if none is kept this index equals the
			    // next page type's start.
			    m_pageList[(int)enPageType.enDass] = m_pageObj.Count;

				if(GachaMenu_NW_Manager.GetInst().GetDassPageInfoList().Count > 0 )
				{
					// One parent per dass slot position, built fresh on each load and parented
					// under m_Anchor.
					System.Collections.Generic.List<GameObject> dassItemParent = new System.Collections.Generic.List<GameObject>();
	                for (int i = 0; i < GachaMenu_NW_Manager.GetInst().GetDassPageInfoList().Count; i++)
	                {
	                    // A dassType of 1 hides the page arrows when the screen is entered fresh
	                    // or straight into the dass pages.
	                    if (GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[i].dassType == 1)
	                    {
							if((GameStateManager.g_gachaFirstState == EGACHA_FIRST_STATE.e_NONE)||(GameStateManager.g_gachaFirstState == EGACHA_FIRST_STATE.e_DASS))
							{
	                        	foreach (GameObject obj in m_gachaCursol)
	                       		{
	                            	obj.SetActive(false);
	                        	}
                        	}
	                    }

	                    int dassPos = GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[i].m_dassPos;
	                    // m_dassPos is a page slot index. Parents are created up to that index, so
	                    // entries at positions 0 and 2 create three parents, and the unused middle
	                    // one is destroyed below.
	                    while (dassItemParent.Count <= dassPos)
	                    {
	                        // Copies are made from m_dassParentObject, which itself never becomes
	                        // a page; the group change step clears it with DassDeleter.
	                        GameObject obj = Instantiate(m_dassParentObject) as GameObject;
	                        obj.transform.parent = m_Anchor.transform;
	                        obj.transform.localScale = Vector3.one;
	                        obj.transform.localPosition = Vector3.zero;
	                        dassItemParent.Add(obj);
	                    }
	                    // Entries sharing a dass position go into the same parent, so a page can
	                    // hold several dass items.
	                    dassItemParent[dassPos].GetComponent<DassParentManager>().DassCreater(GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[i], gameObject.GetComponent<GachaPageManager>());
	                }

					// Counts only the parents that are kept, so the clamp below works in kept-page
					// terms and not in slot positions.
					int count = 0;
	                foreach (GameObject obj in dassItemParent)
	                {
						// A parent that received no items is destroyed rather than shown as an
						// empty page.
						if(obj.GetComponent<DassParentManager>().GetLength() >= 1)
						{
	                   		m_pageObj.Add(obj);
	                    	m_pageAnim.Add(obj);
							if(m_outAnimObjects.Contains(obj)==false)
							{
								m_outAnimObjects.Add(obj);
							}
							count++;
						}
						else
						{
							Destroy(obj);
						}
	                }
					// Clamps the requested dass page to the number of pages kept. With 2 pages and
					// a request of 5, it becomes 1.
					if(GameStateManager.g_gachaFirstState == EGACHA_FIRST_STATE.e_DASS)
					{
                        if(GameStateManager.g_gachaPagenum >= count)
                        {
                            GameStateManager.g_gachaPagenum = (count - 1);
                        }
					}
				}


				// The ticket list is requested after the dass pages are added, so the ticket page
				// comes after them.
				GachaMenu_NW_Manager.GetInst().RequestTicketItemListAPI((int)GameStateManager.g_selectedGroup);
				m_step = enGachaPageStep.enWaitTicketListAPI;
			}
			break;

		case enGachaPageStep.enWaitTicketListAPI:
			if(GachaMenu_NW_Manager.GetInst().IsAccessEnd())
			{
	        	// CreateTicketItem records the ticket start index and adds the ticket page only
	        	// when the list is not empty.
	        	CreateTicketItem();

				if(m_TicketBunner != null)
				{
					// The banner texture is loaded by an AttachAssetBundleTexture component added
					// to this object, with the banner URL returned with the ticket list.
					gameObject.AddComponent<AttachAssetBundleTexture>().SetInfo(m_TicketBunner.GetComponent<UITexture>(),
							                                                    GachaMenu_NW_Manager.GetInst().GetTicketBannerURL(),
							                                                    true);
				}

				GachaMenu_NW_Manager.GetInst().RequestSpecialTicketItemListAPI((int)GameStateManager.g_selectedGroup);
				m_step = enGachaPageStep.enWaitSpecialTicketListAPI;
			}
			break;

		case enGachaPageStep.enWaitSpecialTicketListAPI:
			if(GachaMenu_NW_Manager.GetInst().IsAccessEnd())
			{
				// Special ticket pages are built only when the server marks them displayable and
				// the count is positive; otherwise the count is set to 0 so later loops skip them.
				int nTicketnum = GachaMenu_NW_Manager.GetInst().GetSpecialTicketPageNum();
				// Recorded before the display check, so with no special pages this index is where
				// the memorial banners begin.
				m_pageList[(int)enPageType.enSpecialTicket] = m_pageObj.Count;
				if( GachaMenu_NW_Manager.GetInst().GetSpecialTicketDisp() && nTicketnum > 0)
				{
					m_SpecialTicketPageNum = nTicketnum;
					m_SpecialTicketPage = new GameObject[m_SpecialTicketPageNum];
					for(int ct = 0; ct < m_SpecialTicketPageNum; ++ct)
					{
						// Each page is parented under the UI root's "Camera" child, with scale and
						// position reset so that it sits at the origin.
						m_SpecialTicketPage[ct] = Instantiate(m_SpecialTicketPagePrefab) as GameObject;
						m_SpecialTicketPage[ct].transform.parent = m_UiRoot.transform.FindChild("Camera");
						m_SpecialTicketPage[ct].transform.localScale = Vector3.one;
						m_SpecialTicketPage[ct].transform.localPosition = Vector3.zero;
						m_pageObj.Add(m_SpecialTicketPage[ct]);
						// The animation entry is the page's own m_pageAnim object, not the page
						// root.
						m_pageAnim.Add(m_SpecialTicketPage[ct].GetComponent<SpecialTicketPage>().m_pageAnim);
						if(m_outAnimObjects.Contains(m_SpecialTicketPage[ct].GetComponent<SpecialTicketPage>().m_pageAnim)==false)
						{
							m_outAnimObjects.Add(m_SpecialTicketPage[ct].GetComponent<SpecialTicketPage>().m_pageAnim);
						}
					}
					// Init runs in a second pass, after every page has been created and
					// registered.
					for(int ct = 0; ct < m_SpecialTicketPageNum; ++ct)
					{
						m_SpecialTicketPage[ct].GetComponent<SpecialTicketPage>().Init(this.gameObject, ct);
					}
				}
				else
				{
					m_SpecialTicketPageNum = 0;
				}

                // メモリアルショップ
                GachaMenu_NW_Manager.GetInst().RequestMemorialShopBannerList();
                m_step = enGachaPageStep.enWaitMemorialShopBanner;
			}
			break;
            // メモリアルショップバナー
		case enGachaPageStep.enWaitMemorialShopBanner:
			if(GachaMenu_NW_Manager.GetInst().IsAccessEnd())
			{
                // Tutorial players get no memorial banners or shop button.
                int annoCnt = GachaMenu_NW_Manager.GetInst().GetMemorialShopBanner().Length;
				if(GameStateManager.g_tutorial == 0)
				{
					if(GachaMenu_NW_Manager.GetInst().GetMemorialShopId() > 0)
					{
						m_memorialShopBtn.SetActive(true);
						// The button's click is routed to PushMemorialShop, which checks m_step
						// itself.
						EventDelegate.Add(m_memorialShopBtn.GetComponent<UIButton>().onClick, new EventDelegate.Callback(PushMemorialShop));
					}

					// メモリアルショップ用アナウンスバナーを配置
					foreach(var obj in GachaMenu_NW_Manager.GetInst().GetMemorialShopBanner())
					{
						var banner = Instantiate(m_memorialShopBanner) as GameObject;
						banner.transform.parent = m_UiRoot.transform.FindChild("Camera");
						banner.transform.localScale = Vector3.one;
						banner.transform.localPosition = Vector3.zero;
						// Banner taps are passed to GoToPathScene, which acts only while the
						// screen is waiting for input.
						banner.GetComponent<GachaMenu_AnnounceBanner>().Init(obj, GoToPathScene);
						m_pageObj.Add(banner);
						m_pageAnim.Add(banner.GetComponent<GachaMenu_AnnounceBanner>().m_anim);
					}
				}
				else
				{
					annoCnt = 0;
				}
				// The UI root is shown only now, after every page type has been added.
				m_UiRoot.SetActive(true);
				//ページ制御 一旦初期化
				switch(GameStateManager.g_gachaFirstState)
				{
				    // Default entry opens the first dass page plus the stored offset, clamped to
				    // the last page. With dass starting at 2, 5 pages and an offset of 9, the
				    // offset becomes 2 and the page becomes 4.
				    case EGACHA_FIRST_STATE.e_NONE:
						m_pageNum = m_pageList[(int)enPageType.enDass];
                        if (m_pageNum + GameStateManager.g_gachaPagenum >= m_pageObj.Count)
                        {
                            GameStateManager.g_gachaPagenum = (m_pageObj.Count - m_pageNum - 1);
                        }
						if(GameStateManager.g_gachaPagenum < 0)
						{
							GameStateManager.g_gachaPagenum = 0;
						}
						m_pageNum += GameStateManager.g_gachaPagenum;
						break;
				    case EGACHA_FIRST_STATE.e_DASS:
						m_pageNum = m_pageList[(int)enPageType.enDass];
                        if (m_pageNum + GameStateManager.g_gachaPagenum >= m_pageObj.Count)
                        {
                            GameStateManager.g_gachaPagenum = (m_pageObj.Count - m_pageNum - 1);
                        }
						if(GameStateManager.g_gachaPagenum < 0)
						{
							GameStateManager.g_gachaPagenum = 0;
						}
						m_pageNum += GameStateManager.g_gachaPagenum;
						break;
					case EGACHA_FIRST_STATE.e_TICKET:
						// If there is no ticket page, this index points at the next type's start
						// or past the end of the list; the range guard below covers the second
						// case.
						m_pageNum = m_pageList[(int)enPageType.enTicket];
						break;
					case EGACHA_FIRST_STATE.e_SPECIAL_TICKET:
						m_pageNum = m_pageList[(int)enPageType.enSpecialTicket];
						// Clamps the requested special page; with 3 special pages and a request of
						// 5 it becomes 2, so the page is the special start plus 2. With no special
						// pages it goes to -1 and is then raised to 0.
						if(GameStateManager.g_gachaPagenum > (m_SpecialTicketPageNum - 1))
						{
							GameStateManager.g_gachaPagenum = (m_SpecialTicketPageNum - 1);
						}
						if(GameStateManager.g_gachaPagenum < 0)
						{
							GameStateManager.g_gachaPagenum = 0;
						}
						m_pageNum += GameStateManager.g_gachaPagenum;
						break;
					case EGACHA_FIRST_STATE.e_JANKEN:
						m_pageNum = m_pageList[(int)enPageType.enJanken];
						break;
				}

				// A guard for cases that point past the list, such as a page type with no pages;
				// it falls back to the first page.
				if( m_pageNum < 0 || m_pageNum >= m_pageObj.Count)
				{
					m_pageNum = 0;
				}

                // Every page is hidden first so that only the chosen page is active.
                for(int i=0;i < m_pageObj.Count;i++)
				{
					m_pageObj[i].SetActive(false);
				}
				if(m_pageObj.Count > 0)
				{
					// With an empty list nothing is shown and m_pageNum stays 0; enWaitPushButton
					// checks for the empty list before it indexes m_pageObj.
					m_pageObj[m_pageNum].SetActive(true);
				}
				// The entry request is consumed here, so a later visit opens the default page.
				GameStateManager.g_gachaFirstState = EGACHA_FIRST_STATE.e_NONE;
				GameStateManager.g_gachaPagenum = 0;

				// With one page or none there is nothing to scroll, so the arrows are hidden.
				if(m_pageObj.Count <= 1)
				{
                    foreach (GameObject obj in m_gachaCursol)
                    {
                        obj.SetActive(false);
                    }
				}
				// Tutorial step 47 plays the dass front tutorial once and advances the stored step
				// to 48 before the announcement flow.
				if(GameStateManager.g_tutorial == (int)eTUTORIAL_STEP.DASSSELECT)
				{
					// The tutorial popup is waited on before the announcement flow starts.
					m_step = enGachaPageStep.enWaitTutorial;
                	TutorialManager.Instance.StartTutorial(eTUTORIAL_STEP.DASSFRONT);
                	GameStateManager.g_tutorial = (int)eTUTORIAL_STEP.DASSFRONT;
				}
				else
				{

					m_step = enGachaPageStep.enCreateAssetAnnounce;
				}
			}
			break;

		case enGachaPageStep.enWaitTutorial:
			{
                // A non-negative m_returnData means the tutorial popup was closed.
                if (0 <=PopUpManager.Instance.m_returnData )
				{
					m_step = enGachaPageStep.enCreateAssetAnnounce;
				}
			}
			break;

		case enGachaPageStep.enWaitAnnounceAPI:
			// Tutorial players skip the announcement list and go straight to input.
			if(GameStateManager.g_tutorial == 0)
			{
                GachaMenu_NW_Manager.GetInst().RequestAnnounceListAPI(0);
                m_step = enGachaPageStep.enWaitAnnounceView;
			}
			else
			{
				m_step = enGachaPageStep.enWaitPushButton;
			}
			break;

        case enGachaPageStep.enWaitAnnounceView:
            if (GachaMenu_NW_Manager.GetInst().IsAccessEnd())
            {
                SAnnounceWebViewInfo[] info = GachaMenu_NW_Manager.GetInst().GetAnnounceInfoList();
                bool noticeFlag = GachaMenu_NW_Manager.GetInst().GetAnnouceNoticed();
                // Announcements are shown one at a time; the next one opens only after the current
                // webview deactivates. When none are left, or they were already noticed, input is
                // accepted.
                if (m_announce.activeSelf == false)
                {
                	//2016/04/07 Asset Before
                    if ((info != null) && (m_announceCount < info.Length) && (noticeFlag == false))
                    {
                        // Activating the webview with the next announcement's link opens it; the
                        // next frame waits for it to deactivate.
                        m_announce.SetActive(true);
                        m_announce.GetComponent<Webview>().m_Url = info[m_announceCount].m_linkPass;
                        m_announceCount++;
                    }
                    else
                    {

                        m_step = enGachaPageStep.enWaitPushButton;
						// The shop button collider, disabled when the asset announcements were
						// built, is enabled here as input begins.
						m_shopBtnCollider.enabled = true;
                    }
                }
            }
            break;

        case enGachaPageStep.enWaitPushButton:
            // The arrows show only on a dass page holding more than one item, or while the janken
            // parent holding more than one is active.
            if (m_pageObj.Count == 0)
            {
                if (m_arrowObject.activeSelf == true)
                {
                    m_arrowObject.SetActive(false);
                }
            }
            else if ( (m_pageObj[m_pageNum].name.IndexOf("DassScrollParent") != -1) &&
                      (1 < m_pageObj[m_pageNum].GetComponent<DassParentManager>().GetLength()))
            {
                if (m_arrowObject.activeSelf == false)
                {
                    m_arrowObject.SetActive(true);
                }
            }
            else if ((m_jankenParentObject.activeSelf == true) &&
                     (1 < m_jankenParentObject.GetComponent<JankenParentManager>().GetLength()))
            {
                if (m_arrowObject.activeSelf == false)
                {
                    m_arrowObject.SetActive(true);
                }
            }
            else
            {
                if (m_arrowObject.activeSelf == true)
                {
                    m_arrowObject.SetActive(false);
                }
            }

            // The press tests form an else-if chain in a fixed priority (gacha, return, ticket,
            // special ticket, left, right, long tap), so at most one press is acted on per frame.
            if (m_pushedGachaButton != enGachaType.enNone)
            {
                m_choicedGachaButton = m_pushedGachaButton;
                // The popup is created first and every branch below then sets its label and, for
                // errors, its button type.
                PopUpManager.Instance.Create(PopupConst.PopUpType.ONE_BUTTON, PopupConst.NONE_RETURN, false);
                // The default cost of 5 is used when no matching entry is found. Only currency ids
                // 1 and 60 set the cost, and id 60 with no secondary currency counts as cluster
                // cost paid from g_PayStoneNum.
                int nJankenUseStone = 5;
                int nHaveCurrency = 0;
                bool bIsSingleDass = false;
                bool bIsJurenDass = false;
                bool bIsClusterDass = false;
                if (this.m_choicedGachaButton == enGachaType.enJanken)
                {
                    for (int i = 0; i < GachaMenu_NW_Manager.GetInst().GetJankenPageInfo().Length; i++)
                    {
                        if (GachaMenu_NW_Manager.GetInst().GetJankenPageInfo()[i].m_jankenType == GameStateManager.g_sendJankenId)
                        {
                            nJankenUseStone = GachaMenu_NW_Manager.GetInst().GetJankenPageInfo()[i].m_useStone;
                            break;
                        }
                    }
                }
                else if (this.m_choicedGachaButton == enGachaType.enDass)
                {
                    for (int j = 0; j < GachaMenu_NW_Manager.GetInst().GetDassPageInfoList().Count; j++)
                    {
                        if (GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[j].m_dassId == GameStateManager.g_sendDassId)
                        {
                            stGachaPageInfo nowGacha = GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[j];
                            bIsSingleDass = true;
                            foreach (stDassCostData costData in nowGacha.m_dassCost)
                            {
                                // If more than one cost entry matches, the last one wins, because
                                // the loop does not stop at the first match.
                                if(costData.m_primaryCurrencyId == 1 || costData.m_primaryCurrencyId == 60)
                                {
                                    nJankenUseStone = costData.m_useStone;
                                    bIsClusterDass = (costData.m_primaryCurrencyId == 60 && costData.m_secondaryCurrencyId == 0);
                                }
                            }
                            break;
                        }
                    }
                }
                else if (this.m_choicedGachaButton == enGachaType.en10RenDass)
                {
                    // The held count of the ticket cost's primary currency is read here only to
                    // fill the ticket ten-pull label.
                    stDassCostData cost = GachaMenu_NW_Manager.GetInst().GetCostWithTicket(GameStateManager.g_sendDassId);
                    nHaveCurrency = GachaMenu_NW_Manager.GetInst().GetHaveCurrencyNum(cost.m_primaryCurrencyId);
                    
                    for (int j = 0; j < GachaMenu_NW_Manager.GetInst().GetDassPageInfoList().Count; j++)
                    {
                        if (GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[j].m_dassId == GameStateManager.g_sendDassId)
                        {
                            bIsSingleDass = true;
                            stGachaPageInfo tempInf = GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[j];
                            // dassType 1 or 2 marks the ten-pull as Juren, which gets its own
                            // label and, at yes, skips the stone check.
                            if (tempInf.dassType == 1 || tempInf.dassType == 2)
                            {
                                bIsJurenDass = true;
                            }

                            stGachaPageInfo nowGacha = GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[j];
                            foreach (stDassCostData costData in nowGacha.m_dassCost)
                            {
                                if (costData.m_primaryCurrencyId == 1 || costData.m_primaryCurrencyId == 60)
                                {
                                    // A ten-pull takes m_continueUseStone instead of m_useStone.
                                    nJankenUseStone = costData.m_continueUseStone;
                                    bIsClusterDass = (costData.m_primaryCurrencyId == 60 && costData.m_secondaryCurrencyId == 0);
                                }
                            }
                            break;
                        }
                    }
                }
                if (this.m_choicedGachaButton == enGachaType.enJanken)
                {
                    // A disabled janken shows an error popup with an OK button, and no cost is
                    // shown.
                    if (GachaMenu_NW_Manager.GetInst().IsJankenEnable() == false)
                    {
                        PopUpManager.Instance.ChangeLabel(SystemGlobalText.Instance.GetText(0, 476));
                        PopUpManager.Instance.ChangeButtonType(PopupConst.ButtonType.OK);
                        m_step = enGachaPageStep.enWaitJankenErrPopup;
                    }
                    else
                    {
                        // The label is the base text filled with the stones held and the cost,
                        // followed by either an after-balance text or a shortage text. With 30
                        // stones and a cost of 5, the after-balance part is filled with 30 and 25.
                        string pLabel = string.Format(SystemGlobalText.Instance.GetText(0, 274), GameStateManager.g_stoneNum, nJankenUseStone);
                        if (GameStateManager.g_stoneNum >= nJankenUseStone)
                        {
                            pLabel += string.Format(SystemGlobalText.Instance.GetText(0, 276), GameStateManager.g_stoneNum, GameStateManager.g_stoneNum - nJankenUseStone);
                        }
                        else
                        {
                            pLabel += SystemGlobalText.Instance.GetText(0, 277);
                        }
                        PopUpManager.Instance.ChangeLabel(pLabel);
                        m_step = enGachaPageStep.enWaitGachaYasNo;
                    }
                }
                else if (GachaMenu_NW_Manager.GetInst().IsGachaEnable() == false)
                {
                    PopUpManager.Instance.ChangeLabel(SystemGlobalText.Instance.GetText(0, 476));
                    PopUpManager.Instance.ChangeButtonType(PopupConst.ButtonType.OK);
                    m_step = enGachaPageStep.enWaitJankenErrPopup;
                }
                else
                {
                    string pLabel = string.Empty;
                    // The Juren label has no currency numbers.
                    if (bIsJurenDass)
                    {
                        pLabel = SystemGlobalText.Instance.GetText(0, 622);
                    }
                    else if (m_choicedGachaButton == enGachaType.en10RenDass && GameStateManager.g_nJurenUseTicketCost > 0)
                    {
                        pLabel = string.Format(SystemGlobalText.Instance.GetText(0, 649),
                            GameStateManager.g_nJurenUseTicketCost, nHaveCurrency, nHaveCurrency, nHaveCurrency - GameStateManager.g_nJurenUseTicketCost);
                        PopUpManager.Instance.ChangeLabel(pLabel);
                        m_step = enGachaPageStep.enWaitGachaYasNo;
                    }
                    else if (bIsClusterDass)
                    {
                        // The cluster label uses the paid stone balance g_PayStoneNum instead of
                        // g_stoneNum.
                        pLabel = string.Format(SystemGlobalText.Instance.GetText(0, 642), GameStateManager.g_PayStoneNum, nJankenUseStone, GameStateManager.g_PayStoneNum - nJankenUseStone);
                        if (GameStateManager.g_PayStoneNum >= nJankenUseStone)
                        {
                            pLabel += string.Format(SystemGlobalText.Instance.GetText(0, 643), GameStateManager.g_PayStoneNum, GameStateManager.g_PayStoneNum - nJankenUseStone);
                        }
                        else
                        {
                            pLabel += SystemGlobalText.Instance.GetText(0, 277);
                        }
                    }
                    else
                    {
                        pLabel = string.Format(SystemGlobalText.Instance.GetText(0, 275), GameStateManager.g_stoneNum, nJankenUseStone, GameStateManager.g_stoneNum - nJankenUseStone);
                        if (GameStateManager.g_stoneNum >= nJankenUseStone)
                        {
                            pLabel += string.Format(SystemGlobalText.Instance.GetText(0, 276), GameStateManager.g_stoneNum, GameStateManager.g_stoneNum - nJankenUseStone);
                        }
                        else
                        {
                            pLabel += SystemGlobalText.Instance.GetText(0, 277);
                        }
                    }

                    PopUpManager.Instance.ChangeLabel(pLabel);
                    m_step = enGachaPageStep.enWaitGachaYasNo;
                }
            }
            else if (m_pushreturn == true)
			{
				// A return press while waiting for input leaves for the home menu.
				ChangeScene("HomeMenu");
			}
			else if(m_pushTicketButton != null)
			{
				stTicketItemInfo info = m_pushTicketButton.GetComponent<TicketKoukanItem>().GetParam();
                // Holding exactly the needed number is enough; needing 3 tickets while holding 3
                // opens the confirm window.
                if( info.m_ticketNum <= GameStateManager.g_ticketNum )
                {
				    m_ticketConfirmWindow.SetActive(true);
    		        m_ticketConfirmWindow.GetComponent<TicketKoukanConfirmWindow>().SetTicketInfo(info);
				    m_step = enGachaPageStep.enWaitTicketConfirm;
                }
                else
                {
                    PopUpManager.Instance.Create(PopupConst.PopUpType.ONE_BUTTON, PopupConst.NONE_RETURN, false);
                    PopUpManager.Instance.ChangeLabel(SystemGlobalText.Instance.GetText(0, 321));
                    PopUpManager.Instance.ChangeButtonType(PopupConst.ButtonType.OK);
                    m_step = enGachaPageStep.enWaitTicketPopUp;
                }
			}
			else if(m_pushSpecialTicketButton != null)
			{
				stTicketItemInfo info = m_pushSpecialTicketButton.GetComponent<SpecialTicketKoukanItem>().GetParam();
                // The special ticket balance is read from the page currently shown, so this
                // assumes that page is a special ticket page.
                if( info.m_ticketNum <= m_pageObj[m_pageNum].GetComponent<SpecialTicketPage>().m_specialTicketNum)
                {
				    m_ticketConfirmWindow.SetActive(true);
    		        m_ticketConfirmWindow.GetComponent<TicketKoukanConfirmWindow>().SetTicketInfo(info);
				    m_step = enGachaPageStep.enWaitTicketConfirm;
                }
                else
                {
                    PopUpManager.Instance.Create(PopupConst.PopUpType.ONE_BUTTON, PopupConst.NONE_RETURN, false);
                    PopUpManager.Instance.ChangeLabel(SystemGlobalText.Instance.GetText(0, 323));
                    PopUpManager.Instance.ChangeButtonType(PopupConst.ButtonType.OK);
                    m_step = enGachaPageStep.enWaitTicketPopUp;
                }
		    }
            else if (m_pushLeft == true)
            {
                //古いやつ
                m_prevPage = m_pageObj[m_pageNum];
                // Moving left plays the out animation on the old page and the reversed in
                // animation on the new one; moving right mirrors this. Both wrap around the list
                // ends.
                m_pageAnim[m_pageNum].GetComponent<AnimationController>().PlayOutAnimation();
                // Moving left from page 0 of 4 wraps round to page 3.
                m_pageNum--;
                if (m_pageNum < 0)
                {
                    m_pageNum = m_pageObj.Count - 1;
                }
                
                //新しいやつ
                m_pageObj[m_pageNum].SetActive(true);
                m_pageAnim[m_pageNum].GetComponent<AnimationController>().ReversePlayInAnimation();
		        
                m_step = enGachaPageStep.enWaitAnimation;
            }
            else if (m_pushRight == true)
            {
                //古いやつ
                m_prevPage = m_pageObj[m_pageNum];
                m_pageAnim[m_pageNum].GetComponent<AnimationController>().PlayInAnimation();
                // Moving right from the last page, index 4 of 5, wraps round to page 0.
                m_pageNum++;
                if (m_pageNum >= m_pageObj.Count)
                {
                    m_pageNum = 0;
                }
                //新しいやつ
                m_pageObj[m_pageNum].SetActive(true);
                m_pageAnim[m_pageNum].GetComponent<AnimationController>().ReversePlayOutAnimation();
                m_step = enGachaPageStep.enWaitAnimation;
            }
			else if(m_choiceCharaObj != null)
			{
				// A long tap opens the detail view for the item's unit without starting an
				// exchange.
				stTicketItemInfo info = m_choiceCharaObj.GetComponent<SpecialTicketKoukanItem>().GetParam();
				m_CharaDeteil.SetActive(true);
				m_CharaDeteil.GetComponent<CharacterDeteilWindow>().CreateCharaDeteil(info.m_unitParam);
				m_UiRoot.SetActive(false);

				m_step = enGachaPageStep.enWaitSpecialTicketCharaDetail;
			}
            break;

		case enGachaPageStep.enWaitSpecialTicketCharaDetail:
			if(m_pushreturn == true)
			{
				m_CharaDeteil.SetActive(false);
				m_UiRoot.SetActive(true);
				m_step = enGachaPageStep.enWaitPushButton;
				// The model data loaded for the detail view is unloaded once the view closes.
				AssetBundleCtrl.sInstance.UnloadModelData();
			}
            break;

        case enGachaPageStep.enWaitAnimation:
            // Only the new page's animation is waited on; the old page is deactivated after it
            // ends.
            if (m_pageAnim[m_pageNum].GetComponent<AnimationController>().IsAnimationEnd())
            {
				bool tutorialFlag = false;
                // The ticket tutorial runs only the first time the ticket page is reached, tracked
                // by a PlayerPrefs key.
                if (m_pageObj[m_pageNum] == m_ticketParentObject)
                {
                    if (PlayerPrefs.HasKey("TICKET") == false)
                    {
                        PlayerPrefs.SetInt("TICKET", 1);
                        tutorialFlag = true;
                    }
                }
                
                // The old page stays active until the transition finishes so its animation stays
                // visible.
                m_prevPage.SetActive(false);
				if(tutorialFlag)
				{
                	TutorialManager.Instance.StartTutorial(eTUTORIAL_STEP.TICKET);
					m_step = enGachaPageStep.enWaitTicketTutorial;
				}
				else
				{
	                m_step = enGachaPageStep.enWaitPushButton;
				}
            }
            break;
		case enGachaPageStep.enWaitTicketTutorial:
			{
                if (0 <=PopUpManager.Instance.m_returnData )
				{
					m_step = enGachaPageStep.enWaitPushButton;
				}
			}
			break;
	    case enGachaPageStep.enWaitThisManager:
            if (m_pushreturn == true)
	        {
	            m_step = enGachaPageStep.enWaitPushButton;
	        }
	        break;
        //ガチャ購入処理 
        case enGachaPageStep.enWaitGachaYasNo:
            // The cost is worked out again because the confirm popup can be reached from either
            // the button step or the return from the shop.
            if (PopUpManager.Instance.m_returnData == 1)
            {
				// Set as soon as yes is pressed, before the balance is checked.
				TutorialProcess.Instance.step = TutorialProcess.LiveSelect.eDASS_SELECT;

                int eGachaNeedStone = 5;
                bool bIsSingleDass = false;
                bool bIsJurenDass = false;
                bool bIsClusterDass = false;
				
				if (this.m_choicedGachaButton == enGachaType.enJanken)
				{
                    for (int i = 0; i < GachaMenu_NW_Manager.GetInst().GetJankenPageInfo().Length; i++)
                    {
                        if (GachaMenu_NW_Manager.GetInst().GetJankenPageInfo()[i].m_jankenType == GameStateManager.g_sendJankenId)
                        {
                            eGachaNeedStone = GachaMenu_NW_Manager.GetInst().GetJankenPageInfo()[i].m_useStone;
                            break;
                        }
                    }
                }
                else if (this.m_choicedGachaButton == enGachaType.enDass)
                {
                    for (int i = 0; i < GachaMenu_NW_Manager.GetInst().GetDassPageInfoList().Count; i++)
                    {
                        if (GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[i].m_dassId == GameStateManager.g_sendDassId)
                        {
                            stGachaPageInfo nowGacha = GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[i];
                            bIsSingleDass = true;
                            foreach (stDassCostData costData in nowGacha.m_dassCost)
                            {
                                if(costData.m_primaryCurrencyId == 1 || costData.m_primaryCurrencyId == 60)
                                {
                                    eGachaNeedStone = costData.m_useStone;
									if( costData.m_primaryCurrencyId == 60 && costData.m_secondaryCurrencyId == 0 )
									{
	                                    bIsClusterDass = true;
									}
                                }
                            }
                            break;
                        }
                    }
                }
                else if (this.m_choicedGachaButton == enGachaType.en10RenDass)
                {
                    for (int i = 0; i < GachaMenu_NW_Manager.GetInst().GetDassPageInfoList().Count; i++)
                    {
                        if (GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[i].m_dassId == GameStateManager.g_sendDassId)
                        {
                            stGachaPageInfo tempInf = GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[i];
                            if (tempInf.dassType == 1 || tempInf.dassType == 2)
                            {
                                bIsJurenDass = true;
                            }

                            stGachaPageInfo nowGacha = GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[i];
                            bIsSingleDass = true;
                            foreach (stDassCostData costData in nowGacha.m_dassCost)
                            {
                                if (costData.m_primaryCurrencyId == 1 || costData.m_primaryCurrencyId == 60)
                                {
                                    eGachaNeedStone = costData.m_continueUseStone;
                                    if (costData.m_primaryCurrencyId == 60 && costData.m_secondaryCurrencyId == 0)
									{
	                                    bIsClusterDass = true;
									}
                                }
                            }
                            break;
                        }
                    }
                }
				
				// A ten-pull using tickets skips the stone check, since its balance was already
				// shown in the confirm label.
				if(this.m_choicedGachaButton == enGachaType.en10RenDass && GameStateManager.g_nJurenUseTicketCost > 0)
				{
					// The page to return to is recorded from the dass id before the scene changes.
					SetReturnPageNumber(GameStateManager.g_sendDassId);
				    GameStateManager.g_isJuren = true;
					OutScene("Dass");
				}
                else if (bIsClusterDass == false && GameStateManager.g_stoneNum >= eGachaNeedStone ||
                         bIsClusterDass == true && GameStateManager.g_PayStoneNum >= eGachaNeedStone ||
                         bIsJurenDass == true)
                {
                    // The janken path leaves g_isJuren as it was and records no return page.
                    if (this.m_choicedGachaButton == enGachaType.enJanken)
                    {
                        OutScene("janken");
                    }
                    else if (this.m_choicedGachaButton == enGachaType.enDass)
                    {
						SetReturnPageNumber(GameStateManager.g_sendDassId);
					    GameStateManager.g_isJuren = false;
                        OutScene("Dass");
                    }
                    else if (this.m_choicedGachaButton == enGachaType.en10RenDass)
                    {
						SetReturnPageNumber(GameStateManager.g_sendDassId);
					    GameStateManager.g_isJuren = true;
                        OutScene("Dass");
                    }
                }
                else
                {
                    // Short on currency: offer the shop.
                    PopUpManager.Instance.Create(PopupConst.PopUpType.ONE_BUTTON, PopupConst.NONE_RETURN, false);
                    PopUpManager.Instance.ChangeLabel( SystemGlobalText.Instance.GetText(0, 278));
                    m_step = enGachaPageStep.enWaitKakinYasNo;
                }
            }
            else if (PopUpManager.Instance.m_returnData == 0)
            {
                m_step = enGachaPageStep.enWaitPushButton;
			    // A cancel clears the ticket ten-pull cost, so a later confirm does not treat a
			    // stone pull as a ticket pull.
			    GameStateManager.g_nJurenUseTicketCost = 0;
            }
            break;

        case enGachaPageStep.enWaitKakinYasNo:
            if (PopUpManager.Instance.m_returnData == 1)
            {
                //ショッピング開始
                m_shopObjectInstance = (GameObject)Instantiate(m_shopPref);
                m_step = enGachaPageStep.enWaitShopping;
            }
            else if (PopUpManager.Instance.m_returnData == 0)
            {
                m_step = enGachaPageStep.enWaitPushButton;
            }
            break;

        case enGachaPageStep.enWaitShopping:
            //マンタは正常に終了したか 
            if (this.m_shopObjectInstance != null && this.m_shopObjectInstance.activeSelf == false)
            {
                // The step is set back to the yes-no wait, so pressing yes again runs the full
                // cost lookup and balance check with the balance after shopping.
                Destroy(this.m_shopObjectInstance);
                this.m_shopObjectInstance = null;
                m_step = enGachaPageStep.enWaitGachaYasNo;


				PopUpManager.Instance.Create(PopupConst.PopUpType.ONE_BUTTON, PopupConst.NONE_RETURN, false);
                int eGachaNeedStone = 5;
                bool bIsSingleDass = false;
                // This rebuild has no Juren or ticket-pull label; it shows the janken, paid stone
                // or stone label only.
                bool bIsClusterDass = false;
				if (this.m_choicedGachaButton == enGachaType.enJanken)
				{
                    for (int i = 0; i < GachaMenu_NW_Manager.GetInst().GetJankenPageInfo().Length; i++)
                    {
                        if (GachaMenu_NW_Manager.GetInst().GetJankenPageInfo()[i].m_jankenType == GameStateManager.g_sendJankenId)
                        {
                            eGachaNeedStone = GachaMenu_NW_Manager.GetInst().GetJankenPageInfo()[i].m_useStone;
                            break;
                        }
                    }
                }
                else if (this.m_choicedGachaButton == enGachaType.enDass)
                {
                    for (int i = 0; i < GachaMenu_NW_Manager.GetInst().GetDassPageInfoList().Count; i++)
                    {
                        if (GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[i].m_dassId == GameStateManager.g_sendDassId)
                        {
                            stGachaPageInfo nowGacha = GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[i];
                            bIsSingleDass = true;
                            foreach (stDassCostData costData in nowGacha.m_dassCost)
                            {
                                if(costData.m_primaryCurrencyId == 1 || costData.m_primaryCurrencyId == 60)
                                {
                                    eGachaNeedStone = costData.m_useStone;
									if( costData.m_primaryCurrencyId == 60 && costData.m_secondaryCurrencyId == 0 )
									{
	                                    bIsClusterDass = true;
									}
                                }
                            }
                            break;
                        }
                    }
                }
                else if (this.m_choicedGachaButton == enGachaType.en10RenDass)
                {
                    for (int i = 0; i < GachaMenu_NW_Manager.GetInst().GetDassPageInfoList().Count; i++)
                    {
                        if (GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[i].m_dassId == GameStateManager.g_sendDassId)
                        {
                            stGachaPageInfo nowGacha = GachaMenu_NW_Manager.GetInst().GetDassPageInfoList()[i];

                            bIsSingleDass = true;
                            foreach (stDassCostData costData in nowGacha.m_dassCost)
                            {
                                if (costData.m_primaryCurrencyId == 1 || costData.m_primaryCurrencyId == 60)
                                {
                                    eGachaNeedStone = costData.m_continueUseStone;
                                    if (costData.m_primaryCurrencyId == 60 && costData.m_secondaryCurrencyId == 0)
									{
	                                    bIsClusterDass = true;
									}
                                }
                            }
                            break;
                        }
                    }
                }
				if (this.m_choicedGachaButton == enGachaType.enJanken)
				{
	                string pLabel = string.Format(SystemGlobalText.Instance.GetText(0, 274), GameStateManager.g_stoneNum, eGachaNeedStone);
	                if (GameStateManager.g_stoneNum >= eGachaNeedStone)
	                {
	                    pLabel += string.Format(SystemGlobalText.Instance.GetText(0, 276), GameStateManager.g_stoneNum, GameStateManager.g_stoneNum - eGachaNeedStone);
	                }
	                else
	                {
	                    pLabel += SystemGlobalText.Instance.GetText(0, 277);
	                }
	                PopUpManager.Instance.ChangeLabel(pLabel);
				}
				else if (bIsClusterDass)
                {
                    string pLabel = string.Format(SystemGlobalText.Instance.GetText(0, 642), GameStateManager.g_PayStoneNum, eGachaNeedStone, GameStateManager.g_PayStoneNum - eGachaNeedStone);
                    if (GameStateManager.g_PayStoneNum >= eGachaNeedStone)
                    {
                        pLabel += string.Format(SystemGlobalText.Instance.GetText(0, 643), GameStateManager.g_PayStoneNum, GameStateManager.g_PayStoneNum - eGachaNeedStone);
                    }
                    else
                    {
                        pLabel += SystemGlobalText.Instance.GetText(0, 277);
                    }
                    PopUpManager.Instance.ChangeLabel(pLabel);
                }
                else
                {
                    string pLabel = string.Format(SystemGlobalText.Instance.GetText(0, 275), GameStateManager.g_stoneNum, eGachaNeedStone, GameStateManager.g_stoneNum - eGachaNeedStone);
                    if (GameStateManager.g_stoneNum >= eGachaNeedStone)
                    {
                        pLabel += string.Format(SystemGlobalText.Instance.GetText(0, 276), GameStateManager.g_stoneNum, GameStateManager.g_stoneNum - eGachaNeedStone);
                    }
                    else
                    {
                        pLabel += SystemGlobalText.Instance.GetText(0, 277);
                    }
                    PopUpManager.Instance.ChangeLabel(pLabel);
                }
            }
            break;


        case enGachaPageStep.enWaitJankenErrPopup:
            // Any answer other than NONE_RETURN closes the popup and returns to input.
            if (PopUpManager.Instance.m_returnData != PopupConst.NONE_RETURN)
            {
                m_step = enGachaPageStep.enWaitPushButton;
            }
            break;

        case enGachaPageStep.enWaitTicketErrPopup:
            if (PopUpManager.Instance.m_returnData != PopupConst.NONE_RETURN)
            {
                m_step = enGachaPageStep.enWaitPushButton;
            }
            break;

        //チケット交換やら----------------------------------------------------
        case enGachaPageStep.enWaitTicketConfirm:
                // The window reports its answer by deactivating itself; any result other than yes
                // or no leaves the step back in input without a request.
                if (m_ticketConfirmWindow.activeSelf == false)
                {
                    enTicketKoukanConfYesNo eResult = m_ticketConfirmWindow.GetComponent<TicketKoukanConfirmWindow>().GetResult();
                    if (eResult == enTicketKoukanConfYesNo.enYes)
                    {
                        m_step = enGachaPageStep.enWaitTicketKoukanAPI;
                        // m_currencyID is set only by PushSpecialTicketKoukan and is sent for both
                        // ticket types.
                        GachaMenu_NW_Manager.GetInst().RequestExchangeTicketAPI(m_ticketConfirmWindow.GetComponent<TicketKoukanConfirmWindow>().GetInfo().m_id, m_ticketType, (int)GameStateManager.g_selectedGroup, m_currencyID);
                    }
                    else if (eResult == enTicketKoukanConfYesNo.enNo)
                    {
                        m_step = enGachaPageStep.enWaitPushButton;
                    }
                }
            break;
        case enGachaPageStep.enWaitTicketKoukanAPI:
            if(GachaMenu_NW_Manager.GetInst().IsAccessEnd())
            {
                // A join result of 0 means the exchange failed, shown as not enough tickets for
                // that ticket type.
                if (GachaMenu_NW_Manager.GetInst().GetTicketJoinResult(m_ticketType) == EJoinMemberResult.eJoinFailed)
                {
                    PopUpManager.Instance.Create(PopupConst.PopUpType.ONE_BUTTON, PopupConst.NONE_RETURN, false);
					if(m_ticketType == ETicketType.eSPECIAL)
					{
                    	PopUpManager.Instance.ChangeLabel(SystemGlobalText.Instance.GetText(0, 323));
					}
					else
					{
                    	PopUpManager.Instance.ChangeLabel(SystemGlobalText.Instance.GetText(0, 321));
					}
                    PopUpManager.Instance.ChangeButtonType(PopupConst.ButtonType.OK);
                    m_step = enGachaPageStep.enWaitTicketPopUp;
                }
                else
                {
                    stTicketItemInfo info = m_ticketConfirmWindow.GetComponent<TicketKoukanConfirmWindow>().GetInfo();
                    // A newly obtained character gets the get direction with the common UI hidden;
                    // otherwise the detail window opens with the UI root hidden.
                    if( GachaMenu_NW_Manager.GetInst().GetTicketIsNew(m_ticketType) )
                    {
                        m_getDirection.StartDirection(info.m_unitParam, GachaMenu_NW_Manager.GetInst().GetTicketNewCharacterInfo(m_ticketType));
						m_commonObj.SetActive(false);
                        m_step = enGachaPageStep.enWaitTicketKoukanDirection;
                    }

					else
					{
						m_CharaDeteil.SetActive(true);
						m_CharaDeteil.GetComponent<CharacterDeteilWindow>().CreateCharaDeteil(info.m_unitParam);
						m_UiRoot.SetActive(false);
						m_step = enGachaPageStep.enWaitTicketKoukanDeteil;
					}
					if(m_ticketType == ETicketType.eSPECIAL)
					{
						// Special ticket balances after the exchange are pushed to every special
						// ticket page, since the pages each show their own balance.
						int[] nums = GachaMenu_NW_Manager.GetInst().GetSpecialTicketNumsAfter();
						// Updates the balance on every special ticket page; nums must have at
						// least m_SpecialTicketPageNum entries.
						for(int ct = 0; ct < m_SpecialTicketPageNum; ++ct)
						{
							m_SpecialTicketPage[ct].GetComponent<SpecialTicketPage>().SetSpecialTicketNum(nums[ct]);
						}
					}
				}
			}
		
		break;
		case enGachaPageStep.enWaitTicketKoukanDeteil:
			if(m_pushreturn == true)
			{
				m_CharaDeteil.SetActive(false);
				m_UiRoot.SetActive(true);
				// An eJoinMail result shows a notice popup after the detail window closes; the
				// same check follows the get direction.
				if(GachaMenu_NW_Manager.GetInst().GetTicketJoinResult(m_ticketType) == EJoinMemberResult.eJoinMail)
				{
                    PopUpManager.Instance.Create(PopupConst.PopUpType.ONE_BUTTON, PopupConst.NONE_RETURN, false);
                    PopUpManager.Instance.ChangeLabel(SystemGlobalText.Instance.GetText(0, 344));
                    PopUpManager.Instance.ChangeButtonType(PopupConst.ButtonType.OK);
                    m_step = enGachaPageStep.enWaitTicketPopUp;
				}
				else
				{
					m_step = enGachaPageStep.enWaitPushButton;
				}
				AssetBundleCtrl.sInstance.UnloadModelData();
			}
			break;
		case enGachaPageStep.enWaitTicketKoukanDirection:
			if( m_getDirection.IsEnd() == true )
			{
				m_commonObj.SetActive(true);
				// The common UI comes back before any notice popup is shown.
				if(GachaMenu_NW_Manager.GetInst().GetTicketJoinResult(m_ticketType) == EJoinMemberResult.eJoinMail)
				{
                    PopUpManager.Instance.Create(PopupConst.PopUpType.ONE_BUTTON, PopupConst.NONE_RETURN, false);
                    PopUpManager.Instance.ChangeLabel(SystemGlobalText.Instance.GetText(0, 344));
                    PopUpManager.Instance.ChangeButtonType(PopupConst.ButtonType.OK);
                    m_step = enGachaPageStep.enWaitTicketPopUp;
				}
				else
				{
					m_step = enGachaPageStep.enWaitPushButton;
				}
				AssetBundleCtrl.sInstance.UnloadModelData();
			}
			break;
        case enGachaPageStep.enWaitTicketPopUp:
            if (PopUpManager.Instance.m_returnData != PopupConst.NONE_RETURN)
            {
                m_step = enGachaPageStep.enWaitPushButton;
            }
            break;
        //-------------------------
        case enGachaPageStep.enWaitOutAnimation:
            // Starts true, and any active object whose animation has not ended turns it false for
            // this frame.
            bool bVfl = true;
			// Only active objects are waited on; inactive ones never finish their animation.
			foreach (GameObject obj in m_outAnimObjects)
            {
				if(obj.activeInHierarchy)
				{
	                if (obj.GetComponent<AnimationController>().IsAnimationEnd() == false)
	                {
	                    bVfl = false;
	                    break;
	                }
				}
            }
            if (bVfl == true)
            {
                // The scene is loaded only in the frame when every active out-animation object has
                // ended.
                GameStateManager.LoadLevel(m_nextSceneName, false);
            }
            break;

		case enGachaPageStep.enWaitWebview:
			// The banner webview reports that it is done by deactivating itself; it is then
			// destroyed, so the next tap creates a new one.
			if(m_webView.activeSelf == false)
			{
				m_step = enGachaPageStep.enWaitPushButton;
				Destroy(m_webView);
				m_webView = null;
			}
			break;

		case enGachaPageStep.enGroupSelect:
			// Both steps are checked each frame, so the reload starts when the group change
			// manager is waiting on the scene, and the screen ends the change when it reports
			// eEND.
			if(m_groupChangeManager.GetComponent<GroupChangeManager>().GetStep() == GROUP_CHANGE_STEP.eRES_SCENE_WAIT )
			{
				ReloadGachaList();
			}
			if(m_groupChangeManager.GetComponent<GroupChangeManager>().GetStep() == GROUP_CHANGE_STEP.eEND )
			{
				EndGroupChange();
			}
			break;

        case enGachaPageStep.enChangeGroup:
            // The old group's pages are taken down before the list is rebuilt for the new group:
            // the ones made for it are destroyed, the janken and ticket pages are filled again.
            for (int i = 0; i < m_pageObj.Count; i++)
            {
                m_pageObj[i].SetActive(false);
                // The janken and ticket parents are reused across loads, so they are only hidden;
                // all other pages were made by the load chain and are destroyed.
                if ((m_pageObj[i] != m_jankenParentObject) && (m_pageObj[i] != m_ticketParentObject))
                {
                    m_outAnimObjects.Remove(m_pageAnim[i]);
                    Destroy(m_pageObj[i]);
                }
            }
            m_pageObj.Clear();
            m_pageAnim.Clear();
            // Clears the dass template object and the janken parent so that the next load adds
            // items to empty containers.
            m_dassParentObject.GetComponent<DassParentManager>().DassDeleter();
            m_jankenParentObject.GetComponent<JankenParentManager>().JankenDeleter();
// ページの色
            string[] color = { "akb_", "ske_", "nmb_", "hkt_"};
            int id = 0;
            switch (GameStateManager.g_selectedGroup)
            {
            case SELECTED_GROUP.SELECTED_GROUP_AKB:
                id = 0;
                break;
            case SELECTED_GROUP.SELECTED_GROUP_SKE:
                id = 1;
                break;
            case SELECTED_GROUP.SELECTED_GROUP_NMB:
                id = 2;
                break;
            case SELECTED_GROUP.SELECTED_GROUP_HKT:
                id = 3;
                break;
            
            }
            
            m_windowObj[0].spriteName = color[id] + "dasstop_win_top";
            m_windowObj[1].spriteName = color[id] + "dasstop_win_bottom";

            // Restarts the full load chain for the new group.
            m_step = enGachaPageStep.enGetGroupChangeNW;
			// The wipe animation is played for the new group as the reload begins.
			m_groupChangeManager.GetComponent<GroupChangeManager>().OutWipeAnim(GameStateManager.g_selectedGroup ,false);
            break;

//2016/04/07 Asset Before
		case enGachaPageStep.enCreateAssetAnnounce:
			// The URL list is read before the flag check, but only the branch where the flag is
			// false uses it.
			string[] list = GachaMenu_NW_Manager.GetInst().GetAnnounceURL();

			// When the flag is set the asset announcement is skipped.
			if( GachaMenu_NW_Manager.GetInst().GetAnnounceFlag() == true)
			{
				m_assetAnnounce.SetActive( false );
                m_step = enGachaPageStep.enWaitAnnounceAPI;
			}
			else if( ( m_assetAnnounce != null )&& ( m_assetAnnounce.activeSelf == false ) )
			{
				if( (list != null ) && (list.Length > 0) )
				{
					m_shopBtnCollider.enabled = false;
					m_commonObj.GetComponent<Common>().SetManagerObject(this.gameObject);
					// A popup background is put up behind the announcement pages.
					PopUpManager.Instance.CreatePopUpBG();
					m_assetAnnounceLeftBtn.SetActive( false );
					m_assetAnnounceRightBtn.SetActive( false );

					// One object is made per URL, all inactive, so that only the page picked by
					// the arrows is visible.
					m_assetAnnounceObj = new GameObject[list.Length];
					for(int i = 0;i < list.Length;i++)
					{
						GameObject obj;
						obj = Instantiate(m_assetAnnouncePrefab, Vector3.zero, Quaternion.identity) as GameObject;
						obj.transform.parent = m_assetAnnounceCreatePos.transform;
						obj.transform.localScale = Vector3.one;
						obj.transform.localPosition = Vector3.zero;
						obj.GetComponent<AssetInfomation>().SetAnnounce(list[i]);
						obj.SetActive(false);
						m_assetAnnounceObj[i] = obj;
					}
					// Arrows are shown only when there are at least two announcement pages to move
					// between.
					if(list.Length >= 2)
					{
						m_assetAnnounceLeftBtn.SetActive( true );
						m_assetAnnounceRightBtn.SetActive( true );
					}
					// The first announcement page is shown; the rest are revealed by the arrow
					// handlers.
					m_assetAnnounceObj[0].SetActive(true);
					m_assetAnnounce.SetActive(true);
		        	m_step = enGachaPageStep.enWaitAssetAnnounce;
				}
				else
				{
					m_assetAnnounce.SetActive( false );
                	m_step = enGachaPageStep.enWaitAnnounceAPI;
				}
			}
			break;

		case enGachaPageStep.enWaitAssetAnimationAnnounce:
			// Returns to the announcement wait step once the current announcement page's animation
			// ends.
			if(m_assetAnnounceObj[m_assetAnnouncePage].GetComponent<AnimationController>().IsAnimationEnd())
			{
				m_step = enGachaPageStep.enWaitAssetAnnounce;
			}
			break;
        }
    }

    /// <summary>
    /// Builds the first page of the ticket list. At most 20 item objects exist and are reused by
    /// SetTicketItemInfo when the page changes.
    /// </summary>
    public void CreateTicketItem()
    {
        // チケット交換のメインページを生成
        stTicketItemInfo[] ticketInfo = GachaMenu_NW_Manager.GetInst().GetTicketItemList((int)GameStateManager.g_selectedGroup);

        
        // Recorded before the ticket page is added, so with an empty list this index is where the
        // special ticket pages begin.
        m_pageList[(int)enPageType.enTicket] = m_pageObj.Count;
        
        if (ticketInfo.Length > 0)
        {
            m_pageObj.Add(m_ticketParentObject);
            m_pageAnim.Add(m_ticketAnim);
			if(m_outAnimObjects.Contains(m_ticketAnim)==false)
			{
				m_outAnimObjects.Add(m_ticketAnim);
			}
        }

        // サブページの最大数を取得
        m_ticketListPageMax = (int)Mathf.Ceil((float)ticketInfo.Length / (float)scTicketListNum);
        m_ticketListPage = 0;

		// Both numbers are padded to two digits, so the first of three pages reads "01/03".
		m_ticketListPageNum.text = string.Format("{0:00}", 1) + "/" + string.Format("{0:00}",  m_ticketListPageMax );

		// 表示物存在した場合
		if(m_ticketItems != null)
		{
	        // Items from an earlier load, such as before a group change, are destroyed before the
	        // list is rebuilt.
	        for (int i = 0;i < scTicketListNum;i++)
	        {
	            if (m_ticketItems[i] != null)
	            {
	                Destroy(m_ticketItems[i]);
	                m_ticketItems[i] = null;
	            }
	        }
		}
        else
        {
		    // The slot array is made on the first build and kept afterwards, so later builds reuse
		    // it.
		    m_ticketItems = new GameObject[GachaPageManager.scTicketListNum];
        }

		// 20個の表示物生成
        // ページの表示物をリストに登録
        for (int i = 0;i < scTicketListNum;i++)
        {
            // With fewer than 20 items, the slots past the last item stay null.
            if (i >= ticketInfo.Length)
            {
                break;
            }

            GameObject obj;
            obj = Instantiate(m_ticketPref, Vector3.zero, Quaternion.identity) as GameObject;
            obj.transform.parent = m_ticketGrid.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
			// Items are placed 199 units apart going down; item 3 sits at -597.
			obj.transform.localPosition = new Vector3(0f, -199f * i, 0f);
			// Each item is given this manager object along with its info.
			obj.GetComponent<TicketKoukanItem>().SetParam(this.gameObject, ticketInfo[i],false);
            m_ticketItems[i] = obj;
        }
		// The first page is shown, so Prev starts disabled and greyed.
		m_ticketListPrev.isEnabled = false;
		m_ticketListPrev.UpdateColor(false,false);
		// Next is enabled only when a second page exists; otherwise it is disabled and greyed as
		// well.
		if(m_ticketListPageMax > 1)
		{
			m_ticketListNext.isEnabled = true;
		}
		else
		{
			m_ticketListNext.UpdateColor(false,false);
			m_ticketListNext.isEnabled = false;
		}
		m_ticketScrollReseter.GetComponent<ScrollReseter>().ResetScroll();
    }

    /// <summary>
    /// Shows page `page` by refilling the 20 reused item objects. Slots past the end of the list
    /// are hidden. Items at 20*page+i are shown, so page 2 slot 0 is item 40.
    /// </summary>
    public void SetTicketItemInfo(int page = 0)
    {
        stTicketItemInfo[] ticketInfo = GachaMenu_NW_Manager.GetInst().GetTicketItemList((int)GameStateManager.g_selectedGroup);

        for (int i = 0;i < scTicketListNum;i++)
        {
            // 生成されている表示物が表示すべきページ数よりも多かったら非表示
            if (i + (page * scTicketListNum) >= ticketInfo.Length)
            {
                if (m_ticketItems[i] != null)
                {
                    m_ticketItems[i].SetActive(false);
                }
            }
            else
            {
                m_ticketItems[i].SetActive(true);
				m_ticketItems[i].GetComponent<TicketKoukanItem>().SetParam(this.gameObject, ticketInfo[i + (page * scTicketListNum)],true);
            }
        }
    
    	m_ticketDraggablePanel.SetDragAmount(0f,0f,false);
		m_ticketScrollReseter.GetComponent<ScrollReseter>().ResetScroll();
    }

    /// <summary>
    /// Only latches the janken press and stores its id globally; the latch is read in
    /// enWaitPushButton, which looks up the janken cost by this id.
    /// </summary>
    public void PushGacha(int id)
    {
        //聖書じゃないよ
        //福引きだよ
        m_pushedGachaButton = enGachaType.enJanken;
        GameStateManager.g_sendJankenId = id;
        
        SoundManager.Instance.PlaySE(0);
    }

    /// <summary>
    /// During group select the return press ends the group change directly instead of being
    /// latched.
    /// </summary>
    void PressReturn()
    {
        if(m_step == enGachaPageStep.enGroupSelect)
        {
            SoundManager.Instance.PlaySE(SEID.SE_BACK);
            EndGroupChange();
            return;
        }
        m_pushreturn = true;
        SoundManager.Instance.PlaySE(SEID.SE_BACK);
    }


#region チケット交換やら
    /// <summary>
    /// The type is set before the latch, so the confirm, request and result steps treat the
    /// exchange as normal.
    /// </summary>
    void PushTicketKoukan(GameObject obj)
    {
		m_ticketType = ETicketType.eNORMAL;
        m_pushTicketButton = obj;
        SoundManager.Instance.PlaySE(0);
    }

	void PushSpecialTicketKoukan(GameObject obj)
	{
		m_ticketType = ETicketType.eSPECIAL;
		// The currency id is read from the page being shown at the moment of the press, which is
		// why it is captured here and not in the request step.
		m_currencyID = m_pageObj[m_pageNum].GetComponent<SpecialTicketPage>().m_currencyID;
		m_pushSpecialTicketButton = obj;
	    SoundManager.Instance.PlaySE(0);
	}

	/// <summary>
	/// The latch is read only while waiting for input, and opens the character detail view.
	/// </summary>
	void LongTapSpecialTicketKoukanItem(GameObject obj)
	{
		m_choiceCharaObj = obj;
	    SoundManager.Instance.PlaySE(0);
	}
#endregion

#region 矢印系関数
    void PressLeftCursol()
    {
        m_pushLeft = true;
        SoundManager.Instance.PlaySE(0);
    }
    void PressRightCursol()
    {
        m_pushRight = true;
        SoundManager.Instance.PlaySE(0);
    }
#endregion

    /// <summary>
    /// Latches the dass press with its type (single or ten-pull), stores the id globally for the
    /// cost lookup, and starts the AddInfoPopup coroutine.
    /// </summary>
    public void PushDass(int id, enGachaType type)
    {
        m_pushedGachaButton = type;
        GameStateManager.g_sendDassId = id;
        SoundManager.Instance.PlaySE(0);
		StartCoroutine(AddInfoPopup());
    }

    // チケット交換リスト次ページ
    void PushTicketNextPage()
    {
        // No upper bound is checked here; going past the last page is prevented only by Next being
        // disabled there.
        m_ticketListPage++;
        SetTicketItemInfo(m_ticketListPage);
        m_ticketListPrev.isEnabled = true;
        // Next is disabled on the last page. Page 2 of 3 has index 1, and 3 <= 2 is false, so Next
        // stays enabled.
        if (m_ticketListPageMax <= m_ticketListPage + 1)
        {
            m_ticketListNext.isEnabled = false;
        }
        // The label shows the 1-based page, so index 1 of 3 pages reads "02/03".
        m_ticketListPageNum.text = string.Format("{0:00}", m_ticketListPage + 1) + "/" + string.Format("{0:00}", m_ticketListPageMax);
    }

    // チケット交換リスト前ページ
    void PushTicketPrevPage()
    {
        // Ignores the press when already on the first page, so the index never goes below 0.
        if (m_ticketListPage <= 0)
        {
            return;
        }
        m_ticketListPage--;
        SetTicketItemInfo(m_ticketListPage);
        if (m_ticketListPage <= 0)
        {
            m_ticketListPrev.isEnabled = false;
        }
        // Next is turned back on after going back, since the page just left is later than this
        // one.
        if (m_ticketListPageMax >= 1)
        {
            m_ticketListNext.isEnabled = true;
        }
        m_ticketListPageNum.text = string.Format("{0:00}", m_ticketListPage + 1) + "/" + string.Format("{0:00}", m_ticketListPageMax);
    }

    //-------------------------------


    public void PushMemorialShop()
    {
        // Accepted only while waiting for input, or while the exchange detail screen is open.
        if(m_step == enGachaPageStep.enWaitPushButton || m_step == enGachaPageStep.enWaitTicketKoukanDeteil )
        {
            // The shop type and category are set globally before leaving, so that the NewShop
            // scene can read them.
            SoundManager.Instance.PlaySE(0);
            // Shop type 2 picks the memorial shop category from the server id.
            GameStateManager.g_newShopType = 2; // 0:for Sale、 1:フォロワーショップ
            GameStateManager.g_newShopCategoryId = GachaMenu_NW_Manager.GetInst().GetMemorialShopId();
            OutScene("NewShop");
        }
    }

    private void GoToPathScene(string path)
    {
        if (m_step == enGachaPageStep.enWaitPushButton || m_step == enGachaPageStep.enWaitTicketKoukanDeteil)
        {
            SoundManager.Instance.PlaySE(0);

            // The webview is created once and kept inactive; BannerManager is given it in case the
            // banner opens a web page.
            if (m_webView == null)
            {
                m_webView = Instantiate(m_WebViewEventObj) as GameObject;
                m_webView.SetActive(false);
            }

            // A scene name means the banner leads to another scene; null means it was handled with
            // the webview.
            string nextScene = BannerManager.GetNextSceneName(path, m_webView);
            if (nextScene != null)
            {
                OutScene(nextScene);
            }
        }
    }
}
