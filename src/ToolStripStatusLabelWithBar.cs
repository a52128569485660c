using System.Windows.Forms;

namespace ralmeria
{
	/// <summary>
	/// A status label with a progress bar painted behind its text.
	/// </summary>
	public class ToolStripStatusLabelWithBar : ToolStripStatusLabel
	{
		public int mVal;
		public int maxVal = 100;

		protected override void OnPaint(PaintEventArgs e)
		{
			LabelWithBar.PaintBar(e.Graphics, Width, Height, mVal, maxVal);
			base.OnPaint(e);
		}
	}
}
