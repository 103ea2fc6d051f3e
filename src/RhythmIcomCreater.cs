using UnityEngine;

/// <summary>
/// Creates the live's rhythm icons (notes); in PV mode the song plays as a video, without icons.
/// </summary>
public class RhythmIcomCreater : MonoBehaviour
{
	public static RhythmIcomCreater sInstance;

	public bool m_pvMode;

	void Awake()
	{
		sInstance = this;
	}
}
