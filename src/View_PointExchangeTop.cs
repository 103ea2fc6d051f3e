/*
 * Point exchange top screen; Init must run first. Init resets the connection state, finds the list
 * root, hooks the category and detail buttons, and starts the request chain. The start request
 * sets Running and waits a frame, then requests category 0. After another frame that request sets
 * Success and calls back, so CreateView builds the list and the banner. IsAccessEnd and IsExist
 * read m_connectState for callers that poll progress.
 */
using UnityEngine;
using System.Collections;

public class View_PointExchangeTop : ViewBase
{
	private enum ConnectionState
	{
		None,
		Running,
		NotExist,
		Success,
	};

	#region field

	private GameObject m_listRoot;

	private ConnectionState m_connectState;

	#endregion field
	
	#region propaty

	public bool IsAccessEnd { get { return m_connectState == ConnectionState.Success; } }

	/// <summary>
	/// True in every state except NotExist, including None and Running.
	/// </summary>
	public bool IsExist { get { return m_connectState != ConnectionState.NotExist; } }

	#endregion propaty

	#region method

	public override void Dispose()
	{
		base.Dispose();

		GameObjectEx.DestroyChildren(m_listRoot);

		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

	public void Init()
	{
		m_connectState = ConnectionState.None;

		m_listRoot = GetScript<UIRoot>("root").gameObject;

		// カテゴリ変更ボタンのイベント登録
		EventDelegate.Add(GetScript<UIButton>("btn_categoty").onClick, DidTapChangeCategoty);

		// 詳細ボタンのイベント
		EventDelegate.Add(GetScript<UIButton>("btn_detail").onClick, DidTapDetailPotins);

		// リクエスト開始
		RequestStartPointExchange((bSuccess) => {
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
		GameObjectEx.DestroyChildren(m_listRoot);

		// Fills a fixed 10 items under m_listRoot, which the DestroyChildren calls empty.
		for (var i = 0; i < 10; i++)
		{
			var go = Instantiate(Resources.Load("Game/PointExchange/ListItem_PointExchange")) as GameObject;
			go.transform.parent = m_listRoot.transform;
			var comp = go.GetComponent<ListItem_PointExchange>();
			comp.Init();
		}

		// バナーを表示する
		var uiTexture = GetScript<UITexture>("banner");
		var attachTexture = GetComponent<AttachAssetBundleTexture>();
		if (attachTexture == null)
		{
			attachTexture = gameObject.AddComponent<AttachAssetBundleTexture>();
		}
		attachTexture.SetInfo(uiTexture, "hoge", true);
	}

	#endregion method

	#region iven handler

	private void DidTapChangeCategoty()
	{
	}

	/// <summary>
	/// Each tap creates a new popup instance.
	/// </summary>
	private void DidTapDetailPotins()
	{
		View_PointDetail.Create();
	}

	#endregion iven handler

	#region Request

	private void RequestStartPointExchange(System.Action<bool> didEnd)
	{
		m_connectState = ConnectionState.Running;

		StartCoroutine(RequestCategoryList(didEnd));
	}

	private void RequestChangeCategory(int categoryId, System.Action<bool> didEnd)
	{
		m_connectState = ConnectionState.Running;

		StartCoroutine(RequestCategory(categoryId, didEnd));
	}

	private IEnumerator RequestCategoryList(System.Action<bool> didEnd)
	{
		yield return null;

		// Loading the category list ends by requesting category 0, so a start takes two frames
		// before didEnd fires.
		StartCoroutine(RequestCategory(0, didEnd));
	}

	private IEnumerator RequestCategory(int categoryId, System.Action<bool> didEnd)
	{
		yield return null;

		m_connectState = ConnectionState.Success;

		if (didEnd != null)
		{
			didEnd(true);
		}
	}

	#endregion
};
