/*
 * Describes the kouen_start_lp API request for the live preparation screen: its api name, the form
 * fields it sends, and a handler that reads the RESULT code from the reply. LivePrepare_NW_Manager
 * passes an instance of it to SetAccessDelegate.
 */
using UnityEngine;
using SimpleJson;

/**
 * ファイル名 : LivePrepare_NW_LpDecrement.cs
 * 概要		  : LivePrepare_NW_LpDecrement通信クラス
 * --------------------------------------------------
 */
public class LivePrepare_NW_LpDecrement : Network_NW_Base
{
	// デフォルトコンストラクタ
	public LivePrepare_NW_LpDecrement()
	{
	}

	/*==== 純粋仮想関数 ====*/

	// 継承クラスによる:api_nameの設定
	protected override void InitNetwork()
	{
		SetApiName("kouen_start_lp");

	}

	// 継承クラスによる:パラメーターの設定
	protected override void SetFormParam()
	{
		AddField("api_ver", string.Empty + GameDefine.sc_iAPIVersion);
		AddField("page", "kouen");
		AddField("func", "kouen_start_lp");
		AddField("aol_id", GameStateManager.GetAolId());
		// The rhythm game id comes from the live currently held in GameStateManager.g_LiveData, so
		// that data must be set before the request is built.
		AddField("rhythm_game_id", GameStateManager.g_LiveData.GameId);
	}

	// 継承クラスによる:レスポンスの保存
	protected override void Analysis(stReceivedApiData stData)
	{
		SetMainJsonObj(stData.jsonApiData);
		int IsResult = 0;
		// The RESULT code is read only after the reply JSON has been set as the main object. None
		// of the listed cases changes any state.
		IsResult = GetInt("RESULT");
		switch( IsResult )
		{
            case 0: break;
            case 1: break;
            case 2: break;
            case 3: break;
            case 4: break;
            case 5: break;
            case 7: break;
		}
	}

}
