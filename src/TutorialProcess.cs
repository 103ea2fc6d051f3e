/*
 * Controls which controls are usable during the tutorial. The Set overloads first hand managers to
 * one lazily created instance. SetTutorial then picks, per tutorial step, which menu button stays
 * usable and starts a UniRx-wrapped coroutine. Each coroutine waits on animations, the shared step
 * field, GameStateManager.g_tutorial or popup results, then moves guidance arrows and turns
 * controls back on. Set must run before SetTutorial, because SetTutorial and every coroutine stop
 * at once when m_common is null. For most steps SetTutorial stores m_allButtonFlag, which tells
 * the coroutines whether to blanket-disable colliders, buttons and button messages; Reset turns
 * those back on and clears m_PhotoButtonFlag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

public class TutorialProcess
{
    #region instance
    /// <summary>
    /// Created on first access and held in a static field, so managers passed to Set stay
    /// referenced until another Set call replaces them.
    /// </summary>
    private static TutorialProcess instance_;
    public static TutorialProcess Instance { get { return (instance_) ?? (instance_ = new TutorialProcess()); } }
    #endregion

    #region process

    /// <summary>
    /// Progress markers written into the public step field from outside; DassSelectStep and
    /// LiveSelectStep poll step each frame and move on when it reaches the value they wait for.
    /// </summary>
    public enum LiveSelect
    {
        eIDLE,
        eANIME,             //animation
        eSELECT_MUSIC,      //楽曲選択
        eSELECT_FRIEND,     //フレンド選択
        eSELECT_LIVE,
        eDASS_SELECT,       //ジャンケン
    }

    /// <summary>
    /// 現在のステップ
    /// </summary>
    public LiveSelect step;
    #endregion

    /// <summary>
    /// スライド可能フラグ
    /// </summary>
    private bool m_PhotoButtonFlag;
    /// <summary>
    /// Set to true by LivePracticeStep, DassStep and the DASSSELECT branch of SetTutorial; cleared
    /// only by the TUTORIAL_END/NONE branch and by Reset.
    /// </summary>
    public bool PhotoButtonFlag
    {
        get
        {
            return m_PhotoButtonFlag;
        }
    }

    /// <summary>
    /// その他のUIを操作できないようにするフラグ
    /// </summary>
    private bool m_allButtonFlag;

    /// <summary>
    /// Required by SetTutorial and all step coroutines, which return at once while it is null;
    /// SetButtonOff and Reset read its m_menuButton list.
    /// </summary>
    private Common m_common;

    public void Set(Common c)
    {
        m_common = c;
    }

    /// <summary>
    /// When set, the three SetAll helpers also reach the home menu's button list, the animated
    /// parts' subtree and m_shinmituButton; while null they touch only Common.
    /// </summary>
    private HomeMenuManager m_homeMenuManager;
    private DassManager m_dassManager;
    public void Set(DassManager dm)
    {
        m_dassManager = dm;
    }

    private GachaPageManager m_gachaPageManager;
    public void Set(GachaPageManager gpm)
    {
        m_gachaPageManager = gpm;
    }

    /// <summary>
    /// Also takes the Common component from hmm.m_commonObj, so in the home scene this single call
    /// supplies both references.
    /// </summary>
    public void Set(HomeMenuManager hmm)
    {
        m_homeMenuManager = hmm;
        Set(hmm.m_commonObj.GetComponent<Common>());
    }

    private SongSelectManager m_songSelectManager;
    public void Set(SongSelectManager ssm)
    {
        m_songSelectManager = ssm;
    }

    /// <summary>
    /// LiveはじめにPhotoで遷移するまでのステップ
    /// </summary>
    /// <returns></returns>
    IEnumerator LivePracticeStep()
    {
        // SetTutorial already returns on a null m_common; this check covers the instance losing
        // its Common before the coroutine runs.
        if (m_common == null)
        {
            yield break;
        }

        // Blanket disable comes before SetButtonOff so that the named button, which SetButtonOff
        // re-enables with its collider and message, is the only one left usable.
        if (m_allButtonFlag)
        {
            SetAllBoxcollidersInScene(false);
            SetAllUIButtonInScene(false);
            SetAllUIButtonMessageInScene(false);
        }

        SetButtonOff("global_btn_live");

        m_PhotoButtonFlag = true;

        //アニメ後まで待機
        AnimationController[] animCon = UnityEngine.Object.FindObjectsOfType(typeof(AnimationController)) as AnimationController[];

        // Waits for each AnimationController found when the search ran, one after another;
        // controllers created later are not waited on.
        foreach (AnimationController anim in animCon)
        {
            while (anim.isAnimationEnd == false)
            {
                yield return null;
            }
        }


        // Buttons are enabled for one frame and then disabled again; the SetButtonOff call after
        // this restores the live button alone.
        if (m_allButtonFlag)
        {
            SetAllUIButtonInScene(true);
            yield return null;
            SetAllUIButtonInScene(false);
        }

        // Re-applies the live-button-only state after the blanket toggle above.
        SetButtonOff("global_btn_live");

    }

    IEnumerator DassStep()
    {

        if (m_common == null)
        {
            yield break;
        }

        // Unlike LivePracticeStep, no blanket disable happens before this, so only the menu
        // buttons are restricted here.
        SetButtonOff("global_btn_janken");

        m_PhotoButtonFlag = true;

        //アニメ後まで待機
        AnimationController[] animCon = UnityEngine.Object.FindObjectsOfType(typeof(AnimationController)) as AnimationController[];

        foreach (AnimationController anim in animCon)
        {
            while (anim.isAnimationEnd == false)
            {
                yield return null;
            }
        }


        // Same one-frame enable-then-disable toggle as in LivePracticeStep.
        if (m_allButtonFlag)
        {
            SetAllUIButtonInScene(true);
            yield return null;
            SetAllUIButtonInScene(false);
        }


        // Waits for outside code to move the tutorial to DASSSELECT before restricting the menu to
        // the janken button again.
        while (GameStateManager.g_tutorial != (int)eTUTORIAL_STEP.DASSSELECT)
        {
            yield return null;
        }

        SetButtonOff("global_btn_janken");

    }

    IEnumerator DassSelectStep()
    {
        // Reset before the null checks, so a step value left at eDASS_SELECT by an earlier run
        // cannot end the wait below at once.
        step = LiveSelect.eIDLE;

        if (m_common == null)
        {
            yield break;
        }

        if (m_gachaPageManager == null)
        {
            yield break;
        }

        if (m_allButtonFlag)
        {
            SetAllBoxcollidersInScene(false);
            SetAllUIButtonInScene(false);
            SetAllUIButtonMessageInScene(false);
        }

        // Two gates in order: the tutorial must reach DASSFRONT, then PopUpManager must report a
        // non-negative m_returnData.
        while (GameStateManager.g_tutorial != (int)eTUTORIAL_STEP.DASSFRONT)
        {
            yield return null;
        }

        while (PopUpManager.Instance.m_returnData < 0)
        {
            yield return null;
        }

        // Disables everything again after the popup closes, since the popup's result may have come
        // after other controls were turned back on.
        if (m_allButtonFlag)
        {
            SetAllBoxcollidersInScene(false);
            SetAllUIButtonInScene(false);
            SetAllUIButtonMessageInScene(false);
        }

        // The arrow instance shows its "dass_draw" child until outside code sets step to
        // eDASS_SELECT, then hides that child.
        GameObject arrow = (GameObject)UnityEngine.Object.Instantiate(TutorialManager.Instance.m_tutorialArrow);
        arrow.GetComponent<TutorialArrow>().GetScript<Transform>("dass_draw").gameObject.SetActive(true);

        while (step != LiveSelect.eDASS_SELECT)
        {
            yield return null;
        }

        arrow.GetComponent<TutorialArrow>().GetScript<Transform>("dass_draw").gameObject.SetActive(false);

    }

    IEnumerator DassFrontStep()
    {
        if (m_common == null)
        {
            yield break;
        }

        if (m_dassManager == null)
        {
            yield break;
        }

        if (m_allButtonFlag)
        {
            SetAllBoxcollidersInScene(false);
            SetAllUIButtonInScene(false);
        }

        // While the main animation plays, the skip button's collider is turned on every frame, so
        // it stays clickable even after the blanket disable.
        while (m_dassManager.m_mainAnimation.isPlaying)
        {
            BoxCollider col = m_dassManager.m_skipButton.gameObject.GetComponent<BoxCollider>();
            if (col != null)
            {
                col.enabled = true;
            }

            yield return null;
        }

        //決定ボタンを押させる
        List<GameObject> dass = GameObjectEx.GetAllCommponent<BoxCollider>(m_dassManager.gameObject);
        // Every BoxCollider under the DassManager is turned off, then only the decide button's
        // UIButton and collider are turned back on.
        for (int i = 0; i < dass.Count; ++i)
        {
            dass[i].GetComponent<BoxCollider>().enabled = false;
        }
        m_dassManager.m_getDirection.m_decideButton.GetComponent<UIButton>().isEnabled = true;
        m_dassManager.m_getDirection.m_decideButton.GetComponent<BoxCollider>().enabled = true;

        Transform to 
            = m_dassManager.m_getDirection.m_decideButton
            .gameObject.transform.FindChild("dass_decision_icon");
        // Shows the decision icon under the decide button as a pointer to what must be pressed.
        to.gameObject.SetActive(true);

        // Reports the eEndDass simplified step through SetTutorialStepAPI; the loop below holds
        // the flow until IsAccessEnd turns true.
        TutorialData data = new TutorialData();
        data.simpliyStep = ETutorialSimpliyStep.eEndDass;
        data.type = ETutorialType.eSimplify;
        Title_NW_Manager.GetInst().SetTutorialStepAPI(data);

        while (Title_NW_Manager.GetInst().IsAccessEnd() == false)
        {
            yield return null;
        }
        
        // Then waits for the DassManager's dialog to finish before restoring any other input.
        while (m_dassManager.m_dialog.IsEnd() == false)
        {
            yield return null;
        }


        List<GameObject> boxs = GameObjectEx.GetAllCommponent<BoxCollider>(m_common.gameObject);
        // Picks the collider named "Button_L" from all BoxCollider objects under Common and
        // enables it.
        BoxCollider btn = boxs.Find(obj => obj.name == "Button_L").GetComponent<BoxCollider>();
        if (btn != null)
        {
            btn.enabled = true;
        }


        //決定ボタンを押させる
        m_dassManager.m_DecideButton.GetComponent<UIButton>().isEnabled = true;
        // Second decide button (m_DecideButton, different from m_getDirection.m_decideButton) is
        // made pressable for the next phase.
        m_dassManager.m_DecideButton.GetComponent<BoxCollider>().enabled = true;


        // Each frame the arrow's "dass_decision_icon" child mirrors whether m_DecideButton is
        // active, until the tutorial reaches DASSEND.
        GameObject arrow = (GameObject)UnityEngine.Object.Instantiate(TutorialManager.Instance.m_tutorialArrow);
        while (GameStateManager.g_tutorial != (int)eTUTORIAL_STEP.DASSEND)
        {
            arrow.GetComponent<TutorialArrow>().GetScript<Transform>("dass_decision_icon").gameObject.SetActive(m_dassManager.m_DecideButton.activeSelf);
            yield return null;
        }

        bool access = true;
        // The callback clears access when TutorialHelper finishes its DASSEND work; until then the
        // character model is hidden every frame.
        TutorialHelper.Instance.Start(eTUTORIAL_STEP.DASSEND, () =>
        {
            access = false;
        });

        CharacterDeteilWindow charaDeteile = m_dassManager.m_charaDeteil.GetComponent<CharacterDeteilWindow>();
        while (access)
        {
            if (charaDeteile.m_modelObject != null)
            {
                charaDeteile.m_modelObject.SetActive(false);
            }

            yield return null;
        }
        // Model is shown again once the helper's callback has run.
        charaDeteile.m_modelObject.SetActive(true);

        // Next step is N_LESSON, or UNIT when g_isSkipTutorial is set; the HomeMenu scene is then
        // loaded.
        GameStateManager.g_tutorial = (int)eTUTORIAL_STEP.N_LESSON;
        if (GameStateManager.g_isSkipTutorial)
        {
            GameStateManager.g_tutorial = (int)eTUTORIAL_STEP.UNIT;
        }

        GameStateManager.LoadLevel("HomeMenu", true);
    }
    

    /// <summary>
    /// LiveSelectでPhotoで遷移するまでのステップ
    /// </summary>
    /// <returns></returns>
    IEnumerator LiveSelectStep()
    {
        // Cleared first so the waits below depend only on values set during this run.
        step = LiveSelect.eIDLE;
        if (m_common == null)
        {
            yield break;
        }

        if (m_songSelectManager == null)
        {
            yield break;
        }

        // Collider is disabled while the object is inactive and the object is then reactivated,
        // leaving the release-list button visible but not clickable.
        m_songSelectManager.m_releaseMusicListBtn.SetActive(false);
        m_songSelectManager.m_releaseMusicListBtn.GetComponent<BoxCollider>().enabled = false;
        m_songSelectManager.m_releaseMusicListBtn.SetActive(true);

        //アニメ後まで待機
        while (step != LiveSelect.eANIME)
        {
            yield return null;
        }

        //ここで矢印をだせ
        GameObject arrow = (GameObject)UnityEngine.Object.Instantiate(TutorialManager.Instance.m_tutorialArrow);
        // Music arrow is shown only while the reward detail panel is closed; the loop keeps it in
        // step with the panel every frame until a song is chosen.
        arrow.GetComponent<TutorialArrow>().GetScript<Transform>("stage_select_music").gameObject.SetActive(!m_songSelectManager.m_rewardDetailPanel.activeSelf);
        while (step != LiveSelect.eSELECT_MUSIC)
        {
            arrow.GetComponent<TutorialArrow>().GetScript<Transform>("stage_select_music").gameObject.SetActive(
                m_songSelectManager.m_rewardDetailPanel.activeSelf == false);
            yield return null;
        }
        arrow.GetComponent<TutorialArrow>().GetScript<Transform>("stage_select_music").gameObject.SetActive(false);
        //楽曲選択中は他はいじれない
        List<GameObject> list = GameObjectEx.GetAllCommponent<UIDragPanelContents>(m_songSelectManager.m_unitSelectObj);
        // Turns off dragging on every UIDragPanelContents under the unit-select object while a
        // song is selected.
        foreach (GameObject ddo in list)
        {
            ddo.gameObject.GetComponent<UIDragPanelContents>().enabled = false;
        }

        //カーソル表記を邪魔にならない場所に飛ばす
        List<GameObject> list2 = GameObjectEx.GetAllCommponent<Transform>(m_songSelectManager.m_unitSelectObj);
        // Hides the first "unit_cursor" found under the unit-select object, if any.
        GameObject cursor = list2.Find(obj => obj.name == "unit_cursor");
        if (cursor != null)
        {
            cursor.SetActive(false);
        }


        // After a two-second pause the start arrow is hidden and the guest arrow shown.
        yield return new WaitForSeconds(2.0f);
        arrow.GetComponent<TutorialArrow>().GetScript<Transform>("stage_select_start").gameObject.SetActive(false);
        arrow.GetComponent<TutorialArrow>().GetScript<Transform>("stage_select_guest").gameObject.SetActive(true);
        // Guest arrow stays until step is either eSELECT_FRIEND or eSELECT_LIVE; the start arrow
        // then appears once step is eSELECT_LIVE.
        while (step != LiveSelect.eSELECT_FRIEND && step != LiveSelect.eSELECT_LIVE)
        {
            yield return null;
        }
        arrow.GetComponent<TutorialArrow>().GetScript<Transform>("stage_select_guest").gameObject.SetActive(false);
        while (step != LiveSelect.eSELECT_LIVE)
        {
            yield return null;
        }
        arrow.GetComponent<TutorialArrow>().GetScript<Transform>("stage_select_start").gameObject.SetActive(true);
        // Holds until g_tutorial equals 18, then destroys the arrow and sets
        // g_liveBgTutorialCheck.
        while (GameStateManager.g_tutorial != 18)
        {
            yield return null;
        }
        UnityEngine.Object.Destroy(arrow);
        GameStateManager.g_liveBgTutorialCheck = true;
    }


    /// <summary>
    /// 現在のステップによってボタンを封じる
    /// </summary>
    /// <param name="step"></param>
    public void SetTutorial(eTUTORIAL_STEP step, bool allButtonFlag)
    {
        if (m_common == null)
        {
            return;
        }

        // Example: N_LESSON optionally disables colliders and keeps only "global_btn_lesson",
        // without starting a coroutine or updating m_allButtonFlag; HOME starts DassStep;
        // LIVE_PRACTICE, LIVE_START and MAIN_TUTORIAL_END start LivePracticeStep.
        switch (step)
        {
            //ライブはじめまでのステップ
            case eTUTORIAL_STEP.LIVE_PRACTICE:
            case eTUTORIAL_STEP.HOME:
            case eTUTORIAL_STEP.UNIT:
            case eTUTORIAL_STEP.LIVE_START:
            case eTUTORIAL_STEP.N_LESSON:
            case eTUTORIAL_STEP.S_LESSON:
            case eTUTORIAL_STEP.MAIN_TUTORIAL_END:
                {
                    if (step == eTUTORIAL_STEP.N_LESSON ||
                        step == eTUTORIAL_STEP.S_LESSON
                        )
                    {
                        if (allButtonFlag)
                        {
                            SetAllBoxcollidersInScene(false);
                        }

                        SetButtonOff("global_btn_lesson");
                        break;
                    }

                    if (step == eTUTORIAL_STEP.UNIT)
                    {
                        if (allButtonFlag)
                        {
                            SetAllBoxcollidersInScene(false);
                        }

                        SetButtonOff("global_btn_member");
                        break;
                    }

                    m_allButtonFlag = allButtonFlag;
                    if (step == eTUTORIAL_STEP.HOME)
                    {
                        // FromCoroutine(...).Subscribe() starts the coroutine; the subscription is
                        // not kept, so nothing here can stop it.
                        Observable.FromCoroutine(DassStep).Subscribe();
                        break;
                    }

                    Observable.FromCoroutine(LivePracticeStep).Subscribe();
                    break;
                }

            //じゃんけん説明
            case eTUTORIAL_STEP.DASSSELECT:
                {
                    m_allButtonFlag = allButtonFlag;

                    // When skipping the tutorial or already in the HomeMenu scene, the menu is
                    // restricted to janken right away and the menu button is enabled before
                    // DassSelectStep starts waiting.
                    if (GameStateManager.g_isSkipTutorial || Application.loadedLevelName == "HomeMenu")
                    {
                        SetButtonOff("global_btn_janken");
                        m_common.m_menuButtonOBject.GetComponent<UIButton>().isEnabled = true;
                        m_PhotoButtonFlag = true;
                    }

                    Observable.FromCoroutine(DassSelectStep).Subscribe();
                    break;
                }

            case eTUTORIAL_STEP.DASSFRONT:
                {
                    m_allButtonFlag = allButtonFlag;
                    Observable.FromCoroutine(DassFrontStep).Subscribe();
                    break;
                }
            

            case eTUTORIAL_STEP.LIVE_SELECT:
                {
                    // Every UIButton under Common is disabled before LiveSelectStep guides the
                    // selection.
                    List<GameObject> list = GameObjectEx.GetAllCommponent<UIButton>(m_common.gameObject);
                    for (int i = 0; i < list.Count; i++)
                    {
                        UIButton btn = list[i].gameObject.GetComponent<UIButton>();
                        btn.isEnabled = false;
                    }

                    m_allButtonFlag = allButtonFlag;
                    Observable.FromCoroutine(LiveSelectStep).Subscribe();
                }
                break;

            //STEP終了(NONE)に戻したらアニメOK
            case eTUTORIAL_STEP.TUTORIAL_END:
            // Only clears the flag; buttons disabled by earlier steps stay disabled until Reset is
            // called.
            case eTUTORIAL_STEP.NONE:
                {
                    m_PhotoButtonFlag = false;
                    break;
                }


        }

    }

    /// <summary>
    /// ライブが始まるまでのボタンを解除
    /// </summary>
    /// <param name="name"></param>
    void SetButtonOff(string name)
    {
        // Each entry's parent holds the UIButton, UIButtonOffset, BoxCollider and UIButtonMessage,
        // while the entry's own name is compared with name. Example: "global_btn_lesson" leaves
        // that button enabled with its gray_out hidden and tutorial_mark_in shown, and grays out
        // every other button.
        foreach (GameObject obj in m_common.m_menuButton)
        {
            UIButton btn = obj.transform.parent.gameObject.GetComponent<UIButton>();
            UIButtonOffset offset = obj.transform.parent.gameObject.GetComponent<UIButtonOffset>();
            // Offset is disabled on every menu button, including the one kept usable.
            offset.enabled = false;

            Transform tutorialGrayOut = btn.gameObject.transform.FindChild("gray_out");
            Transform tutorialMarkIn = btn.gameObject.transform.FindChild("tutorial_mark_in");

            if (obj.name != name)
            {
                btn.isEnabled = false;
                tutorialGrayOut.gameObject.SetActive(true);
                if(tutorialMarkIn != null)
                {
                    tutorialMarkIn.gameObject.SetActive(false);
                }
            }
            else
            {
                BoxCollider col = obj.transform.parent.gameObject.GetComponent<BoxCollider>();

                btn.isEnabled = true;
                tutorialGrayOut.gameObject.SetActive(false);
                if (tutorialMarkIn != null)
                {
                    tutorialMarkIn.gameObject.SetActive(true);
                }


                // Only the kept button's collider and message are switched on; the others' are
                // left as they were.
                col.enabled = true;

                UIButtonMessage message = obj.transform.parent.gameObject.GetComponent<UIButtonMessage>();
                message.enabled = true;
            }
        }
    }

    /// <summary>
    /// 戻すとき用の関数
    /// </summary>
    public void Reset()
    {
        // Re-enables all colliders, buttons and messages first, then clears the tutorial gray-out
        // and re-enables offsets on every menu button.
        SetAllBoxcollidersInScene(true);
        SetAllUIButtonInScene(true);
        SetAllUIButtonMessageInScene(true);

        foreach (GameObject obj in m_common.m_menuButton)
        {
            UIButton btn = obj.transform.parent.gameObject.GetComponent<UIButton>();
            btn.isEnabled = true;

            UIButtonOffset offset = obj.transform.parent.gameObject.GetComponent<UIButtonOffset>();
            offset.enabled = true;
            
            Transform tutorialGrayOut = btn.gameObject.transform.FindChild("gray_out");
            tutorialGrayOut.gameObject.SetActive(false);
        }

        m_PhotoButtonFlag = false;
    }


    /// <summary>
    /// メッセージに送られるので
    /// 数字選択のときはSetAllUIButtonMessageInSceneでフォーカスを殺す
    /// </summary>
    /// <param name="flag"></param>
    void SetAllUIButtonMessageInScene(bool flag)
    {
        // Enables or disables UIButtonMessage components under Common and, when a HomeMenuManager
        // is set, on its button objects, the animated parts' subtree and m_shinmituButton.
        if (m_common != null)
        {
            List<GameObject> boxlist = GameObjectEx.GetAllCommponent<UIButtonMessage>(m_common.gameObject);
            for (int i = 0; i < boxlist.Count; i++)
            {
                UIButtonMessage btn = boxlist[i].gameObject.GetComponent<UIButtonMessage>();
                btn.enabled = flag;
            }
        }

        if (m_homeMenuManager != null)
        {
            foreach (GameObject obj in m_homeMenuManager.m_AllButtonObjects)
            {
                if (obj.GetComponent<UIButtonMessage>() != null)
                {
                    obj.GetComponent<UIButtonMessage>().enabled = flag;
                }
            }

            //出現アニメーションしてるパーツは変数から検索する
            GameObject d1 = m_homeMenuManager.m_outAnimObjects[0];
            // Climbs two levels up from the first animated part and treats everything under that
            // ancestor as belonging to the animated set.
            GameObject parents = d1.gameObject.transform.parent.transform.parent.gameObject;
            List<GameObject> boxlist = GameObjectEx.GetAllCommponent<UIButtonMessage>(parents);
            for (int i = 0; i < boxlist.Count; i++)
            {
                UIButtonMessage btn = boxlist[i].gameObject.GetComponent<UIButtonMessage>();
                btn.enabled = flag;
            }

            m_homeMenuManager.m_shinmituButton.GetComponent<UIButtonMessage>().enabled = flag;
        }
    }

    /// <summary>
    /// Same reach as SetAllUIButtonMessageInScene, but sets UIButton.isEnabled instead.
    /// </summary>
    void SetAllUIButtonInScene(bool flag)
    {
        if (m_common != null)
        {
            List<GameObject> boxlist = GameObjectEx.GetAllCommponent<UIButton>(m_common.gameObject);
            for (int i = 0; i < boxlist.Count; i++)
            {
                UIButton btn = boxlist[i].gameObject.GetComponent<UIButton>();
                btn.isEnabled = flag;
            }
        }

        if (m_homeMenuManager != null)
        {
            foreach (GameObject obj in m_homeMenuManager.m_AllButtonObjects)
            {
                if (obj.GetComponent<UIButton>() != null)
                {
                    obj.GetComponent<UIButton>().isEnabled = flag;
                }
            }

            //出現アニメーションしてるパーツは変数から検索する
            GameObject d1 = m_homeMenuManager.m_outAnimObjects[0];
            GameObject parents = d1.gameObject.transform.parent.transform.parent.gameObject;
            List<GameObject> boxlist = GameObjectEx.GetAllCommponent<UIButton>(parents);
            for (int i = 0; i < boxlist.Count; i++)
            {
                UIButton btn = boxlist[i].gameObject.GetComponent<UIButton>();
                btn.isEnabled = flag;
            }

            m_homeMenuManager.m_shinmituButton.GetComponent<UIButton>().isEnabled = flag;
        }
    }

    /// <summary>
    /// Same reach as the two helpers above, but toggles BoxCollider components, which stops input
    /// reaching those objects.
    /// </summary>
    void SetAllBoxcollidersInScene(bool flag)
    {
        if (m_common != null)
        {
            //Common内のボタンを封じる
            List<GameObject> boxlist = GameObjectEx.GetAllCommponent<BoxCollider>(m_common.gameObject);
            for (int i = 0; i < boxlist.Count; i++)
            {
                BoxCollider btn = boxlist[i].gameObject.GetComponent<BoxCollider>();
                btn.enabled = flag;
            }
        }

        if (m_homeMenuManager != null)
        {
            foreach (GameObject obj in m_homeMenuManager.m_AllButtonObjects)
            {
                if (obj.GetComponent<BoxCollider>() != null)
                {
                    obj.GetComponent<BoxCollider>().enabled = flag;
                }
            }

            //出現アニメーションしてるパーツは変数から検索する
            GameObject d1 = m_homeMenuManager.m_outAnimObjects[0];
            GameObject parents = d1.gameObject.transform.parent.transform.parent.gameObject;
            List<GameObject> boxlist = GameObjectEx.GetAllCommponent<BoxCollider>(parents);
            for (int i = 0; i < boxlist.Count; i++)
            {
                BoxCollider btn = boxlist[i].gameObject.GetComponent<BoxCollider>();
                btn.enabled = flag;
            }

            m_homeMenuManager.m_shinmituButton.GetComponent<BoxCollider>().enabled = flag;
        }
    }
}
