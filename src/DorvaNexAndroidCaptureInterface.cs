/*
 * Forwards each recorder call to a static method of the Java recorder class through one
 * AndroidJavaClass, cached on first use. Position enums cross as ints, and typed CallStatic reads
 * back bools, ints and strings. InitInterface calls the Java init; DisposeInterface only drops the
 * cached handle, so the next call builds a new one.
 */
using UnityEngine;

/// <summary>
/// Android binding of the recording SDK: each entry point calls the SDK's Java class through the
/// engine's AndroidJavaClass, which the SDK answers with UnitySendMessage callbacks.
/// </summary>
public class DorvaNexAndroidCaptureInterface
{
	private const string JAVA_CLASS_NAME = "com.dorvanex.recx.DorvaNexRecorder";
	/// <summary>
	/// Null until the first use of Recorder, and again after DisposeInterface.
	/// </summary>
	private static AndroidJavaClass g_recorder = null;

	/// <summary>
	/// The first access creates the class object; later accesses reuse it.
	/// </summary>
	private static AndroidJavaClass Recorder {
		get {
			if (g_recorder == null) {
				g_recorder = new AndroidJavaClass(JAVA_CLASS_NAME);
			}
			return g_recorder;
		}
	}

	public static void InitInterface() { Recorder.CallStatic("init"); }
	public static void DisposeInterface() { g_recorder = null; }
	/// <summary>
	/// Both view positions go across as their int values.
	/// </summary>
	public static void DORVANEX_startRecording(bool needRecordAudio, bool needFaceCamera, RECXCaptureViewPosition cameraViewPosition, bool needRecordStatus, RECXCaptureViewPosition statusViewPosition) { Recorder.CallStatic("startRecording", needRecordAudio, needFaceCamera, (int)cameraViewPosition, needRecordStatus, (int)statusViewPosition); }
	public static void DORVANEX_stopRecording() { Recorder.CallStatic("stopRecording"); }
	public static void DORVANEX_Pause() { Recorder.CallStatic("pause"); }
	public static void DORVANEX_Resume() { Recorder.CallStatic("resume"); }
	/// <summary>
	/// The type argument of CallStatic must match the Java method's return type: boolean here, and
	/// int or String in the getters below.
	/// </summary>
	public static bool DORVANEX_IsRecording() { return Recorder.CallStatic<bool>("isRecording"); }
	public static bool DORVANEX_IsPaused() { return Recorder.CallStatic<bool>("isPaused"); }
	public static void DORVANEX_applicationWillResignActive() { Recorder.CallStatic("applicationWillResignActive"); }
	public static void DORVANEX_setOutPutVideoSize(int width, int height) { Recorder.CallStatic("setOutPutVideoSize", width, height); }
	public static void DORVANEX_setGameViewRect(int originX, int originY, int width, int height) { Recorder.CallStatic("setGameViewRect", originX, originY, width, height); }
	/// <summary>
	/// Returns the Java side's int as it comes.
	/// </summary>
	public static int DORVANEX_getRecorderInstance() { return Recorder.CallStatic<int>("getRecorderInstance"); }
	public static void DORVANEX_showVideoView() { Recorder.CallStatic("showVideoView"); }
	public static void DORVANEX_showMyPage() { Recorder.CallStatic("showMyPage"); }
	public static void DORVANEX_showFaceCameraSetting() { Recorder.CallStatic("showFaceCameraSetting"); }
	/// <summary>
	/// Audio goes across as bytes plus a timestamp, whereas the iOS binding passes a byte count,
	/// sample rate and channel count.
	/// </summary>
	public static void DORVANEX_WriteBytes(byte[] data, double timestamp) { Recorder.CallStatic("writeBytes", data, timestamp); }
	public static void DORVANEX_setDeveloperKey(string key) { Recorder.CallStatic("setDeveloperKey", key); }
	public static void DORVANEX_setSampleRate(int rate) { Recorder.CallStatic("setSampleRate", rate); }
	public static void DORVANEX_setMetaInfo(string metaInfo) { Recorder.CallStatic("setMetaInfo", metaInfo); }
	public static void DORVANEX_setNiconicoInfo(string clientId, string clientSecret) { Recorder.CallStatic("setNiconicoInfo", clientId, clientSecret); }
	public static void DORVANEX_setCampaignId(string campaignId) { Recorder.CallStatic("setCampaignId", campaignId); }
	public static void DORVANEX_setMetaTags(string metaTags) { Recorder.CallStatic("setMetaTags", metaTags); }
	public static void DORVANEX_setNickname(string nickname) { Recorder.CallStatic("setNickname", nickname); }
	/// <summary>
	/// Calls Java's isSupported and returns its int status unchanged.
	/// </summary>
	public static int DORVANEX_isSuportted() { return Recorder.CallStatic<int>("isSupported"); }
	public static string DORVANEX_getVersion() { return Recorder.CallStatic<string>("getVersion"); }
	/// <summary>
	/// The score passes as a long, so the full 64-bit value reaches Java.
	/// </summary>
	public static void DORVANEX_setScore(long score) { Recorder.CallStatic("setScore", score); }
	public static void DORVANEX_setLevel(int level) { Recorder.CallStatic("setLevel", level); }
	public static void DORVANEX_setPlayerId(string playerId) { Recorder.CallStatic("setPlayerId", playerId); }
	public static void DORVANEX_dumpLog() { Recorder.CallStatic("dumpLog"); }
	public static void DORVANEX_setSkipFirstFrameCount(int skip) { Recorder.CallStatic("setSkipFirstFrameCount", skip); }
	/// <summary>
	/// Both setMetadata overloads call the same Java name; the three-argument form adds the numeric
	/// value.
	/// </summary>
	public static void DORVANEX_setMetadata(string displayKey, string displayValue) { Recorder.CallStatic("setMetadata", displayKey, displayValue); }
	public static void DORVANEX_setMetadata(string displayKey, string displayValue, int numericValue) { Recorder.CallStatic("setMetadata", displayKey, displayValue, numericValue); }
	public static int DORVANEX_getSkipFirstFrameCount() { return Recorder.CallStatic<int>("getSkipFirstFrameCount"); }
	public static void DORVANEX_showVideoWithJsonFilter(string filter) { Recorder.CallStatic("showVideoWithJsonFilter", filter); }
	public static void DORVANEX_uploadForceRetry() { Recorder.CallStatic("uploadForceRetry"); }
	public static void DORVANEX_setFrameRate(int frameRate) { Recorder.CallStatic("setFrameRate", frameRate); }
	public static int DORVANEX_getFrameRate() { return Recorder.CallStatic<int>("getFrameRate"); }
	public static void DORVANEX_setBitRate(int bitRate) { Recorder.CallStatic("setBitRate", bitRate); }
	public static int DORVANEX_getBitRate() { return Recorder.CallStatic<int>("getBitRate"); }
	public static void DORVANEX_startCapture() { Recorder.CallStatic("startCapture"); }
	public static void DORVANEX_setVoiceOverlayEnabled(bool enabled) { Recorder.CallStatic("setVoiceOverlayEnabled", enabled); }
	/// <summary>
	/// Changes only the face-camera overlay, passing its position as an int as startRecording does.
	/// </summary>
	public static void DORVANEX_setCameraEnabled(bool needFaceCamera, RECXCaptureViewPosition cameraViewPosition) { Recorder.CallStatic("setCameraEnabled", needFaceCamera, (int)cameraViewPosition); }
	/// <summary>
	/// Changes only the status overlay, passing its position as an int.
	/// </summary>
	public static void DORVANEX_setRecordStatusEnabled(bool needRecordStatus, RECXCaptureViewPosition statusViewPosition) { Recorder.CallStatic("setRecordStatusEnabled", needRecordStatus, (int)statusViewPosition); }
}
