using System.Drawing;
using System.Windows.Forms;

namespace ralmeria
{
	/// <summary>
	/// A label with a progress bar painted behind its text.
	/// </summary>
	public class LabelWithBar : Label
	{
		public int mVal;
		public int maxVal = 100;

		/// <summary>
		/// Fills the share mVal / maxVal of the width, from the left.
		/// </summary>
		public static void PaintBar(Graphics g, int width, int height, int mVal, int maxVal)
		{
			if (maxVal > 0 && mVal > 0)
				g.FillRectangle(Brushes.LightGreen, 0, 0, width * System.Math.Min(mVal, maxVal) / maxVal, height);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			PaintBar(e.Graphics, Width, Height, mVal, maxVal);
			base.OnPaint(e);
		}
	}
}
