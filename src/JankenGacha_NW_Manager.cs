/*
 * Scene singleton that fetches the player's janken score. JankenScore starts the only request in
 * the list, and GetJankenScoreResult reads the result held by that same JankenGacha_NW_JankenScore
 * object, so it should be read once the access has ended. The enum value is the list index.
 */
using UnityEngine;

/*
 * ファイル名 : JankenGacha_NW_Manager.cs
 * 概要		  : JankenGacha_NW通信マネージャークラス (the player's janken record)
 */
public class JankenGacha_NW_Manager : Network_NW_ManagerBase
{
	/** @brief  Singleton */
	private static JankenGacha_NW_Manager g_srcInst = null;

	/*
	 * JankenGacha_NW通信クラスリスト (in the order of eAccessKind)
	 */
	Network_NW_Base[] m_scrNetworkList = new Network_NW_Base[]
	{
		new JankenGacha_NW_JankenScore()
	};

	public void Awake()
	{
		g_srcInst = this;
	}

	public static JankenGacha_NW_Manager GetInst()
	{
		return g_srcInst;
	}

	/*
	 * JankenGacha_NW通信アクセス種類
	 */
	public enum eAccessKind
	{
		eJankenScore = 0,	//! じゃんけん成績
	}

	public void StartAccess(eAccessKind eKind)
	{
		m_eAccessStep = Network_NW_ManagerBase.eAccessStep.eAccess;

		SetAccessDelegate( m_scrNetworkList[(int)eKind] );
	}

	public void JankenScore()
	{
		StartAccess(eAccessKind.eJankenScore);
	}

	public stJankenScoreResult GetJankenScoreResult()
	{
		return ((JankenGacha_NW_JankenScore)m_scrNetworkList[(int)eAccessKind.eJankenScore]).GetResult();
	}
}
