/*
 * Shows a point-detail popup. Create instantiates the prefab from Resources, makes sure it has the
 * component, and calls InitInternal. InitInternal shows the popup background, hooks the close
 * button, and starts a request that calls CreateView on success after one frame. Closing stops
 * pending coroutines, plays the out-animation, runs the optional callback, and then disposes,
 * which removes the background and unloads unused assets.
 */
using UnityEngine;
using System.Collections;

public class View_PointDetail : ViewBase
{
	#region public method

	public override void Dispose()
	{
		PopUpManager.Instance.DestroyPopUpBG();

		Resources.UnloadUnusedAssets();

		base.Dispose();
	}

	public static View_PointDetail Create()
	{
		var go = Instantiate(
			Resources.Load("Game/PointExchange/UI Root (2D)_common_pop_01_S_PointDetail") as GameObject
		) as GameObject;

		var comp = go.GetComponent<View_PointDetail>();
		// Adds the component when the prefab does not carry it, so the returned component exists
		// either way.
		if( comp == null ) comp = go.AddComponent<View_PointDetail>();

		comp.InitInternal();

		return comp;
	}

	#endregion public method

	#region private method

	private void InitInternal()
	{
		PopUpManager.Instance.CreatePopUpBG();

		// イベント登録
		EventDelegate.Add(GetScript<UIButton>("btn_close").onClick, DidTapClose);

		RequestPointDetail((bSuccess) => {
			if (!bSuccess)
			{
				return;
			}

			CreateView();

			return;
		});
	}

	private void CreateView()
	{
	}

	private void DidTapClose()
	{
		CloseWindow();
	}
	
	private void CloseWindow(System.Action didClose = null)
	{
		// StopAllCoroutines ends any pending request; called inside the close it would end the close too.
		StopAllCoroutines();
		StartCoroutine(PlayCloseAnimation(didClose));
	}
	
	private IEnumerator PlayCloseAnimation(System.Action didClose)
	{
		// Buttons are disabled first so that repeated taps cannot start a second close.
		IsEnableButton = false;
		
		var anim = GetScript<AnimationController>("pivot_common_pop_all");
		anim.PlayOutAnimation();
		// Waits one frame per loop until the out-animation stops; didClose runs before Dispose,
		// while the view still exists.
		while( anim.IsPlayOutAnimation() )
		{
			yield return null;
		}
		
		if( didClose != null )
		{
			didClose();
		}

		Dispose();
	}

	#endregion private method

	#region Request

	private void RequestPointDetail(System.Action<bool> didEnd)
	{
		StartCoroutine(RequestProc(didEnd));
	}

	private IEnumerator RequestProc(System.Action<bool> didEnd)
	{
		// The one-frame wait makes the callback arrive after InitInternal has returned.
		yield return null;

		if (didEnd != null)
		{
			didEnd(true);
		}
	}

	#endregion Request
};
