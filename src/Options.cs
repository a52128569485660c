/*
 * Builds a dialog whose slider, limited to 1..100, starts at MainForm's intOutputJPEGQuality, with
 * a label that follows the value as it moves. The chosen value stays in the public colorSlider2;
 * nothing here stores it.
 */
using System;
using System.Windows.Forms;

namespace ralmeria
{
	/// <summary>
	/// Options: the JPEG quality (1–100) of saved pictures.
	/// </summary>
	public class Options : Form
	{
		public MB.Controls.ColorSlider colorSlider2;
		private Label labelQuality;

		public Options()
		{
			MainForm m = MainForm.Instance;
			Text = m.GS("mm1Options");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(360, 120);

			labelQuality = new Label { Left = 12, Top = 12, Width = 336 };
			colorSlider2 = new MB.Controls.ColorSlider { Left = 12, Top = 40, Width = 336, Minimum = 1, Maximum = 100 };
			// A stored quality outside 1..100 is pulled in first; 0 becomes 1 and 150 becomes 100.
			colorSlider2.Value = Math.Max(1, Math.Min(100, m.intOutputJPEGQuality));
			colorSlider2.ValueChanged += delegate { ShowQuality(); };
			Button ok = new Button { Text = "OK", Left = 192, Top = 80, DialogResult = DialogResult.OK };
			Button cancel = new Button { Text = m.GS("Cancel"), Left = 273, Top = 80, DialogResult = DialogResult.Cancel };
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.AddRange(new Control[] { labelQuality, colorSlider2, ok, cancel });
			// This direct call is needed because the value was set before the handler was
			// attached, so no event filled the label.
			ShowQuality();
		}

		private void ShowQuality()
		{
			labelQuality.Text = MainForm.Instance.GS("label_JPEGQuality") + ": " + colorSlider2.Value;
		}
	}
}
