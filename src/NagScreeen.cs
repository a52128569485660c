/*
 * Builds the trial reminder in code from MainForm.Instance, which must already exist: the product
 * title, texts looked up through GS, and the trial day counts.
 */
using System.Windows.Forms;

namespace ralmeria
{
	/// <summary>
	/// The trial reminder at start: days used and left, Order, Enter key, Continue.
	/// </summary>
	public class NagScreeen : Form
	{
		public NagScreeen()
		{
			MainForm m = MainForm.Instance;
			Text = m.AssemblyProduct;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new System.Drawing.Size(420, 150);

			Label text = new Label { Left = 12, Top = 12, Width = 396, Height = 80 };
			// nag_Text gets the days used as {0} and the days left as {1}; 30 total with 25 left
			// gives 5 and 25.
			text.Text = string.Format(m.GS("nag_Text"), m.intTrialDaysTotal - m.intTrialDaysLeft, m.intTrialDaysLeft);
			Button order = new Button { Text = m.GS("mmOrderLicense"), Left = 12, Top = 110, Width = 120 };
			order.Click += delegate { m.Purchase(); };
			Button enterKey = new Button { Text = m.GS("label_Enterregistrationkey"), Left = 140, Top = 110, Width = 150 };
			enterKey.Click += delegate { new EnterRegistrationKey().ShowDialog(this); };
			// Only Continue closes the dialog, with OK, and Enter presses it; Order and Enter key
			// leave the dialog open.
			Button cont = new Button { Text = m.GS("nag_Continue"), Left = 298, Top = 110, Width = 110, DialogResult = DialogResult.OK };
			AcceptButton = cont;
			Controls.AddRange(new Control[] { text, order, enterKey, cont });
		}
	}
}
