/*
 * Asks for a name and a registration key. OK checks the key with MainForm's licence call, stores
 * both under [Registration] in the ini file and refreshes the registered interface, while Cancel
 * closes without changes.
 */
using System;
using System.Windows.Forms;

namespace ralmeria
{
	/// <summary>
	/// Enter registration key: the name and key are asked of the licence library.
	/// </summary>
	public class EnterRegistrationKey : Form
	{
		public TextBox textBoxName;
		public TextBox textBoxKey;

		public EnterRegistrationKey()
		{
			MainForm m = MainForm.Instance;
			Text = m.GS("label_Enterregistrationkey");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(380, 150);

			Label labelName = new Label { Text = m.GS("label_RegName"), Left = 12, Top = 15, Width = 90 };
			textBoxName = new TextBox { Left = 110, Top = 12, Width = 258 };
			Label labelKey = new Label { Text = m.GS("label_RegKey"), Left = 12, Top = 50, Width = 90 };
			textBoxKey = new TextBox { Left = 110, Top = 47, Width = 258 };
			// OK has no DialogResult of its own, so a rejected key leaves the dialog open.
			Button ok = new Button { Text = "OK", Left = 212, Top = 110 };
			ok.Click += buttonOK_Click;
			Button cancel = new Button { Text = m.GS("Cancel"), Left = 293, Top = 110, DialogResult = DialogResult.Cancel };
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.AddRange(new Control[] { labelName, textBoxName, labelKey, textBoxKey, ok, cancel });
		}

		public void buttonOK_Click(object sender, EventArgs e)
		{
			MainForm m = MainForm.Instance;
			string key = textBoxKey.Text.Trim();
			// The key is trimmed first, so a key of only spaces counts as empty.
			if (key.Length == 0)
			{
				UserMessages.Message(m.GS("msg_EnterKey"), m.AssemblyProduct);
				return;
			}
			// A zero result counts as invalid, and any other result is accepted.
			if (m.IsValidKeyFunction_(key) == 0)
			{
				UserMessages.Message(m.GS("msg_InvalidKey"), m.AssemblyProduct);
				return;
			}
			// Both values are written before the interface refresh, which recomputes the
			// registered flag.
			m.SetStrParameterToIni("Registration", "Name", textBoxName.Text.Trim());
			m.SetStrParameterToIni("Registration", "Key", key);
			m.SetUserInterfaceToRegister();
			// Setting DialogResult closes the modal dialog with OK, and this line is reached only
			// after a valid key.
			DialogResult = DialogResult.OK;
		}
	}
}
