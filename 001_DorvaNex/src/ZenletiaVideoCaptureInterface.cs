using System.Runtime.InteropServices;

/// <summary>
/// Static bindings to the native recording library, linked into the app binary through
/// "__Internal".
/// </summary>
public class ZenletiaVideoCaptureInterface
{

	#region Recording Function

	[DllImport ("__Internal",EntryPoint = "DORVANEX_startRecording")]
	public static extern void DORVANEX_startRecording (bool needRecordAudio, bool needFaceCamera, RECXCaptureViewPosition cameraViewPosition, bool needRecordStatus, RECXCaptureViewPosition statusViewPosition);
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_stopRecording")]
	public static extern void DORVANEX_stopRecording ();
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_Pause")]
	public static extern void DORVANEX_Pause ();
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_Resume")]
	public static extern void DORVANEX_Resume ();
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_IsRecording")]
	public static extern bool DORVANEX_IsRecording ();
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_IsPaused")]
	public static extern bool DORVANEX_IsPaused ();
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_applicationWillResignActive")]
	public static extern void DORVANEX_applicationWillResignActive ();
	
	#endregion

	[DllImport ("__Internal",EntryPoint = "DORVANEX_setOutPutVideoSize")]
	public static extern void DORVANEX_setOutPutVideoSize (int width, int height);
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_setGameViewRect")]
	public static extern void DORVANEX_setGameViewRect (int originX, int originY, int width, int height);
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_getRecorderInstance")]
	public static extern int DORVANEX_getRecorderInstance ();
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_showVideoView")]
	public static extern void DORVANEX_showVideoView ();
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_showMyPage")]
	public static extern void DORVANEX_showMyPage ();

	[DllImport ("__Internal",EntryPoint = "DORVANEX_showFaceCameraSetting")]
	public static extern void DORVANEX_showFaceCameraSetting ();


	/// <summary>
	/// dataLen here is the byte count handed to the native side with the sample rate and channel
	/// count.
	/// </summary>
	[DllImport ("__Internal",EntryPoint = "DORVANEX_WriteBytes")]
	public static extern void DORVANEX_WriteBytes (byte[] data, int dataLen, int sampleRate, int numChannels);

	[DllImport ("__Internal",EntryPoint = "DORVANEX_setDeveloperKey")]
	public static extern void DORVANEX_setDeveloperKey(string key);
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_setMetaInfo")]
	public static extern void DORVANEX_setMetaInfo(string metaInfo);

	[DllImport ("__Internal",EntryPoint = "DORVANEX_setNiconicoInfo")]
	public static extern void DORVANEX_setNiconicoInfo(string clientId,string clientSecret,string redirectUrl);
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_setMetaTags")]
	public static extern void DORVANEX_setMetaTags(string metaTags);

	[DllImport ("__Internal",EntryPoint = "DORVANEX_setCampaignId")]
	public static extern void DORVANEX_setCampaignId(string campaignId);
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_setNickname")]
	public static extern void DORVANEX_setNickname(string nickname);
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_getSupportedDevicesList")]
	public static extern void DORVANEX_getSupportedDevicesList();
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_isSupportTheDevice")]
	public static extern RECXSDKSupportedStatus DORVANEX_isSupportTheDevice();
	
	/// <summary>
	/// A string return is marshalled from a native char pointer by the runtime.
	/// </summary>
	[DllImport ("__Internal",EntryPoint = "DORVANEX_SDKVersion")]
	public static extern string DORVANEX_SDKVersion();
	
	/// <summary>
	/// Empty; called from the controller's Awake.
	/// </summary>
	public static void InitInterface(){
		
	}

	/// <summary>
	/// Empty; called from the controller's OnDestroy.
	/// </summary>
	public static void DisposeInterface()
	{
	}
	

}
