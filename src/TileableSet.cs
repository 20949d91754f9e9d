/*
 * Keeps one T per grid point in an array indexed [x, y]; AllPoints walks x in the outer loop and y
 * in the inner, and All yields the tiles in that same order.
 */
using System.Collections.Generic;

/// <summary>
/// A width by height grid holding one tile at each point.
/// </summary>
public class TileableSet<T> {
	public readonly int width;
	public readonly int height;

	private T[,] tiles;

	public TileableSet(int width, int height) {
		this.width = width;
		this.height = height;
		tiles = new T[width, height];
	}

	public Point center {
		get {
			// Integer division rounds down: a 5 by 4 set has center (2, 2).
			return new Point(width / 2, height / 2);
		}
	}

	public IEnumerable<Point> AllPoints() {
		for(int x = 0; x < width; x++) {
			for(int y = 0; y < height; y++) {
				yield return new Point(x, y);
			}
		}
	}

	public IEnumerable<T> All() {
		foreach(Point p in AllPoints()) {
			yield return GetTile(p);
		}
	}

	public T GetTile(Point p) {
		return tiles[p.x, p.y];
	}

	public void SetTile(Point p, T tile) {
		tiles[p.x, p.y] = tile;
	}

	public bool IsValidPoint(Point p) {
		return p.x >= 0 && p.x < width && p.y >= 0 && p.y < height;
	}
}
