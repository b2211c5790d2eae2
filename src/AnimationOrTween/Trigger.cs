/*
 * Input events that can start an animation or tween, including true and false variants of hover,
 * press, activate and select.
 */
using UnityEngine;

namespace AnimationOrTween 
{
	public enum Trigger
	{
		OnClick,
        OnHover,
		OnPress,
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse
	}
}
