/*
 * Event arguments carrying only a video ID and its video type.
 */
using System;

public class VideoWillUploadEventArgs : EventArgs {
	public string videoID;
	public RECXVideoType videoType;
}
