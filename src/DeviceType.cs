/// <summary>
/// The project's own device class; it hides UnityEngine.DeviceType, which has no phone or tablet.
/// </summary>
public enum DeviceType
{
	phone,
	tablet,
	Desktop
}
