using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A fog over the x-z plane, one pixel a world unit from its position; its FogDissolvers clear it, and
/// a stale fog is recalculated once in LateUpdate.
/// </summary>
public class FogOfWar : MonoBehaviour {
	public int width = 64;
	public int height = 64;
	public Material material;
	public AnimationCurve curve = AnimationCurve.Linear(0, 0, 1, 1);

	private List<FogDissolver> dissolvers = new List<FogDissolver>();
	private bool stale;

	public void Subscribe(FogDissolver dissolver) {
		dissolvers.Add(dissolver);
		RequestRecalculation();
	}

	public void Unsubscribe(FogDissolver dissolver) {
		dissolvers.Remove(dissolver);
		RequestRecalculation();
	}

	public void RequestRecalculation() {
		stale = true;
	}

	protected void LateUpdate() {
		if(!stale) return;

		stale = false;
		Texture2D texture = new Texture2D(width, height);

		for(int x = 0; x < width; x++) {
			for(int y = 0; y < height; y++) {
				// The lowest alpha wins, 1 where no dissolver clears the pixel's center.
				Vector3 pixelCenter = transform.position + new Vector3(x + 0.5f, 0, y + 0.5f);
				float alpha = 1;
				foreach(FogDissolver dissolver in dissolvers) {
					alpha = Mathf.Min(alpha, dissolver.GetAlphaAt(pixelCenter));
				}
				texture.SetPixel(x, y, new Color(0, 0, 0, alpha));
			}
		}

		texture.Apply();
		material.mainTexture = texture;
	}
}
