using System;
using UnityEngine;
using UnityEngine.UI;

public partial class DorvaNexTest : MonoBehaviour
{
	private GameObject sp;
	private Light myLight;
	private float spectrum = 0f;
	private GameObject music;
	private GameObject[] spectrumObjects;
	private Vector3 oldPos;
	private DorvaNexCaptureController controller;

	void Awake ()
    {
    }
	
	// Use this for initialization
	void Start ()
    {
		// Everything below needs the capture controller; without it no key, metadata or handlers
		// are set and OnGUI draws nothing because controller stays null.
		if (DorvaNexCaptureController.GetInstance () != null) {

            // Developer key, you can get it from developer portal
            controller = DorvaNexCaptureController.GetInstance();
            controller.SetDeveloperKey("xxxxxxxxxxxxxx");

			// Metainfo, you can set it as the title for your video, 
			// which will be displayed on certain destinations 
			controller.SetMetaInfo("[AngryBots ] [hello world!]");

			// Nickname, you can set your gameplayer's name here,
			// As below, i just set it "Nickname_test"
			controller.SetNickname("Nickname_test");
			
			// Appropriate tags can help a lot, you can just input tags
			// passively or actively or both.
			// Tags should be separated by a white space.
			controller.SetMetaTags("Angrybots landscape level1 bigboss");
			
			// Register events EventHandler, Recording control
			controller.OnStartedEvent += OnStarted;
			controller.OnStoppedEvent += OnStopped;
            controller.OnRecxFaceCameraSettingHidden += OnRecxFaceCameraSettingHidden;

            // Check if your device can support screen capture

            controller.GetSupportedDevicesList();
        }
	}
	
	/// <summary>
	/// Runs when the face camera setting screen closes; the chosen type decides voice and camera
	/// overlays, then capture starts whatever was chosen.
	/// </summary>
	void OnRecxFaceCameraSettingHidden (object sender, EventArgs e){
        RecxFaceCameraSettingHiddenEventArgs args = (RecxFaceCameraSettingHiddenEventArgs)e;
        // With no camera and no voice both overlays are turned off, so the recording is screen
        // only.
        if (args.recordFaceCameraSettingType == RECXFaceCameraSettingType.RECXFaceCameraSettingTypeNone)//nothing
        {
            controller.SetVoiceOverlayEnabled(false);
            controller.SetCameraEnabled(false, RECXCaptureViewPosition.RECXCaptureViewPositionLeftTop);
        }
        else if (args.recordFaceCameraSettingType == RECXFaceCameraSettingType.RECXFaceCameraSettingTypeVideoCamera)//video
        {
            controller.SetVoiceOverlayEnabled(false);
            controller.SetCameraEnabled(true, RECXCaptureViewPosition.RECXCaptureViewPositionLeftTop);
        }
        else if (args.recordFaceCameraSettingType == RECXFaceCameraSettingType.RECXFaceCameraSettingTypeVideoVoice)//voice
        {
            controller.SetVoiceOverlayEnabled(true);
            controller.SetCameraEnabled(false, RECXCaptureViewPosition.RECXCaptureViewPositionLeftTop);
        }

        //start capture when hide the face camera setting ui
        controller.StartCapture();
	}
	
	void Update() {
	}
	
	/// <summary>
	/// Unsubscribes the same three handlers subscribed in Start, if the controller was found.
	/// </summary>
	void OnDestroy() {
		if (controller == null) { return; }
		// Remove events
		controller.OnStartedEvent -= OnStarted;
		controller.OnStoppedEvent -= OnStopped;
	    controller.OnRecxFaceCameraSettingHidden -= OnRecxFaceCameraSettingHidden;
    }
	
	void OnStarted (object sender, EventArgs args){
		
	}

	void OnStopped (object sender, EventArgs args){

	}
	

	// Actually, you don't have to come here if you don't need UI from Dorvanex
	void OnGUI()
	{
        if (controller == null)
            return;
		
		// Queried on every OnGUI pass, so a change in support status shows or hides the buttons on
		// the next frame.
		RECXSDKSupportedStatus  status  = controller.IsSupportTheDevice();

		// Any status but NotSupported shows the controls, so Unknown draws them too.
		if (status != RECXSDKSupportedStatus.RECXSDKSupportedStatusNotSupported) {
		
			// start
			#region start
			if (controller.IsRecording()) {
				GUI.Label (new Rect (200, 100, 200, 80), "recording...");
				
				if (GUI.Button (new Rect (220, 10, 200, 60), "stop")) {
					controller.StopRecording();
				}
			} else {
				// The start button always records with the camera at the top left and the status
				// badge at the top right, with voice overlay off.
				if(GUI.Button(new Rect(10, 10, 200, 60), "start")){
					controller.SetVoiceOverlayEnabled(false);
					controller.SetCameraEnabled(true, RECXCaptureViewPosition.RECXCaptureViewPositionLeftTop);
					controller.SetRecordStatusEnabled(true, RECXCaptureViewPosition.RECXCaptureViewPositionRightTop);
					controller.StartCapture();
				}

	            #region show face camera ui
	            if (GUI.Button(new Rect(10, 120, 200, 60), "ShowFaceCameraSetting"))
	            {
	                controller.ShowFaceCameraSetting();
	            }
				#endregion

				// display video view
				#region videos
				if (GUI.Button (new Rect (430, 10, 200, 60), "show UI")) {
					controller.ShowVideoView ();
				}

	            // ホーム画面UI
	            if (GUI.Button (new Rect (430, 120, 200, 60), "Home page")) {
					controller.ShowMyPage ();
				}
				#endregion
			}
			#endregion
		}
	}
}
