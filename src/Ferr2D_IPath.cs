using UnityEngine;

// Sets up the needed methods 
//  and variables for a class to 
//  draw a mesh using Ferr2D_PathFillTool
public interface Ferr2D_IPath
{
	// this should recreat your path
	//	this is used for when the border 
	//	or point count is changed, so if
	//	your terrain has no border and the only
	//	border related variable is the width, the
	//	path does not need to be regenerated.
	// aFullRebuild is set to true if the border width,
	// the point count has changed, an anchor was
	// added, or something else major happened.
	void RecreatePath( bool aFullRebuild );
}
