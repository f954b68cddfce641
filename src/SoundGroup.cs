/// <summary>
/// Each group has its own on/off switch.
/// </summary>
public enum SoundGroup
{
	sound,
	music
}
