using System.Drawing;

namespace ralmeria
{
	/// <summary>
	/// The white frame with a drop shadow that the board draws around the picture.
	/// </summary>
	public class ThumbnailFrameLargeSahdow
	{
		public static ThumbnailFrameLargeSahdow Instance;

		public int border = 6;
		public int shadow = 5;
		/// <summary>The pixels the frame and its shadow add to the picture's width and height.</summary>
		public int width_add;
		public int height_add;

		public ThumbnailFrameLargeSahdow()
		{
			width_add = 2 * border + shadow;
			height_add = 2 * border + shadow;
			Instance = this;
		}

		public void Draw(Graphics g, Rectangle imageRect)
		{
			Rectangle frame = Rectangle.Inflate(imageRect, border, border);
			using (Brush shadowBrush = new SolidBrush(Color.FromArgb(90, 0, 0, 0)))
				g.FillRectangle(shadowBrush, frame.X + shadow, frame.Y + shadow, frame.Width, frame.Height);
			g.FillRectangle(Brushes.White, frame);
			g.DrawRectangle(Pens.Gray, frame);
		}
	}
}
