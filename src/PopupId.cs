/// <summary>
/// Names four popups as an enum whose values run from zero in declared order.
/// </summary>
public enum PopupId
{
	OpenAllWithAd,
	ProgressReward,
	ProgressRequirement,
	MiniGameEnd
}
