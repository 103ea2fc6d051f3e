/*
 * Builds and runs the "other" menu page. Start hides the configured objects and builds a map from
 * handler method names to text ids, adding some entries only when community is on or invite codes
 * are enabled. It then creates one menu plate per entry. Update runs a step machine: eInit waits
 * for the in-animation, and eWait accepts taps. eOUT_ANIMATION_WAIT loads m_nextSceneName once
 * every out-animation ends, and the group-change steps follow GroupChangeManager and the network
 * manager until GroupChangeEnd. Most tap handlers need eWait, either directly or through
 * ChangeScene. While a shop instance is active, Update skips the step machine entirely.
 */
using UnityEngine;
using System.Collections.Generic;

public class OtherPageManager : BaseManager
{

	//===================================================================
	//　定数
	//===================================================================
	private enum ePageStep
	{
		/// <summary>
		/// The first step, entered again when GroupChangeEnd follows network access; taps are held
		/// until the in-animation has ended.
		/// </summary>
		eInit,
		eWait,
		/// <summary>
		/// Set by ChangeScene; Update loads the next scene once all out-animations have finished.
		/// </summary>
		eOUT_ANIMATION_WAIT,
		/// <summary>
		/// The group-change UI is open: Update hides the group-change button, and PressReturn is
		/// forwarded to GroupChangeManager.
		/// </summary>
		eWAIT_GROUP_CHANGE,
		/// <summary>
		/// Lasts one frame, since Update sends the first group-change request and moves straight on
		/// to eWAIT_GROUP_CHANGE_ACCESS.
		/// </summary>
		eIN_GROUP_CHANGE,
		/// <summary>
		/// Polls the network manager until access ends; GroupChangeEnd then resets the page to
		/// eInit.
		/// </summary>
		eWAIT_GROUP_CHANGE_ACCESS,
	};

	//===================================================================
	//　パブリック変数
	//===================================================================
	//オフにするオブジェクト
	public GameObject[] m_ActiveOffObj;

	//グリットオブジェクト
	public GameObject m_Grid;

	//ボタン色操作オブジェクト
	public GameObject m_invitecodeButton;
	public GameObject m_codeButton;
	public GameObject m_BottomButton;
	public GameObject m_BottomButton2;
	public GameObject m_invitecodeButtonLabel;
	public GameObject m_codeButtonLabel;
	public GameObject m_BottomButtonLabel;
	public GameObject m_BottomButton2Label;
	public GameObject m_animControler;
	public GameObject m_memberImage;

	public GameObject m_commonObj;

	public GameObject[] m_outAnimObjects;

	/// <summary>
	/// Written by ChangeScene and read when the out-animations end, so a value set in the inspector
	/// is replaced before it is used.
	/// </summary>
	public string m_nextSceneName;

	public GameObject m_webViewRoot;

	public GameObject m_shopPref;
	/// <summary>
	/// Non-null while a shop made by PushShop exists. Update destroys it once it is deactivated and
	/// skips all step handling while it is active.
	/// </summary>
	private GameObject m_shopObjectInstance;

	public  UIDraggablePanel	m_panel;

	public GameObject m_groupChangeManager;
	public GameObject m_groupChangeUI;
	public GameObject m_groupChangeButton;

	public GameObject m_otherMenu;

	public GameObject m_menuPlatePrefab;

	/// <summary>
	/// Anchors for the first m_animObj.Length menu plates; later plates are placed in m_Grid by
	/// offset instead.
	/// </summary>
	public GameObject[]	m_animObj;
	public GameObject[]	m_menuPlateObj;

	//===================================================================
	//　パブリック関数
	//===================================================================

	private ePageStep m_step = ePageStep.eInit;

	/// <summary>
	/// Runs before the first Update, so the menu is built while m_step is still eInit.
	/// </summary>
	private void Start()
	{
		//ボタンの配列の回し
		for (int i = 0; i < m_ActiveOffObj.Length; ++i)
		{
			m_ActiveOffObj[i].SetActive(false);
		}

		// Keys match handler method names on this component and are passed to each plate together
		// with gameObject. Values are text ids for the plate labels, read with GetText(0, id).
		Dictionary <string ,int>	hash = new Dictionary<string, int>()
		{
			{ "PushProfile"		,	105 },
			{ "PushRecord"		,	123 },
			{ "PushShop"		,	108 },
			{ "PushFriend"		,	106 },
		};
		// The community entry is only added when the community feature is on.
		if( GameStateManager.g_isCommunity )
		{
			hash.Add( "OpenCommunity"	,	124 );
		}
		hash.Add( "PushOption"	,	109 );
		hash.Add( "PushBadge"	,	122 );
		// The serial code, take-over code and invite code entries are left out when invite codes
		// are switched off.
		if( !GameStateManager.g_bInviteCodeOff ){
			hash.Add( "PushSerialCode"	,	110 );
		}
		hash.Add( "PushParchaseHistory"	,	111 );
		hash.Add( "PushHelp"	,	112 );
		hash.Add( "PushFAQ"		,	113 );
		hash.Add( "PushHintSite"	,	114 );
		if( !GameStateManager.g_bInviteCodeOff ){
		hash.Add( "PressTakeOverCodeCheck"	,	115 );
		}
		if( !GameStateManager.g_bInviteCodeOff ){
			hash.Add( "PressInviteCode"		,	116 );
		}
		hash.Add( "PushKiyaku"	,	117 );
		hash.Add( "PushPrivacy"	,	118 );
		hash.Add( "PushSettlement"	,	119 );
		hash.Add( "PushDeal"	,	120 );
		hash.Add( "PushUneiPolicy"	,	121 );

		List<GameObject> menuPlate = new List<GameObject>();
		int count = 0;			
		foreach( KeyValuePair<string, int> pair in hash )
		{
			// count is the plate's position in enumeration order. For example, with four m_animObj
			// anchors, plates 0 to 3 go on the anchors and plate 5 goes into the grid at -5 *
			// cellHeight.
			menuPlate.Add( CreateMenuPlate( count, pair.Key, SystemGlobalText.Instance.GetText( 0, pair.Value )));
			count++;
		}

		GameStateManager.SetPageTitle( SystemGlobalText.Instance.GetText( 0 , 152 ) );

		m_animControler.GetComponent<AnimationController>().PlayInAnimation();	

		//メンバーの画像を表示する
		gameObject.AddComponent<AttachAssetBundleTexture>().SetInfo( m_memberImage.GetComponent<UITexture>(), DataBase.GetMemberCont( GameStateManager.g_oshimenId, GameStateManager.g_oshimenPictureId ), true );

		m_commonObj.GetComponent<Common>().SetManagerObject( gameObject );

		//drag enable off
		m_panel.enabled = false;
		DorvaNexController.DestroyDorvaNex();
	}

	/// <summary>
	/// Each frame refreshes the group-change button's visibility, then handles the shop, then runs
	/// the step machine.
	/// </summary>
	private void Update()
	{

		// DispChangeGroupBtn機能
		if( GameStateManager.g_DispChangeGroupBtn )
		{
			// The button is hidden only while the group-change UI is open, and this runs only when
			// the DispChangeGroupBtn flag is set.
			if( m_step == ePageStep.eWAIT_GROUP_CHANGE )
			{
				m_groupChangeButton.SetActive( false );
			}
			else
			{
				m_groupChangeButton.SetActive( true );
			}
		}

		//ショップが起動されているかチェック
		if( m_shopObjectInstance != null )
		{
			// A deactivated shop is destroyed and its reference cleared so that PushShop can open
			// a new one. An active shop returns early and freezes the step machine.
			if( m_shopObjectInstance.activeSelf == false )
			{
				Destroy( m_shopObjectInstance );
				m_shopObjectInstance = null;
			}
			else
			{
				return;
			}
		}
		
		switch ( m_step )
		{
		case ePageStep.eInit:

			//メンバーの画像を表示する
			gameObject.AddComponent<AttachAssetBundleTexture>().SetInfo( m_memberImage.GetComponent<UITexture>(), DataBase.GetMemberCont( GameStateManager.g_oshimenId, GameStateManager.g_oshimenPictureId ), true );

			// The page accepts taps and dragging only after the in-animation has ended.
			if( m_animControler.GetComponent<AnimationController>().IsAnimationEnd() == true )
			{
				m_step = ePageStep.eWait;

				//drag enable on
				m_panel.enabled = true;
			}

			{
				// グループチェンジボタンを使っていた場合、アウトをするようにする
				if( m_groupChangeManager.activeSelf == true )
				{
					// Runs in eInit while the group-change manager object is active, for example
					// after GroupChangeEnd resets the step to eInit following network access.
					m_groupChangeManager.GetComponent<GroupChangeManager>().OutWipeAnim( GameStateManager.g_selectedGroup, false );
					m_animControler.GetComponent<AnimationController>().PlayInAnimation();	
				}
			}
			break;
			
		case ePageStep.eWait:
			break;

		case ePageStep.eOUT_ANIMATION_WAIT:

			//アウトアニメーションチェック
			bool bEnd = true;
			// bEnd stays true only if every out-animation has ended; an empty array lets the scene
			// load on the first frame.
			foreach( GameObject obj in m_outAnimObjects )
			{
				if( obj.GetComponent<AnimationController>().IsAnimationEnd() == false )
				{
					bEnd = false;
					break;
				}
			}
			if( bEnd )
			{
				GameStateManager.LoadLevel( m_nextSceneName , false );
			}
			break;

		case ePageStep.eWAIT_GROUP_CHANGE:

			GROUP_CHANGE_STEP group_change_step = m_groupChangeManager.GetComponent<GroupChangeManager>().GetStep();

			// Any other GroupChangeManager step leaves m_step unchanged. eEND reached without
			// network access goes through GroupChangeEnd straight back to eWait.
			switch( group_change_step )
			{
			case GROUP_CHANGE_STEP.eRES_SCENE_WAIT:		// ロードは終わったよ、通信待ちだよ
				m_step = ePageStep.eIN_GROUP_CHANGE;
				break;

			case GROUP_CHANGE_STEP.eEND:
				GroupChangeEnd();
				break;
			}
			break;

		// グループアクセス開始
		case ePageStep.eIN_GROUP_CHANGE:
			// Sent only once, because the step changes right after and the following frames only
			// poll.
			GroupChange_NW_Manager.GetInst().RequestAccsessChangeGroupFirst();
			m_step = ePageStep.eWAIT_GROUP_CHANGE_ACCESS;
			break;

		// ウエイト
		case ePageStep.eWAIT_GROUP_CHANGE_ACCESS:
			if( GroupChange_NW_Manager.GetInst().IsAccessEnd() == true )
			{
				GroupChangeEnd();
			}
			break;
		}

	}

	//ショップを起動する
	private void PushShop()
	{
		// Ignored outside eWait and while a shop already exists. Unlike the other handlers, it
		// plays no sound and leaves m_step unchanged.
		if ( m_step == ePageStep.eWait )
		{
			//ショップが起動されているかチェック
			if( m_shopObjectInstance != null )
			{
				return;
			}
			
			//ショップを起動する
			m_shopObjectInstance = (GameObject)Instantiate( m_shopPref );
		}
	}

	//メンバー選択画面に遷移する
	private void PushProfile()
	{
		// The sound plays even when ChangeScene drops the call because a transition is already
		// running.
		ChangeScene( "MyPage" );

		SoundManager.Instance.PlaySE( SEID.SE_OK );
	}
	//コントローラー設定に遷移する
	private void PushOption()
	{
		ChangeScene( "Option" );

		SoundManager.Instance.PlaySE( SEID.SE_OK );
	}
	//シリアルコード入力に遷移する
	private void PushSerialCode()
	{
		// Repeats the flag check made when the menu was built.
		if( !GameStateManager.g_bInviteCodeOff )
		{
			ChangeScene( "SerialCode" );
			
			SoundManager.Instance.PlaySE( SEID.SE_OK );
		}
	}
	//ランキングに遷移する
	private void PushRanking()
	{
		ChangeScene( "ScoreRanking" );
		
		SoundManager.Instance.PlaySE( SEID.SE_OK );
	}
	//御購入履歴に遷移する
	private void PushParchaseHistory()
	{
		ChangeScene( "PurchaseHistory" );

		SoundManager.Instance.PlaySE( SEID.SE_OK );
	}
	//友達選択画面に以降する
	private void PushFriend()
	{
		ChangeScene( "Friend" );

		SoundManager.Instance.PlaySE( SEID.SE_OK );
	}
	//ヘルプページ
	private void PushHelp()
	{
		if( m_step != ePageStep.eWait)
		{
			return;
		}

		if( m_step != ePageStep.eWait )
		{
			return;
		}
		
		//webViewが表示中か
		if( m_webViewRoot.activeSelf == true )
		{
			return;
		}
		// Only one web page is shown at a time: while the root is already active, a tap does
		// nothing.
		m_webViewRoot.SetActive( true );
		m_webViewRoot.GetComponent<Webview>().m_Url = DataBase.GetUrl( eTEXT_INFO.eSETTING_HELP );

		SoundManager.Instance.PlaySE( SEID.SE_OK );
	}
	//規約ページ
	private void PushKiyaku()
	{
		// Like the other external-link handlers, it opens the URL with Application.OpenURL and
		// leaves m_step unchanged.
		if( m_step != ePageStep.eWait)
		{
			return;
		}

		SoundManager.Instance.PlaySE( SEID.SE_OK );

		Application.OpenURL( DataBase.GetUrl( eTEXT_INFO.eOTHER_MENU_TERM_OF_USE ) );
	}
	//プライバシーポリシー
	private void PushPrivacy()
	{
		if( m_step != ePageStep.eWait)
		{
			return;
		}
		SoundManager.Instance.PlaySE( SEID.SE_OK );
		
		Application.OpenURL( DataBase.GetUrl( eTEXT_INFO.eOTHER_MENU_PRIVACY ) );
	}
	//資金決済法
	private void PushSettlement()
	{
		if( m_step != ePageStep.eWait)
		{
			return;
		}
		SoundManager.Instance.PlaySE( SEID.SE_OK );
		
		Application.OpenURL( DataBase.GetUrl( eTEXT_INFO.eOTHER_MENU_SETTLEMENT ) );
	}

	//よくある質問のページ
	private void PushFAQ()
	{
		if( m_step != ePageStep.eWait)
		{
			return;
		}
		
		SoundManager.Instance.PlaySE( SEID.SE_OK );

		Application.OpenURL( DataBase.GetUrl( eTEXT_INFO.eOTHER_MENU_FAQ ) );
	}

	//電保法のページ
	private void PushDeal()
	{
		if( m_step != ePageStep.eWait)
		{
			return;
		}
		
		SoundManager.Instance.PlaySE( SEID.SE_OK );
		
		Application.OpenURL( DataBase.GetUrl( eTEXT_INFO.eOTHER_MENU_DEAL ) );
	}
	
	//運営方針のページ
	private void PushUneiPolicy() 
	{
		if( m_step != ePageStep.eWait)
		{
			return;
		}
		
		SoundManager.Instance.PlaySE( SEID.SE_OK );
		
		Application.OpenURL( DataBase.GetUrl( eTEXT_INFO.eOTHER_MENU_MANAGEMENTPOLICY ) );
	}
	
	//攻略サイトのページ
	private void PushHintSite()
	{
		if( m_step != ePageStep.eWait)
		{
			return;
		}
		SoundManager.Instance.PlaySE( SEID.SE_OK );

		Application.OpenURL( DataBase.GetUrl( eTEXT_INFO.eOTHER_MENU_KORYAKU ) );
	}
	
	//招待コードに遷移する
	private void PressInviteCode()
	{
		if( !GameStateManager.g_bInviteCodeOff )
		{
			ChangeScene("InviteCode");
			
			SoundManager.Instance.PlaySE( SEID.SE_OK );
		}
	}

	//バッジコレクションに遷移する
	private void PushBadge()
	{
		ChangeScene( "badgelist" );
		
		SoundManager.Instance.PlaySE( SEID.SE_OK );
	}
	
	private void PushRecord()
	{
		ChangeScene("DorvaNex");

		SoundManager.Instance.PlaySE( SEID.SE_OK );
	}

	private void PressTakeOverCodeCheck()
	{
		// Stored before ChangeScene, so it is set even when the transition is rejected.
		GameStateManager.g_takeOverCheckNextName				= "other_menu";
		ChangeScene( "takeover_code_check" );
		SoundManager.Instance.PlaySE( SEID.SE_OK );
	}

	//ホームメニューに遷移する
	private void PressReturn()
	{
		// While the group-change UI is open, the back button is passed to GroupChangeManager
		// instead of leaving the page.
		if( m_step == ePageStep.eWAIT_GROUP_CHANGE )
		{
			m_groupChangeManager.GetComponent<GroupChangeManager>().SendMessage( "PressReturnButton" );
		}
		else
		{
			ChangeScene( "HomeMenu" );
			SoundManager.Instance.PlaySE( SEID.SE_BACK );
		}

	}

	
	//コミュニティ起動
	public void OpenCommunity()
	{
		// Uses the same guards as PushHelp, but the web view shows g_communityUrl instead.
		if( m_step != ePageStep.eWait)
		{
			return;
		}
		
		//webView表示中か
		if( m_webViewRoot.activeSelf == true )
		{
			return;
		}

		m_webViewRoot.SetActive( true );
		m_webViewRoot.GetComponent<Webview>().m_Url = GameStateManager.g_communityUrl; //コミュニティ連携URL
		
		SoundManager.Instance.PlaySE( SEID.SE_OK );
	}


	/// <summary>
	/// Accepts eInit as well as eWait, so scene changes work before the in-animation ends. In any
	/// later step a transition or group change is running, so the call is dropped.
	/// </summary>
	public override void ChangeScene ( string sceneName )
	{
		if( m_step != ePageStep.eWait && m_step != ePageStep.eInit )
		{
			//遷移中の場合は無効
			return;
		}

		//引数のシーンに遷移する
		m_nextSceneName = sceneName;

		//アウトアニメーション開始
		foreach( GameObject obj in m_outAnimObjects )
		{
			// Starts every out-animation; Update then waits in eOUT_ANIMATION_WAIT until all of
			// them have finished.
			obj.GetComponent<AnimationController>().PlayOutAnimation();
		}

		//遷移開始
		m_step = ePageStep.eOUT_ANIMATION_WAIT;
	}

	/// <summary>
	/// Works only from eWait. It opens the group-change UI through Common, then moves to
	/// eWAIT_GROUP_CHANGE so that Update tracks the manager's progress.
	/// </summary>
	public void OnGroupChangeButton()
	{
		if( m_step == ePageStep.eWait )
		{
			SoundManager.Instance.PlaySE( SEID.SE_OK );

			m_commonObj.GetComponent<Common>().SendMessage( "GroupChangeOpenButton" );
			m_step = ePageStep.eWAIT_GROUP_CHANGE;
			m_groupChangeManager.SetActive( true );
			// SendMessage calls Start again on each press, because Unity's own Start call happens
			// only once per component.
			m_groupChangeManager.GetComponent<GroupChangeManager>().SendMessage( "Start" );
		}
	}

	/// <summary>
	/// After network access the page returns to eInit, so Update waits for the in-animation again.
	/// Otherwise, for example when eEND comes straight from eWAIT_GROUP_CHANGE, it returns to
	/// eWait.
	/// </summary>
	public void GroupChangeEnd()
	{
		m_otherMenu.SetActive( true );

		if( m_step == ePageStep.eWAIT_GROUP_CHANGE_ACCESS )
		{
			m_step = ePageStep.eInit;
		}
		else
		{
			m_step = ePageStep.eWait;
		}
	}
	
	/// <summary>
	/// A plate with n below m_animObj.Length attaches to that anchor at offset 0; a later plate
	/// attaches to m_Grid at -(cellHeight * n). For example, cellHeight 100 and n 6 give -600,
	/// since n is not reduced by the anchor count.
	/// </summary>
	public GameObject CreateMenuPlate( int n, string func, string label )
	{
		GameObject	go = GameObject.Instantiate( m_menuPlatePrefab ) as GameObject;

		float	nGridHeight = m_Grid.GetComponent< UIGrid >().cellHeight;

		if( n < m_animObj.Length )
		{
			go.GetComponent< MenuPlate >().SetParam( 0.0f, m_animObj[ n ].transform, gameObject, func, label );
		}
		else
		{
			go.GetComponent< MenuPlate >().SetParam( -( nGridHeight  * n ), m_Grid.transform, gameObject, func, label );
		}

		return go;
	}
};
