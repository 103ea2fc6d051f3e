/*
 * Scene singleton for account creation. UserCreate stores the guid and group on the one
 * UserCreate_NW in the list and then starts its access, and GetAolId later reads the aol id back
 * from that same object. The enum value is the list index, so both must keep the same order.
 * GetInst is null until Awake has run.
 */
using UnityEngine;

/*
 * ファイル名 : InitialInput_NW_Manager.cs
 * 概要		  : InitialInput_NW通信マネージャークラス (account creation)
 */
public class InitialInput_NW_Manager : Network_NW_ManagerBase
{
	/** @brief  Singleton */
	private static InitialInput_NW_Manager g_srcInst = null;

	/*
	 * InitialInput_NW通信クラスリスト (in the order of eAccessKind)
	 */
	Network_NW_Base[] m_scrNetworkList = new Network_NW_Base[]
	{
		new UserCreate_NW()
	};

	public void Awake()
	{
		g_srcInst = this;
	}

	public static InitialInput_NW_Manager GetInst()
	{
		return g_srcInst;
	}

	/*
	 * InitialInput_NW通信アクセス種類
	 */
	public enum eAccessKind
	{
		eUserCreate = 0,	//! ユーザー作成
	}

	public void StartAccess(eAccessKind eKind)
	{
		m_eAccessStep = Network_NW_ManagerBase.eAccessStep.eAccess;

		SetAccessDelegate( m_scrNetworkList[(int)eKind] );
	}

	public void UserCreate(string guid, SELECTED_GROUP group)
	{
		((UserCreate_NW)m_scrNetworkList[(int)eAccessKind.eUserCreate]).SetParam(guid, group);
		StartAccess(eAccessKind.eUserCreate);
	}

	public int GetAolId()
	{
		return ((UserCreate_NW)m_scrNetworkList[(int)eAccessKind.eUserCreate]).GetAolId();
	}
}
