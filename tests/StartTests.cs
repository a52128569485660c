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
				string data = form.GetCurrentApplicationDataFolder_MyPictures();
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
		public void TextsBeforeAnyLanguageIsLoadedAreEmpty()
		{
			MainForm form = (MainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm));
			Assert.Equal("", form.GS("mm1File"));
		}
	}
}
