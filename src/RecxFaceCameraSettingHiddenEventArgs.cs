using System;
using UnityEngine;

/// <summary>
/// Carries the face camera type picked when the setting screen closes.
/// </summary>
public class RecxFaceCameraSettingHiddenEventArgs : EventArgs {
    //setting type of the record face camera
    public RECXFaceCameraSettingType recordFaceCameraSettingType;

}
