/*
 * Owns the Maze, frames the main camera on it, and calls Step once per frame while moving a marker
 * sphere to the current tile. Gizmos show a grey placeholder before generation and afterwards the
 * tree, shaded by depth.
 */
using UnityEngine;
using SLinq;

public class MazeShower : MonoBehaviour {
	public Maze maze;
	public int width;
	public int height;

	public Material mazeMaterial;
	public Transform sphere;

	public void StartProcess(int width, int height, Maze.GenerationType generationType, bool stepWise, bool shaked) {
		this.width = width;
		this.height = height;
		Camera.main.transform.position = new Vector3(width / 2f, 1, height / 2f);
		// Half the larger side plus a margin of 2: a 30 by 20 maze gives size 17.
		Camera.main.orthographicSize = Mathf.Max(width, height) / 2f + 2;
		maze = new Maze(width, height, generationType, shaked);
		if(!stepWise) {
			// Without stepwise mode the maze is finished here; Update's later Step calls just
			// return false.
			while(maze.Step()) {}
		}
	}

	protected void Update() {
		if(maze == null) return;

		maze.Step();

		
		sphere.position = maze.currentTile.GetWorldPosition();
	}

	protected void OnDrawGizmos() {
		if(maze == null) {
			Gizmos.color = Color.gray;
			Gizmos.DrawCube(new Vector3(width / 2f, -0.1f, height / 2f), new Vector3(width, 0.2f, height));
		} else {
			foreach(MazeTile tile in maze.All().Where(m => m.connection != null)) {
				// Any linked tile has dist at least 1, so longestDist is nonzero; the root shades
				// white, the deepest tiles black.
				Gizmos.color = Color.Lerp(Color.white, Color.black, (float) tile.dist / maze.longestDist);
				Gizmos.DrawLine(tile.GetWorldPosition(), tile.connection.GetWorldPosition());
			}
			
			Gizmos.color = Color.red;
			Gizmos.DrawWireSphere(maze.currentTile.GetWorldPosition(), 0.3f);

		}
	}
}
