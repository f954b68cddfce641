/*
 * Names the two products for sale; InAppDictionary holds the data for each.
 */
namespace Store
{
	public enum InAppProduct
	{
		unlockAll,
		license
	}
}
