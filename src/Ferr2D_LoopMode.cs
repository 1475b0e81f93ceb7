/*
 * Enumerates three end behaviours: stop, loop, or go to next.
 */
using UnityEngine;

public enum Ferr2D_LoopMode
{
	Stop,
	Loop,
	Next
}
