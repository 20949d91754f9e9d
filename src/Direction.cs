/// <summary>
/// Numbered 0 to 7 clockwise from N, as Directions.Next and Previous count on.
/// </summary>
public enum Direction {
	N, NE, E, SE, S, SW, W, NW
}
