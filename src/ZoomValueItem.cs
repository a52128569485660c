/*
 * Pairs a numeric value with the name shown for it.
 */
namespace ralmeria
{
	public struct ZoomValueItem
	{
		public double value;
		public string name;
	}
}
