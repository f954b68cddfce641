/// <summary>
/// Store application id that RateController appends to the rating page address.
/// </summary>
public class ServicesIds
{
	public const string PlayStoreAppId = "";
}
