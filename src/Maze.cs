/*
 * Grows a spanning tree over a width-by-height grid of MazeTile, one step per Step call, so it can
 * be animated or finished in a loop. BREADTH_FIRST is randomized frontier growth: a random
 * frontier tile joins the tree and links to a random visited neighbour. GREEDY is a randomized
 * depth-first backtracker that uses adjacentPoints as a stack. Both begin at the centre; each link
 * sets a tile's dist one past its parent, and longestDist keeps the maximum.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using SLinq;
using UnityEngine;

public class Maze : TileableSet<MazeTile> {
	public enum GenerationType {
		GREEDY, BREADTH_FIRST
	}

	public int longestDist;
	public GenerationType generationType;

	private Point currentPoint;
	private List<Point> visitedPoints;
	private List<Point> adjacentPoints;

	public Maze(int width, int height, GenerationType generationType, bool shaked) : base(width, height) {
		visitedPoints = new List<Point>(width * height);
		adjacentPoints = new List<Point>();

		// Jitter stays within 0.45 of each grid point, under half the unit spacing, so
		// neighbouring jitter circles never overlap.
		float shakeSize = shaked ? 0.45f : 0;

		foreach(Point p in AllPoints()) {
			SetTile(p, new MazeTile(p, shakeSize));
		}

		this.generationType = generationType;

		// The centre seeds the frontier in one mode and the stack in the other.
		adjacentPoints.Add(center);
	}

	public MazeTile currentTile {
		get {
			return GetTile(currentPoint);
		}
	}

	public bool Step() {
		switch(generationType) {
			// Either method returns false once generation is finished.
			case GenerationType.BREADTH_FIRST: return StepBreadthFirst();
			case GenerationType.GREEDY: return StepGreedy();
		}

		return false;
	}

	public bool StepBreadthFirst() {
		if(adjacentPoints.Count == 0) {
			return false;
		}
		
		// update start
		currentPoint = adjacentPoints.Random();

		// update adjacent points
		adjacentPoints.Remove(currentPoint);
		// Clearing adjacent and setting visited keep this tile from re-entering the frontier.
		currentTile.adjacent = false;

		// update visited points
		visitedPoints.Add(currentPoint);
		currentTile.visited = true;


		// add visitable points to the list
		List<Point> visitedNeighbors = new List<Point>(4);

		foreach (Point neighborPoint in NeighborsOf(currentPoint)) {
			MazeTile neighbor = GetTile(neighborPoint);

			if(neighbor.visited) {
				visitedNeighbors.Add(neighborPoint);
			
			} else if(!neighbor.adjacent) {
				// The adjacent flag stops a tile from being added to the frontier twice.
				adjacentPoints.Add(neighborPoint);
				neighbor.adjacent = true;
			}
		}

		if(visitedNeighbors.Count > 0) {
			// The first tile has no visited neighbours, so it stays the root with dist 0.
			currentTile.SetConnection(GetTile(visitedNeighbors.Random()));
		}

		longestDist = Mathf.Max(longestDist, currentTile.dist);
		return true;
	}

	public bool StepGreedy() {
		// visitedPoints only receives pushed neighbours, never the centre, so width*height-1
		// entries means every cell is linked.
		if(adjacentPoints.Count == 0 || visitedPoints.Count == (width * height) - 1) {
			return false;
		}
		
		// update currentPoint	
		currentPoint = adjacentPoints[adjacentPoints.Count - 1];

		// update visited points
		currentTile.visited = true;


		// add visitable points to the list
		List<Point> unvisitedNeighbors = new List<Point>(4);

		// The top of the stack is the current tile.
		foreach (Point neighborPoint in NeighborsOf(currentPoint)) {
			MazeTile neighbor = GetTile(neighborPoint);

			if(!neighbor.visited) {
				unvisitedNeighbors.Add(neighborPoint);
			}
		}

		// A dead end pops the stack, backtracking to the previous tile.
		if(unvisitedNeighbors.Count == 0) {
			adjacentPoints.RemoveAt(adjacentPoints.Count - 1);
		} else {
			Point nextPoint = unvisitedNeighbors.Random();

			// Pushing the new tile makes it the next step's current tile.
			adjacentPoints.Add(nextPoint);
			visitedPoints.Add(nextPoint);
			// The child links to its parent, taking dist as parent dist plus one.
			GetTile(nextPoint).SetConnection(currentTile);
			longestDist = Mathf.Max(longestDist, GetTile(nextPoint).dist);
		}

		return true;
	}

	/// <summary>
	/// Yields in-bounds neighbours in N, S, E, W order, so edge cells get fewer than four.
	/// </summary>
	public IEnumerable<Point> NeighborsOf(Point currentPoint) {
		Point p;

		// N
		p = currentPoint + Point.up;
		if(IsValidPoint(p)) {
			yield return p;
		}

		// S
		p = currentPoint + Point.down;
		if(IsValidPoint(p)) {
			yield return p;
		}

		// E
		p = currentPoint + Point.right;
		if(IsValidPoint(p)) {
			yield return p;
		}

		// W
		p = currentPoint + Point.left;
		if(IsValidPoint(p)) {
			yield return p;
		}
	}
}
