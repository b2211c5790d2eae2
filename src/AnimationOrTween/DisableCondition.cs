/*
 * When to disable an object after playing: after reverse, never, or after forward.
 */
using UnityEngine;

namespace AnimationOrTween 
{
	public enum DisableCondition
	{
        DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
