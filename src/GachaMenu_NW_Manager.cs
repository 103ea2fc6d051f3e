/*
 * Gives the gacha page one scene object through which to run its seven API requests and read their
 * results. Awake registers the instance that GetInst returns and lines up the request objects in
 * eAccessKind order. Each Request method stores its parameters in the matching request object,
 * then StartAccess marks the manager as accessing and hands that object to SetAccessDelegate. The
 * getters forward to the request objects, so they return whatever the last parsed reply left
 * there.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * ファイル名 : GachaMenu_NW_Manager.cs
 * 概要		  : GachaMenu_NW通信マネージャークラス (the gacha page's lists, announcements and ticket exchange)
 */
public class GachaMenu_NW_Manager : Network_NW_ManagerBase
{
	/** @brief  Singleton */
	private static GachaMenu_NW_Manager g_srcInst = null;

	/// <summary>
	/// Each request object lives as long as the manager and keeps its last results between
	/// requests.
	/// </summary>
	GachaMenu_NW_JankenList m_jankenList = new GachaMenu_NW_JankenList();
	GachaMenu_NW_GachaList m_gachaList = new GachaMenu_NW_GachaList();
	GachaMenu_NW_TicketItemList m_ticketItemList = new GachaMenu_NW_TicketItemList();
	GachaMenu_NW_SpecialTicketItemList m_specialTicketItemList = new GachaMenu_NW_SpecialTicketItemList();
	GachaMenu_NW_MemorialShopBanner m_memorialShopBanner = new GachaMenu_NW_MemorialShopBanner();
	GachaMenu_NW_AnnounceList m_announceList = new GachaMenu_NW_AnnounceList();
	GachaMenu_NW_ExchangeTicket m_exchangeTicket = new GachaMenu_NW_ExchangeTicket();

	/*
	 * GachaMenu_NW通信クラスリスト (in the order of eAccessKind)
	 */
	Network_NW_Base[] m_scrNetworkList;

	public void Awake()
	{
		// A later Awake replaces the instance; before any Awake, GetInst returns null.
		g_srcInst = this;
		// The order must match eAccessKind, since StartAccess indexes this array by the enum's int
		// value: eExchangeTicket is 6 and picks m_exchangeTicket.
		m_scrNetworkList = new Network_NW_Base[]
		{
			m_jankenList, m_gachaList, m_ticketItemList, m_specialTicketItemList,
			m_memorialShopBanner, m_announceList, m_exchangeTicket
		};
	}

	public static GachaMenu_NW_Manager GetInst()
	{
		return g_srcInst;
	}

	/*
	 * GachaMenu_NW通信アクセス種類
	 */
	public enum eAccessKind
	{
		eJankenList = 0,		//! じゃんけん一覧
		eGachaList,				//! 聖書一覧
		eTicketItemList,		//! チケット交換一覧
		eSpecialTicketItemList,	//! 推しメンチケット交換一覧
		eMemorialShopBanner,	//! メモリアルショップバナー
		eAnnounceList,			//! お知らせ一覧
		eExchangeTicket,		//! チケット交換
	}

	public void StartAccess(eAccessKind eKind)
	{
		// The step is set to eAccess before the request is handed over, so anyone checking
		// m_eAccessStep sees the access from this call onward.
		m_eAccessStep = Network_NW_ManagerBase.eAccessStep.eAccess;

		SetAccessDelegate( m_scrNetworkList[(int)eKind] );
	}

	public void RequestJankenListAPI(int group)
	{
		m_jankenList.SetParam(group);
		StartAccess(eAccessKind.eJankenList);
	}

	public stJankenPageInfo[] GetJankenPageInfo()
	{
		return m_jankenList.GetPageInfo();
	}

	public bool IsJankenEnable()
	{
		return m_jankenList.IsEnable();
	}

	public void RequestGachaListAPI(int group)
	{
		m_gachaList.SetParam(group);
		StartAccess(eAccessKind.eGachaList);
	}

	public List<stGachaPageInfo> GetDassPageInfoList()
	{
		return m_gachaList.GetPageInfoList();
	}

	public bool IsGachaEnable()
	{
		return m_gachaList.IsEnable();
	}

	public stDassCostData GetCostWithTicket(int dassId)
	{
		return m_gachaList.GetCostWithTicket(dassId);
	}

	public int GetHaveCurrencyNum(int currencyId)
	{
		return m_gachaList.GetHaveCurrencyNum(currencyId);
	}

	public List<stDassAddInfo> GetDassAddInfoList()
	{
		return m_gachaList.GetAddInfoList();
	}

	public string[] GetAnnounceURL()
	{
		return m_gachaList.GetAnnounceURL();
	}

	public bool GetAnnounceFlag()
	{
		return m_gachaList.GetAnnounceFlag();
	}

	public void RequestTicketItemListAPI(int group)
	{
		m_ticketItemList.SetParam(group);
		StartAccess(eAccessKind.eTicketItemList);
	}

	public string GetTicketBannerURL()
	{
		return m_ticketItemList.GetBannerURL();
	}

	public stTicketItemInfo[] GetTicketItemList(int group)
	{
		return m_ticketItemList.GetItemList(group);
	}

	public void RequestSpecialTicketItemListAPI(int group)
	{
		m_specialTicketItemList.SetParam(group);
		StartAccess(eAccessKind.eSpecialTicketItemList);
	}

	public int GetSpecialTicketPageNum()
	{
		// The length of the page array from the last special ticket reply.
		return m_specialTicketItemList.GetPageInfo().Length;
	}

	public bool GetSpecialTicketDisp()
	{
		return m_specialTicketItemList.GetDisp();
	}

	public stSpecialTicketPageInfo GetSpecialTicketPageInfo(int index)
	{
		// An index outside that array throws.
		return m_specialTicketItemList.GetPageInfo()[index];
	}

	public void RequestMemorialShopBannerList()
	{
		// Takes no parameter, so nothing is set on the request object first.
		StartAccess(eAccessKind.eMemorialShopBanner);
	}

	public stMemorialShopBanner[] GetMemorialShopBanner()
	{
		return m_memorialShopBanner.GetBanner();
	}

	public int GetMemorialShopId()
	{
		return m_memorialShopBanner.GetShopId();
	}

	public void RequestAnnounceListAPI(int kind)
	{
		m_announceList.SetParam(kind);
		StartAccess(eAccessKind.eAnnounceList);
	}

	public SAnnounceWebViewInfo[] GetAnnounceInfoList()
	{
		return m_announceList.GetInfoList();
	}

	public bool GetAnnouceNoticed()
	{
		return m_announceList.GetNoticed();
	}

	public void RequestExchangeTicketAPI(int id, GachaPageManager.ETicketType type, int group, int currencyId)
	{
		// All four values go to the exchange request before it starts; the result getters below
		// read by ticket type.
		m_exchangeTicket.SetParam(id, type, group, currencyId);
		StartAccess(eAccessKind.eExchangeTicket);
	}

	public EJoinMemberResult GetTicketJoinResult(GachaPageManager.ETicketType type)
	{
		return m_exchangeTicket.GetJoinResult(type);
	}

	public bool GetTicketIsNew(GachaPageManager.ETicketType type)
	{
		return m_exchangeTicket.GetIsNew(type);
	}

	public stNewCharacterInfo GetTicketNewCharacterInfo(GachaPageManager.ETicketType type)
	{
		return m_exchangeTicket.GetNewCharacterInfo(type);
	}

	public int[] GetSpecialTicketNumsAfter()
	{
		return m_exchangeTicket.GetSpecialTicketNums();
	}
}
