/*
 * Drives MainForm's saving, JPEG quality, size-preset menu and Options dialog through its members
 * instead of through clicks. Each test builds a form over a fresh home folder via TestEnv. Every
 * save test first calls GetValuesFromControlsAndRefreshLabels so that the control values are read
 * into fields. ModalCloser closes or drives any modal window that opens during the call.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ralmeria.Tests
{
	public class SaveTests
	{
		/// <summary>
		/// Opens a generated JPEG of the given size as the master image; the assert stops the test
		/// early if opening fails.
		/// </summary>
		private static MainForm FormWithPhoto(int width, int height)
		{
			MainForm form = TestEnv.NewMainForm();
			Assert.True(form.OpenMasterImage(OpenPhotoTests.MakeJpeg(Path.GetTempPath(), "ralmeria-save-src.jpg", width, height)));
			form.GetValuesFromControlsAndRefreshLabels();
			return form;
		}

		[Fact]
		public void SavingKeepsTheSizeOrFitsItIntoTheCustomBox()
		{
			using (MainForm form = FormWithPhoto(600, 400))
			{
				string full = Path.Combine(Path.GetTempPath(), "ralmeria-full.png");
				// The flag is set by hand so the test can check that the save routine clears it
				// when it finishes.
				form.boolMainMethodRunning_save = true;
				form.methodCreationOfTiltShiftPhoto_Save(full);
				Assert.False(form.boolMainMethodRunning_save);
				using (Image saved = Image.FromFile(full)) Assert.Equal(new Size(600, 400), saved.Size);

				string fitted = Path.Combine(Path.GetTempPath(), "ralmeria-fitted.jpg");
				// With the original size turned off, the two numeric fields act as a box to fit
				// into. For example, 600x400 in a 160x160 box scales by 160/600, so the height is
				// 106.67, which the assert expects as 106.
				form.bool_useOriginalSizeToSave = false;
				form.numericUpDown1.Value = 160;
				form.numericUpDown2.Value = 160;
				form.methodCreationOfTiltShiftPhoto_Save(fitted);
				using (Image saved = Image.FromFile(fitted)) Assert.Equal(new Size(160, 106), saved.Size);
			}
		}

		[Fact]
		public void JpegIsWrittenWithTheQualitySet()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				form.GetValuesFromControlsAndRefreshLabels();
				string low = Path.Combine(Path.GetTempPath(), "ralmeria-q30.jpg"), high = Path.Combine(Path.GetTempPath(), "ralmeria-q95.jpg");
				// Both saves use the same default image, so the only thing that changes is the
				// quality. The lower quality must give a file under 80% of the size of the higher
				// one.
				form.intOutputJPEGQuality = 30;
				form.methodCreationOfTiltShiftPhoto_Save(low);
				form.intOutputJPEGQuality = 95;
				form.methodCreationOfTiltShiftPhoto_Save(high);
				Assert.True(new FileInfo(low).Length < new FileInfo(high).Length * 0.8);
			}
		}

		[Fact]
		public void AFailedWriteIsToldAndEndsTheRun()
		{
			using (MainForm form = TestEnv.NewMainForm())
			using (ModalCloser boxes = new ModalCloser())
			{
				form.GetValuesFromControlsAndRefreshLabels();
				// Reading Handle creates the window handle before the failing save runs.
				Assert.NotEqual(System.IntPtr.Zero, form.Handle);
				form.boolMainMethodRunning_save = true;
				// Files cannot be created under /proc, so the write fails. The run flag must then
				// be cleared and exactly one message box shown.
				form.methodCreationOfTiltShiftPhoto_Save("/proc/ralmeria-out.jpg");
				Assert.False(form.boolMainMethodRunning_save);
				Assert.Single(boxes.Seen);
			}
		}

		[Fact]
		public void RightClickOnASizeFieldOpensItsPresets()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				Assert.NotEqual(System.IntPtr.Zero, form.Handle);
				ContextMenuStrip presets = form.numericUpDown1.ContextMenuStrip;
				// The numeric field is made of child parts. Each part must pass a right-click up
				// to the field's own preset menu.
				foreach (Control part in form.numericUpDown1.Controls)
				{
					// Mono opens a part's own menu first, and modally: fail here rather than wait.
					Assert.Null(typeof(Control).GetField("context_menu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(part));
					// An lParam of -1 marks the message as coming from the keyboard rather than
					// from a mouse position.
					const int WM_CONTEXTMENU = 0x7B;
					typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(part, new object[] { Message.Create(part.Handle, WM_CONTEXTMENU, part.Handle, (System.IntPtr)(-1)) });
					Assert.True(presets.Visible);
					presets.Close();
				}
				// The first preset item sets the width field to 640.
				presets.Items[0].PerformClick();
				Assert.Equal(640, form.numericUpDown1.Value);
			}
		}

		[Fact]
		public void OptionsOkStoresTheQualityAndCancelDoesNot()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				// The callback sets the quality slider on the Options form and then presses its OK
				// or Cancel button.
				using (new ModalCloser(f => { ((Options)f).colorSlider2.Value = 40; ((Button)f.AcceptButton).PerformClick(); }))
					form.RunOptions();
				Assert.Equal(40, form.intOutputJPEGQuality);
				Assert.Equal("40", form.GetStrParameterFromIni("BaseOfImages", "intOutputJPEGQuality"));

				using (new ModalCloser(f => { ((Options)f).colorSlider2.Value = 70; ((Button)f.CancelButton).PerformClick(); }))
					form.RunOptions();
				Assert.Equal(40, form.intOutputJPEGQuality);
			}
		}
	}
}
