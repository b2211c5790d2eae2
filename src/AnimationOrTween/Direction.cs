/*
 * Play direction of an animation or tween: reverse -1, toggle 0, forward 1.
 */
using UnityEngine;

namespace AnimationOrTween 
{
	public enum Direction
	{
        Reverse = -1,
		Toggle = 0,
        Forward = 1,
	}
}
