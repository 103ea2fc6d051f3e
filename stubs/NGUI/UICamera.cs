// Stand-in for the UI library's camera (NGUI 2.x), plain: taps that hit no widget go to the object
// in fallThrough (the host's tap sends them straight to an object).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static GameObject fallThrough;
}
