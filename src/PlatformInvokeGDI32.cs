/*
 * Declares GDI's DeleteObject, which frees a GDI handle such as a bitmap's.
 */
using System;
using System.Runtime.InteropServices;

namespace ralmeria
{
	public class PlatformInvokeGDI32
	{
		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);
	}
}
