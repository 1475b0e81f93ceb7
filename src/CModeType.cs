/*
 * Lists the mode kinds that CMode subclasses store as _modeType.
 */
using UnityEngine;

public enum CModeType
{
	NONE,
	MOON,
	BOUNCE,
	MIRROR,
	FLIP,
	FAST,
	MEGAPUNCH,
	DOUBLEJUMP
}
