/// <summary>
/// Popup config entry filled from JSON through private fields. It holds the lookup id, the type
/// (Blocked makes the manager show its background dummy), and the Resources path of the popup
/// prefab.
/// </summary>
public sealed class PopupData
{
	[Newtonsoft.Json.JsonProperty]
	private PopupId _popupId;

	[Newtonsoft.Json.JsonProperty]
	private PopupType _popupType;

	[Newtonsoft.Json.JsonProperty]
	private string _resourcesPath;

	[Newtonsoft.Json.JsonIgnore]
	public PopupId PopupId
	{
		get
		{
			return _popupId;
		}
	}

	[Newtonsoft.Json.JsonIgnore]
	public PopupType PopupType
	{
		get
		{
			return _popupType;
		}
	}

	[Newtonsoft.Json.JsonIgnore]
	public string ResourcesPath
	{
		get
		{
			return _resourcesPath;
		}
	}
}
