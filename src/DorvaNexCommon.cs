/// <summary>
/// Option values passed to the native capture interface: overlay positions, device support results
/// and face-camera setting choices, each with fixed integers.
/// </summary>
public enum RECXCaptureViewPosition
{
	RECXCaptureViewPositionLeftTop = 0,
	RECXCaptureViewPositionRightTop = 1,
	RECXCaptureViewPositionLeftBottom = 2,
	RECXCaptureViewPositionRightBottom = 3,
	RECXCaptureViewPositionTopCenter = 4,
	RECXCaptureViewPositionBottomCenter = 5,
	RECXCaptureViewPositionLeftCenter = 6,
	RECXCaptureViewPositionRightCenter = 7,
};
public enum RECXSDKSupportedStatus
{
	RECXSDKSupportedStatusNotSupported = 0,
    RECXSDKSupportedStatusSupported = 1,
    RECXSDKSupportedStatusUnknown = 2,
};
/// <summary>
/// recxFaceCameraSettingHidden builds this from a number string, so these integers are what that
/// string must hold to match a named value.
/// </summary>
public enum RECXFaceCameraSettingType
{
	RECXFaceCameraSettingTypeNone = 0,
	RECXFaceCameraSettingTypeVideoCamera = 1,
	RECXFaceCameraSettingTypeVideoVoice = 2,
};
/// <summary>
/// The kind of an uploaded video, in the upload events' args.
/// </summary>
public enum RECXVideoType
{
};
