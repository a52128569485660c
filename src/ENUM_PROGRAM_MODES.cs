/*
 * Declares the program-mode enumeration, which has no members.
 */
namespace ralmeria
{
	public enum ENUM_PROGRAM_MODES
	{
	}
}
