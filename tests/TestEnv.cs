using System;
using System.IO;

namespace ralmeria.Tests
{
	/// <summary>
	/// A fresh home and user data folder for each MainForm the tests make.
	/// </summary>
	public static class TestEnv
	{
		public static string NewHome()
		{
			string home = Path.Combine(Path.GetTempPath(), "ralmeria-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(home);
			Environment.SetEnvironmentVariable("HOME", home);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
			return home;
		}

		public static MainForm NewMainForm()
		{
			NewHome();
			return new MainForm();
		}
	}
}
