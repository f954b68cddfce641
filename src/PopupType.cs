/// <summary>
/// Blocked popups dim the scene behind them; Simple ones only block input.
/// </summary>
public enum PopupType
{
	Simple,
	Blocked
}
