/// <summary>
/// Values of the popup calls: the kind of popup, its buttons, and the answer before any button.
/// </summary>
public static class PopupConst
{
	public const int NONE_RETURN = -1;

	public static class PopUpType
	{
		public const int ONE_BUTTON = 0;
	}

	public static class ButtonType
	{
		public const int YESNO = 1;
		public const int OK = 2;
	}
}
