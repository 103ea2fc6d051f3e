/*
 * Runs the title screen as a per-frame state machine in Update. m_step selects one case, and most
 * network requests are started in one step and polled with IsAccessEnd in the next. Startup chains
 * title members, URL, invite code and cache time requests, logs returning players in, and waits
 * for the global text before showing the tap prompt. After the tap and the out animations,
 * returning players load their tutorial steps and GetKeninID, then go to FirstDownload with
 * settings matched to their saved step; new players choose a group and create an account. Scene
 * changes made here go through ChangeScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;


public class TitleManager : MonoBehaviour
{
	/// <summary>
	/// States of the Update machine. Declaration order does not fix the order of transitions; each
	/// case sets the next state explicitly.
	/// </summary>
	public enum STEP
	{
        GET_URL,
        INVATECODE,
        CACHE_TIME,
		USER_LOGIN,
		TITLE_MEMBER,
        GLOBAL_TEXT,
		INIT,
		TITLE,
		OUT,
		OUT_WAIT,
		LOAD,
		LOAD_WAIT,
        WaitStartupKENINID,
		GET_TUTORIALSTEP_WAIT,
        CHECK_EVENT_MOVIE,
        WAIT_EVENT_MOVIE,
        FirstGroupChange,
        UserCreate,
        WaitUserCreate,
        WaitSetTutorial,
        WaitLoadingBg,
        WaitOutAnimation,
        WaitTutorialUpdate,
        CachePopupWait,
        CacheRun,
        CacheEndPopupWait,
        AssetCacheClear,
        ForcingCacheRun,
	}

	/// <summary>
	/// Current state. It is written by Start, by Update cases, by ChangeScene and by CacheButton,
	/// and read by the button handlers, which act only in TITLE.
	/// </summary>
	public TitleManager.STEP		m_step;
	/// <summary>
	/// The in-animation objects play extra animation 1 in INIT; the out-animation objects play
	/// extra animation 2 in OUT.
	/// </summary>
	public GameObject[] m_inAnimationObjects;			//!< タイトルアニメーションリスト
	public GameObject[] m_outAnimationObjects;			//!< タイトルアニメーションリスト

	public GameObject [] m_leftMember;
	public GameObject [] m_rightMember;

	public GameObject				    m_titleObj;
	/// <summary>
	/// Set by OnClick and reset at the end of every TITLE frame, so a tap counts only if all
	/// in-animations have ended on the frame it is seen.
	/// </summary>
	bool m_titleClick;

	public string 						m_nextSceneName;			//!< 次のシーン名
	public int [] m_memberNum = new int [10];

	public AnimationController m_anim;

    public GameObject m_takeoverButton;
    public GameObject m_takeoverInputButton;

    public GameObject m_loadingBarObject;

    public GameObject m_chashClearWaitObject;

    public UILabel m_chashClearWaitLabel;

    public GameObject m_memberLeftObject;
    public GameObject m_memberRightObject;

    public GameObject m_TapStartText;

    public FirstGroupChangeManager m_FirstGroupChangeManager;
    public UITexture m_BgTexture;
    public UISprite m_BgSprite;


	/// <summary>
	/// Hides the takeover buttons, member panels, title and tap prompt, and shows the loading bar
	/// before Start runs. Nothing interactive appears until the state machine enables it, and the
	/// background sprite starts black at depth 50.
	/// </summary>
	void Awake()
	{
        m_BgSprite.depth = 50;
        m_BgSprite.color = new Color(0, 0, 0);

        m_takeoverButton.SetActive(false);
        m_takeoverInputButton.SetActive(false);

        m_memberLeftObject.SetActive(false);
        m_memberRightObject.SetActive(false);

        m_titleObj.SetActive(false);

        m_loadingBarObject.SetActive(true);

        m_TapStartText.SetActive(false);
	}
	/// <summary>
	/// Puts the saved aolId, or 0 when none is saved, into GameStateManager before any request
	/// reads it. It then starts the title member request that the TITLE_MEMBER step polls.
	/// </summary>
	void Start()
	{

        int aolId = 0;

        if (PlayerPrefs.HasKey("aolId"))
        {
            aolId = PlayerPrefs.GetInt("aolId");
        }
        GameStateManager.SetAolId(aolId);

        // Taps that reach no other widget are sent to this object, which calls OnClick. It is set
        // back to null when the title is left.
        UICamera.fallThrough = gameObject;

		StartLoad_NW_Manager.GetInst().GetTitleMemberAPI();
		m_step = TitleManager.STEP.TITLE_MEMBER;

        SoundManager.Instance.PlayOption(AudioDefine.AudioType.A02_TITLE, true);
        SoundManager.Instance.LoadSE(true);

		// Only indices 0 to 4 are hidden, so m_leftMember and m_rightMember each need at least
		// five elements.
		for(int i = 0; i < 5; ++i)
		{
			m_leftMember[i].SetActive(false);
			m_rightMember[i].SetActive(false);
		}

		m_titleObj.SetActive(false);
		m_chashClearWaitObject.SetActive(false);
	}
	
	public void Update() 
	{
		switch(m_step)
		{
            // Each startup step waits on StartLoad_NW_Manager's IsAccessEnd, so the next request
            // is issued only after the previous one reports done.
            case STEP.TITLE_MEMBER:
                if (StartLoad_NW_Manager.GetInst().IsAccessEnd())
                {
                    // The background loads in a coroutine alongside the remaining steps; the state
                    // machine never waits for it.
                    StartCoroutine(LoadTitleBg());

                    GameStateManager.memData = StartLoad_NW_Manager.GetInst().GetTitleMemberData();

                    m_anim.PlayInAnimation();

                    m_step = TitleManager.STEP.GET_URL;
                    StartLoad_NW_Manager.GetInst().GetUrlAPI();
                }
                break;
            case STEP.GET_URL:
                if (StartLoad_NW_Manager.GetInst().IsAccessEnd())
                {
                    m_step = TitleManager.STEP.INVATECODE;
                    StartLoad_NW_Manager.GetInst().InvateCode();

                }
                break;
            case STEP.INVATECODE:
                if (StartLoad_NW_Manager.GetInst().IsAccessEnd())
                {
                    // When invite codes are enabled, the takeover button appears only on a device
                    // that already has an aolId, while the takeover input button appears for every
                    // player.
                    if (!GameStateManager.g_bInviteCodeOff)
                    {
                        if(PlayerPrefs.HasKey("aolId"))
                        {
                            m_takeoverButton.SetActive(true);
                        }

                        m_takeoverInputButton.SetActive(true);
                    }

                    StartLoad_NW_Manager.GetInst().GetCacheTimeAccess();

                    m_step = TitleManager.STEP.CACHE_TIME;
                }
                break;

            case STEP.CACHE_TIME:
                if(StartLoad_NW_Manager.GetInst().IsAccessEnd())
                {
                    int cachaTime = StartLoad_NW_Manager.GetInst().GetCacheTime();

                    // A positive server value is used as the cache expiration delay in seconds.
                    // Zero or below falls back to 12960000 seconds, that is 12960000 / 86400 = 150
                    // days.
                    if (cachaTime > 0)
                    {
                        Caching.expirationDelay = cachaTime;
                    }
                    else
                    {
                        Caching.expirationDelay = 12960000;
                    }
                  

                    // Returning players, who have an aolId saved, log in here and wait in
                    // USER_LOGIN. New players go straight to loading the global text.
                    if (PlayerPrefs.HasKey("aolId"))
                    {
                        Decide();

                        m_step = TitleManager.STEP.USER_LOGIN;
                    }
                    else
                    {
                        SystemGlobalText.Instance.SetStartText();

                        m_step = TitleManager.STEP.GLOBAL_TEXT;
                    }
                }
                break;
            case STEP.USER_LOGIN:
                // This polls Title_NW_Manager, not StartLoad_NW_Manager, because Decide sent the
                // login through Title_NW_Manager.
                if (Title_NW_Manager.GetInst().IsAccessEnd())
                {
                    SystemGlobalText.Instance.SetStartText();

                    m_step = TitleManager.STEP.GLOBAL_TEXT;
                }
                break;
            case STEP.GLOBAL_TEXT:

                // Once the text has loaded, the loading bar is swapped for the tap prompt.
                if (SystemGlobalText.Instance.IsEnd())
                {
                    m_step = TitleManager.STEP.INIT;
                    m_loadingBarObject.SetActive(false);
                    m_TapStartText.SetActive(true);
                }
                break;

			case STEP.INIT:
				// INIT lasts one frame. It starts animation 1 on every in-animation object, and
				// TITLE then waits for all of them to end.
				foreach(GameObject moveObj in m_inAnimationObjects)
				{
					moveObj.GetComponent<AnimationController>().PlayExAnimation(1);
				}
				m_step = STEP.TITLE;
				break;
			case TitleManager.STEP.TITLE:
				// The check stops at the first unfinished animation; a single object still playing
				// makes the tap wait.
				bool isTitleEnd = true;
				foreach(GameObject moveObj in m_inAnimationObjects)
				{
					// アニメーション終了確認
					if(false == moveObj.GetComponent<AnimationController>().IsAnimationEnd())
					{
						isTitleEnd = false;
						break;
					}
				}

				if(isTitleEnd && m_titleClick)
				{
					m_loadingBarObject.SetActive(true);
                    // Without the AssetCacheClear_20141210 key, the first accepted tap goes
                    // through AssetCacheClear and ForcingCacheRun, which record the key and wipe
                    // the cache before OUT. With the key present, the tap goes straight to OUT.
                    if (!PlayerPrefs.HasKey("AssetCacheClear_20141210"))
                    {
                        m_step = STEP.AssetCacheClear;
                    }
                    else
                    {
                        SoundManager.Instance.PlaySE(EnSE.Tap);
                        // Clearing fallThrough stops further taps from reaching OnClick while the
                        // out animation plays.
                        UICamera.fallThrough = null;
                        m_step = STEP.OUT;
                    }
				}
				m_titleClick = false;

				break;
			case TitleManager.STEP.OUT:
				foreach(GameObject moveObj in m_outAnimationObjects)
				{
					moveObj.GetComponent<AnimationController>().PlayExAnimation(2);
				}
                // The option is on only when its PlayerPrefs key exists and holds a value above 0;
                // a missing key or a value of 0 reads as off.
                GameStateManager.g_optionDorvanexRecord = PlayerPrefs.HasKey(PLAYERPREF_NAME.OPTIOIN_DORVANEX_RECORD) && (PlayerPrefs.GetInt(PLAYERPREF_NAME.OPTIOIN_DORVANEX_RECORD) > 0);
                m_step = STEP.OUT_WAIT;
				break;
			case TitleManager.STEP.OUT_WAIT:
				bool isAnimEnd = true;
				foreach(GameObject moveObj in m_outAnimationObjects)
				{
					// アニメーション終了確認
					if(false == moveObj.GetComponent<AnimationController>().IsAnimationEnd())
					{
						isAnimEnd = false;
						break;
					}
				}

				// For a returning player, the tutorial step request waits until the login request
				// on Title_NW_Manager has finished. This step can therefore repeat for several
				// frames after the animations end.
				if(isAnimEnd)
				{

                    if (PlayerPrefs.HasKey("aolId"))
                    {
                        if (Title_NW_Manager.GetInst().IsAccessEnd())
                        {
                            Title_NW_Manager.GetInst().GetTutorialStepListAPI();
                            m_step = STEP.WaitStartupKENINID;
                        }
                    }
                    else
                    {
                        // A new player starts with the OPTIOIN_DORVANEX_RECORD option off, then
                        // chooses a group before the account is created.
                        PlayerPrefs.SetInt(PLAYERPREF_NAME.OPTIOIN_DORVANEX_RECORD, 0);
                        GameStateManager.g_optionDorvanexRecord = false;
						// 起動時チュートリアル初期化
						TutorialManager.Instance.Init();

                        m_step = STEP.FirstGroupChange;
                        m_loadingBarObject.SetActive(false);
                    }
				}
				break;

            case STEP.WaitStartupKENINID:
                // The GetKeninID request starts only after the tutorial step list has arrived.
                if (Title_NW_Manager.GetInst().IsAccessEnd())
                {
                    Select_NW_Manager.GetInst().GetKeninID();

                    m_step = STEP.GET_TUTORIALSTEP_WAIT;
                }
                break;

			case STEP.GET_TUTORIALSTEP_WAIT:
                if (Select_NW_Manager.GetInst().IsAccessEnd())
                {
                    // tData ends up as the last eSimplify entry in the list. A null list is
                    // treated as eEndTutorial. A list with no eSimplify entry leaves tData with
                    // the default values of a new TutorialData.
                    TutorialData tData = new TutorialData();

                    if (Title_NW_Manager.GetInst().GetTutorialData() != null)
                    {
                        foreach (TutorialData d in Title_NW_Manager.GetInst().GetTutorialData())
                        {
                            if (d.type == ETutorialType.eSimplify)
                            {
                                tData = d;
                            }
                        }
                    }
                    else
                    {
                        tData.simpliyStep = ETutorialSimpliyStep.eEndTutorial;
                    }

                    TutorialManager.Instance.Init();

                    // Result type 1 requests a tutorial update and then goes on to the event
                    // check. Type 2 clears the saved data and restarts as a new player through
                    // group selection. Type 0 resumes from the simplify step. Any other value
                    // leaves m_step unchanged, so this case is evaluated again on the next frame.
                    switch (Title_NW_Manager.GetInst().GetResultType())
                    {
                        case 1:
                            Title_NW_Manager.GetInst().RequestTutorialUpdate();
                            m_step = STEP.WaitTutorialUpdate;
                            break;
                        case 2:
                            // DeleteAll also removes aolId, guid and the cache-clear key.
                            // UserCreate writes a new guid and the key back before the account
                            // request.
                            PlayerPrefs.DeleteAll();
                            PlayerPrefs.SetInt(PLAYERPREF_NAME.OPTIOIN_DORVANEX_RECORD, 0);
                            GameStateManager.g_optionDorvanexRecord = false;
                            m_step = STEP.FirstGroupChange;
                            m_loadingBarObject.SetActive(false);
                            break;
                        case 0:
                            // For eEndModeConfire through eEndFavorite, FirstDownload runs with
                            // mode 1 and bit 2048, then goes to Startup or, for eEndFavorite,
                            // Initial_input. From eEndNickname onward it runs with mode 2 and bit
                            // 2051, then goes to HomeMenu. g_tutorial is set to the point play
                            // resumes from.
                            switch (tData.simpliyStep)
                            {
                                case ETutorialSimpliyStep.eInit:
                                    // A player saved at eInit goes through user creation again,
                                    // which makes a fresh guid.
                                    GameStateManager.g_tutorial = 1;
                                    m_step = STEP.UserCreate;
                                    break;
                                case ETutorialSimpliyStep.eEndModeConfire:
                                    GameStateManager.g_tutorial = 67;
                                    GameStateManager.g_firstDLNextName = "Startup";
                                    GameStateManager.g_firstDLTutorialMode = 1;
                                    GameStateManager.g_firstDownloadBit = 2048;
                                    GameStateManager.g_firstDownloadGroupBit = DataBase.GetGroupDownloadBit();
                                    ChangeScene("FirstDownload");
                                    break;
                                case ETutorialSimpliyStep.eEndFirstDownload:
                                    GameStateManager.g_tutorial = 74;
                                    GameStateManager.g_firstDLNextName = "Startup";
                                    GameStateManager.g_firstDLTutorialMode = 1;
                                    GameStateManager.g_firstDownloadBit = 2048;
                                    GameStateManager.g_firstDownloadGroupBit = DataBase.GetGroupDownloadBit();
                                    ChangeScene("FirstDownload");
                                    break;
                                // Unlike the cases around it, this case leaves g_tutorial as it
                                // was.
                                case ETutorialSimpliyStep.eEndDescription:
                                    GameStateManager.g_firstDLNextName = "Startup";
                                    GameStateManager.g_firstDLTutorialMode = 1;
                                    GameStateManager.g_firstDownloadBit = 2048;
                                    GameStateManager.g_firstDownloadGroupBit = DataBase.GetGroupDownloadBit();
                                    ChangeScene("FirstDownload");
                                    break;
                                case ETutorialSimpliyStep.eEndFavorite:
                                    GameStateManager.g_tutorial = 74;
                                    GameStateManager.g_firstDLNextName = "Initial_input";
                                    GameStateManager.g_firstDLTutorialMode = 1;
                                    GameStateManager.g_firstDownloadBit = 2048;
                                    GameStateManager.g_firstDownloadGroupBit = DataBase.GetGroupDownloadBit();
                                    ChangeScene("FirstDownload");
                                    break;
                                case ETutorialSimpliyStep.eEndNickname:
                                    GameStateManager.g_tutorial = 68;
                                    GameStateManager.g_firstDLNextName = "HomeMenu";
                                    GameStateManager.g_firstDLTutorialMode = 2;
                                    GameStateManager.g_firstDownloadBit = 2051;
                                    GameStateManager.g_firstDownloadGroupBit = DataBase.GetGroupDownloadBit();
                                    ChangeScene("FirstDownload");
                                    break;
                                case ETutorialSimpliyStep.eEndSecondDownload:
                                    GameStateManager.g_tutorial = 75;
                                    GameStateManager.g_firstDLNextName = "HomeMenu";
                                    GameStateManager.g_firstDLTutorialMode = 2;
                                    GameStateManager.g_firstDownloadBit = 2051;
                                    GameStateManager.g_firstDownloadGroupBit = DataBase.GetGroupDownloadBit();
                                    ChangeScene("FirstDownload");
                                    break;
                                case ETutorialSimpliyStep.eEndMain:
                                    GameStateManager.g_tutorial = (int)eTUTORIAL_STEP.MAIN_TUTORIAL_END;
                                    GameStateManager.g_firstDLNextName = "HomeMenu";
                                    GameStateManager.g_firstDLTutorialMode = 2;
                                    GameStateManager.g_firstDownloadBit = 2051;
                                    GameStateManager.g_firstDownloadGroupBit = DataBase.GetGroupDownloadBit();

                                    ChangeScene("FirstDownload");
                                    break;
                                case ETutorialSimpliyStep.eEndLiveTraining:
                                    GameStateManager.g_tutorial = (int)eTUTORIAL_STEP.HOME;
                                    GameStateManager.g_firstDLNextName = "HomeMenu";
                                    GameStateManager.g_firstDLTutorialMode = 2;
                                    GameStateManager.g_firstDownloadBit = 2051;
                                    GameStateManager.g_firstDownloadGroupBit = DataBase.GetGroupDownloadBit();
                                    ChangeScene("FirstDownload");
                                    break;
                                case ETutorialSimpliyStep.eEndDass:
                                    GameStateManager.g_tutorial = (int)eTUTORIAL_STEP.N_LESSON;
                                    GameStateManager.g_firstDLNextName = "HomeMenu";
                                    GameStateManager.g_firstDLTutorialMode = 2;
                                    GameStateManager.g_firstDownloadBit = 2051;
                                    GameStateManager.g_firstDownloadGroupBit = DataBase.GetGroupDownloadBit();
                                    ChangeScene("FirstDownload");
                                    break;
                                case ETutorialSimpliyStep.eEndNormalLesson:
                                    GameStateManager.g_tutorial = (int)eTUTORIAL_STEP.S_LESSON;
                                    GameStateManager.g_firstDLNextName = "HomeMenu";
                                    GameStateManager.g_firstDLTutorialMode = 2;
                                    GameStateManager.g_firstDownloadBit = 2051;
                                    GameStateManager.g_firstDownloadGroupBit = DataBase.GetGroupDownloadBit();
                                    ChangeScene("FirstDownload");
                                    break;
                                case ETutorialSimpliyStep.eEndSpecialLesson:
                                    GameStateManager.g_tutorial = (int)eTUTORIAL_STEP.UNIT;
                                    GameStateManager.g_firstDLNextName = "HomeMenu";
                                    GameStateManager.g_firstDLTutorialMode = 2;
                                    GameStateManager.g_firstDownloadBit = 2051;
                                    GameStateManager.g_firstDownloadGroupBit = DataBase.GetGroupDownloadBit();
                                    ChangeScene("FirstDownload");
                                    break;
                                case ETutorialSimpliyStep.eEndUnit:
                                    GameStateManager.g_tutorial = (int)eTUTORIAL_STEP.LIVE_START;
                                    GameStateManager.g_firstDLNextName = "HomeMenu";
                                    GameStateManager.g_firstDLTutorialMode = 2;
                                    GameStateManager.g_firstDownloadBit = 2051;
                                    GameStateManager.g_firstDownloadGroupBit = DataBase.GetGroupDownloadBit();
                                    ChangeScene("FirstDownload");
                                    break;
                                case ETutorialSimpliyStep.eEndLivePerformance:
                                    GameStateManager.g_tutorial = (int)eTUTORIAL_STEP.TUTORIAL_END;
                                    GameStateManager.g_firstDLNextName = "HomeMenu";
                                    GameStateManager.g_firstDLTutorialMode = 2;
                                    GameStateManager.g_firstDownloadBit = 2051;
                                    GameStateManager.g_firstDownloadGroupBit = DataBase.GetGroupDownloadBit();
                                    ChangeScene("FirstDownload");

                                    break;
                                case ETutorialSimpliyStep.eEndTutorial:
                                // A finished tutorial and any step not listed above both go on to
                                // the event movie check.
                                default:
                                    m_step = TitleManager.STEP.CHECK_EVENT_MOVIE;
                                    break;
                            }

                            break;
                    }

                    TutorialManager.Instance.Init();
                }
				break;

            case STEP.CHECK_EVENT_MOVIE:
                // The request is sent on the single frame spent in this step, and WAIT_EVENT_MOVIE
                // polls it.
                Title_NW_Manager.GetInst().RequestCheckEvent();
                m_step = STEP.WAIT_EVENT_MOVIE;
                break;

            case STEP.WAIT_EVENT_MOVIE:
                if (Title_NW_Manager.GetInst().IsAccessEnd())
                {
                    // A positive event id sends FirstDownload on to MovieScene with an event
                    // movie, g_movieNotSkipFlag cleared and HomeMenu as the scene after it.
                    // Otherwise FirstDownload goes straight to HomeMenu. Neither branch sets
                    // g_firstDLTutorialMode.
                    if (GameStateManager.g_eventId > 0)
                    {
                        GameStateManager.g_movieType  = CriMovie.EMovieType.eMOVIE_EVENT;
                        GameStateManager.g_movieNotSkipFlag = false;
                        GameStateManager.g_nextSceneName = "HomeMenu";

                        GameStateManager.g_firstDLNextName = "MovieScene";
                        GameStateManager.g_firstDownloadBit = 2051;
                        GameStateManager.g_firstDownloadGroupBit = DataBase.GetGroupDownloadBit();
                        ChangeScene("FirstDownload");
                    }
                    else
                    {
                        GameStateManager.g_firstDLNextName = "HomeMenu";
                        GameStateManager.g_firstDownloadBit = 2051;
                        GameStateManager.g_firstDownloadGroupBit = DataBase.GetGroupDownloadBit();

                        ChangeScene("FirstDownload");
                    }
                    
                }
                break;
            case STEP.FirstGroupChange:
                // Polled every frame until it returns true. UserCreate then sends
                // GameStateManager.g_selectedGroup with the new account.
                if (m_FirstGroupChangeManager.FirstGroupChangeUpdate() == true)
                {
                    m_step = STEP.UserCreate;
                }
                break;
            case STEP.UserCreate:
                m_loadingBarObject.SetActive(true);
                GameStateManager.g_tutorial = 1;

                // The new guid is saved before the create request, so a later Login_NW sends it.
                // The cache-clear key is written too, so a new install skips the forced cache wipe
                // after its first tap.
                string guid = System.Guid.NewGuid().ToString();
                PlayerPrefs.SetString("guid", guid);

                PlayerPrefs.SetString("AssetCacheClear_20141210", "AssetCacheClear_20141210");

                InitialInput_NW_Manager.GetInst().UserCreate(guid, GameStateManager.g_selectedGroup);
                m_step = STEP.WaitUserCreate;
                break;

            case STEP.WaitUserCreate:
                if (InitialInput_NW_Manager.GetInst().IsAccessEnd())
                {
                    // The new aolId is saved and also set in GameStateManager before the tutorial
                    // step is sent, because SetTutorialStep_NW reads aol_id from GetAolId().
                    PlayerPrefs.SetInt("aolId", InitialInput_NW_Manager.GetInst().GetAolId());
                    GameStateManager.SetAolId(InitialInput_NW_Manager.GetInst().GetAolId());

                    TutorialData tData = new TutorialData();
                    tData.simpliyStep = ETutorialSimpliyStep.eEndModeConfire;
                    tData.type = ETutorialType.eSimplify;

                    Title_NW_Manager.GetInst().SetTutorialStepAPI(tData);

                    m_step = STEP.WaitSetTutorial;
                }
                break;

            case STEP.WaitSetTutorial:
                if (Title_NW_Manager.GetInst().IsAccessEnd())
                {
                    TutorialManager.Instance.Init();
                    SoundManager.Instance.StopBGM();
                    // These values match the eEndModeConfire case of the resume switch, which is
                    // the step just recorded for the new account. A new player and a player
                    // resuming from that step therefore enter FirstDownload the same way.
                    GameStateManager.g_tutorial = 67;
                    GameStateManager.g_firstDLNextName = "Startup";
                    GameStateManager.g_firstDLTutorialMode = 1;
                    GameStateManager.g_firstDownloadBit = 2048;
                    GameStateManager.g_firstDownloadGroupBit = DataBase.GetGroupDownloadBit();
                    ChangeScene("FirstDownload");
                }
                break;


            case STEP.WaitOutAnimation:
				// アニメーションが終了したら、
				if(m_anim.IsAnimationEnd())
				{
                    // Only a move to takeover_code keeps the member IDs loaded at startup.
                    if (m_nextSceneName != "takeover_code")
                    {
                        // メンバーデータを覚えておかない
                        GameStateManager.memData.m_memberIDs = null;
                    }

					SoundManager.Instance.StopOption();

					// シーン遷移
					GameStateManager.LoadLevel(m_nextSceneName,true);
				}
				break;
            case STEP.CachePopupWait:
                // A return value of 1 starts the clear and shows the waiting overlay; 0 goes back
                // to TITLE; any other value keeps this step waiting.
                if (PopUpManager.Instance.m_returnData == 1)
                {
                    m_chashClearWaitObject.SetActive(true);
                    m_chashClearWaitLabel.text = SystemGlobalText.Instance.GetText(0, 533);
                    m_step = STEP.CacheRun;
                }
                else if(PopUpManager.Instance.m_returnData == 0)
                {
                    m_step = STEP.TITLE;
                }
                break;

            case STEP.CacheRun:

                // The cache is wiped on this frame, then a one-button OK popup is opened and its
                // result is awaited in CacheEndPopupWait.
                CacheAllClear();

                PopUpManager.Instance.Create(PopupConst.PopUpType.ONE_BUTTON,
                                             PopupConst.NONE_RETURN,
                                             false);

                PopUpManager.Instance.ChangeButtonType(PopupConst.ButtonType.OK);
                PopUpManager.Instance.ChangeLabel(SystemGlobalText.Instance.GetText(0, 532));

                 m_step = STEP.CacheEndPopupWait;

                break;
            case STEP.CacheEndPopupWait:
                // The waiting overlay is hidden on every frame here. Any return value of 0 or more
                // goes back to TITLE, where a new tap is needed.
                m_chashClearWaitObject.SetActive(false);
                if (PopUpManager.Instance.m_returnData >= 0)
                {
                    m_step = STEP.TITLE;
                }
                break;
            case STEP.AssetCacheClear:
                // The key is written before the wipe, so the forced clear runs once, unless
                // PlayerPrefs are deleted.
                PlayerPrefs.SetString("AssetCacheClear_20141210", "AssetCacheClear_20141210");
                m_step = STEP.ForcingCacheRun;
                break;
            case STEP.ForcingCacheRun:

                // This plays the same tap sound and clears fallThrough as the TITLE path with the
                // key present, with a cache wipe added before OUT.
                SoundManager.Instance.PlaySE(EnSE.Tap);
                CacheAllClear();
                UICamera.fallThrough = null;
                m_step = STEP.OUT;
                break;
            case STEP.WaitTutorialUpdate:
                // After the update request finishes, play continues with the event check, as for a
                // finished tutorial.
                if (Title_NW_Manager.GetInst().IsAccessEnd())
                {
                    m_step = STEP.CHECK_EVENT_MOVIE;
                }
                break;
        }
	}

    /// <summary>
    /// Clears Unity's cache, then deletes and recreates the cache directory so it exists and is
    /// empty. If the directory does not exist, nothing is created.
    /// </summary>
    void CacheAllClear()
    {
        // キャッシュクリア
        Caching.CleanCache();

        string cacheDir = DirectoryUtil.CachesDirectoryPath;
        if (Directory.Exists(cacheDir))
        {
            Directory.Delete(cacheDir, true);
            Directory.CreateDirectory(cacheDir);
        }
    }

    // クリック判定
    void OnClick()
	{
		m_titleClick = true;
	}


    // キャッシュをクリアしたかどうか
    private bool HasCacheClearKey()
    {
        string key = StartLoad_NW_Manager.GetInst().GetCacheClearKey();
        if (null == key)
        {
            return true;
        }
        
        bool isClear = PlayerPrefs.HasKey(key);
        return !isClear;
    }


    private void RecordCacheClearKey()
    {
        string key = StartLoad_NW_Manager.GetInst().GetCacheClearKey();
        if (null != key)
        {
            PlayerPrefs.SetString(key, key);
        }
    }

	/// <summary>
	/// Acts only in TITLE, so presses during loading or after leaving the title are ignored.
	/// </summary>
	public void PressHikitugi()
	{
		if(TitleManager.STEP.TITLE == m_step)
		{
			// 引き次ぎコードへ
			ChangeScene("takeover_code");
            SoundManager.Instance.PlaySE(EnSE.Tap);
		}
	}

	/// <summary>
	/// Sends a login only when an aolId is saved. CACHE_TIME then waits for it in USER_LOGIN
	/// through Title_NW_Manager.
	/// </summary>
	public void Decide()
	{
        if(PlayerPrefs.HasKey("aolId"))
        {
            // ログイン
            Title_NW_Manager.GetInst().RequestLogin();
        }
    }

	/// <summary>
	/// Records the target scene, starts the out animation and hands control to WaitOutAnimation,
	/// which loads the scene once the animation ends. Another call before then replaces the target.
	/// </summary>
	public void ChangeScene(string sceneName)
	{
		m_nextSceneName = sceneName;
		m_anim.PlayOutAnimation();
		m_step = TitleManager.STEP.WaitOutAnimation;
	}
    /// <summary>
    /// From TITLE only, opens a yes/no popup and moves to CachePopupWait. It also writes 0 to the
    /// group-change PlayerPrefs key whatever answer is given.
    /// </summary>
    void CacheButton()
    {
        if (TitleManager.STEP.TITLE == m_step)
        {
            PopUpManager.Instance.Create(PopupConst.PopUpType.ONE_BUTTON,
                                         PopupConst.NONE_RETURN,
                                         false);

            PopUpManager.Instance.ChangeLabel(SystemGlobalText.Instance.GetText(0, 531));

            PopUpManager.Instance.ChangeButtonType(PopupConst.ButtonType.YESNO);
            SoundManager.Instance.PlaySE(EnSE.Tap); 
            m_step = TitleManager.STEP.CachePopupWait;

            PlayerPrefs.SetInt(PlayerPrefsDefine.KEY_GROUP_CHANGE, 0);
        }
    }

    /// <summary>
    /// From TITLE only, stores Title in g_takeOverCheckNextName, stops the music and leaves for
    /// takeover_code_check.
    /// </summary>
    void TakeCodeCheckButton()
    {
        if (TitleManager.STEP.TITLE == m_step)
        {
            GameStateManager.g_takeOverCheckNextName = "Title";
            SoundManager.Instance.StopBGM();
            SoundManager.Instance.PlaySE(EnSE.Tap);
            ChangeScene("takeover_code_check");
        }
    }

    /// <summary>
    /// Shows the title background from the saved PNG when its stored version matches the server's
    /// last-modified timestamp. Otherwise it downloads the image, retrying after an error popup
    /// until the download succeeds, saves it and stores the new timestamp. Both paths end by
    /// queuing the title_bg animation on the background sprite.
    /// </summary>
    private IEnumerator LoadTitleBg()
    {
        if (!Directory.Exists(DirectoryUtil.CachesDatasDirectoryPath))
        {
            Directory.CreateDirectory(DirectoryUtil.CachesDatasDirectoryPath);
        }

        string filePath = DirectoryUtil.CachesDatasDirectoryPath + "/title_bg_0.png";

        if (File.Exists(filePath))
        {
            yield return StartCoroutine(LastModifiedVersion.CallLastModifiedAPI(DataBase.GetTitleBg(), LastModifiedVersion.AssetType.Png));

            long unixtime = GameStateManager.dcAssetTimeStamp[DataBase.GetTitleBg()];
            string version = PlayerPrefs.GetString(DataBase.GetTitleBg());

            // A zero timestamp or a mismatch falls through to the download. For example, a saved
            // version of 500 against a server value of 600 fetches the file again, while 600
            // against 600 uses the local file.
            if (unixtime != 0 && unixtime.ToString().Equals(version))
            {
                // The 1140x860 size is only initial; LoadImage resizes the texture to the PNG's
                // own dimensions.
                Texture2D tex = new Texture2D(1140, 860, TextureFormat.ARGB32, false);
                tex.LoadImage(File.ReadAllBytes(filePath));

				m_BgTexture.mainTexture = tex;

                m_BgSprite.gameObject.GetComponent<Animation>().PlayQueued("title_bg");
                yield break;
            }
        }

        //背景取得
        string url = GameDefine.GetServerPath_Asset() + DataBase.GetTitleBg() + ".png";
        WWW www = new WWW(url);
        yield return www;

        // Each failure disposes the request and shows a popup. The coroutine waits until
        // IsPopUpData returns above 0, then requests the same URL again, and keeps going until a
        // download succeeds.
        while (!string.IsNullOrEmpty(www.error))
        {
            www.Dispose();
            string sErrorDetail = "ファイルのダウンロードに失敗しました" + "\n";
            sErrorDetail += "通信環境のよいところで再度お試しください";
            PopUpManager.Instance.Create(PopupConst.PopUpType.ONE_BUTTON, PopupConst.NONE_RETURN, false);
            PopUpManager.Instance.ChangeLabel(sErrorDetail);
            PopUpManager.Instance.ChangeButtonType(PopupConst.ButtonType.OK);

            while (0 >= PopUpManager.Instance.IsPopUpData())
            {
                yield return null;
            }

            www = new WWW(url);
            yield return www;
        }

        m_BgTexture.mainTexture = www.texture;

        // Each access to www.texture makes a new texture: the one encoded to PNG is destroyed
        // right after, and the one shown stays.
        Texture2D pngTexture = www.texture;
        File.WriteAllBytes(filePath, pngTexture.EncodeToPNG());

        DestroyImmediate(pngTexture);
        www.Dispose();

        yield return StartCoroutine(LastModifiedVersion.CallLastModifiedAPI(DataBase.GetTitleBg(), LastModifiedVersion.AssetType.Png));

        // The timestamp fetched after the file is saved becomes the stored version, so the next
        // launch uses the local file while the server value stays the same.
        PlayerPrefs.SetString(DataBase.GetTitleBg(), GameStateManager.dcAssetTimeStamp[DataBase.GetTitleBg()].ToString());

        m_BgSprite.gameObject.GetComponent<Animation>().PlayQueued("title_bg");
    }
}
