using UnityEngine;

/// <summary>
/// Plays a UI object's in, out and extra animations on its Animation and says when they end.
/// The reverse plays run a clip from its end back to its start.
/// </summary>
public class AnimationController : MonoBehaviour
{
	public string m_inAnimationName = "in";
	public string m_outAnimationName = "out";
	public string[] m_exAnimationNames = new string[] { "ex1", "ex2" };

	private string m_playingName = "";

	public bool isAnimationEnd
	{
		get { return IsAnimationEnd(); }
	}

	public void PlayInAnimation()
	{
		Play(m_inAnimationName, false);
	}

	public void PlayOutAnimation()
	{
		Play(m_outAnimationName, false);
	}

	public void ReversePlayInAnimation()
	{
		Play(m_inAnimationName, true);
	}

	public void ReversePlayOutAnimation()
	{
		Play(m_outAnimationName, true);
	}

	/// <summary>
	/// Plays the n-th extra animation (from 1).
	/// </summary>
	public void PlayExAnimation(int n)
	{
		Play(m_exAnimationNames[n - 1], false);
	}

	public bool IsAnimationEnd()
	{
		Animation anim = GetComponent<Animation>();
		return anim == null || !anim.isPlaying;
	}

	public bool IsPlayOutAnimation()
	{
		Animation anim = GetComponent<Animation>();
		return anim != null && m_playingName == m_outAnimationName && anim.isPlaying;
	}

	private void Play(string name, bool reverse)
	{
		m_playingName = name;
		Animation anim = GetComponent<Animation>();
		if (anim == null || !anim.Play(name)) {
			return;
		}
		AnimationState state = anim[name];
		state.speed = reverse ? -1f : 1f;
		state.time = reverse ? state.length : 0f;
	}
}
