/*
 * Checks what starting and closing MainForm leaves in the per-user data folder and in the window:
 * the copied ini files, the welcome image, the menus, the saved window bounds and the run counter.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ralmeria.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartCopiesTheIniFilesAndShowsTheWelcomePicture()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				string data = form.GetCurrentApplicationDataFolder();
				Assert.True(File.Exists(Path.Combine(data, "Options.ini")));
				Assert.True(File.Exists(Path.Combine(data, "InitParams.ini")));
				Assert.Equal("File", form.MainMenuStrip.Items[0].Text);
				Assert.Equal("Help", form.MainMenuStrip.Items[3].Text);
				Assert.Equal("welcome.jpg", form.strImageName);
				Assert.True(form.MainImage_large.Width > 1);
				Assert.NotNull(form.imgWorkedImage);
				Assert.Contains("welcome.jpg", form.Text);
			}
		}

		[Fact]
		public void ClosingKeepsTheWindowsPlaceAndCountsTheRun()
		{
			System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(40, 30, 1000, 700);
			using (MainForm form = TestEnv.NewMainForm())
			{
				form.Bounds = bounds;
				form.SaveIniParams();
			}
			// A plain constructor keeps the HOME set above, so this form reads the ini that
			// SaveIniParams wrote.
			using (MainForm form = new MainForm())
			{
				Assert.Equal(bounds, form.Bounds);
				Assert.Equal("1", form.GetStrParameterFromIni("NumberOfRun", "Value"));
				Assert.False(form.isTheProgramRunTheFirstTime);
			}
		}

		[Fact]
		public void TextsBeforeAnyLanguageIsLoadedAreEmpty()
		{
			// Skipping the constructor means no language table is loaded, so GS must return an
			// empty string.
			MainForm form = (MainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm));
			Assert.Equal("", form.GS("mm1File"));
		}
	}
}
