/*
 * A list entry view whose Init has an empty body.
 */
using UnityEngine;

public class ListItem_PointExchange : ViewBase
{
	#region method

	public void Init()
	{
	}

	#endregion method
};
