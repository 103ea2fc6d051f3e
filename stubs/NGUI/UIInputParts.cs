// Stand-in for three NGUI 2.x input components the scripts only find and switch on or off
// (Behaviour.enabled): the press offset of a button, the message a button sends when tapped, and
// the part of a scroll list's item that drags its panel. The state is the enabled flag.
using UnityEngine;

public class UIButtonOffset : MonoBehaviour { }

public class UIButtonMessage : MonoBehaviour { }

public class UIDragPanelContents : MonoBehaviour { }
