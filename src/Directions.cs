/*
 * Extension helpers for the Direction enum: listing directions clockwise from N with diagonals
 * optional, stepping around the eight-point compass, and turning a direction into a grid offset or
 * vector.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class Directions {
	public static IEnumerable<Direction> All(bool diagonal = true) {
		 yield return Direction.N;

		 if(diagonal) {
		 	yield return Direction.NE;
		 }

		 yield return Direction.E;

		 if(diagonal) {
		 	yield return Direction.SE;
		 }

		 yield return Direction.S;

		 if(diagonal) {
		 	yield return Direction.SW;
		 }

		 yield return Direction.W;

		 if(diagonal) {
			yield return Direction.NW;
		 }
	}
	
	public static Direction Next(this Direction direction) {
		// Treats the enum as eight consecutive values from 0, so the last value plus one wraps to
		// 0.
		return (Direction) (((int) direction + 1) % 8);
	}
	
	public static Direction Previous(this Direction direction) {
		// Adding 7 instead of subtracting 1 keeps the operand non-negative, since C# % keeps the
		// sign; 0 becomes 7.
		return (Direction) (((int) direction + 7) % 8);
	}
	
	public static Vector2 ToVector2(this Direction direction) {
		return direction.ToPoint().ToVector2();
	}
	
	public static Point ToPoint(this Direction direction) {
		switch(direction) {
			case Direction.N: return Point.up;
			// Diagonals are the sum of two axis offsets and are not normalized.
			case Direction.NE: return Point.up + Point.right;
			case Direction.E: return Point.right;
			case Direction.SE: return Point.down + Point.right;
			case Direction.S: return Point.down;
			case Direction.SW: return Point.down + Point.left;
			case Direction.W: return Point.left;
			case Direction.NW: return Point.up + Point.left;
		}

		// INVALID
		return Point.zero;
	}
}
