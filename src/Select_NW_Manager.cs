/*
 * Scene singleton with one request: GetKeninID starts the GetKeninId_NW access through the base
 * class. Awake stores the instance, so GetInst is null before this component wakes, and the enum
 * value is the index into the request list.
 */
using UnityEngine;

/*
 * ファイル名 : Select_NW_Manager.cs
 * 概要		  : Select_NW通信マネージャークラス
 */
public class Select_NW_Manager : Network_NW_ManagerBase
{
	/** @brief  Singleton */
	private static Select_NW_Manager g_srcInst = null;

	/*
	 * Select_NW通信クラスリスト (in the order of eAccessKind)
	 */
	Network_NW_Base[] m_scrNetworkList = new Network_NW_Base[]
	{
		new GetKeninId_NW()
	};

	public void Awake()
	{
		g_srcInst = this;
	}

	public static Select_NW_Manager GetInst()
	{
		return g_srcInst;
	}

	/*
	 * Select_NW通信アクセス種類
	 */
	public enum eAccessKind
	{
		eKeninId = 0,	//! 兼任メンバー取得
	}

	public void StartAccess(eAccessKind eKind)
	{
		m_eAccessStep = Network_NW_ManagerBase.eAccessStep.eAccess;

		SetAccessDelegate( m_scrNetworkList[(int)eKind] );
	}

	public void GetKeninID()
	{
		StartAccess(eAccessKind.eKeninId);
	}
}
