/*
 * Declares a parameterless EmptyEventHandler delegate in two namespaces, and the AnimationOrTween
 * enums for disabling, enabling, triggers and play direction.
 */
using UnityEngine;

namespace CustomCode
{
	public delegate void EmptyEventHandler ();
}

namespace FenriVo
{
	public delegate void EmptyEventHandler();
}

namespace AnimationOrTween {
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward
	}

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState
	}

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

	public enum Direction
	{
		/// <summary>
		/// Reverse is -1, Toggle 0 and Forward 1, so the sign gives the direction.
		/// </summary>
		Reverse = -1,
		Toggle,
		Forward
	}
}
