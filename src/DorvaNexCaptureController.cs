/*
 * Keeps one persistent controller that links the game to a native video-capture interface and
 * attaches an audio recorder to the scene's enabled AudioListener. Awake makes the first instance
 * the singleton, keeps it across scene loads and opens the interface; any later instance destroys
 * itself. After each scene load the recorder is rebuilt on the new listener. Its state carries
 * over through a status object that the old recorder fills as it is destroyed.
 * RecxRecordingStarted raises OnStartedEvent, which the controller handles itself by starting the
 * recorder. Most public methods forward straight to the interface.
 */
using System;
using UnityEngine;

public class DorvaNexCaptureController : MonoBehaviour {

	private static DorvaNexCaptureController _instance = null;
	private static bool IsHaveUsed = false;
	
	/// <summary>
	/// This state outlives each recorder: the dying recorder's CopyStatus fills it, the new one
	/// loads it with SetStatus, and resetStatus clears it after each stop.
	/// </summary>
	private DorvaNexAudioRecorderStatus _AudioRecorderStatus;

	private int audioDataLength;
	
	private DorvaNexAudioRecorder audioRecorder = null;	

	private bool levelSwitched = false;

	private bool keySeted = false;


	#region RECX Event
    /// <summary>
    /// Static, so only the first controller's Start attaches a recorder; after that, scene loads
    /// trigger the attachment.
    /// </summary>
    public static bool inited = false;
	public event EventHandler<EventArgs> OnStartedEvent
	{
		add{ _OnStartedEvent += value; }
		remove{ _OnStartedEvent -= value; }
	}
	public event EventHandler<EventArgs> OnStoppedEvent
	{
		add{ _OnStoppedEvent += value; }
		remove{ _OnStoppedEvent -= value; }
	}
	public event EventHandler<EventArgs> OnRecxUIShown
	{
		add{ _OnRecxUIShown += value; }
		remove{ _OnRecxUIShown -= value; }
	}
	public event EventHandler<EventArgs> OnRecxUIHidden
	{
		add{ _OnRecxUIHidden += value; }
		remove{ _OnRecxUIHidden -= value; }
	}
	public event EventHandler<EventArgs> OnRecxFaceCameraSettingShown
	{
		add{ _OnRecxFaceCameraSettingShown += value; }
		remove{ _OnRecxFaceCameraSettingShown -= value; }
	}
	public event EventHandler<EventArgs> OnRecxFaceCameraSettingHidden
	{
		add{ _OnRecxFaceCameraSettingHidden += value; }
		remove{ _OnRecxFaceCameraSettingHidden -= value; }
	}	
	
	
	private EventHandler<EventArgs> _OnStartedEvent;
	private EventHandler<EventArgs> _OnStoppedEvent;
	private EventHandler<EventArgs> _OnRecxUIShown;
	private EventHandler<EventArgs> _OnRecxUIHidden;
	private EventHandler<EventArgs> _OnRecxFaceCameraSettingShown;
	private EventHandler<EventArgs> _OnRecxFaceCameraSettingHidden;
	#endregion
	
	private GameObject clone;
	
	#region private method
	/// <summary>
	/// Matches a fresh recorder: not recording, a one-byte buffer, and zero counts and clock.
	/// </summary>
	private void resetStatus() {
		_AudioRecorderStatus.recording = false;		
		_AudioRecorderStatus.bufferLength = 1;
		_AudioRecorderStatus.audioDataLength = 0;
		_AudioRecorderStatus.captureTime = 0;
		_AudioRecorderStatus.lastTime = 0;
	}
	#endregion
	
	#region public method
	public static DorvaNexCaptureController GetInstance() {
		return _instance;
	}

	public DorvaNexAudioRecorder AudioRecorder {
		get{return audioRecorder;}
	}

	void Awake () 
	{
		_AudioRecorderStatus = new DorvaNexAudioRecorderStatus();
		
		DontDestroyOnLoad(this.gameObject);

		if (_instance != null)
		{
			Destroy(this.gameObject);
			return;
		}

		resetStatus();
		audioRecorder = null;
		_instance = this;

		// _instance was just set to this, so the controller subscribes to its own event; removing
		// the handler first keeps a single subscription.
		if (_instance != null) {
			_instance.OnStartedEvent -= OnStarted;
			_instance.OnStartedEvent += OnStarted;
		}

		OpenVideoCaptureInterface.InitInterface();
	}
	
	void Start () {
		if (DorvaNexCaptureController.inited == false)
		{
			AddDetector();
			DorvaNexCaptureController.inited = true;
		}
	}

	void Update () {
		// OnLevelWasLoaded only sets the flag; the rebuild itself runs in the next Update.
		if (levelSwitched == true) {
			AddDetector();
		}
	}

	/// <summary>
	/// Attaches to the first GameObject that FindObjectsOfType returns with an enabled
	/// AudioListener, then stops searching. If none is found, audioRecorder keeps its previous
	/// value.
	/// </summary>
	private void AddDetector () {
		
		levelSwitched = false;
		
		bool foundAudioListener = false;
		DorvaNexAudioRecorder detector = null;
		
		
		//prepare to recording when scene loaded
		object[] objs = GameObject.FindObjectsOfType(typeof(GameObject));
		foreach (object me in objs) {
			GameObject go = (GameObject)me;
			
			AudioListener al = go.GetComponent<AudioListener>();
			
			if (al != null && al.enabled == true) {
				
				foundAudioListener = true;
				
				if (audioRecorder != null) {
					// destroy the current recorder
					audioRecorder.enabled = false;
					// DestroyImmediate runs the old recorder's OnDestroy right away while the
					// handler is still attached, so its state reaches _AudioRecorderStatus before
					// the unsubscribe on the next line.
					GameObject.DestroyImmediate(audioRecorder);
					audioRecorder.OnDestroyEvent -= OnAudioRecoderDestroyed;
					audioRecorder = null;
				}
				
				// On an active object AddComponent runs the recorder's Awake at once, so the
				// SetStatus call below overwrites Awake's defaults with the carried state.
				detector = go.AddComponent<DorvaNexAudioRecorder>();
				detector.OnDestroyEvent -= OnAudioRecoderDestroyed;
				detector.OnDestroyEvent += OnAudioRecoderDestroyed;
				
				go.SetActive(false);
				detector.SetStatus(_AudioRecorderStatus);
				audioRecorder = detector;
				go.SetActive(true);
				
				AudioSource audio = go.GetComponent<AudioSource>();
				if ( audio != null) {
					Debug.Log("Warning: AudioSource and AudioListener added to the same gameobject " + go.name);
				}
				
				break;
			}
		}
		
		if (!foundAudioListener) {
			UnityEngine.Debug.Log("Warning: There is no AudioListenser in the scene.");
			return;
		}
	}

	void OnDestroy () {
		// A duplicate that removed itself in Awake leaves the first controller's interface open.
		if (_instance != this) {
			return;
		}
		if (_instance != null) {
			_instance.OnStartedEvent -= OnStarted;
		}
		if (audioRecorder != null) {
			audioRecorder.OnDestroyEvent -= OnAudioRecoderDestroyed;
		}

		// Closes the interface opened in Awake; only the singleton gets here.
		OpenVideoCaptureInterface.DisposeInterface();
	}

	void OnStarted (object sender,EventArgs args)
	{
		audioRecorder.StartRecording();
	}

	void OnLevelWasLoaded (int level)
	{
		levelSwitched = true;
	}

	/// <summary>
	/// Runs whenever the attached recorder is destroyed and saves its state for the next recorder.
	/// </summary>
	void OnAudioRecoderDestroyed (object sender, EventArgs args)
	{
		((DorvaNexAudioRecorder)sender).CopyStatus(_AudioRecorderStatus);
	}

	// audio settings for performance optimization
	public int OutputSampleRate {

		// Forwards to the recorder, whose setter only takes effect when EnableAudioSettings is
		// true; a recorder must be attached.
		set {
			audioRecorder.OutputSampleRate = value;
		}
		get {

			return audioRecorder.OutputSampleRate;
		}
	}

	public bool EnableAudioSettings {
		set {
			audioRecorder.EnableAudioSettings = value;
		}
		get {
			return audioRecorder.EnableAudioSettings;
		}
	}
	#endregion
	
	#region Used Interface
	public void StartRecording(bool needRecordAudio, bool needFaceCamera, RECXCaptureViewPosition cameraViewPosition, bool needRecordStatus, RECXCaptureViewPosition statusViewPosition)
	{
		if(audioRecorder != null)
		{
			// Audio capture does not start here; it starts when the native side's start leads to
			// RecxRecordingStarted.
			OpenVideoCaptureInterface.DORVANEX_startRecording(needRecordAudio,needFaceCamera,cameraViewPosition,needRecordStatus,statusViewPosition);
		}
	}
	
	public void StopRecording()
	{
		if(audioRecorder != null)
		{
			// The native stop comes first, then the recorder's stop, which takes effect one second
			// later. resetStatus then clears the carried state, so a recorder built afterwards
			// does not resume recording.
			OpenVideoCaptureInterface.DORVANEX_stopRecording();
			audioRecorder.StopRecording();
			resetStatus();
		}
	}
	
	public bool IsRecording()
	{
		if(OpenVideoCaptureInterface.DORVANEX_IsRecording())
		{
			return true;
		}
		return false;
	}
	
	public bool IsRecordingPaused()
	{
		if(OpenVideoCaptureInterface.DORVANEX_IsPaused())
		{
			return true;
		}
		return false;
	}
	
	public void Pause()
	{
		OpenVideoCaptureInterface.DORVANEX_Pause();
	}
	
	public void Resum()
	{
		OpenVideoCaptureInterface.DORVANEX_Resume();
	}
	
	public void SetOutPutVideoSize(int width,int height)
	{
		OpenVideoCaptureInterface.DORVANEX_setOutPutVideoSize(width,height);
	}
	
	public void SetGameViewRect(int originX,int originY,int width,int height)
	{
		OpenVideoCaptureInterface.DORVANEX_setGameViewRect(originX,originY,width,height);
	}
	
	public void ShowVideoView()
	{
		OpenVideoCaptureInterface.DORVANEX_showVideoView();
	}
	
	public void ShowMyPage()
	{
		OpenVideoCaptureInterface.DORVANEX_showMyPage();
	}
	
	public void ShowFaceCameraSetting()
	{
		OpenVideoCaptureInterface.DORVANEX_showFaceCameraSetting();
	}

	public void SetDeveloperKey(string key) {
		// Only the first key per controller is forwarded; later calls are ignored.
		if (keySeted)
			return;
		OpenVideoCaptureInterface.DORVANEX_setDeveloperKey(key);
		keySeted = true;
	}
	
	public void SetMetaInfo(string metaInfo) {
		OpenVideoCaptureInterface.DORVANEX_setMetaInfo(metaInfo);
	}

	public void setCampaignId(string campaignId) {
		OpenVideoCaptureInterface.DORVANEX_setCampaignId(campaignId);
	}

	public void setNiconicoInfo(string clientId,string clientSecret,string redirectUrl) {
		OpenVideoCaptureInterface.DORVANEX_setNiconicoInfo(clientId,clientSecret);
	}
	
	public void SetMetaTags(string metaTags) {
		OpenVideoCaptureInterface.DORVANEX_setMetaTags(metaTags);
	}
	
	public void SetNickname(string nickname) {
		OpenVideoCaptureInterface.DORVANEX_setNickname(nickname);
	}
	
	/**
	* @brief 判断设备是否支持当前版本的SDK，无法支持的情况：
	*		   1.设备型号暂时不支持，需等待适配
	*		   2.设备操作系统过于古老，不再支持
	*/
	public RECXSDKSupportedStatus IsSupportTheDevice() {
		return OpenVideoCaptureInterface.DORVANEX_isSupportTheDevice();
	}
	
	public void GetSupportedDevicesList() {
		OpenVideoCaptureInterface.DORVANEX_getSupportedDevicesList();
	}
	
	public string SDKVersion()
	{
		return OpenVideoCaptureInterface.DORVANEX_SDKVersion();
	}

	public void SetSkipFirstFrameCount(int skip) {
		OpenVideoCaptureInterface.DORVANEX_setSkipFirstFrameCount(skip);
	}

	public void SetVoiceOverlayEnabled(bool enabled) {
		OpenVideoCaptureInterface.DORVANEX_setVoiceOverlayEnabled(enabled);
	}

	public void SetCameraEnabled(bool needFaceCamera, RECXCaptureViewPosition cameraViewPosition) {
		OpenVideoCaptureInterface.DORVANEX_setCameraEnabled(needFaceCamera,cameraViewPosition);
	}

	public void SetRecordStatusEnabled(bool needRecordStatus, RECXCaptureViewPosition statusViewPosition) {
		OpenVideoCaptureInterface.DORVANEX_setRecordStatusEnabled(needRecordStatus,statusViewPosition);
	}

	public void StartCapture() {
		OpenVideoCaptureInterface.DORVANEX_startCapture();
	}
	#endregion
	
	#region callback
	/// <summary>
	/// Besides notifying subscribers, this starts audio capture, because Awake subscribed OnStarted
	/// to this event.
	/// </summary>
	public void RecxRecordingStarted() {
		if (_OnStartedEvent != null) {
			_OnStartedEvent (this, new EventArgs ());
		}
	}
	
	public void RecxRecordingStopped() {
		if (_OnStoppedEvent != null) {
			_OnStoppedEvent(this, new EventArgs() );
		}
	}
	
	public void recxShown() {
		if (_OnRecxUIShown != null) {
			_OnRecxUIShown (this, new EventArgs ());
		}
	}

	public void recxHidden() {
		if (_OnRecxUIHidden != null) {
			_OnRecxUIHidden (this, new EventArgs ());
		}
	}

	public void recxFaceCameraSettingShown() {
		if (_OnRecxFaceCameraSettingShown != null) {
			_OnRecxFaceCameraSettingShown(this, new EventArgs());
		}
	}

	public void recxFaceCameraSettingHidden(string needRecordFaceCamera) {
		RecxFaceCameraSettingHiddenEventArgs args = new RecxFaceCameraSettingHiddenEventArgs ();

		// The string is parsed before the subscriber check, so a non-numeric value throws
		// FormatException even with no handlers; any integer casts, whether or not the enum names
		// it.
		args.recordFaceCameraSettingType = (RECXFaceCameraSettingType)int.Parse(needRecordFaceCamera);

		if (_OnRecxFaceCameraSettingHidden != null) {
		   
			_OnRecxFaceCameraSettingHidden(this, args);
		}
	}
	#endregion
}
