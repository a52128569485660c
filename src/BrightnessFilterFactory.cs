using System.Drawing;
using System.Drawing.Imaging;

namespace EasyDigitalPhotoEditor.EffectFactories
{
	/// <summary>
	/// Shifts every colour channel by brightness / 200 of the full range (brightness -100…100).
	/// </summary>
	public class BrightnessFilterFactory
	{
		private readonly int brightness;

		public BrightnessFilterFactory(int brightness)
		{
			this.brightness = brightness;
		}

		public Bitmap CreateImageAfterTransparentFilter1(Bitmap input)
		{
			float shift = brightness / 200f;
			return Apply(input, new ColorMatrix(new float[][] {
				new float[] { 1, 0, 0, 0, 0 },
				new float[] { 0, 1, 0, 0, 0 },
				new float[] { 0, 0, 1, 0, 0 },
				new float[] { 0, 0, 0, 1, 0 },
				new float[] { shift, shift, shift, 0, 1 } }));
		}

		/// <summary>
		/// A new bitmap of the input drawn through the colour matrix.
		/// </summary>
		public static Bitmap Apply(Bitmap input, ColorMatrix matrix)
		{
			Bitmap output = new Bitmap(input.Width, input.Height, PixelFormat.Format32bppPArgb);
			using (Graphics g = Graphics.FromImage(output))
			using (ImageAttributes attributes = new ImageAttributes())
			{
				attributes.SetColorMatrix(matrix);
				g.DrawImage(input, new Rectangle(0, 0, input.Width, input.Height), 0, 0, input.Width, input.Height, GraphicsUnit.Pixel, attributes);
			}
			return output;
		}
	}
}
