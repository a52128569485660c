/*
 * Stretches each colour channel about mid-grey by drawing the input through a GDI+ colour matrix
 * with BrightnessFilterFactory.Apply.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace EasyDigitalPhotoEditor.EffectFactories
{
	/// <summary>
	/// Stretches the colours about mid-grey by (100 + contrast) / 100 (contrast -100…100).
	/// </summary>
	public class ContrastFilterFactory
	{
		private readonly int contrast;

		public ContrastFilterFactory(int contrast)
		{
			this.contrast = contrast;
		}

		public Bitmap CreateImageAfterTransparentFilter1(Bitmap input)
		{
			// t = (1 − c) / 2 keeps 0.5 fixed. For example, contrast 50 gives c = 1.5 and t =
			// −0.25, so 0.8 becomes 0.95.
			float c = (100 + contrast) / 100f, t = 0.5f * (1 - c);
			return BrightnessFilterFactory.Apply(input, new ColorMatrix(new float[][] {
				new float[] { c, 0, 0, 0, 0 },
				new float[] { 0, c, 0, 0, 0 },
				new float[] { 0, 0, c, 0, 0 },
				new float[] { 0, 0, 0, 1, 0 },
				new float[] { t, t, t, 0, 1 } }));
		}
	}
}
