/*
 * Checks MainForm's trial and key handling. A trial start written to .ralmeria_trial under HOME
 * must give 30 days total and the matching days left. An expired trial must show one message and
 * stop the program from running. The key dialog must refuse both an empty and a filled entry
 * without storing a key.
 */
using System;
using System.IO;
using Xunit;

namespace ralmeria.Tests
{
	public class RegistrationTests
	{
		private static void TrialStartedDaysAgo(int days)
		{
			// Writes a Unix time in seconds that lies the given days back plus one more minute, so
			// the count does not sit on a day boundary. Five days back gives 25 left of 30.
			long first = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds - days * 86400L - 60;
			File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".ralmeria_trial"), first + "\n");
		}

		[Fact]
		public void TheProgramRunsWhileTrialDaysAreLeft()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				TrialStartedDaysAgo(5);
				form.GetTrialInformationAboutTrialLimitations();
				Assert.Equal(30, form.intTrialDaysTotal);
				Assert.Equal(25, form.intTrialDaysLeft);
				Assert.True(form.boolIsProgramCanRun);

				TrialStartedDaysAgo(31);
				using (ModalCloser boxes = new ModalCloser())
				{
					form.GetTrialInformationAboutTrialLimitations();
					Assert.Single(boxes.Seen);
				}
				Assert.Equal(0, form.intTrialDaysLeft);
				Assert.False(form.boolIsProgramCanRun);
			}
		}

		[Fact]
		public void EnteredKeysAreRefused()
		{
			using (MainForm form = TestEnv.NewMainForm())
			using (EnterRegistrationKey dialog = new EnterRegistrationKey())
			using (ModalCloser boxes = new ModalCloser())
			{
				// The first OK has empty fields and the second has a name and key; each must raise
				// one box.
				dialog.buttonOK_Click(null, EventArgs.Empty);
				dialog.textBoxName.Text = "Somebody";
				dialog.textBoxKey.Text = "ABC";
				dialog.buttonOK_Click(null, EventArgs.Empty);
				Assert.Equal(2, boxes.Seen.Count);
				Assert.False(form.boolIsProgramRegistered);
				// No key may reach the ini file.
				Assert.Equal("", form.GetStrParameterFromIni("Registration", "Key"));
			}
		}
	}
}
