/*
 * Checks IniFileWorker on files in a fresh TestEnv home. A missing file, section or key reads as
 * an empty string. Writes update one key, add new keys and sections, and keep the rest of the
 * file.
 */
using System.IO;
using Xunit;

namespace ralmeria.Tests
{
	public class IniFileWorkerTests
	{
		[Fact]
		public void MissingFileSectionOrKeyReadsEmpty()
		{
			string path = Path.Combine(TestEnv.NewHome(), "a.ini");
			IniFileWorker ini = new IniFileWorker(path);
			Assert.Equal("", ini.ReadValue("Options", "AutoUpdate"));
			File.WriteAllText(path, "[Options]\nAutoUpdate=1\n");
			Assert.Equal("", ini.ReadValue("Other", "AutoUpdate"));
			// Both IniReadValue and ReadValue are checked for the empty result.
			Assert.Equal("", ini.IniReadValue("Options", "Missing"));
		}

		[Fact]
		public void WrittenValueReadsBackAndOtherKeysSurvive()
		{
			string path = Path.Combine(TestEnv.NewHome(), "a.ini");
			File.WriteAllText(path, "[Options]\nAutoUpdate=1\nShowBokehMask=0\n[NumberOfRun]\nValue=3\n");
			IniFileWorker ini = new IniFileWorker(path);
			ini.IniWriteValue("Options", "ShowBokehMask", "1");
			ini.IniWriteValue("Options", "strWindowGeometry", "1,2,3,4,Normal");
			ini.IniWriteValue("Update", "URL", "http://localhost/u.xml");
			// A second instance reads from disk, so these checks prove the writes reached the file
			// and left AutoUpdate and NumberOfRun untouched.
			IniFileWorker again = new IniFileWorker(path);
			Assert.Equal("1", again.ReadValue("Options", "ShowBokehMask"));
			Assert.Equal("1,2,3,4,Normal", again.ReadValue("Options", "strWindowGeometry"));
			Assert.Equal("http://localhost/u.xml", again.ReadValue("Update", "URL"));
			Assert.Equal("1", again.ReadValue("Options", "AutoUpdate"));
			Assert.Equal("3", again.ReadValue("NumberOfRun", "Value"));
		}
	}
}
