/*
 * Latches a finished flag set by SetAnimationFinished; reading HasCurrentAnimFinished returns true
 * once and clears it.
 */
using UnityEngine;

public class CAnimatorHelper : MonoBehaviour {

	private bool _hasCurrentAnimFinished;
	
	public bool HasCurrentAnimFinished
	{
		get
		{
			if(_hasCurrentAnimFinished)
			{
				_hasCurrentAnimFinished = false;
				return true;
			}
			else
			{
				return false;
			}
		}
	}
	
	public void SetAnimationFinished()
	{
		_hasCurrentAnimFinished = true;
	}
}
