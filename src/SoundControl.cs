/*
 * Copies SoundManager's music time into m_time on each frame that Update gets past its early
 * checks. Moani and StageControl use that value for camera and stage animation. The countdown to
 * the song start is held in m_playStartTime. Start uses GameStateManager.g_tutorial to decide
 * whether that countdown arms itself. In the listed tutorial steps it waits for LiveTutorial to
 * set m_soundPlayCheck, and Update returns early in those steps unless the live tutorial is
 * playing. Reset clears the run state so the same instance can start over.
 */
using UnityEngine;
using System.Text.RegularExpressions;


/// <summary>
/// This counts down to the song start, plays the ready-go movie, starts the music and DorvaNex
/// recording, and ends the live shortly before the song finishes.
/// </summary>
public class SoundControl : MonoBehaviour
{
    private enum EDebugRank
    {
        eRANK_C,
        eRANK_B,
        eRANK_A,
        eRANK_S,
        eRANK_SS
    };

    public GameObject m_gameStartObject;
    private bool m_startObjectFlag;
    public bool m_soundPlayCheck;
    public bool m_isPlaying;
    /// <summary>
    /// Music time from SoundManager. m_prevTime keeps the value from the frame before.
    /// </summary>
    public float m_time;
    public float m_prevTime;
    public float m_maxTime;
    public float m_startTime;
    public bool m_debugTimeControl;
    public bool m_playCheck;
    /// <summary>
    /// Seconds left before the music starts. A value of 0 also means no countdown is armed, which
    /// is why the ready-go check excludes it.
    /// </summary>
    public float m_playStartTime;
    public bool m_createIcomflag;

    public bool m_debugCheck001;

    private CriMovie m_movie;
    private GameObject m_movieObj;
    private GameObject m_movieInsObj;
    public GameObject m_movieObjParent;
    private bool m_ReadyGo_Movie_Is_Play_Finished;

    private float m_currentTime = 0.0f;
    private bool _DorvaNexRecord = false;

    private int m_dbgRank;
    public static bool m_dbgClear;

    void Start()
    {
        m_ReadyGo_Movie_Is_Play_Finished = false;
        m_movieObj = Resources.Load("CRI/Movie/EffectMovie") as GameObject;

		// In any of these tutorial steps the song does not arm itself, so another script such as
		// LiveTutorial must set m_soundPlayCheck later.
		if(GameStateManager.g_tutorial == (int)eAtomTutorialStep.KASHIHILITE_STRAT
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.TUTORIAL_AQUARIUM_BUY	
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.CUSTOM_ROOM_OPEN	
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.INTRODUCTION		
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.CASINO_GENIE		
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.CASINO_TUTROAL		
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.NOLL				
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.KASHIHILITE				
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.KASHIHILITE_END			
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.OPEN_AQUARIUM_HIGHER	
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.DROP_GENIE				
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.COMPLIATE_COLLECT		
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.DROP_BOTTOLE			
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.FEVER_RULE				
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.TUTORIAL_END
			)


        {
            m_soundPlayCheck = false;
        }
        else
        {
            m_soundPlayCheck = true;
        }

        m_isPlaying = false;
        m_time = 0;
        m_prevTime = 0;
        m_maxTime = 0;
        m_debugTimeControl = false;

        m_playCheck = false;
        m_playStartTime = 0.0f;

        // The start object is hidden here, and Update shows it once after the countdown drops
        // below 9 seconds.
        m_gameStartObject.SetActive(false);
        m_startObjectFlag = false;

        // DorvaNex is set up only when the song starts on its own, using the song title and the
        // time the live started as the video title.
        if (m_soundPlayCheck)
        {
            // DorvaNex用計測データ送信
            string user = GameStateManager.g_userName;
            // Spaces are removed from the group and unit names. The song title and user name keep
            // their spaces as ideographic spaces (U+3000).
            string ability = DataBase.GetGroupTagName(GameStateManager.g_selectedGroup).Replace(" ", string.Empty);
            ability += " " + SystemGlobalText.Instance.GetText(4, GameStateManager.g_UnitData[GameStateManager.g_mainUnitNum, 0].id).Replace(" ", string.Empty);
            string songTitle = SystemGlobalText.Instance.GetText(7, GameStateManager.g_LiveData.SongNo).Replace(" ", "\u3000");
            // A title matching this pattern is replaced by a fixed title, which then appears in
            // both ability and the video title.
            if (Regex.IsMatch(songTitle, "鈴懸"))
            {
                songTitle = "鈴懸なんちゃら";
            }

            ability += " " + songTitle;
            ability += " " + GameStateManager.g_userName.Replace(" ", "\u3000");

            // The "F" format gives the current culture's full date and long time pattern.
            string videoTitle = string.Format("{0} ({1})", songTitle, System.DateTime.Now.ToString("F"));

            // DorvaNex初期化処理
            DorvaNexController.Initialize(videoTitle, ability, user);
        }
    }

    void Update()
    {
        // PV mode marks the ready-go movie as done so it never plays, and it sets the icon
        // creation flag.
        if (RhythmIcomCreater.sInstance.m_pvMode)
        {
            m_ReadyGo_Movie_Is_Play_Finished = true;
            m_createIcomflag = true;
        }

        // During a tutorial step in the list below, the rest of Update runs only for KASHIHILITE
        // with the live tutorial flag set, or for COMPLIATE_COLLECT.
        bool isLiveTutorialPlay = (GameStateManager.g_tutorial == (int)eAtomTutorialStep.KASHIHILITE && LiveTutorial.m_liveLiveTutorialFlag == true)
            || (GameStateManager.g_tutorial == (int)eAtomTutorialStep.COMPLIATE_COLLECT);

		 if(!isLiveTutorialPlay && (GameStateManager.g_tutorial == (int)eAtomTutorialStep.KASHIHILITE_STRAT
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.TUTORIAL_AQUARIUM_BUY	
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.CUSTOM_ROOM_OPEN	
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.INTRODUCTION		
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.CASINO_GENIE		
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.CASINO_TUTROAL		
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.NOLL				
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.KASHIHILITE				
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.KASHIHILITE_END			
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.OPEN_AQUARIUM_HIGHER	
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.DROP_GENIE				
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.COMPLIATE_COLLECT		
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.DROP_BOTTOLE			
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.FEVER_RULE				
			 || GameStateManager.g_tutorial == (int)eAtomTutorialStep.TUTORIAL_END
			))
        {
            return;
        }


        if (m_playCheck)
        {
            m_currentTime += Time.deltaTime;
        }

        if(!m_debugCheck001)
        {
            SoundManager.Instance.SetMusicVolume(SoundManager.Instance.volume.BGM);
        }

        // The live ends 0.5 s before the song's length, so a 120 s song ends at any time past
        // 119.5 s. In the COMPLIATE_COLLECT tutorial step this also hands LiveTutorial the
        // DROP_BOTTOLE step.
        if (SoundManager.Instance.GetMusicLength() - 0.5f < SoundManager.Instance.GetMusicTime())
        {
            if (GameStateManager.g_tutorial == (int)eAtomTutorialStep.COMPLIATE_COLLECT)
            {
                GameStateManager.g_tutorial = (int)eAtomTutorialStep.DROP_BOTTOLE;
            }

            SoundManager.Instance.StopMusic();

            LiveEnd.m_reslutFlag = true;
            LiveEnd.m_endFlag = true;
        }


        // The movie fires at most once per Reset, when the countdown is strictly between 0 and 5
        // s. With an m_startTime of 8, it fires on the first frame after about 3 s have passed.
        // Without a Pro license no movie is created, but the flag is still set so no retry
        // happens.
        if (!m_ReadyGo_Movie_Is_Play_Finished && m_playStartTime < 5.0f && m_playStartTime != 0.0f)
        {
            //ReadyGo動画呼出し
            m_createIcomflag = true;
            if (Application.HasProLicense())
            {
                m_movieInsObj = Instantiate(m_movieObj) as GameObject;
                m_movie = m_movieInsObj.GetComponent<CriMovie>();
                m_movie.SetEndAutoDestroy(true);
                m_movie.Play(CriMovie.EMovieType.eMOVIE_01_READYGO);
            }
            m_ReadyGo_Movie_Is_Play_Finished = true;
        }
        // The decrement comes before the arming below, so the frame that arms the countdown does
        // not count down.
        if (m_playCheck)
        {
            m_playStartTime -= Time.deltaTime;
        }


        // m_soundPlayCheck is a one-shot request. It is consumed here, which starts the countdown
        // from m_startTime and records the song length.
        if (m_soundPlayCheck)
        {
            m_soundPlayCheck = false;
            m_playCheck = true;
            m_playStartTime = m_startTime;

            m_maxTime = SoundManager.Instance.GetMusicLength();

        }

        // When the countdown runs out, the music starts only if it is not already playing.
        // Clearing m_playCheck makes this run once.
        if (m_playStartTime <= 0.0f && m_playCheck == true)
        {
            m_playCheck = false;

            if (SoundManager.Instance.IsPlayingMusic() == false)
            {
                SoundManager.Instance.PlayMusic(false);
            }
        }

        
        m_isPlaying = SoundManager.Instance.IsPlayingMusic();
        m_prevTime = m_time;
        m_time = SoundManager.Instance.GetMusicTime();


        // The start object is shown once per Reset, when the countdown is below 9 s. With an
        // m_startTime of 8, or with no countdown armed (0), that is the first frame that gets this
        // far.
        if (m_startObjectFlag == false && m_playStartTime < 9.0f && m_gameStartObject != null)
        {
            m_gameStartObject.SetActive(true);
            m_startObjectFlag = true;
        }

        if (GameStateManager.g_optionDorvanexRecord)
        {
            // _DorvaNexRecord is never cleared, so recording is attempted only once per instance,
            // even if it later stops.
            if (!IsRecording() && !_DorvaNexRecord)
            {
                _DorvaNexRecord = true;
                StartRecording();
            }
        }
    }

    //DorvaNex
    public bool IsRecording()
    {
        // Returns false when no capture controller instance exists.
        bool bRet = false;
        if (DorvaNexCaptureController.GetInstance() != null)
        {
            DorvaNexCaptureController _Cntroller = DorvaNexCaptureController.GetInstance();
            bRet = _Cntroller.IsRecording();
        }

        return bRet;
    }

    /// <summary>
    /// Does nothing when there is no capture controller or when it is already recording.
    /// </summary>
    public void StartRecording()
    {
        if (DorvaNexCaptureController.GetInstance() != null)
        {
            DorvaNexCaptureController _Cntroller = DorvaNexCaptureController.GetInstance();
            if (!_Cntroller.IsRecording())
            {
                _Cntroller.StartRecording(true, false, RECXCaptureViewPosition.RECXCaptureViewPositionLeftTop, true, RECXCaptureViewPosition.RECXCaptureViewPositionRightTop);
            }
        }
    }

    public void Play()
    {
        if (!SoundManager.Instance.IsPlayingMusic() )
        {
            SoundManager.Instance.PlayMusic(false);
        }
        else
        {
            SoundManager.Instance.PauseMusic(false);
        }
    }

    /// <summary>
    /// Pauses rather than stops, and only when music is playing.
    /// </summary>
    public void Stop()
    {
        if (SoundManager.Instance.IsPlayingMusic() == true)
        {
            SoundManager.Instance.PauseMusic(true);
        }
    }

    /// <summary>
    /// m_startTime and m_soundPlayCheck are left as they are, so a new countdown starts only when
    /// m_soundPlayCheck is set again.
    /// </summary>
    public void Reset()
    {
        m_isPlaying = false;
        m_time = 0;
        m_prevTime = 0;
        m_maxTime = 0;
        m_debugTimeControl = false;
        m_playCheck = false;
        m_playStartTime = 0.0f;

        m_ReadyGo_Movie_Is_Play_Finished = false;

        m_createIcomflag = false;
        m_startObjectFlag = false;
        SoundManager.Instance.StopMusic();
    }
}
