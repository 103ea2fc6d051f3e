using UnityEngine;

/// <summary>
/// The downloaded data of the live's stage: cameraData is the camera path Moani plays.
/// </summary>
public struct stLiveModelData
{
	public TextAsset cameraData;
}
