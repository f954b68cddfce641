namespace Games.Music
{
	public enum TapSpeed
	{
		slow,
		fast
	}
}
