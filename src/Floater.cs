/*
 * Floating text drawn with immediate-mode GUI. Show builds a new GameObject at a world point,
 * fixes its screen position from the main camera once, and copies a named style. Every OnGUI pass
 * moves, fades and scales the label by timer progress and destroys the object once the timer tests
 * false.
 */
using UnityEngine;

public class Floater : MonoBehaviour {
	public string text;
	public Vector2 screenPosition;

  public GUIStyle guiStyle;

  public Timer timer = new Timer(1);

  public Vector2 offset = new Vector2(0, -50);
  public float scaling = 1f;

  public static Floater Show(Transform worldPosition, string text, string style = "default") {
    return Create(worldPosition.position, text, style);
  }

  public static Floater Show(Vector3 worldPosition, string text, string style = "default") {
    return Create(worldPosition, text, style);
  }

  private static Floater Create(Vector3 worldPosition, string text, string style) {
    GameObject obj = new GameObject();
    obj.name = "Floater_" + worldPosition.ToString();
    obj.transform.position = worldPosition;
    Floater floater = obj.AddComponent<Floater>();
    // Computed only here, so the label does not follow later camera movement.
    floater.screenPosition = Camera.main.WorldToScreenPoint(worldPosition);
    floater.text = text;
    floater.guiStyle = new GUIStyle(GUIStyleAssets.Get(style));
    return floater;
  }

  protected void OnGUI() {
  	Matrix4x4 saveMatrix = GUI.matrix;

    Vector2 size = guiStyle.CalcSize(new GUIContent(text));

    float x = screenPosition.x + offset.x * timer.progress;
    // Screen points count y from the bottom, GUI from the top: with height 600 and screen y 100
    // the label starts at 500, and at progress 0.5 the default offset lifts it to 475.
    float y = Screen.height - screenPosition.y + offset.y * timer.progress;

    GUI.color = new Color(1, 1, 1, 1 - timer.progress);
    // Translates to the label point and scales about it, so the rect below, centred on the origin,
    // grows or shrinks around the label's centre.
    GUI.matrix = Matrix4x4.TRS(new  Vector3(x, y, 0), 
                                 Quaternion.identity, 
                                 Vector3.one * Mathf.Lerp(1, scaling, timer.progress));

    GUI.Label(new Rect(-size.x / 2, -size.y / 2, size.x, size.y), text, guiStyle);

    if(!timer) {
    	// Destruction takes effect after this pass, so the label is still drawn once more.
    	Destroy(gameObject);
    }

    // Restores the saved matrix so later GUI drawing is not moved or scaled.
    GUI.matrix = saveMatrix;
  }
}
