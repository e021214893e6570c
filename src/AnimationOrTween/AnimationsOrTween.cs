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
		OnSelectFalse,
	}

	/// <summary>
	/// The values -1, 0 and 1 are direction signs.
	/// </summary>
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Defines further possibilities if the tween is already in the specified direction or not.
	/// </summary>
	/// <remarks>
	/// These properties are broken down on purpose, so the code better conveys the intent of the configuration.
	/// </remarks>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	/// <summary>
	/// Each sign gives the tween direction after which the object is disabled.
	/// </summary>
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
