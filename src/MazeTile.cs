/*
 * One grid cell of the maze: its point, a fixed random jitter, search flags, and a link to its
 * parent with its depth. SetConnection also creates a LineRenderer for that link, using the
 * material of the tagged MazeShower.
 */
using System;
using UnityEngine;

public class MazeTile {
	public readonly Point p;
	public int dist;

	public MazeTile connection;
	private Vector3 offset;

	public bool visited;
	public bool adjacent;

	public MazeTile(Point p, float offsetSize = 0) {
		this.p = p;

		// Drawn once here, so a tile's world position stays the same for its lifetime.
		Vector2 rand = UnityEngine.Random.insideUnitCircle * offsetSize;

		offset = new Vector3(rand.x, 0, rand.y);
	}

	public Vector3 GetWorldPosition() {
		return p.ToVector3() + offset;
	}

	public void SetConnection(MazeTile tile) {
		// Depth is the parent's depth plus one, which keeps longestDist and the gizmo shading in
		// step.
		dist = tile.dist + 1;
		connection = tile;

		GameObject obj = new GameObject("LineRenderer of " + p.ToString());
		LineRenderer line = obj.AddComponent<LineRenderer>();
		line.SetVertexCount(2);
		line.SetPosition(0, GetWorldPosition());
		line.SetPosition(1, tile.GetWorldPosition());
		line.SetWidth(0.3f, 0.3f);
		line.SetColors(Color.white, Color.white);
		line.material = Hierarchy.GetComponentWithTag<MazeShower>().mazeMaterial;
		line.transform.rotation = Quaternion.identity;
	}
}
