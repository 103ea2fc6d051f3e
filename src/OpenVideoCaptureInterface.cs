/*
 * Sends each recording and video-sharing call to a native capture interface chosen by checking
 * Application.platform on every call: iOS first, then Android, and anything else falls through.
 * Android receives the widest set, including init and dispose, start, stop, pause and resume,
 * views, audio bytes, keys and metadata. iOS receives only some calls here: campaign id, score,
 * level, player id, frame skip, metadata, filtered video view, upload retry, frame and bit rate,
 * capture start, overlays and user reset. No state is kept in this class, so nothing set here is
 * remembered for later reads.
 */
using UnityEngine;
/// <summary>
/// Static bridge that routes each call by runtime platform; in the editor and on other platforms
/// most calls do nothing and getters return fixed defaults.
/// </summary>
public class OpenVideoCaptureInterface
{
	public static void InitInterface()
	{
		// No call is made on iOS here; only Android has init and dispose work.
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.InitInterface();
		}
	}
	/// <summary>
	/// Pairs with InitInterface; on iOS and on every other platform the call returns without doing
	/// anything.
	/// </summary>
	public static void DisposeInterface()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DisposeInterface();
		}
	}
	/// <summary>
	/// Only Android receives this call; on iOS starting goes through DORVANEX_startCapture instead.
	/// </summary>
	public static void DORVANEX_startRecording(bool needRecordAudio, bool needFaceCamera, 
		RECXCaptureViewPosition cameraViewPosition, bool needRecordStatus, RECXCaptureViewPosition statusViewPosition)
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			// All five arguments go through unchanged and in the same order;
			// DORVANEX_setCameraEnabled and DORVANEX_setRecordStatusEnabled set the camera and
			// status options on their own, and those two also reach iOS.
			DorvaNexAndroidCaptureInterface.DORVANEX_startRecording(needRecordAudio, needFaceCamera, 
				cameraViewPosition, needRecordStatus, statusViewPosition);
		}
	}
	/// <summary>
	/// The iOS branch is empty, so on iOS a capture begun through DORVANEX_startCapture is not
	/// stopped by this method.
	/// </summary>
	public static void DORVANEX_stopRecording()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DORVANEX_stopRecording();
		}
	}
	/// <summary>
	/// Pause and Resume reach native code only on Android; on iOS, DORVANEX_IsPaused returns false
	/// whatever is called.
	/// </summary>
	public static void DORVANEX_Pause(){
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DORVANEX_Pause();
		}
	}
	public static void DORVANEX_Resume()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DORVANEX_Resume();
		}
	}
	/// <summary>
	/// Returns true on platforms other than iOS and Android, so the editor reports that it is
	/// recording.
	/// </summary>
	public static bool DORVANEX_IsRecording(){
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// iOS reports false here even after DORVANEX_startCapture, so this check cannot tell
			// an iOS recording from an idle one.
			return false;
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			return DorvaNexAndroidCaptureInterface.DORVANEX_IsRecording();
		}
		return true;
	}
	/// <summary>
	/// Like DORVANEX_IsRecording, platforms other than iOS and Android report paused as true.
	/// </summary>
	public static bool DORVANEX_IsPaused(){
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return false;
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			return DorvaNexAndroidCaptureInterface.DORVANEX_IsPaused();
		}
		return true;
	}

	/// <summary>
	/// Although the name follows the iOS lifecycle event, only the Android interface is told; the
	/// iOS branch is empty.
	/// </summary>
	public static void DORVANEX_applicationWillResignActive()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DORVANEX_applicationWillResignActive();
		}
	}
	/// <summary>
	/// Width and height go through as given; this layer does not check for zero or negative sizes.
	/// </summary>
	public static void DORVANEX_setOutPutVideoSize(int width, int height)
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DORVANEX_setOutPutVideoSize(width, height);
		}
	}
	public static void DORVANEX_setGameViewRect(int originX, int originY, int width, int height){
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			// The origin and size are forwarded without being clamped to the screen or to the
			// output video size.
			DorvaNexAndroidCaptureInterface.DORVANEX_setGameViewRect(originX, originY, width, height);
		}
	}
	/// <summary>
	/// Returns 0 on iOS and on any other platform; only Android gives a real value.
	/// </summary>
	public static int DORVANEX_getRecorderInstance(){
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return 0;
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			// Android is the only path that asks native code; the other two return paths give the
			// constant 0.
			return DorvaNexAndroidCaptureInterface.DORVANEX_getRecorderInstance();
		}

		return 0;
	}
	/// <summary>
	/// Android only; DORVANEX_showVideoWithJsonFilter is the video view call that also reaches iOS.
	/// </summary>
	public static void DORVANEX_showVideoView(){
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DORVANEX_showVideoView();
		}
	}

	//ホーム画面を表示する（アプリ側にナビゲーションバーなどが必要)
	public static void DORVANEX_showMyPage(){
		// Like the other view calls in this group, iOS and other platforms return without opening
		// anything.
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DORVANEX_showMyPage();
		}
	}

    //face camera setting ui
    public static void DORVANEX_showFaceCameraSetting(){
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // Android only, like DORVANEX_showVideoView and DORVANEX_showMyPage above.
            DorvaNexAndroidCaptureInterface.DORVANEX_showFaceCameraSetting();
        }
    }
	/// <summary>
	/// Only the iOS branch exists and it is empty, so this overload never forwards data on any
	/// platform.
	/// </summary>
	public static void DORVANEX_WriteBytes(byte[] data, int dataLen, int sampleRate, int numChannels)
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
	}
	//virtual audio最適化
	public static void DORVANEX_WriteBytes(byte[] data, double timestamp)
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			// This timestamp overload is the one that passes audio bytes to native code, and only
			// on Android; on iOS the bytes are dropped, because both overloads have empty iOS
			// branches.
			DorvaNexAndroidCaptureInterface.DORVANEX_WriteBytes(data, timestamp);
		}
	}
	public static void DORVANEX_setDeveloperKey(string key){
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			// The key string is passed to Android as given; on iOS and other platforms it is not
			// used.
			DorvaNexAndroidCaptureInterface.DORVANEX_setDeveloperKey( key);
		}
	}

	//virtual audio最適化
	public static void DORVANEX_setSampleRate(int rate){
		// This method has no iOS branch at all, unlike its neighbours, but the result is the same:
		// nothing happens off Android.
		if( Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DORVANEX_setSampleRate( rate);
		}
	}
	public static void DORVANEX_setMetaInfo(string metaInfo){
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			// Android only; the free-form meta info string is not checked or reformatted here.
			DorvaNexAndroidCaptureInterface.DORVANEX_setMetaInfo( metaInfo);
		}
	}
	public static void DORVANEX_setNiconicoInfo(string clientId, string clientSecret){
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			// Both strings are forwarded to Android unchanged; no other platform receives them.
			DorvaNexAndroidCaptureInterface.DORVANEX_setNiconicoInfo(clientId, clientSecret);
		}
	}
	public static void DORVANEX_setCampaignId(string campaignId){
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// This is the first setter in the class that also forwards to iOS; the ones before it
			// that take an argument go only to Android.
			DorvaNexIPhoneCaptureInterface.DORVANEX_setCampaignId(campaignId);
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DORVANEX_setCampaignId(campaignId);
		}
	}
	public static void DORVANEX_setMetaTags(string metaTags){
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			// Android only; DORVANEX_setMetadata is the metadata call that also reaches iOS.
			DorvaNexAndroidCaptureInterface.DORVANEX_setMetaTags( metaTags);
		}
	}
	public static void DORVANEX_setNickname(string nickname){
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			// Android only; the nickname reaches native code unchanged.
			DorvaNexAndroidCaptureInterface.DORVANEX_setNickname( nickname);
		}
	}
	/// <summary>
	/// Both branches are empty, so this call has no effect on any platform.
	/// </summary>
	public static void DORVANEX_getSupportedDevicesList(){
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
		}
	}
	/// <summary>
	/// Every platform but Android reports not supported; Android's int result is cast straight to
	/// the enum, so the native codes must match its values.
	/// </summary>
	public static RECXSDKSupportedStatus DORVANEX_isSupportTheDevice()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return RECXSDKSupportedStatus.RECXSDKSupportedStatusNotSupported;
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			int result = DorvaNexAndroidCaptureInterface.DORVANEX_isSuportted();
			// The cast is unchecked, so an int that matches none of the enum's defined values
			// still converts, and the result equals none of the named statuses.
			return (RECXSDKSupportedStatus)result;
		}
		return RECXSDKSupportedStatus.RECXSDKSupportedStatusNotSupported;
	}
	/// <summary>
	/// Empty string on any platform except Android.
	/// </summary>
	public static string DORVANEX_SDKVersion(){
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return string.Empty;
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			return DorvaNexAndroidCaptureInterface.DORVANEX_getVersion();
		}
		return string.Empty;
	}

	/// <summary>
	/// From here on most setters forward to both the iOS and the Android interface.
	/// </summary>
	public static void DORVANEX_setScore(long score)
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Score is passed as a long on both platforms, so values beyond the int range reach
			// native code unchanged.
			DorvaNexIPhoneCaptureInterface.DORVANEX_setScore(score);
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DORVANEX_setScore(score);
		}
	}
	public static void DORVANEX_setLevel(int level)
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
			DorvaNexIPhoneCaptureInterface.DORVANEX_setLevel(level);
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DORVANEX_setLevel(level);
		}
	}
	public static void DORVANEX_setPlayerId(string playerId)
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
			DorvaNexIPhoneCaptureInterface.DORVANEX_setPlayerId(playerId);
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DORVANEX_setPlayerId(playerId);
		}
	}
	public static void DORVANEX_DumpLog()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if( Application.platform == RuntimePlatform.Android)
		{
			// Android only; the native method name here starts with a lowercase letter, unlike the
			// C# wrapper.
			DorvaNexAndroidCaptureInterface.DORVANEX_dumpLog();
		}
	}

    public static void DORVANEX_setSkipFirstFrameCount(int skip)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Both platforms store the skip count natively; DORVANEX_getSkipFirstFrameCount reads
            // it back from the same side.
            DorvaNexIPhoneCaptureInterface.DORVANEX_setSkipFirstFrameCount(skip);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            DorvaNexAndroidCaptureInterface.DORVANEX_setSkipFirstFrameCount(skip);
        }
    }
    public static void DORVANEX_setMetadata(string displayKey, string displayValue)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            DorvaNexIPhoneCaptureInterface.DORVANEX_setMetadata(displayKey, displayValue);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            DorvaNexAndroidCaptureInterface.DORVANEX_setMetadata(displayKey, displayValue);
        }
    }
    public static void DORVANEX_setMetadata(string displayKey, string displayValue, int numericValue)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iOS the numeric overload maps to a native call with a different name, while
            // Android uses an overload with the same name.
            DorvaNexIPhoneCaptureInterface.DORVANEX_setMetadataWithNumericValue(displayKey, displayValue, numericValue);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            DorvaNexAndroidCaptureInterface.DORVANEX_setMetadata(displayKey, displayValue, numericValue);
        }
    }
    public static int DORVANEX_getSkipFirstFrameCount()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return DorvaNexIPhoneCaptureInterface.DORVANEX_getSkipFirstFrameCount();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
			return DorvaNexAndroidCaptureInterface.DORVANEX_getSkipFirstFrameCount();
        }

        // Nothing is stored off mobile, so in the editor a value set with
        // DORVANEX_setSkipFirstFrameCount reads back as 0.
        return 0;
    }
    public static void DORVANEX_showVideoWithJsonFilter(string filter)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // The iOS native call has a shorter name but receives the same JSON filter string
            // unchanged.
            DorvaNexIPhoneCaptureInterface.DORVANEX_showVideoWithFilter(filter);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            DorvaNexAndroidCaptureInterface.DORVANEX_showVideoWithJsonFilter(filter);
        }
    }
    /// <summary>
    /// Forwards on both platforms with no arguments; when a retry happens is left to native code.
    /// </summary>
    public static void DORVANEX_uploadForceRetry()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            DorvaNexIPhoneCaptureInterface.DORVANEX_uploadForceRetry();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            DorvaNexAndroidCaptureInterface.DORVANEX_uploadForceRetry();
        }
    }

	public static void DORVANEX_setFrameRate(int frameRate)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			DorvaNexIPhoneCaptureInterface.DORVANEX_setFrameRate(frameRate);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			// Off mobile the frame rate is discarded; for example, DORVANEX_setFrameRate(60) in
			// the editor followed by DORVANEX_getFrameRate() gives 30.
			DorvaNexAndroidCaptureInterface.DORVANEX_setFrameRate(frameRate);
		}
	}

	/// <summary>
	/// Falls back to 30 when neither mobile platform is running.
	/// </summary>
	public static int DORVANEX_getFrameRate()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return DorvaNexIPhoneCaptureInterface.DORVANEX_getFrameRate();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			return DorvaNexAndroidCaptureInterface.DORVANEX_getFrameRate();
		}

		return 30;
	}

	public static void DORVANEX_setBitRate(int bitRate)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			DorvaNexIPhoneCaptureInterface.DORVANEX_setBitRate(bitRate);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			// Off mobile the value is discarded; for example, DORVANEX_setBitRate(50000) in the
			// editor followed by DORVANEX_getBitRate() gives 25000.
			DorvaNexAndroidCaptureInterface.DORVANEX_setBitRate(bitRate);
		}
	}

	/// <summary>
	/// Falls back to 25000 when neither mobile platform is running.
	/// </summary>
	public static int DORVANEX_getBitRate()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return DorvaNexIPhoneCaptureInterface.DORVANEX_getBitRate();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			return DorvaNexAndroidCaptureInterface.DORVANEX_getBitRate();
		}

		return 25000;
	}

	/// <summary>
	/// This capture start reaches both platforms, while DORVANEX_startRecording takes its options
	/// directly and reaches only Android.
	/// </summary>
	public static void DORVANEX_startCapture()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			DorvaNexIPhoneCaptureInterface.DORVANEX_startCapture();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DORVANEX_startCapture();
		}
	}
	public static void DORVANEX_setVoiceOverlayEnabled(bool enabled)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Forwarded on both platforms; on other platforms the flag is dropped.
			DorvaNexIPhoneCaptureInterface.DORVANEX_setVoiceOverlayEnabled(enabled);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DORVANEX_setVoiceOverlayEnabled(enabled);
		}
	}
	/// <summary>
	/// The camera flag and its position travel together, so turning the camera off still passes a
	/// position.
	/// </summary>
	public static void DORVANEX_setCameraEnabled(bool needFaceCamera, RECXCaptureViewPosition cameraViewPosition)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			DorvaNexIPhoneCaptureInterface.DORVANEX_setCameraEnabled(needFaceCamera, cameraViewPosition);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DORVANEX_setCameraEnabled(needFaceCamera, cameraViewPosition);
		}
	}
	/// <summary>
	/// Sets the recording status indicator on both platforms, using the same position enum as the
	/// camera.
	/// </summary>
	public static void DORVANEX_setRecordStatusEnabled(bool needRecordStatus, RECXCaptureViewPosition statusViewPosition)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			DorvaNexIPhoneCaptureInterface.DORVANEX_setRecordStatusEnabled(needRecordStatus, statusViewPosition);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			DorvaNexAndroidCaptureInterface.DORVANEX_setRecordStatusEnabled(needRecordStatus, statusViewPosition);
		}
	}
	/// <summary>
	/// Only iOS resets the user; the Android branch is empty.
	/// </summary>
	public static void DORVANEX_resetUser()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// The native iOS name has a capital R, unlike this wrapper's name.
			DorvaNexIPhoneCaptureInterface.DORVANEX_ResetUser();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
		}
	}
}
