/*
 * Shows a plain message box and returns the button that closed it.
 */
using System.Windows.Forms;

namespace ralmeria
{
	public class UserMessages
	{
		public static DialogResult Message(string text, string caption)
		{
			return MessageBox.Show(text, caption);
		}
	}
}
