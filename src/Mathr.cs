using UnityEngine;

public static class Mathr {
	/// <summary>
	/// Scales rect by scale about the point that pivot names in the rect's own fractions, (0.5, 0.5)
	/// its center.
	/// </summary>
	public static Rect ScaleInside(Rect rect, Vector2 pivot, float scale) {
		float pivotX = rect.x + rect.width * pivot.x;
		float pivotY = rect.y + rect.height * pivot.y;
		float width = rect.width * scale;
		float height = rect.height * scale;

		return new Rect(pivotX - width * pivot.x, pivotY - height * pivot.y, width, height);
	}
}
