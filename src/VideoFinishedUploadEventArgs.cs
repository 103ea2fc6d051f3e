/*
 * Event arguments with a video ID, its video type and a success flag.
 */
using System;

public class VideoFinishedUploadEventArgs : EventArgs {
	public string videoID;
	public RECXVideoType videoType;
	public bool success;
}
