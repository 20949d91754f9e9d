using UnityEngine;

/// <summary>
/// A GUIStyle kept on an object; its name is its object's name.
/// </summary>
public class GUIStyleAsset : MonoBehaviour {
	public GUIStyle guiStyle = new GUIStyle();

	public GUIStyle Unique() {
		return new GUIStyle(guiStyle);
	}
}
