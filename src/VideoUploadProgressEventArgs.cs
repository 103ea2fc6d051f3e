/*
 * Event arguments with a video ID, its video type and a progress value.
 */
using System;

public class VideoUploadProgressEventArgs : EventArgs {
	public string videoID;
	public RECXVideoType videoType;
	public float progress;
}
