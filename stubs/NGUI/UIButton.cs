// Stand-in for the NGUI UI library's button and event hookup (plain, members the scripts call).
// A tap (the host's SendMessage "OnClick") runs the onClick callbacks while the button is enabled
// and its collider takes touches.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	private Callback m_callback;

	public EventDelegate(Callback callback) { m_callback = callback; }

	public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate(callback)); }

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.m_callback();
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public bool m_grey;
	private bool m_isEnabled = true;

	public bool isEnabled
	{
		get { return m_isEnabled; }
		set { m_isEnabled = value; UpdateColor(value, false); }
	}

	/// <summary>Shows the button greyed out when it is not enabled.</summary>
	public void UpdateColor(bool shouldBeEnabled, bool immediate) { m_grey = !shouldBeEnabled; }

	void OnClick()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (!m_isEnabled || !enabled || (box != null && !box.enabled)) return;
		EventDelegate.Execute(onClick);
	}
}
