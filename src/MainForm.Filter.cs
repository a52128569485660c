using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;

namespace ralmeria
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		public partial class Filter
		{
			/// <summary>
			/// A kernel wider than this many pixels is summed into this many boxes a side, each
			/// read as the mean of its box of the picture, so a large blur stays fast.
			/// </summary>
			private const int MaxCellsPerSide = 15;

			/// <summary>
			/// One kernel as boxes relative to the pixel (x0,y0 inclusive, x1,y1 exclusive) and their
			/// weights.
			/// </summary>
			private class KernelBoxes
			{
				public int[] x0, y0, x1, y1;
				public float[] w;
			}

			/// <summary>
			/// The blur radius at signed distance s from the band's centre line (negative behind
			/// it): 0 inside the band, else the array's value at the distance beyond the edge.
			/// </summary>
			public static double BlurRadius(double s, double halfWidth, double[] back, double[] front)
			{
				double[] a = s < 0 ? back : front;
				double beyond = Math.Abs(s) - halfWidth;
				if (beyond < 0 || a == null || a.Length == 0) return 0;
				return a[Math.Min(a.Length - 1, (int)beyond)];
			}

			private KernelBoxes KernelFor(int radius, bool back, int bokehType)
			{
				ArrayList cache = back ? PreparedMasks_BACKFocus : PreparedMasks_FRONTFocus;
				lock (cache)
				{
					while (cache.Count <= radius) cache.Add(null);
					if (cache[radius] == null)
					{
						int d = 2 * radius + 1;
						float[,] k = makeGaussianArrayKernelFromMask_(bokehType == 0 ? GetBitmap_FromCircleMask(d) : GetBitmap_FromOtherMask(d, bokehType));
						int kw = k.GetLength(0), kh = k.GetLength(1);
						int step = (Math.Max(kw, kh) + MaxCellsPerSide - 1) / MaxCellsPerSide;
						int cw = (kw + step - 1) / step, ch = (kh + step - 1) / step;
						KernelBoxes kb = new KernelBoxes { x0 = new int[cw * ch], y0 = new int[cw * ch], x1 = new int[cw * ch], y1 = new int[cw * ch], w = new float[cw * ch] };
						for (int i = 0; i < kw; i++)
							for (int j = 0; j < kh; j++)
								kb.w[(j / step) * cw + i / step] += k[i, j];
						for (int c = 0; c < cw * ch; c++)
						{
							kb.x0[c] = (c % cw) * step - kw / 2;
							kb.y0[c] = (c / cw) * step - kh / 2;
							kb.x1[c] = Math.Min(kw, (c % cw + 1) * step) - kw / 2;
							kb.y1[c] = Math.Min(kh, (c / cw + 1) * step) - kh / 2;
						}
						cache[radius] = kb;
					}
					return (KernelBoxes)cache[radius];
				}
			}

			/// <summary>
			/// The tilt-shift picture: the band through the centre (in percents of the input) at
			/// MainForm's angle stays sharp; every other pixel is averaged over the bokeh shape of
			/// its radius from arrayb (behind) or MainForm's arrayb_2 (in front), in worked-picture
			/// pixels scaled to the input. Highlights in the top boostRange percent of brightness
			/// are first brightened by boostStrength percent so that they turn into the shape.
			/// </summary>
			public Bitmap ApplyFilter(double centerX, double centerY, double widthPercent, Bitmap Input, double[] arrayb, int bokehType, int boostStrength, int boostRange)
			{
				MainForm f = MainForm.Instance;
				int W = Input.Width, H = Input.Height, W1 = W + 1;
				double scale = f.new_ImageWidth > 0 ? W / f.new_ImageWidth : 1;
				double cx = centerX * W / 100, cy = centerY * H / 100, half = widthPercent * H / 200;
				double d = f.current_grad * Math.PI / 180, nx = -Math.Cos(d), ny = Math.Sin(d);
				double[] front = f.arrayb_2;

				int[] src = new int[W * H];
				BitmapData bd = Input.LockBits(new Rectangle(0, 0, W, H), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				for (int y = 0; y < H; y++) Marshal.Copy(bd.Scan0 + y * bd.Stride, src, y * W, W);
				Input.UnlockBits(bd);

				// Summed-area tables of the (boosted) channels: any box's sum in four reads.
				long[][] sum = { new long[W1 * (H + 1)], new long[W1 * (H + 1)], new long[W1 * (H + 1)] };
				double threshold = 255 * (1 - boostRange / 100.0), gain = 4 * boostStrength / 100.0;
				for (int y = 0; y < H; y++)
				{
					for (int x = 0; x < W; x++)
					{
						int p = src[y * W + x];
						double r = (p >> 16) & 255, g = (p >> 8) & 255, b = p & 255;
						double lum = 0.299 * r + 0.587 * g + 0.114 * b;
						double boost = (boostStrength > 0 && boostRange > 0 && lum > threshold) ? 1 + gain * (lum - threshold) / Math.Max(1, 255 - threshold) : 1;
						double[] v = { r * boost, g * boost, b * boost };
						int o = (y + 1) * W1 + x + 1;
						for (int c = 0; c < 3; c++)
							sum[c][o] = (long)v[c] + sum[c][o - W1] + sum[c][o - 1] - sum[c][o - W1 - 1];
					}
				}

				int[] dst = new int[W * H];
				f.int_CurrentLine = 0;
				f.int_CurrentAllLines = H;
				f.progressbarCreation_current = 0;
				f.progressbarCreation_max = H;
				// The rows are shared by worker threads; this thread waits for them, so aborting it
				// (Cancel) ends the wait, and the workers stop at their next row.
				Thread caller = Thread.CurrentThread;
				int nextRow = -1;
				ThreadStart rows = delegate
				{
					int y;
					while ((y = Interlocked.Increment(ref nextRow)) < H && (caller.ThreadState & (ThreadState.AbortRequested | ThreadState.Aborted | ThreadState.Stopped)) == 0)
					{
						for (int x = 0; x < W; x++)
						{
							double s = (x - cx) * nx + (y - cy) * ny;
							int radius = (int)(BlurRadius(s / scale, half / scale, arrayb, front) * scale + 0.5);
							if (radius < 1)
							{
								dst[y * W + x] = src[y * W + x];
								continue;
							}
							KernelBoxes kb = KernelFor(radius, s < 0, bokehType);
							double r = 0, g = 0, b = 0, wsum = 0;
							for (int i = 0; i < kb.w.Length; i++)
							{
								if (kb.w[i] == 0) continue;
								int bx0 = Math.Max(0, x + kb.x0[i]), bx1 = Math.Min(W, x + kb.x1[i]);
								int by0 = Math.Max(0, y + kb.y0[i]), by1 = Math.Min(H, y + kb.y1[i]);
								if (bx1 <= bx0 || by1 <= by0) continue;
								int a = by1 * W1 + bx1, bb = by0 * W1 + bx1, c = by1 * W1 + bx0, e = by0 * W1 + bx0;
								double wa = kb.w[i] / (double)((bx1 - bx0) * (by1 - by0));
								r += wa * (sum[0][a] - sum[0][bb] - sum[0][c] + sum[0][e]);
								g += wa * (sum[1][a] - sum[1][bb] - sum[1][c] + sum[1][e]);
								b += wa * (sum[2][a] - sum[2][bb] - sum[2][c] + sum[2][e]);
								wsum += kb.w[i];
							}
							dst[y * W + x] = wsum <= 0 ? src[y * W + x] : unchecked((int)0xFF000000)
								| (Math.Min(255, (int)(r / wsum + 0.5)) << 16) | (Math.Min(255, (int)(g / wsum + 0.5)) << 8) | Math.Min(255, (int)(b / wsum + 0.5));
						}
						Interlocked.Increment(ref f.int_CurrentLine);
						Interlocked.Increment(ref f.progressbarCreation_current);
					}
				};
				Thread[] workers = new Thread[Environment.ProcessorCount];
				for (int i = 0; i < workers.Length; i++)
				{
					workers[i] = new Thread(rows);
					workers[i].IsBackground = true;
					workers[i].Start();
				}
				foreach (Thread worker in workers) worker.Join();

				Bitmap Output = new Bitmap(W, H, PixelFormat.Format32bppArgb);
				bd = Output.LockBits(new Rectangle(0, 0, W, H), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
				for (int y = 0; y < H; y++) Marshal.Copy(dst, y * W, bd.Scan0 + y * bd.Stride, W);
				Output.UnlockBits(bd);
				return Output;
			}
		}
	}
}
