/*
 * Singleton MonoBehaviour that starts live preparation API calls. StartAccess maps an eAccessKind
 * to its request object and sets the base class access step. RequestLpDecrement is the entry point
 * for the only kind defined.
 */
using UnityEngine;

/*
 * ファイル名 : LivePrepare_NW_Manager.cs
 * 概要		  : LivePrepare_NW通信マネージャークラス
 */
public class LivePrepare_NW_Manager : Network_NW_ManagerBase
{

    /** @brief  Singleton */
    private static LivePrepare_NW_Manager g_srcInst = null;

    /** @brief  現在アクセス種類 */
    private eAccessKind m_eAccessKind_Now = 0;
    
	/*
	 * LivePrepare_NW通信クラスリスト
	 */
    Network_NW_Base[] m_scrNetworkList = new LivePrepare_NW_LpDecrement[]
	{ 
		 new LivePrepare_NW_LpDecrement()
	}; 

	/*
	 * override
	 */

    /**
     * @brief   初期化
     */
    public void Awake() 
	{
        // GetInst returns null until some instance has run Awake, and the last instance to wake
        // replaces any earlier one.
        g_srcInst = this;

        //アクセス初期化
        InitAccess();
	}

	/** 
	 * @brief   LivePrepare_NW_Managerのインスタンスの取得
	 * @return  LivePrepare_NW_Manager
	 */
    public static LivePrepare_NW_Manager GetInst() 
	{
        return g_srcInst;
	}
	
	/*
	 * LivePrepare_NW通信アクセス種類
	 */
    public enum eAccessKind
	{
        eLpDecrement = 0,	//! 行動力減算
	}

	/** 
	 * @brief   アクセス処理初期化
	 */
    void InitAccess() 
	{
        m_eAccessStep = Network_NW_ManagerBase.eAccessStep.eInit;
	}

	/** 
	 * @brief   アクセス開始
	 * @param	eKind	アクセス種類
	 */
    public void StartAccess(eAccessKind eKind) 
	{
        m_eAccessStep = Network_NW_ManagerBase.eAccessStep.eAccess;

        m_eAccessKind_Now = eKind;

		switch( m_eAccessKind_Now )
		{
		case eAccessKind.eLpDecrement:
	        // The list is indexed by the eAccessKind value, so eLpDecrement (0) selects element 0.
	        // The array's runtime type is LivePrepare_NW_LpDecrement[], so storing any other
	        // Network_NW_Base subclass in it would throw ArrayTypeMismatchException.
	        SetAccessDelegate( m_scrNetworkList[(int)m_eAccessKind_Now] );
			break;

		default:
	        // This is reached only for a value cast from an int outside the enum, and it replaces
	        // the eAccess step set above.
	        m_eAccessStep = Network_NW_ManagerBase.eAccessStep.eEnd_Error;
			break;
		}
	}

	/** 
	 * @brief   行動力減算
	 */
    public void RequestLpDecrement()
	{
        StartAccess(eAccessKind.eLpDecrement);
	}

}
