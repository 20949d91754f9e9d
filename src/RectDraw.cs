/*
 * Paints rects by drawing the white texture tinted with GUI.color, then puts the caller's color
 * back so that later GUI draws keep their own tint.
 */
using UnityEngine;

public static class RectDraw {
	public static void DrawRect(Rect rect, Color color) {
		Color saveColor = GUI.color;
		GUI.color = color;
		GUI.DrawTexture(rect, Texture2D.whiteTexture);
		GUI.color = saveColor;
	}

	/// <summary>
	/// Draws the rect's outline, thickness pixels wide, inside the rect.
	/// </summary>
	public static void DrawRect(Rect rect, Color color, float thickness) {
		// The four bars overlap at the corners, and a thickness beyond half a side fills the whole
		// rect.
		DrawRect(new Rect(rect.x, rect.y, rect.width, thickness), color);
		DrawRect(new Rect(rect.x, rect.y + rect.height - thickness, rect.width, thickness), color);
		DrawRect(new Rect(rect.x, rect.y, thickness, rect.height), color);
		DrawRect(new Rect(rect.x + rect.width - thickness, rect.y, thickness, rect.height), color);
	}
}
