/*
 * Pairs a numeric value with the name shown for it.
 */
namespace ralmeria
{
	public struct SutterSpeedValueItem
	{
		public double value;
		public string name;
	}
}
