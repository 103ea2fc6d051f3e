using UnityEngine;

/// <summary>
/// DORVANEX制御クラス.
/// </summary>
internal class DorvaNexController : MonoBehaviour
{
    /// <summary>
    /// DORVANEX実体.
    /// </summary>
    public static GameObject dorvanex = null;

    /// <summary>
    /// ダミーのDORVANEX実体.
    /// </summary>
    public static GameObject dummyDorvanex = null;
    /// <summary>
    /// Blocks Initialize from running twice; DestroyDorvaNex clears it so a later Initialize runs
    /// again.
    /// </summary>
    public static bool IsInitialized = false;
    /// <summary>
    /// True only when the device status is exactly Supported.
    /// </summary>
    public static bool IsSupported = false;


    #region 生成
    /// <summary>
    /// ダミーを作る.
    /// </summary>
    public static void CreateDummy()
    {
    }

    /// <summary>
    /// ダミーを破棄する.
    /// </summary>
    public static void DestroyDummy()
    {
    }

    /// <summary>
    /// DORVANEXを作る.
    /// </summary>
    public static void CreateDorvaNex()
    {
    }
    #endregion


    #region 制御
    /// <summary>
    /// 初期化.
    /// </summary>
    public static void Initialize(string metainfo = null, string metatags = null, string nickname = null)
    {
        var state = RECXSDKSupportedStatus.RECXSDKSupportedStatusNotSupported;
        // Returns before doing any work, so the arguments of a second call are ignored until
        // DestroyDorvaNex runs.
        if (IsInitialized)
        {
            return;
        }

        if (DorvaNexCaptureController.GetInstance() != null)
        {
            var controller = DorvaNexCaptureController.GetInstance();
            controller.GetSupportedDevicesList();

            // Developer key, you can get it from developer portal
            controller.SetDeveloperKey("YOUR_DEVELOPER_KEY");

            // Metainfo, you can set it as the title for your video, 
            // which will be displayed on certain destinations 
            //@note: Unityから渡される場所に置いていない時は引数がnullになるので、その時はDefaultで置いておくことにしておく
            controller.SetMetaInfo(!string.IsNullOrEmpty(metainfo) ? metainfo : "プレイ動画");

            // Appropriate tags can help a lot, you can just input tags
            // passively or actively or both.
            // Tags should be separated by a white space.
            controller.SetMetaTags(!string.IsNullOrEmpty(metatags) ? metatags : "音ゲー");

            // Nickname, you can set your gameplayer's name here,
            controller.SetNickname(!string.IsNullOrEmpty(nickname) ? nickname : "プレイヤー");

            //virtual audio最適化
            controller.SetSkipFirstFrameCount(1);

            // Register events EventHandler, Recording control
            controller.OnStartedEvent += CriAtomBridgeDorvanex.StartRecording;
            controller.OnStoppedEvent += CriAtomBridgeDorvanex.StopRecording;

            // Check if your device can support screen capture
            state = controller.IsSupportTheDevice();

            IsSupported = state == RECXSDKSupportedStatus.RECXSDKSupportedStatusSupported;
        }

        // If there is no controller, state stays NotSupported, so the recorder objects are torn
        // down.
        if (state != RECXSDKSupportedStatus.RECXSDKSupportedStatusSupported)
        {
            DestroyDorvaNex();
        }

        // Set even after teardown, so an unsupported device is not checked again until
        // DestroyDorvaNex runs once more.
        IsInitialized = true;
    }


    /// <summary>
    /// DORVANEXを破棄する.
    /// </summary>
    public static void DestroyDorvaNex()
    {
        if (DorvaNexCaptureController.GetInstance() != null)
        {
            var controller = DorvaNexCaptureController.GetInstance();
            // Handlers are removed before the GameObject is destroyed.
            controller.OnStartedEvent -= CriAtomBridgeDorvanex.StartRecording;
            controller.OnStoppedEvent -= CriAtomBridgeDorvanex.StopRecording;
            Destroy(controller.gameObject);
        }
        // Also destroys a separate object tagged "DorvaNex".
        GameObject obj = GameObject.FindWithTag("DorvaNex");
        
        if (obj != null)
        {
            Destroy(obj);
        }

        // Clears the flag so the next screen that opens can initialize again.
        IsInitialized = false;
    }
    #endregion
}
