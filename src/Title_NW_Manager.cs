using UnityEngine;

/*
 * ファイル名 : Title_NW_Manager.cs
 * 概要		  : Title_NW通信マネージャークラス (login, tutorial checkpoints, event check)
 */
public class Title_NW_Manager : Network_NW_ManagerBase
{
	/** @brief  Singleton */
	private static Title_NW_Manager g_srcInst = null;

	/*
	 * Title_NW通信クラスリスト (in the order of eAccessKind)
	 */
	Network_NW_Base[] m_scrNetworkList = new Network_NW_Base[]
	{
		new Login_NW(),
		new GetTutorialStep_NW(),
		new SetTutorialStep_NW(),
		new CheckEventMode_NW()
	};

	public void Awake()
	{
		g_srcInst = this;
	}

	public static Title_NW_Manager GetInst()
	{
		return g_srcInst;
	}

	/*
	 * Title_NW通信アクセス種類
	 */
	public enum eAccessKind
	{
		eLogin = 0,			//! ログイン
		eGetTutorialStep,	//! チュートリアル進行取得
		eSetTutorialStep,	//! チュートリアル進行保存
		eCheckEvent,		//! イベント確認
	}

	public void StartAccess(eAccessKind eKind)
	{
		m_eAccessStep = Network_NW_ManagerBase.eAccessStep.eAccess;

		SetAccessDelegate( m_scrNetworkList[(int)eKind] );
	}

	public void RequestLogin()
	{
		StartAccess(eAccessKind.eLogin);
	}

	public void GetTutorialStepListAPI()
	{
		StartAccess(eAccessKind.eGetTutorialStep);
	}

	public TutorialData[] GetTutorialData()
	{
		return ((GetTutorialStep_NW)m_scrNetworkList[(int)eAccessKind.eGetTutorialStep]).GetTutorialData();
	}

	public int GetResultType()
	{
		return ((GetTutorialStep_NW)m_scrNetworkList[(int)eAccessKind.eGetTutorialStep]).GetResultType();
	}

	/**
	 * @brief   The server asked for the tutorial to be updated (result type 1): saves it as finished,
	 *          and the title screen then goes on as for a finished player.
	 */
	public void RequestTutorialUpdate()
	{
		TutorialData data = new TutorialData();
		data.type = ETutorialType.eSimplify;
		data.simpliyStep = ETutorialSimpliyStep.eEndTutorial;
		SetTutorialStepAPI(data);
	}

	public void RequestCheckEvent()
	{
		StartAccess(eAccessKind.eCheckEvent);
	}

	public void SetTutorialStepAPI(TutorialData data)
	{
		((SetTutorialStep_NW)m_scrNetworkList[(int)eAccessKind.eSetTutorialStep]).SetParam(data);
		StartAccess(eAccessKind.eSetTutorialStep);
	}

}
