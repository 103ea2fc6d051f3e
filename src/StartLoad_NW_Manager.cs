/*
 * Scene singleton for the title screen's start-up requests. Each starter sets the access step and
 * hands the matching request object to the base class. The getters read results from those same
 * objects, so they should be read once that access has ended. GetCacheTime and GetCacheClearKey
 * both read the one GetCacheTime_NW.
 */
using UnityEngine;

/*
 * ファイル名 : StartLoad_NW_Manager.cs
 * 概要		  : StartLoad_NW通信マネージャークラス (the title screen's start-up requests)
 */
public class StartLoad_NW_Manager : Network_NW_ManagerBase
{
	/** @brief  Singleton */
	private static StartLoad_NW_Manager g_srcInst = null;

	/*
	 * StartLoad_NW通信クラスリスト (in the order of eAccessKind)
	 */
	Network_NW_Base[] m_scrNetworkList = new Network_NW_Base[]
	{
		new GetTitleMember_NW(),
		new GetUrl_NW(),
		new InviteCode_NW(),
		new GetCacheTime_NW()
	};

	public void Awake()
	{
		g_srcInst = this;
	}

	public static StartLoad_NW_Manager GetInst()
	{
		return g_srcInst;
	}

	/*
	 * StartLoad_NW通信アクセス種類
	 */
	public enum eAccessKind
	{
		/// <summary>
		/// The values 0 to 3 index m_scrNetworkList, so a new request goes in the same place in
		/// both. For example, eCacheTime, 3, picks GetCacheTime_NW.
		/// </summary>
		eTitleMember = 0,	//! タイトルメンバー取得
		eGetUrl,			//! URL取得
		eInviteCode,		//! 招待コード使用可否
		eCacheTime,			//! キャッシュ期間取得
	}

	public void StartAccess(eAccessKind eKind)
	{
		m_eAccessStep = Network_NW_ManagerBase.eAccessStep.eAccess;

		SetAccessDelegate( m_scrNetworkList[(int)eKind] );
	}

	public void GetTitleMemberAPI()
	{
		StartAccess(eAccessKind.eTitleMember);
	}

	public stTitleMemberData GetTitleMemberData()
	{
		return ((GetTitleMember_NW)m_scrNetworkList[(int)eAccessKind.eTitleMember]).GetTitleMemberData();
	}

	public void GetUrlAPI()
	{
		StartAccess(eAccessKind.eGetUrl);
	}

	public void InvateCode()
	{
		StartAccess(eAccessKind.eInviteCode);
	}

	public void GetCacheTimeAccess()
	{
		StartAccess(eAccessKind.eCacheTime);
	}

	public int GetCacheTime()
	{
		return ((GetCacheTime_NW)m_scrNetworkList[(int)eAccessKind.eCacheTime]).GetCacheTime();
	}

	public string GetCacheClearKey()
	{
		return ((GetCacheTime_NW)m_scrNetworkList[(int)eAccessKind.eCacheTime]).GetCacheClearKey();
	}
}
