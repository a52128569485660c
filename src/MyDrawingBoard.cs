/*
 * Paints a private copy of the picture inside DestRect2, which fittoscreen recomputes whenever the
 * picture or the board size changes. It then draws overlays from values read off
 * MainForm.Instance: a shaded mask, two dashed lines, a centre circle and the curve chart, all
 * clipped to that rectangle. Presses and drags map board pixels back to picture coordinates
 * through the same rectangle. They store the result in MainForm's X1 and Y1, then call
 * collect_center_in_percents and redraw2.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ralmeria
{
	/// <summary>
	/// Shows the worked picture in its frame, the sharp band over it, the blur growth curves and
	/// the blur mask; pressing and dragging on the picture moves the band's centre.
	/// </summary>
	public class MyDrawingBoard : UserControl
	{
		private Image image;
		private bool dragging;
		/// <summary>Where the picture stands on the board.</summary>
		public Rectangle DestRect2;

		public MyDrawingBoard()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = SystemColors.ControlDark;
		}

		/// <summary>
		/// The board draws its own copy, so its owner may dispose the picture it handed over.
		/// </summary>
		public Image Image
		{
			get { return image; }
			set
			{
				if (image != null) image.Dispose();
				// Copying into a new Bitmap lets the caller dispose the image it handed over; null
				// leaves the board blank.
				image = value == null ? null : new Bitmap(value);
				fittoscreen();
			}
		}

		public void fittoscreen()
		{
			if (image != null)
			{
				ThumbnailFrameLargeSahdow frame = ThumbnailFrameLargeSahdow.Instance;
				int addW = frame == null ? 0 : frame.width_add, addH = frame == null ? 0 : frame.height_add;
				// The scale never exceeds 1, and room for the frame is reserved only when a frame
				// instance exists. Example: board 800 by 600, frame allowance 17, picture 1600 by
				// 900: k = min(783/1600, 583/900) = 0.489, giving 783 by 440 placed at (8, 80).
				double k = Math.Min(1.0, Math.Min((Width - addW) / (double)image.Width, (Height - addH) / (double)image.Height));
				// On a board smaller than the frame allowance, k turns negative and both sides
				// clamp to 1 pixel.
				int w = Math.Max(1, (int)(image.Width * k)), h = Math.Max(1, (int)(image.Height * k));
				DestRect2 = new Rectangle((Width - w) / 2, (Height - h) / 2, w, h);
			}
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			fittoscreen();
		}

		/// <summary>
		/// Scales working-picture coordinates into board pixels. Example: with new_ImageWidth 1000
		/// and DestRect2 at X 8 and 500 wide, x 400 lands at 8 + 200 = 208.
		/// </summary>
		private PointF ToBoard(MainForm f, double x, double y)
		{
			return new PointF((float)(DestRect2.X + x * DestRect2.Width / f.new_ImageWidth),
				(float)(DestRect2.Y + y * DestRect2.Height / f.new_ImageHeight));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			if (image == null) return;
			// The frame is drawn first so the picture covers its white fill, leaving only the
			// border and the offset shadow visible.
			if (ThumbnailFrameLargeSahdow.Instance != null) ThumbnailFrameLargeSahdow.Instance.Draw(g, DestRect2);
			g.DrawImage(image, DestRect2);
			MainForm f = MainForm.Instance;
			// Until MainForm has a positive picture size and both blur arrays, only the framed
			// picture is shown.
			if (f == null || f.new_ImageWidth <= 0 || f.new_ImageHeight <= 0 || f.arrayb == null || f.arrayb_2 == null) return;
			g.SetClip(DestRect2);
			if (f.bool_showBokehMask) DrawMask(g, f);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using (Pen dark = new Pen(Color.FromArgb(160, 0, 0, 0), 3))
			using (Pen light = new Pen(Color.White, 1))
			{
				light.DashStyle = DashStyle.Dash;
				// Each line is stroked twice, a translucent 3-pixel dark pen under a 1-pixel white
				// dash, so it stays visible on light and dark areas alike.
				g.DrawLine(dark, ToBoard(f, f.X2_0, f.Y2_0), ToBoard(f, f.X2_1, f.Y2_1));
				g.DrawLine(light, ToBoard(f, f.X2_0, f.Y2_0), ToBoard(f, f.X2_1, f.Y2_1));
				g.DrawLine(dark, ToBoard(f, f.X3_0, f.Y3_0), ToBoard(f, f.X3_1, f.Y3_1));
				g.DrawLine(light, ToBoard(f, f.X3_0, f.Y3_0), ToBoard(f, f.X3_1, f.Y3_1));
				PointF c = ToBoard(f, f.X1, f.Y1);
				g.DrawEllipse(dark, c.X - 5, c.Y - 5, 10, 10);
				g.DrawEllipse(Pens.White, c.X - 5, c.Y - 5, 10, 10);
			}
			if (f.bool_IsToShowTheGraph1) DrawCurves(g, f);
		}

		/// <summary>
		/// A chart in the picture's lower left corner: the blur radius against the distance from
		/// the band's edge, behind the band (orange) and in front of it (cyan).
		/// </summary>
		private void DrawCurves(Graphics g, MainForm f)
		{
			Rectangle box = new Rectangle(DestRect2.X + 10, DestRect2.Bottom - 110, Math.Min(200, DestRect2.Width - 20), 100);
			using (Brush back = new SolidBrush(Color.FromArgb(170, 0, 0, 0))) g.FillRectangle(back, box);
			// Both curves share one maximum, so their heights compare directly.
			double max = f.MaximalBlurRadius();
			DrawCurve(g, f.arrayb, box, max, Color.Orange);
			DrawCurve(g, f.arrayb_2, box, max, Color.Cyan);
		}

		private static void DrawCurve(Graphics g, double[] a, Rectangle box, double max, Color color)
		{
			if (a.Length < 2 || max <= 0) return;
			PointF[] pts = new PointF[box.Width];
			for (int i = 0; i < pts.Length; i++)
			{
				// Each box column takes one entry, with the index rounded down; the long product
				// avoids int overflow. Example: 101 entries over 200 columns: column 100 reads
				// entry 100*100/199 = 50, and column 199 reads entry 100.
				double v = a[(int)((long)i * (a.Length - 1) / Math.Max(1, pts.Length - 1))];
				// A value of zero sits 5 pixels above the box's bottom, and the maximum sits 5
				// pixels below its top.
				pts[i] = new PointF(box.X + i, (float)(box.Bottom - 5 - v / max * (box.Height - 10)));
			}
			using (Pen p = new Pen(color, 2)) g.DrawLines(p, pts);
		}

		/// <summary>
		/// Shades the picture by how strongly each place will blur, at a quarter of its size.
		/// </summary>
		private void DrawMask(Graphics g, MainForm f)
		{
			double max = f.MaximalBlurRadius();
			if (max <= 0) return;
			// A quarter-size bitmap cuts the BlurRadius calls sixteenfold; bilinear drawing
			// stretches it back over the picture.
			int w = Math.Max(1, DestRect2.Width / 4), h = Math.Max(1, DestRect2.Height / 4);
			using (Bitmap shade = new Bitmap(w, h, PixelFormat.Format32bppArgb))
			{
				BitmapData bd = shade.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
				int[] row = new int[w];
				// (nx, ny) is the direction along which the signed distance s is measured. At 90
				// degrees it is (0, 1), so s is the offset below X1, Y1; at 0 degrees it is (-1,
				// 0), so s grows to the left.
				double d = f.current_grad * Math.PI / 180, nx = -Math.Cos(d), ny = Math.Sin(d);
				for (int y = 0; y < h; y++)
				{
					double wy = (y + 0.5) * f.new_ImageHeight / h - f.Y1;
					for (int x = 0; x < w; x++)
					{
						double s = ((x + 0.5) * f.new_ImageWidth / w - f.X1) * nx + wy * ny;
						double r = MainForm.Filter.BlurRadius(s, f.zero_length_in_pixels1 / 2.0, f.arrayb, f.arrayb_2);
						// Alpha rises with r/max up to 170 of 255 over a fixed colour; r at half
						// the maximum gives alpha 85.
						row[x] = ((int)(Math.Min(1.0, r / max) * 170) << 24) | 0x2050C0;
					}
					System.Runtime.InteropServices.Marshal.Copy(row, 0, bd.Scan0 + y * bd.Stride, w);
				}
				shade.UnlockBits(bd);
				g.InterpolationMode = InterpolationMode.Bilinear;
				g.DrawImage(shade, DestRect2);
			}
		}

		private void MoveCentre(MouseEventArgs e)
		{
			MainForm f = MainForm.Instance;
			if (f == null || f.new_ImageWidth <= 0 || DestRect2.Width <= 0) return;
			// Clamping pins the centre to the picture's edge when the pointer leaves it. Example:
			// DestRect2 at X 8 and 500 wide over a 1000-wide picture, e.X 258 gives X1 = 500.
			f.X1 = Math.Max(0, Math.Min(f.new_ImageWidth, (e.X - DestRect2.X) * f.new_ImageWidth / DestRect2.Width));
			f.Y1 = Math.Max(0, Math.Min(f.new_ImageHeight, (e.Y - DestRect2.Y) * f.new_ImageHeight / DestRect2.Height));
			f.collect_center_in_percents();
			f.redraw2();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// A drag starts only on a left press inside a shown picture while the board is
			// enabled; the press itself already moves the centre.
			if (e.Button == MouseButtons.Left && image != null && DestRect2.Contains(e.Location) && Enabled)
			{
				dragging = true;
				MoveCentre(e);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragging) MoveCentre(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			dragging = false;
		}
	}
}
