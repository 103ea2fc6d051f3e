using UnityEngine;

public class DorvaNexTest : MonoBehaviour {

	private GameObject sp;
	
	private Light myLight;
	private float spectrum;
	private GameObject music;
	private GameObject[] spectrumObjects;

	private Vector3 oldPos;

	public string relPath = "Documents";
	public string fileName = "recTest";
	
	private DorvaNexCaptureController controller;
	
	
	void Awake () {
		
	}

	// Use this for initialization
	void Start () {

		if (DorvaNexCaptureController.GetInstance () != null) {
			
			controller = DorvaNexCaptureController.GetInstance ();
			// A literal key string, to be replaced with a real key.
			controller.setDeveloperKey("YOUR_DEVELOPER_KEY");
			controller.OnStartedEvent += OnStarted;
			controller.OnStoppedEvent += OnStopped;

		}
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnDestroy () {
		if (controller == null)
			return;
		controller.OnStartedEvent -= OnStarted;
		controller.OnStoppedEvent -= OnStopped;
	}

	void OnStarted(object sender, System.EventArgs args) {
		UnityEngine.Debug.Log("audio recording stared");
	}
	
	void OnStopped(object sender, System.EventArgs args) {
		UnityEngine.Debug.Log("audio recording stopped");
	}

	void OnGUI () {
		if (controller == null)
			return;
		if (controller.IsRecording()) {
			GUI.Label(new Rect(200, 100, 200, 80), "recording...");
			if (GUI.Button (new Rect (220, 10, 200, 60), "stop")) {
				controller.StopRecording();
			}
		} else {
			
			if (GUI.Button (new Rect (10, 10, 200, 60), "start")) {
				controller.StartRecording(true,true,RECXCaptureViewPosition.RECXCaptureViewPositionLeftTop,true,RECXCaptureViewPosition.RECXCaptureViewPositionRightTop);
			}
			
			if (GUI.Button (new Rect (430, 10, 200, 60), "show UI")) {
				controller.ShowVideoView();
			}
			
		}
	}

	public string GetiPhoneDocumentsPath()
	{
		// Strips the trailing "/Data" (5 characters), then the last path segment.
		string path=Application.dataPath.Substring(0,Application.dataPath.Length-5);
		path= path.Substring(0, path.LastIndexOf('/'));
		return path;
	}
	
	public void StartRecording(){
		
		if (controller == null) {
			return;
		}
		
		if (controller.IsRecording()) {
			controller.StopRecording();
		} else {
			controller.StartRecording(true,true,RECXCaptureViewPosition.RECXCaptureViewPositionLeftTop,true,RECXCaptureViewPosition.RECXCaptureViewPositionRightTop);
		}
	}
	
	public void ShowVideoView(){
		
		if (controller == null) {
			return;
		}
		
		if (!controller.IsRecording()) {
			controller.ShowVideoView();
		}
	}
}
