// Stand-in for the UI library's widgets (NGUI 2.x), plain: they keep what scripts set and log
// the sprite or texture a widget now shows, as the screen would show it.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int depth { get; set; }
	public Color color { get; set; }
}

public class UISprite : UIWidget
{
	private string m_spriteName;
	public string spriteName
	{
		get { return m_spriteName; }
		set { m_spriteName = value; EnginePlayer.Log("[ngui] " + name + " sprite " + value); }
	}
}

public class UITexture : UIWidget
{
	private Texture m_texture;
	public Texture mainTexture
	{
		get { return m_texture; }
		set { m_texture = value; EnginePlayer.Log("[ngui] " + name + " texture " + (value != null ? value.name : "none")); }
	}
}

public class UILabel : UIWidget
{
	private string m_text = "";
	public string text
	{
		get { return m_text; }
		set { m_text = value; EnginePlayer.Log("[ngui] " + name + " text " + value); }
	}
}
