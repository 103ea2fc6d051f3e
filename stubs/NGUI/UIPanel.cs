// Stand-in for the UI library's panel (NGUI 2.x), plain: it keeps the clip range scripts set
// (centre x, y and size width, height of the area its widgets are clipped to).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange { get; set; }
}
