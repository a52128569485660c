/*
 * Builds a fixed-size About dialog from MainForm's assembly details, language strings and licence
 * state, and closes it with an OK button.
 */
using System.Windows.Forms;

namespace ralmeria
{
	/// <summary>
	/// About: product, version, copyright, company, description and registration.
	/// </summary>
	public class AboutBox : Form
	{
		public AboutBox()
		{
			MainForm m = MainForm.Instance;
			Text = m.GS("mmAbout") + " " + m.AssemblyTitle;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(420, 220);

			string registration;
			// A registered copy shows the name that the licence lookup returns. Otherwise the
			// localized unregistered caption is formatted with the trial days left.
			if (m.boolIsProgramRegistered)
			{
				string key = "", name = "";
				m.GetRegistrationInformationFunction_(ref key, ref name);
				registration = m.GS("about_RegisteredTo") + " " + name;
			}
			else
			{
				registration = string.Format(m.GS("caption_Unregistered"), m.intTrialDaysLeft);
			}
			Label text = new Label { Left = 12, Top = 12, Width = 396, Height = 160 };
			text.Text = m.AssemblyProduct + "\n" + m.GS("about_Version") + " " + m.AssemblyVersion + "\n" + m.AssemblyCopyright + "\n"
				+ m.AssemblyCompany + "\n\n" + m.AssemblyDescription + "\n\n" + registration;
			// Because the button's DialogResult is OK, clicking it closes the dialog when it is
			// shown modally.
			Button ok = new Button { Text = "OK", Left = 333, Top = 184, DialogResult = DialogResult.OK };
			AcceptButton = ok;
			Controls.AddRange(new Control[] { text, ok });
		}
	}
}
