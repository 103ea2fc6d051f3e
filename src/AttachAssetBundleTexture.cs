using UnityEngine;

/// <summary>
/// Puts the texture of an asset-bundle path on a UITexture: a blank texture named after its path.
/// </summary>
public class AttachAssetBundleTexture : MonoBehaviour {
	public void SetInfo( UITexture texture, string path, bool b ) {
		Texture2D tex = new Texture2D( 1, 1, TextureFormat.ARGB32, false );
		tex.name = path;
		texture.mainTexture = tex;
	}
}
