/*
 * Reads each lock key's toggle state through WinForms. Setting a state synthesizes a press with
 * keybd_event only when the state differs, so setting the current state does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ralmeria.Reestr
{
	/// <summary>
	/// The lock keys' states; setting one presses the key when its state differs.
	/// </summary>
	public static class Keyboard
	{
		[DllImport("user32.dll")]
		private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

		private static void Set(Keys key, bool state)
		{
			if (Control.IsKeyLocked(key) != state)
			{
				// Flag 1 marks an extended key, and flag 3 adds key-up, so the pair makes one
				// toggling press.
				keybd_event((byte)key, 0x45, 1, UIntPtr.Zero);
				keybd_event((byte)key, 0x45, 3, UIntPtr.Zero);
			}
		}

		public static bool CapsLockState
		{
			get { return Control.IsKeyLocked(Keys.CapsLock); }
			set { Set(Keys.CapsLock, value); }
		}

		public static bool NumLockState
		{
			get { return Control.IsKeyLocked(Keys.NumLock); }
			set { Set(Keys.NumLock, value); }
		}

		public static bool ScrollLockState
		{
			get { return Control.IsKeyLocked(Keys.Scroll); }
			set { Set(Keys.Scroll, value); }
		}
	}
}
