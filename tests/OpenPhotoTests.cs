/*
 * Builds JPEGs in the temp folder and feeds them to MainForm. A normal photo must become the
 * working picture, and EXIF orientation 6 must swap width and height. A file that is not a picture
 * must keep the old one and show one message box. A malformed orientation tag must throw without
 * blocking a later load on another thread.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using Xunit;

namespace ralmeria.Tests
{
	public class OpenPhotoTests
	{
		/// <summary>A JPEG of the size; with an orientation, an EXIF block holding it.</summary>
		public static string MakeJpeg(string folder, string name, int width, int height, int orientation = 0)
		{
			string path = Path.Combine(folder, name);
			using (Bitmap b = new Bitmap(width, height))
			{
				using (Graphics g = Graphics.FromImage(b))
				{
					g.Clear(Color.SkyBlue);
					// The red top-left quarter makes the picture's orientation visible.
					g.FillRectangle(Brushes.Red, 0, 0, width / 4, height / 4);
				}
				b.Save(path, ImageFormat.Jpeg);
			}
			if (orientation > 0)
			{
				byte[] jpeg = File.ReadAllBytes(path);
				byte[] exif = { 0xFF, 0xE1, 0, 34, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0,
					(byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0, 1, 0, 0x12, 0x01, 3, 0, 1, 0, 0, 0, (byte)orientation, 0, 0, 0, 0, 0, 0, 0 };
				using (FileStream fs = File.Create(path))
				{
					// The extra segment is written right after the first two bytes, ahead of every
					// segment the encoder wrote.
					fs.Write(jpeg, 0, 2);
					fs.Write(exif, 0, exif.Length);
					fs.Write(jpeg, 2, jpeg.Length - 2);
				}
			}
			return path;
		}

		[Fact]
		public void OpeningAPhotoMakesItTheWorkingPicture()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				string path = MakeJpeg(Path.GetTempPath(), "ralmeria-open.jpg", 1200, 800);
				Assert.True(form.OpenMasterImage(path));
				// The original keeps its 1200 by 800 size, while the worked copy need only keep
				// the 1.5 aspect to one decimal.
				Assert.Equal(new Size(1200, 800), form.MainImage_large.Size);
				Assert.Equal(1.5, form.imgWorkedImage.Width / (double)form.imgWorkedImage.Height, 1);
				// The centre starts at the middle of the working width, and the title carries the
				// file name.
				Assert.Equal(form.new_ImageWidth / 2, form.X1);
				Assert.Contains("ralmeria-open.jpg", form.Text);
			}
		}

		[Fact]
		public void OrientationSixTurnsThePicture()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				string path = MakeJpeg(Path.GetTempPath(), "ralmeria-orient6.jpg", 200, 100, 6);
				Assert.True(form.OpenMasterImage(path));
				// Orientation 6 turns a 200 by 100 picture into 100 by 200.
				Assert.Equal(new Size(100, 200), form.MainImage_large.Size);
			}
		}

		[Fact]
		public void AFileThatIsNoPictureKeepsTheCurrentOne()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				Image before = form.MainImage_large;
				string path = Path.Combine(Path.GetTempPath(), "ralmeria-fake.jpg");
				File.WriteAllText(path, "not a picture");
				using (ModalCloser boxes = new ModalCloser())
				{
					Assert.False(form.OpenMasterImage(path));
					// ModalCloser closes the error box so the call can return, and exactly one box
					// must have appeared.
					Assert.Single(boxes.Seen);
				}
				// The same picture object and the name welcome.jpg must remain.
				Assert.Same(before, form.MainImage_large);
				Assert.Equal("welcome.jpg", form.strImageName);
			}
		}

		[Fact]
		public void AnUnreadableOrientationLeavesTheLoaderFree()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				// The char 'x' converts to its code, which becomes the orientation byte.
				string path = MakeJpeg(Path.GetTempPath(), "ralmeria-orient-text.jpg", 40, 30, 'x');
				byte[] jpeg = File.ReadAllBytes(path);
				jpeg[24] = 2; // the Orientation tag holds the text "x"
				jpeg[26] = 2;
				File.WriteAllBytes(path, jpeg);
				Assert.ThrowsAny<System.Exception>(() => form.GetImageFromFileName(path, ".jpg"));
				string good = MakeJpeg(Path.GetTempPath(), "ralmeria-after.jpg", 40, 30);
				// The second load runs on a background thread and must finish within 10 seconds,
				// so a load left waiting by the failed one fails the test instead of hanging the
				// process.
				Thread second = new Thread(() => form.GetImageFromFileName(good, ".jpg"));
				second.IsBackground = true;
				second.Start();
				Assert.True(second.Join(10000));
			}
		}
	}
}
