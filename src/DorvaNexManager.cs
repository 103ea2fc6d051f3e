/*
 * Loads the saved recording option into GameStateManager.g_optionDorvanexRecord, or defaults it to
 * off, and shows it on the on/off sprites, then initializes capture with the player's name. The
 * press handlers change the option through DorvanexRecordOnOffButtonSet, which writes PlayerPrefs
 * only when the value changes and sets each CRI sound-effect source's low-latency voice pool to
 * the opposite of the option. OnDestroy tears capture down and clears IsInitialized, so the next
 * Start initializes again.
 */
using UnityEngine;

public class DorvaNexManager : MonoBehaviour
{
    public UISprite m_dorvaNexRecordOn;
    public UISprite m_dorvaNexRecordOff;
    public UITexture m_dorvaNexMovieButton;
    public GameObject m_webView;

    private void Start()
    {
        //初回起動時
        if (PlayerPrefs.HasKey(PLAYERPREF_NAME.OPTIOIN_DORVANEX_RECORD))
        {
            // Any stored value above zero means on. The global is set before the call below, so
            // that call sees no change and writes nothing to PlayerPrefs.
            GameStateManager.g_optionDorvanexRecord = (PlayerPrefs.GetInt(PLAYERPREF_NAME.OPTIOIN_DORVANEX_RECORD) > 0) ? true : false;
            DorvanexRecordOnOffButtonSet(GameStateManager.g_optionDorvanexRecord);
        }
        else
        {
            // On first launch the key stays unwritten, because the option is false both before and
            // after the set.
            DorvaNexRecordOnOffInitialize();
        }

		// Add asset bundle texture component.
		if (m_dorvaNexMovieButton != null) {
			AttachAssetBundleTexture attachTexture = gameObject.AddComponent<AttachAssetBundleTexture> ();
			attachTexture.SetInfo (m_dorvaNexMovieButton, "/UI/DorvaNex/dorvanex_1", true);
		}

        // A null or empty name makes Initialize fall back to its default nickname.
        var userName =GameStateManager.g_userName;

		//DORVANEX 初期化
		DorvaNexController.Initialize(null, null, userName);
    }

    private void OnDestroy()
    {
        DorvaNexController.DestroyDorvaNex();
    }

    private void PressRecordOn()
    {
        DorvanexRecordOnOffButtonSet(true);
    }
    private void PressRecordOff()
    {
        DorvanexRecordOnOffButtonSet(false);
    }
    private void PressTerminalList()
    {
        m_webView.SetActive(true);
        m_webView.GetComponent<Webview>().m_Url = DataBase.GetUrl(eTEXT_INFO.eOPEN_REC_WEBVIEW_URL);
        m_webView.GetComponent<Webview>().SetBackBlack( false );
    }
    private void PressMyMoviePage()
    {
        if (DorvaNexCaptureController.GetInstance() != null)
        {
            var controller = DorvaNexCaptureController.GetInstance();
            controller.ShowMyPage();
        }
    }
    private void PressReturn()
    {
        SoundManager.Instance.PlaySE(SEID.SE_BACK);
        GameStateManager.LoadLevel("other_menu", false);
    }

    private void DorvaNexRecordOnOffInitialize()
    {
        GameStateManager.g_optionDorvanexRecord = false;
        DorvanexRecordOnOffButtonSet(GameStateManager.g_optionDorvanexRecord);
    }

    private void DorvanexRecordOnOffButtonSet(bool optionDorvanexRecord)
    {
        if (GameStateManager.g_optionDorvanexRecord != optionDorvanexRecord)
        {
            GameStateManager.g_optionDorvanexRecord = optionDorvanexRecord;
            PlayerPrefs.SetInt(PLAYERPREF_NAME.OPTIOIN_DORVANEX_RECORD, (GameStateManager.g_optionDorvanexRecord == false) ? 0 : 1);
        }

        // Without both sprites the method returns here, so the sound-effect sources keep their
        // current voice pool setting.
        if (m_dorvaNexRecordOn == null || m_dorvaNexRecordOff == null)
        {
            return;
        }

        if (optionDorvanexRecord == true)
        {
            m_dorvaNexRecordOn.spriteName = "REC_btn_on";
            m_dorvaNexRecordOff.spriteName = "REC_btn_off_grayout";
        }
        else
        {
            m_dorvaNexRecordOn.spriteName = "REC_btn_on_grayout";
            m_dorvaNexRecordOff.spriteName = "REC_btn_off";
        }

        //最低遅延発音のならレコードONにした時にONにして、レコードオフにしたときはNoにするって感じで。
        CriManager criManager = GameObject.Find("CRIManager").GetComponent<CriManager>();
        if (criManager != null)
        {
            foreach (var s in criManager.m_seSource)
            {
                // Turning recording on turns the low-latency voice pool off, and turning recording
                // off turns it back on.
                s.androidUseLowLatencyVoicePool = !optionDorvanexRecord;
            }
        }
    }
}
