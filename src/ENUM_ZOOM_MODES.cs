/*
 * Declares the zoom-mode enumeration, which has no members.
 */
namespace ralmeria
{
	public enum ENUM_ZOOM_MODES
	{
	}
}
