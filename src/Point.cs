/*
 * Holds a whole-numbered grid position with unit steps, component-wise addition and conversions to
 * vectors.
 */
using UnityEngine;

/// <summary>
/// A whole-numbered grid position; the grid lies on the world's x-z plane.
/// </summary>
public struct Point {
	public static readonly Point up = new Point(0, 1);
	public static readonly Point down = new Point(0, -1);
	public static readonly Point left = new Point(-1, 0);
	public static readonly Point right = new Point(1, 0);
	public static readonly Point zero = new Point(0, 0);

	public int x;
	public int y;

	public Point(int x, int y) {
		this.x = x;
		this.y = y;
	}

	public static Point operator +(Point a, Point b) {
		return new Point(a.x + b.x, a.y + b.y);
	}

	public Vector2 ToVector2() {
		return new Vector2(x, y);
	}

	/// <summary>
	/// The grid's y becomes world z at height 0: (2, 3) gives (2, 0, 3), which Program's TileAt
	/// turns back by rounding x and z.
	/// </summary>
	public Vector3 ToVector3() {
		return new Vector3(x, 0, y);
	}

	public override string ToString() {
		return "(" + x + ", " + y + ")";
	}
}
