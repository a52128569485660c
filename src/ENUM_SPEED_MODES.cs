/*
 * Declares the speed-mode enumeration, whose only member is FAST.
 */
namespace ralmeria
{
	public enum ENUM_SPEED_MODES
	{
		FAST
	}
}
