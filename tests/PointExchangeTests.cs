/*
 * Checks the point-exchange list, banner and detail popup, and the confirmation window, on the
 * PointExchange scene. Go finds an object by name and Tap sends OnClick to it and runs one frame.
 * The first case also calls Init a second time and expects the list and texture loader not to
 * double.
 */
using UnityEngine;
using Xunit;

/// <summary>The point-exchange views and the confirmation window on the example's PointExchange scene.</summary>
public class PointExchangeTests : PlayerTest
{
	private static GameObject Go(string name) { return GameObject.Find(name); }
	private static void Tap(string name) { Go(name).SendMessage("OnClick"); EnginePlayer.RunFrames(1); }

	[Fact]
	public void InitBuildsTheListAndBannerAndTheDetailPopupClosesAfterItsOutAnimation()
	{
		Application.LoadLevel("PointExchange");
		GameObject top = Go("PointExchangeTop");
		top.SendMessage("Init");
		EnginePlayer.RunFrames(2);
		Assert.Equal(10, Object.FindObjectsOfType(typeof(ListItem_PointExchange)).Length);
		Assert.Equal("hoge", Go("banner").GetComponent<UITexture>().mainTexture.name);

		// The detail popup opens together with the popup manager's background.
		Tap("btn_detail");
		GameObject pop = Go("UI Root (2D)_common_pop_01_S_PointDetail(Clone)");
		Assert.True(pop != null && PopUpManager.Instance.m_popUpBG != null);
		Tap("btn_close");
		// The close button is disabled at once. The popup is still there 12 frames later and gone,
		// along with the background, 3 frames after that.
		Assert.False(Go("btn_close").GetComponent<UIButton>().isEnabled);
		EnginePlayer.RunFrames(12);
		Assert.True(pop != null);
		EnginePlayer.RunFrames(3);
		Assert.True(pop == null && PopUpManager.Instance.m_popUpBG == null);

		top.SendMessage("Init");
		EnginePlayer.RunFrames(2);
		// A second Init keeps one texture component and ten items, all still under root.
		Assert.Single(top.GetComponents<AttachAssetBundleTexture>());
		Object[] items = Object.FindObjectsOfType(typeof(ListItem_PointExchange));
		Assert.Equal(10, items.Length);
		Assert.All(items, delegate(Object i) { Assert.Same(Go("root").transform, ((Component)i).transform.parent); });
	}

	[Fact]
	public void ConfirmWindowRestoresItsScrollAndShowsOnlyTheCountsAboveZero()
	{
		using (StartServer(GameServer.DataDir)) LoadTexts();
		Application.LoadLevel("PointExchange");
		ConfirmMultiCharaWindow w = Go("ConfirmMultiCharaWindow").GetComponent<ConfirmMultiCharaWindow>();
		UIPanel panel = w.m_sclollPanel.GetComponent<UIPanel>();
		w.m_sclollPanel.transform.localPosition = new Vector3(0, 120, 0);
		panel.clipRange = new Vector4(0, -120, 560, 320);
		// The reset moves the panel back to y 0 and the clip offset to 0, keeping the 560×320
		// size.
		w.ResetScrollPosition();
		Assert.Equal(0f, w.m_sclollPanel.transform.localPosition.y);
		Assert.Equal(new Vector4(0, 0, 560, 320), panel.clipRange);

		// Three hearts and zero tickets: the heart label reads "+3", and the ticket label, icon
		// and effect stay hidden because their count is 0.
		w.SettingOwakareParam(3, 0);
		GameObject[] shown = { w.m_heartNumLabel, w.m_heartIconSprite, w.m_heartIconEff, w.m_ticketNumLabel, w.m_ticketIconSprite, w.m_ticketIconEff };
		Assert.Equal(new[] { "確認", "Say farewell to these members? You receive:", "+3" },
			new[] { w.m_TitleLabel.GetComponent<UILabel>().text, w.m_ConfirmMessageLabel.GetComponent<UILabel>().text, w.m_heartNumLabel.GetComponent<UILabel>().text });
		Assert.Equal(new[] { true, true, true, false, false, false }, System.Array.ConvertAll(shown, delegate(GameObject g) { return g.activeSelf; }));

		// The protect window shows no counts, so all six objects are hidden.
		w.SettingProtectParam();
		Assert.Equal("Protect these members?", w.m_ConfirmMessageLabel.GetComponent<UILabel>().text);
		Assert.Equal(new[] { false, false, false, false, false, false }, System.Array.ConvertAll(shown, delegate(GameObject g) { return g.activeSelf; }));
	}
}
