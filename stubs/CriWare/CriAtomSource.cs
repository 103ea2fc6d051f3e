// Stand-in for the sound middleware's player component (ADX2 Atom source), plain: it keeps the
// settings the game gives it and a play state whose time runs with the frame time (no sound).
using UnityEngine;

public class CriAtomSource : MonoBehaviour
{
	public enum Status { Stop, Prep, Playing, PlayEnd }

	private Status m_status = Status.Stop;
	private bool m_paused;
	private float m_timeMs;

	public string cueSheet = "";
	public string cueName = "";
	public bool loop;
	public float volume = 1f;
	public bool use3dPositioning;
	public bool androidUseLowLatencyVoicePool;

	public Status status { get { return m_status; } }
	public long time { get { return (long)m_timeMs; } }

	public CriAtomExPlayback Play(int cueId)
	{
		m_status = Status.Playing;
		m_paused = false;
		m_timeMs = 0;
		return new CriAtomExPlayback();
	}
	public void Stop() { m_status = Status.Stop; m_paused = false; }
	public void Pause(bool sw) { m_paused = sw; }
	public bool IsPaused() { return m_paused; }

	void Update()
	{
		if (m_status == Status.Playing && !m_paused) m_timeMs += Time.deltaTime * 1000f;
	}
}
