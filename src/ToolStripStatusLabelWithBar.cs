using System.Drawing;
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
			if (maxVal > 0 && mVal > 0)
				e.Graphics.FillRectangle(Brushes.LightGreen, 0, 0, Width * System.Math.Min(mVal, maxVal) / maxVal, Height);
			base.OnPaint(e);
		}
	}
}
