namespace Advertisment
{
	public enum AdType
	{
		NONE,
		Interstitial,
		Rewarded,
		Banner_top
	}
}
