using UnityEngine;

/*
 * ファイル名 : GroupChange_NW_Manager.cs
 * 概要		  : GroupChange_NW通信マネージャークラス (the group change request)
 */
public class GroupChange_NW_Manager : Network_NW_ManagerBase
{
	/** @brief  Singleton */
	private static GroupChange_NW_Manager g_srcInst = null;

	/*
	 * GroupChange_NW通信クラスリスト (in the order of eAccessKind)
	 */
	Network_NW_Base[] m_scrNetworkList = new Network_NW_Base[]
	{
		new GroupChange_NW_ChangeGroup()
	};

	public void Awake()
	{
		g_srcInst = this;
	}

	public static GroupChange_NW_Manager GetInst()
	{
		return g_srcInst;
	}

	/*
	 * GroupChange_NW通信アクセス種類
	 */
	public enum eAccessKind
	{
		eChangeGroup = 0,	//! グループ変更
	}

	public void StartAccess(eAccessKind eKind)
	{
		m_eAccessStep = Network_NW_ManagerBase.eAccessStep.eAccess;

		SetAccessDelegate( m_scrNetworkList[(int)eKind] );
	}

	/**
	 * @brief   Tells the server the group the player changed to (GameStateManager.g_selectedGroup);
	 *          the answer gives that group's member to show.
	 */
	public void RequestAccsessChangeGroupFirst()
	{
		StartAccess(eAccessKind.eChangeGroup);
	}
}
