/*
 * Tests MainForm's picture processing on small synthetic bitmaps. It covers the filter built from
 * a circle mask as applied by ApplyFilter, the preview run and its progress values, and painting
 * the board while a second run is on its thread. It also covers the brightness, contrast and
 * saturation helpers, and a progress timer tick that comes before any run.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Threading;
using Xunit;

namespace ralmeria.Tests
{
	public class RenderTests
	{
		/// <summary>One-pixel black and white columns.</summary>
		private static Bitmap Stripes(int size)
		{
			// Alternating one-pixel columns give the largest change between neighbours, so any
			// blur turns pixels grey while an untouched pixel stays pure black or white.
			Bitmap b = new Bitmap(size, size, PixelFormat.Format32bppArgb);
			for (int x = 0; x < size; x++)
				for (int y = 0; y < size; y++)
					b.SetPixel(x, y, x % 2 == 0 ? Color.Black : Color.White);
			return b;
		}

		private static double[] Filled(int length, double value)
		{
			double[] a = new double[length];
			for (int i = 0; i < length; i++) a[i] = value;
			return a;
		}

		private static Bitmap Render(MainForm form, Bitmap input, double back, double front)
		{
			form.new_ImageWidth = input.Width;
			form.new_ImageHeight = input.Height;
			// At 90 degrees the distance runs vertically: the tests find rows above the sharp rows
			// following the back array and rows below following the front. Every entry of each
			// array is one fixed radius.
			form.current_grad = 90;
			form.arrayb_2 = Filled(100, front);
			// arrayb_2 is set on the form, while the back array is passed to ApplyFilter; 50, 50
			// and 20 go in as they stand.
			return form.makeFilterfromMask(form.GetBitmapCircleMask(1f)).ApplyFilter(50, 50, 20, input, Filled(100, back), 0, 0, 0);
		}

		[Fact]
		public void TheBandStaysSharpAndTheSidesFollowTheirArrays()
		{
			using (MainForm form = TestEnv.NewMainForm())
			using (Bitmap input = Stripes(100))
			using (Bitmap output = Render(form, input, 5, 0))
			{
				Assert.Equal(input.Size, output.Size);
				// Rows 45 and 50 must match the input exactly, on a black and on a white column.
				Assert.Equal(input.GetPixel(30, 50).ToArgb(), output.GetPixel(30, 50).ToArgb());
				Assert.Equal(input.GetPixel(31, 45).ToArgb(), output.GetPixel(31, 45).ToArgb());
				// Row 10, blurred with radius 5, must turn grey, red between 80 and 180, whatever
				// the column's colour.
				Assert.InRange(output.GetPixel(30, 10).R, 80, 180);
				Assert.InRange(output.GetPixel(31, 10).R, 80, 180);
				// Row 90 gets the front radius 0 and stays as it was.
				Assert.Equal(input.GetPixel(30, 90).ToArgb(), output.GetPixel(30, 90).ToArgb());
			}
		}

		[Fact]
		public void ZeroStrengthLeavesThePictureAsItWas()
		{
			using (MainForm form = TestEnv.NewMainForm())
			using (Bitmap input = Stripes(60))
			using (Bitmap output = Render(form, input, 0, 0))
			{
				// Stepping 7 columns at a time alternates odd and even, so both stripe colours are
				// sampled.
				for (int x = 0; x < 60; x += 7)
					for (int y = 0; y < 60; y += 3)
						Assert.Equal(input.GetPixel(x, y).ToArgb(), output.GetPixel(x, y).ToArgb());
			}
		}

		[Fact]
		public void PreviewSetsTheResultAndEnds()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				// The running flag is set first; the run must clear it and produce a picture of
				// the worked size. It must also leave progress max equal to the picture height and
				// current at max.
				form.boolMainMethodRunning_preview = true;
				form.methodCreationOfTiltShiftPhoto_Preview(0);
				Assert.False(form.boolMainMethodRunning_preview);
				Assert.Equal(form.imgWorkedImage.Size, form.imgWorkedImage_withtiltshift.Size);
				Assert.Equal(form.imgWorkedImage.Height, form.progressbarCreation_max);
				Assert.Equal(form.progressbarCreation_max, form.progressbarCreation_current);
			}
		}

		[Fact]
		public void TheBoardPaintsDuringASecondPreview()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
				MyDrawingBoard board = (MyDrawingBoard)typeof(MainForm).GetField("drawingBoard1", hidden).GetValue(form);
				// A first preview runs directly and is completed, then the apply click runs. The
				// board is drawn to a bitmap before thread_mainCreation is joined, and the test
				// passes if nothing throws. The join lets that thread end before the form is
				// disposed.
				form.GetValuesFromControlsAndRefreshLabels();
				form.boolMainMethodRunning_preview = true;
				form.methodCreationOfTiltShiftPhoto_Preview(0);
				form.Completed_MainMethod();
				typeof(MainForm).GetMethod("button_applyPreview_Click", hidden).Invoke(form, new object[] { null, EventArgs.Empty });
				using (Bitmap shot = new Bitmap(board.Width, board.Height))
					board.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
				((Thread)typeof(MainForm).GetField("thread_mainCreation", hidden).GetValue(form)).Join();
			}
		}

		private static Bitmap Plain(Color c)
		{
			Bitmap b = new Bitmap(4, 4, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(b)) g.Clear(c);
			return b;
		}

		[Fact]
		public void BrightnessContrastAndSaturationMoveThePixels()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				Color grey = Color.FromArgb(100, 100, 100), dark = Color.FromArgb(60, 60, 60), light = Color.FromArgb(200, 200, 200);
				// The second argument shifts brightness: +50 lifts grey 100 above 120, and -50
				// drops it below 80.
				Assert.True(((Bitmap)form.GetDarkerImageFromAnotherImage(Plain(grey), 50, 0)).GetPixel(1, 1).R > 120);
				Assert.True(((Bitmap)form.GetDarkerImageFromAnotherImage(Plain(grey), -50, 0)).GetPixel(1, 1).R < 80);
				// The third argument spreads values away from the middle: 60 falls below 50, and
				// 200 rises above 220.
				Assert.True(((Bitmap)form.GetDarkerImageFromAnotherImage(Plain(dark), 0, 50)).GetPixel(1, 1).R < 50);
				Assert.True(((Bitmap)form.GetDarkerImageFromAnotherImage(Plain(light), 0, 50)).GetPixel(1, 1).R > 220);
				// Saturation -100 must make red equal green, and +50 must push 150, 100, 100
				// further apart; the last argument 2 is passed as it stands.
				Color pale = ((Bitmap)form.GetSaturateImageFromAnotherImage(Plain(Color.FromArgb(200, 50, 50)), -100, 2)).GetPixel(1, 1);
				Assert.Equal(pale.R, pale.G);
				Color vivid = ((Bitmap)form.GetSaturateImageFromAnotherImage(Plain(Color.FromArgb(150, 100, 100)), 50, 2)).GetPixel(1, 1);
				Assert.True(vivid.R > 150 && vivid.G < 100);
			}
		}

		[Fact]
		public void APreviewThatEndsBeforeTheTimerTicksStillEnds()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
				MethodInfo tick = typeof(MainForm).GetMethod("timer4_progressbar_Tick", hidden);
				// The sequence is a tick before any run, then the apply click and a join, then
				// another tick. The apply button must end enabled even though the run finished
				// before a tick saw it running.
				tick.Invoke(form, new object[] { null, EventArgs.Empty });
				typeof(MainForm).GetMethod("button_applyPreview_Click", hidden).Invoke(form, new object[] { null, EventArgs.Empty });
				((Thread)typeof(MainForm).GetField("thread_mainCreation", hidden).GetValue(form)).Join();
				tick.Invoke(form, new object[] { null, EventArgs.Empty });
				Assert.True(((System.Windows.Forms.Button)typeof(MainForm).GetField("button_applyPreview", hidden).GetValue(form)).Enabled);
			}
		}
	}
}
