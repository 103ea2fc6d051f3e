// Stand-in for the UI library's scroll view (NGUI 2.x UIDraggablePanel), plain: a list drags only
// while the component is enabled; its state is the enabled flag.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour { }
