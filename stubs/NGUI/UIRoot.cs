// Stand-in for the UI library's root (NGUI 2.x): it marks the top of a UI tree; scripts only find it.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
}
