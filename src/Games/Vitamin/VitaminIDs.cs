namespace Games.Vitamin
{
	public enum VitaminIDs
	{
		A,
		C,
		D,
		E,
		F,
		H,
		K
	}
}
