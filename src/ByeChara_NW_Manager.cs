/*
 * Runs two server requests through one manager: entry 0 of m_scrNetworkList sends a farewell for
 * characters, and entry 1 fetches a list of ticket info. StartAccess sets the inherited access
 * step and hands the chosen request object to SetAccessDelegate. Callers read results back through
 * typed getters that cast the matching list entry. A static instance, set in Awake, lets other
 * code reach the manager through GetInst.
 */
using SimpleJSON;

public class ByeChara_NW_Manager : Network_NW_ManagerBase {
	static private ByeChara_NW_Manager g_srcInst;

	// 接続先の種類の定義.
	public enum eAccessKind {
		eByeChara = 0,
		eGetCharaTicketInfo,
	};

	// アクセスの状態.
	eAccessKind m_eAccessKind_Now;
	/// <summary>
	/// Entries are found by casting eAccessKind to int, so this array's order must match the enum
	/// order, or the casts in the getters and in ByeCharaAPI fail.
	/// </summary>
	Network_NW_Base[] m_scrNetworkList = new Network_NW_Base[]{new ByeChara_NW_ByeChara(),  new ByeChara_NW_GetCharaTicketList()};


	//	初期化.
	public void Awake() {
		// The last instance to wake replaces any earlier one, and GetInst returns null until some
		// instance has woken.
		g_srcInst = this;

		InitAccess();
	}

	//---------------------------------------.
	//▼publicメソッド.
	//---------------------------------------.
	//	インスタンスを取得.
	static public ByeChara_NW_Manager GetInst() {
		return g_srcInst;
	}

	//チケット情報取得.
	public stTicketInfo[] GetCharaTicketInfoList(){
		ByeChara_NW_GetCharaTicketList scrNetwork = (ByeChara_NW_GetCharaTicketList)m_scrNetworkList[(int)eAccessKind.eGetCharaTicketInfo];
		return scrNetwork.GetTicketInfoList();
	}

	//おわかれ報酬取得.
	public stByeCharaRewardInfo GetByeCharaRewardInfo(){
		ByeChara_NW_ByeChara scrNetwork = (ByeChara_NW_ByeChara)m_scrNetworkList[(int)eAccessKind.eByeChara];
		return scrNetwork.GetByeCharaRewardInfo();
	}

	//------------------------------------------------.
	//▼privateメソッド.
	//------------------------------------------------.
	// アクセス関連の初期化.
	void InitAccess()
	{
		m_eAccessStep = eAccessStep.eInit;
	}

	public void StartAccess(eAccessKind eKind)
	{
		m_eAccessStep		= eAccessStep.eAccess;
		m_eAccessKind_Now	= eKind;

		// アクセス実行.
		switch( m_eAccessKind_Now ){
			case eAccessKind.eByeChara:			//おわかれ.
			case eAccessKind.eGetCharaTicketInfo:	//お別れチケット一覧.
			{
				// Both kinds share one branch because the list index equals the kind value.
				SetAccessDelegate(m_scrNetworkList[(int)m_eAccessKind_Now]);
			}
			break;

			default:
			{
				//ここには来ない.
				m_eAccessStep = eAccessStep.eEnd_Error;
			}
			break;
		}
	}

	public void ByeCharaAPI(int[] param)
	{
		ByeChara_NW_ByeChara scrNetwork = (ByeChara_NW_ByeChara)m_scrNetworkList[(int)eAccessKind.eByeChara];
		// The character ids are stored on the request object before StartAccess hands that object
		// to the base class.
		scrNetwork.SetOwakareChara(param);

		
		StartAccess(ByeChara_NW_Manager.eAccessKind.eByeChara);
	}

	public void GetCharaTicketInfoAPI()
	{
		StartAccess(ByeChara_NW_Manager.eAccessKind.eGetCharaTicketInfo);
	}
}
