/*
 * Enumerates terrain fill modes, including closed, skirt and fill-only variants.
 */
using UnityEngine;

public enum Ferr2DT_FillMode
{
	Closed,
	Skirt,
	None,
	InvertedClosed,

	FillOnlyClosed,
	FillOnlySkirt
}
