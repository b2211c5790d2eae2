/*
 * What to do with a disabled target before playing: nothing, enable then play, or ignore its
 * disabled state.
 */
using UnityEngine;

namespace AnimationOrTween 
{
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
        IgnoreDisabledState = 2,
	}
}
