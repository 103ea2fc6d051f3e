// Stand-in for the UI library's grid (NGUI 2.x), plain: the cell height a list lays its items out by.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellHeight = 200f;
}
