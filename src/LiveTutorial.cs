/*
 * Drives the in-live part of the onboarding tutorial. Awake decides once whether this is the
 * tutorial live, meaning g_tutorial is at KASHIHILITE_STRAT. If it is not, Awake destroys the
 * arrows, and m_tutoDestroyFlag makes every later method return at once. Otherwise Update runs a
 * small state machine keyed by both GameStateManager.g_tutorial and e_step. That machine moves the
 * global tutorial step forward and steers SoundControl's countdown and the score counters. The
 * public static flags are shared with other scripts; SoundControl, for example, reads
 * m_liveLiveTutorialFlag.
 */
using UnityEngine;

public class LiveTutorial : MonoBehaviour
{
    private const float TUTORIAL_TIME_MAX = 0.5f;

    public GameObject m_arrowParentObject;

    public GameObject m_arrowScoreObject;
    public GameObject m_arrowMentalObject;

    public GameObject m_arrowIconObject;

    public GameObject m_arrowListenerObject;

    private SoundControl m_soundData;

    /// <summary>
    /// Reset to false on every Awake and set to true only on the tutorial path. It goes back to
    /// false when the TUTORIAL_AQUARIUM_BUY step ends.
    /// </summary>
    public static bool m_tutorialCheck = false;

    private enum LIVETUTORIAL_STEP
    {
        e_NONE,

        e_INIT,
        e_RUN,
        e_END
    };

    // Live用チュートリアル用
    private LIVETUTORIAL_STEP e_step = LIVETUTORIAL_STEP.e_NONE;


    private enum LIVESTART_STEP
    {
        e_NONE,
        e_TOUCH,
        e_DOUZI,
        e_FLIK
    };

    private LIVESTART_STEP e_startStep = LIVESTART_STEP.e_NONE;


    private float m_time;
    private float m_tutorialTime;


	
	void Awake()
    {
        m_tutorialCheck = false;

        e_step = LIVETUTORIAL_STEP.e_NONE;

        // Going straight to DROP_GENIE with e_step at e_INIT means the first Update moves to
        // e_END, and the second hands over to COMPLIATE_COLLECT.
        if(GameStateManager.g_tutorial == (int)eAtomTutorialStep.KASHIHILITE_STRAT)
        {
            GameStateManager.g_tutorial = (int)eAtomTutorialStep.DROP_GENIE;

            m_liveLiveTutorialEndFlag = false;
            ChangeFace.g_elmentInitFlag = true;
            KashiCreater.g_elementInitFlag = true;

            m_arrowListenerObject.SetActive(false);

            e_step = LIVETUTORIAL_STEP.e_INIT;

            // Combo, mental, score and every judgment counter are zeroed so the tutorial live
            // starts its result from nothing. The same block runs again when DROP_GENIE ends.
            ComboControl.m_maxCombo = 0;
            ComboControl.m_combo = 0;

            MentalControl.m_mentalMaxFlag = true;

            ScoreControl.ResetScore();

            GameStateManager.g_outputResultData.UltimateCount = 0;
            GameStateManager.g_outputResultData.perfectCount = 0;
            GameStateManager.g_outputResultData.exCount = 0;
            GameStateManager.g_outputResultData.greateCount = 0;
            GameStateManager.g_outputResultData.goodCount = 0;
            GameStateManager.g_outputResultData.badCount = 0;
            GameStateManager.g_outputResultData.missCount = 0;

            m_liveLiveTutorialFlag = false;
            m_liveStartTutorialFlag = true;

            m_tutorialCheck = true;

            // The arrow parent is shown, but each individual arrow starts hidden.
            m_arrowParentObject.SetActive(true);

            m_arrowScoreObject.SetActive(false);
            m_arrowMentalObject.SetActive(false);

            m_arrowIconObject.SetActive(false);

            m_arrowListenerObject.SetActive(false);


            m_tutoDestroyFlag = false;
        }
        else
        {
            m_liveStartTutorialFlag = false;
            m_liveLiveTutorialFlag = false;
            m_liveLiveTutorialEndFlag = false;

            // Setting this flag before Destroy keeps Start, Update, ChangeLayer, SetIconObject and
            // SetLiveStartIcon from touching the destroyed arrows.
            m_tutoDestroyFlag = true;
            Destroy(m_arrowParentObject.gameObject);
        }

    }

    void Start()
    {
        if(m_tutoDestroyFlag == true)
        {
            return;
        }

        // Requires a GameObject tagged sound_parent that carries SoundControl. Update drives that
        // component in its e_END steps.
        m_soundData = GameObject.FindGameObjectWithTag("sound_parent").GetComponent<SoundControl>();

        m_time = 2.0f;
    }

	
	void Update()
    {
        if(m_tutoDestroyFlag == true)
        {
            return;
        }

        // Each handled step goes from e_INIT to e_END, which advances g_tutorial and resets e_step
        // to e_INIT for the next step. Only TUTORIAL_AQUARIUM_BUY passes through e_RUN, where it
        // waits for a popup result of 0 or more. Trace: DROP_GENIE ends in COMPLIATE_COLLECT,
        // which this switch does not handle. SoundControl moves it to DROP_BOTTOLE near the song's
        // end, which then leads to FEVER_RULE and then FINISH_RULE.
        switch (GameStateManager.g_tutorial)
        {
            case (int)eAtomTutorialStep.DROP_GENIE:

                switch (e_step)
                {
                    case LIVETUTORIAL_STEP.e_INIT: // 初期化

                        e_step = LIVETUTORIAL_STEP.e_END;

                        break;

                    case LIVETUTORIAL_STEP.e_RUN: // 実行

                        if (PopUpManager.Instance.m_returnData >= 0)
                        {
                            e_step = LIVETUTORIAL_STEP.e_END;
                        }

                        break;

                    case LIVETUTORIAL_STEP.e_END: // 終了

                        GameStateManager.g_tutorial = (int)eAtomTutorialStep.COMPLIATE_COLLECT;

                        e_step = LIVETUTORIAL_STEP.e_INIT;

                        // Setting m_soundPlayCheck makes SoundControl.Update restart its countdown
                        // from m_startTime on its next frame. The 5.0 written here is not below
                        // the 5.0 ready-go threshold, so it cannot trigger the movie first. Stop
                        // pauses any music that is playing.
                        m_soundData.m_playStartTime = 5.0f;
                        m_soundData.m_soundPlayCheck = true;

                        m_soundData.Stop();


                        ComboControl.m_maxCombo = 0;
                        ComboControl.m_combo = 0;

                        MentalControl.m_mentalMaxFlag = true;

                        ScoreControl.ResetScore();

                        GameStateManager.g_outputResultData.UltimateCount = 0;
                        GameStateManager.g_outputResultData.perfectCount = 0;
                        GameStateManager.g_outputResultData.exCount = 0;
                        GameStateManager.g_outputResultData.greateCount = 0;
                        GameStateManager.g_outputResultData.goodCount = 0;
                        GameStateManager.g_outputResultData.badCount = 0;
                        GameStateManager.g_outputResultData.missCount = 0;

                        break;
                }

                break;

            case (int)eAtomTutorialStep.DROP_BOTTOLE:

                switch (e_step)
                {
                    case LIVETUTORIAL_STEP.e_INIT: // 初期化

                        e_step = LIVETUTORIAL_STEP.e_END;

                        break;

                    case LIVETUTORIAL_STEP.e_RUN: // 実行

                        if (PopUpManager.Instance.m_returnData >= 0)
                        {
                            e_step = LIVETUTORIAL_STEP.e_END;
                        }

                        break;

                    case LIVETUTORIAL_STEP.e_END: // 終了

                        GameStateManager.g_tutorial = (int)eAtomTutorialStep.FEVER_RULE;

                        e_step = LIVETUTORIAL_STEP.e_INIT;

                        break;
                }

                break;

            case (int)eAtomTutorialStep.FEVER_RULE:

                switch (e_step)
                {
                    case LIVETUTORIAL_STEP.e_INIT: // 初期化

                        e_step = LIVETUTORIAL_STEP.e_END;

                        break;

                    case LIVETUTORIAL_STEP.e_RUN: // 実行

                        if (PopUpManager.Instance.m_returnData >= 0)
                        {
                            e_step = LIVETUTORIAL_STEP.e_END;
                        }

                        break;

                    case LIVETUTORIAL_STEP.e_END: // 終了

                        GameStateManager.g_tutorial = (int)eAtomTutorialStep.FINISH_RULE;

                        e_step = LIVETUTORIAL_STEP.e_INIT;

                        break;
                }

                break;

            case (int)eAtomTutorialStep.TUTORIAL_AQUARIUM_BUY:

                switch (e_step)
                {
                    case LIVETUTORIAL_STEP.e_INIT: // 初期化

                        // Starts the LIVE_TOUCH tutorial with touches ignored for
                        // TUTORIAL_TIME_MAX (0.5 s), then waits in e_RUN.
                        TutorialManager.Instance.StartTutorial(eTUTORIAL_STEP.LIVE_TOUCH, null);
                        TutorialManager.Instance.SetIgnoreTouchTime(TUTORIAL_TIME_MAX);

                        e_step = LIVETUTORIAL_STEP.e_RUN;

                        break;

                    case LIVETUTORIAL_STEP.e_RUN: // 実行

                        if (PopUpManager.Instance.m_returnData >= 0)
                        {
                            e_step = LIVETUTORIAL_STEP.e_END;
                        }

                        break;

                    case LIVETUTORIAL_STEP.e_END: // 終了

                        // Re-arms SoundControl's countdown with an 8 second start time and pauses
                        // the current music before the tutorial is marked finished.
                        m_soundData.m_soundPlayCheck = true;
                        m_soundData.m_startTime = 8.0f;
                        m_soundData.Stop();


                        m_tutorialCheck = false;

                        GameStateManager.g_tutorial = (int)eAtomTutorialStep.TUTORIAL_END;

                        // No inner case handles e_NONE, so this object stays idle until
                        // SetIconObject sets e_INIT again.
                        e_step = LIVETUTORIAL_STEP.e_NONE;
                        break;
                }

                break;
        }
	}


    /// <summary>
    /// Recursively copies m_liveStartObject's layer to every descendant of obj, but not to obj
    /// itself. m_liveStartObject must already be set, which SetLiveStartIcon does before calling
    /// this.
    /// </summary>
    private void ChangeLayer(GameObject obj)
    {
        if(m_tutoDestroyFlag == true)
        {
            return;
        }

        foreach (Transform child in obj.transform)
        {
            child.gameObject.layer = m_liveStartObject.layer;
            ChangeLayer(child.gameObject);
        }
    }

    /// <summary>
    /// チュートリアルにてアイコンのオブジェクトを生成したら呼ぶ
    /// </summary>
    /// <param name="obj"></param>
    public void SetIconObject(GameObject obj, int typeNum)
    {
        if(m_tutoDestroyFlag == true)
        {
            return;
        }

        // Restarts the current tutorial step from e_INIT and reloads m_tutorialTime to 0.5.
        e_step = LIVETUTORIAL_STEP.e_INIT;

        m_tutorialTime = TUTORIAL_TIME_MAX;
    }

    public void SetLiveStartIcon(GameObject obj)
    {
        if(m_tutoDestroyFlag == true)
        {
            return;
        }

        // The arrow icon takes the start icon's layer: the root here, and its children through
        // ChangeLayer.
        m_liveStartObject = obj;

        m_arrowIconObject.layer = m_liveStartObject.layer;
        ChangeLayer(m_arrowIconObject);
    }

    /// <summary>
    /// Awake sets all three of these static flags on both of its paths. SoundControl lets its
    /// update run during KASHIHILITE only while m_liveLiveTutorialFlag is true.
    /// </summary>
    public static bool m_liveStartTutorialFlag;
    public static bool m_liveLiveTutorialFlag;

    public static bool m_liveLiveTutorialEndFlag;

    private GameObject m_liveStartObject;

    private bool m_tutoDestroyFlag = false;
}
