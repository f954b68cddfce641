namespace Games.Quadrocopter
{
	/// <summary>
	/// What a box holds; a box fits only a train slot of the same type.
	/// </summary>
	public enum QuadrocopterBoxContentType
	{
		fruits,
		toys,
		tools,
		books
	}
}
