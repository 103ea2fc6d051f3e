/*
 * Drives the recorder from the test scene. StartRecording toggles between stopping and starting
 * with audio, face camera and status overlays. ShowVideoView opens the video view only while
 * nothing is recording, and both do nothing without a controller.
 */
using UnityEngine;

public partial class DorvaNexTest : MonoBehaviour {

	public string relPath = "Documents";
	public string fileName = "recTest";

	public string GetiPhoneDocumentsPath()
	{
		// Strips the trailing "/Data" (5 characters), then the last path segment.
		string path=Application.dataPath.Substring(0,Application.dataPath.Length-5);
		// Example: '/x/y/Game.app/Data' becomes '/x/y/Game.app', then '/x/y'.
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
