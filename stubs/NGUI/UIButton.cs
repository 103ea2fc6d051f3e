// Stand-in for the NGUI UI library's button and event hookup (plain, members the scripts call).
// A tap (the host's SendMessage "OnClick") runs the onClick callbacks while the button is enabled,
// which is while its collider takes touches.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	private Callback m_callback;

	public EventDelegate(Callback callback) { m_callback = callback; }

	/// <summary>Adds the callback unless the list already holds it.</summary>
	public static void Add(List<EventDelegate> list, Callback callback)
	{
		foreach (EventDelegate d in list) if (d.m_callback == callback) return;
		list.Add(new EventDelegate(callback));
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.m_callback();
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	/// <summary>The button's collider takes touches; setting it sets the collider.</summary>
	public bool isEnabled
	{
		get { Collider col = GetComponent<Collider>(); return enabled && col != null && col.enabled; }
		set { Collider col = GetComponent<Collider>(); if (col == null) return; col.enabled = value; }
	}

	/// <summary>The button's colour; nothing is drawn here.</summary>
	public void UpdateColor(bool shouldBeEnabled, bool immediate) { }

	void OnClick()
	{
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}
