/*
 * Terrain edge directions; None is set apart with the explicit value 100.
 */
using UnityEngine;

public enum Ferr2DT_TerrainDirection
{
	Top,
	Left,
	Right,
	Bottom,
	None = 100
}
