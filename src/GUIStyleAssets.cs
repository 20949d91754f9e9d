/*
 * Looks up a named GUIStyleAsset among the children of the tagged GUIStyleAssets object and hands
 * out a new GUIStyle built from the match.
 */
using UnityEngine;
using System.Linq;

public class GUIStyleAssets : MonoBehaviour {
	public GUIStyleAsset[] styles {
		get {
			// Searched again on every access; nothing is cached.
			return gameObject.GetComponentsInChildren<GUIStyleAsset>();
		}
	}

	private GUIStyle Find(string styleName, bool unique) {
		// Matches on the GameObject name and takes the first hit.
		GUIStyleAsset asset = styles.Where(s => s.name == styleName).FirstOrDefault();

		if(asset != null) {
			if(unique) {
				return asset.Unique();
			}

			return asset.guiStyle;
		}

		return null;
	}

	public static GUIStyle Get(string styleName, bool unique = false) {
		GUIStyleAssets styleAssets = Hierarchy.GetComponentWithTag<GUIStyleAssets>();

		if(styleAssets == null) {
			// No tagged object in the scene gives null instead of a style.
			return null;
		}

		return new GUIStyle(styleAssets.Find(styleName, unique));
	}

	public static GUIStyle Default() {
		return Get("default");
	}
}
