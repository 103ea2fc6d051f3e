// Stand-in for the movie middleware's player component (Sofdec2 Mana), plain: it keeps the path
// and volume it is given and a play state whose time runs with the frame time (no picture).
using UnityEngine;

public class CriManaPlayer : MonoBehaviour
{
	public enum Status { Stop, Playing, PlayEnd }

	private Status m_status = Status.Stop;
	private float m_time;

	public float volume { get; set; }
	public string moviePath { get; set; }

	public void Play() { m_status = Status.Playing; m_time = 0; }
	public void Stop() { m_status = Status.Stop; }
	public long GetTime() { return (long)(m_time * 1000000f); }
	public Status GetStatus() { return m_status; }

	void Update()
	{
		if (m_status == Status.Playing) m_time += Time.deltaTime;
	}
}
