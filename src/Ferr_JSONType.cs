/*
 * Enumerates the value kinds a JSON node can hold.
 */
using System;


public enum Ferr_JSONType
{
	String,
	Number,
	Object,
	Array,
	Bool
}
