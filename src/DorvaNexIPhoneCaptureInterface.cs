/*
 * Declares the recorder's native functions for P/Invoke. "__Internal" makes the runtime resolve
 * each EntryPoint from the app binary itself, where the library is linked statically, so these
 * calls only resolve in an iOS build. Each C# signature must match the native one in order and
 * types, since the runtime marshals from the declaration alone. InitInterface and DisposeInterface
 * are empty and exist so this class offers the same setup calls as the Android binding.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Static bindings to the native recording library, linked into the app binary through
/// "__Internal".
/// </summary>
public class DorvaNexIPhoneCaptureInterface
{

	#region Recording Function

	/// <summary>
	/// The two position enums cross as their integer values.
	/// </summary>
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
	
	/// <summary>
	/// The game view is given as an origin plus a size, all in integers.
	/// </summary>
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

	/// <summary>
	/// Takes three strings here, one more than the Android call of the same name.
	/// </summary>
	[DllImport ("__Internal",EntryPoint = "DORVANEX_setNiconicoInfo")]
	public static extern void DORVANEX_setNiconicoInfo(string clientId,string clientSecret,string redirectUrl);
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_setMetaTags")]
	public static extern void DORVANEX_setMetaTags(string metaTags);

	[DllImport ("__Internal",EntryPoint = "DORVANEX_setCampaignId")]
	public static extern void DORVANEX_setCampaignId(string campaignId);
	
	[DllImport ("__Internal",EntryPoint = "DORVANEX_setNickname")]
	public static extern void DORVANEX_setNickname(string nickname);
	
	/// <summary>
	/// Returns nothing to C#.
	/// </summary>
	[DllImport ("__Internal",EntryPoint = "DORVANEX_getSupportedDevicesList")]
	public static extern void DORVANEX_getSupportedDevicesList();
	
	/// <summary>
	/// Returns the support status as a RECXSDKSupportedStatus value, where the Android binding
	/// hands back an int.
	/// </summary>
	[DllImport ("__Internal",EntryPoint = "DORVANEX_isSupportTheDevice")]
	public static extern RECXSDKSupportedStatus DORVANEX_isSupportTheDevice();
	
	/// <summary>
	/// A string return is marshalled from a native char pointer by the runtime.
	/// </summary>
	[DllImport ("__Internal",EntryPoint = "DORVANEX_SDKVersion")]
	public static extern string DORVANEX_SDKVersion();
	
	/// <summary>
	/// A C# long is 64 bits, so the native parameter must be 64-bit as well.
	/// </summary>
	[DllImport ("__Internal",EntryPoint = "DORVANEX_setScore")]
	public static extern void DORVANEX_setScore(long score);

	[DllImport ("__Internal",EntryPoint = "DORVANEX_setLevel")]
	public static extern void DORVANEX_setLevel(int level);

	[DllImport ("__Internal",EntryPoint = "DORVANEX_setPlayerId")]
	public static extern void DORVANEX_setPlayerId(string playerId);

	[DllImport ("__Internal",EntryPoint = "DORVANEX_setSkipFirstFrameCount")]
	public static extern void DORVANEX_setSkipFirstFrameCount(int skip);

	[DllImport ("__Internal",EntryPoint = "DORVANEX_setMetadata")]
	public static extern void DORVANEX_setMetadata(string displayKey, string displayValue);

	/// <summary>
	/// Metadata with a numeric value uses a separate native entry point, where the Android binding
	/// overloads one name.
	/// </summary>
	[DllImport ("__Internal",EntryPoint = "DORVANEX_setMetadataWithNumericValue")]
	public static extern void DORVANEX_setMetadataWithNumericValue(string displayKey, string displayValue, int numericValue);

	[DllImport ("__Internal",EntryPoint = "DORVANEX_getSkipFirstFrameCount")]
	public static extern int DORVANEX_getSkipFirstFrameCount();

	/// <summary>
	/// The filter goes across as a string; the Android binding's matching call is named
	/// showVideoWithJsonFilter.
	/// </summary>
	[DllImport ("__Internal",EntryPoint = "DORVANEX_showVideoWithFilter")]
	public static extern void DORVANEX_showVideoWithFilter(string filter);

	[DllImport ("__Internal",EntryPoint = "DORVANEX_uploadForceRetry")]
	public static extern void DORVANEX_uploadForceRetry();

	[DllImport ("__Internal",EntryPoint = "DORVANEX_setFrameRate")]
	public static extern void DORVANEX_setFrameRate(int frameRate);

	[DllImport ("__Internal",EntryPoint = "DORVANEX_getFrameRate")]
	public static extern int DORVANEX_getFrameRate();

	[DllImport ("__Internal",EntryPoint = "DORVANEX_setBitRate")]
	public static extern void DORVANEX_setBitRate(int bitRate);

	[DllImport ("__Internal",EntryPoint = "DORVANEX_getBitRate")]
	public static extern int DORVANEX_getBitRate();

	[DllImport ("__Internal",EntryPoint = "DORVANEX_startCapture")]
	public static extern void DORVANEX_startCapture();

	[DllImport ("__Internal",EntryPoint = "DORVANEX_setVoiceOverlayEnabled")]
	public static extern void DORVANEX_setVoiceOverlayEnabled(bool enabled);

	[DllImport ("__Internal",EntryPoint = "DORVANEX_setCameraEnabled")]
	public static extern void DORVANEX_setCameraEnabled(bool needFaceCamera, RECXCaptureViewPosition cameraViewPosition);

	[DllImport ("__Internal",EntryPoint = "DORVANEX_setRecordStatusEnabled")]
	public static extern void DORVANEX_setRecordStatusEnabled(bool needRecordStatus, RECXCaptureViewPosition statusViewPosition);

	/// <summary>
	/// Has no counterpart in the Android binding.
	/// </summary>
	[DllImport ("__Internal",EntryPoint = "DORVANEX_ResetUser")]
	public static extern void DORVANEX_ResetUser();

	/// <summary>
	/// Empty.
	/// </summary>
	public static void InitInterface(){
		
	}

	/// <summary>
	/// Empty.
	/// </summary>
	public static void DisposeInterface()
	{
	}
	

}
