/*
 * Tests the update check against a one-shot local HTTP server, language switching across restarts,
 * and the folder scan for files by extension.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ralmeria.Tests
{
	public class UpdateAndLanguageTests
	{
		/// <summary>Answers one HTTP request on 127.0.0.1 with the update XML for the version.</summary>
		private static string ServeOnce(string version)
		{
			// Port 0 lets the system pick a free port, which is read back to build the URL. The
			// server thread answers one request and then stops listening.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			new Thread(() =>
			{
				using (TcpClient client = listener.AcceptTcpClient())
				using (NetworkStream stream = client.GetStream())
				{
					byte[] request = new byte[4096];
					// The request is read once and then ignored. Any request gets the same XML.
					stream.Read(request, 0, request.Length);
					string xml = "<root><EditingSet progVer=\"" + version + "\"><UpdateHistoryInformation ver_now=\"" + version
						+ "\" ver_autoapdate=\"" + version + "\" mustupdatenow=\"0\" /></EditingSet></root>";
					// Content-Length uses the string length; this matches the byte count because
					// the text is ASCII.
					byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/xml\r\nContent-Length: " + xml.Length + "\r\n\r\n" + xml);
					stream.Write(answer, 0, answer.Length);
				}
				listener.Stop();
			}) { IsBackground = true }.Start();
			return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/update.xml";
		}

		private static string CheckAgainst(MainForm form, string url)
		{
			// The URL is stored in the ini under Update/URL before the check runs. ModalCloser
			// dismisses the dialog, and the text the dialog showed is returned.
			form.SetStrParameterToIni("Update", "URL", url);
			using (new ModalCloser())
				return form.ShowUpdateDialog();
		}

		[Fact]
		public void UpdateCheckSaysNewerUpToDateOrFailed()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				string[] v = form.AssemblyVersion.Split('.');
				// Raises the third version part by one, so 1.2.3 becomes 1.2.4.
				string newer = v[0] + "." + v[1] + "." + (int.Parse(v[2]) + 1);
				Assert.Equal(string.Format(form.GS("msg_NewVersion"), newer), CheckAgainst(form, ServeOnce(newer)));
				Assert.Equal(form.GS("msg_UpToDate"), CheckAgainst(form, ServeOnce(form.AssemblyVersion)));
				// Takes a free port and closes it at once, so the connection is refused and the
				// check must report failure.
				TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
				closed.Start();
				int port = ((IPEndPoint)closed.LocalEndpoint).Port;
				closed.Stop();
				Assert.Equal(form.GS("msg_UpdateCheckFailed"), CheckAgainst(form, "http://127.0.0.1:" + port + "/update.xml"));
			}
		}

		private static void ChooseLanguage(MainForm form, string name)
		{
			// The Languages menu is the second top-level item. Its first entry holds one item per
			// language, each tagged with its name.
			ToolStripMenuItem languages = (ToolStripMenuItem)form.MainMenuStrip.Items[1];
			ToolStripMenuItem menu = (ToolStripMenuItem)languages.DropDownItems[0];
			using (new ModalCloser())
				menu.DropDownItems.Cast<ToolStripMenuItem>().First(i => (string)i.Tag == name).PerformClick();
		}

		[Fact]
		public void TheChosenLanguageSpeaksFromTheNextStart()
		{
			using (MainForm form = TestEnv.NewMainForm())
				ChooseLanguage(form, "Russian");
			using (MainForm form = new MainForm())
			{
				Assert.Equal("Файл", form.GS("mm1File"));
				Assert.Equal("Файл", form.MainMenuStrip.Items[0].Text);
				// An unknown language name written to the ini must make the next start fall back
				// to English.
				new IniFileWorker(System.IO.Path.Combine(form.GetCurrentApplicationDataFolder(), "InitParams.ini")).IniWriteValue("Language", "Name", "Klingon");
			}
			using (MainForm form = new MainForm())
				Assert.Equal("File", form.GS("mm1File"));
		}

		[Fact]
		public void AFolderScanGoesIntoSubfoldersOnlyWhenAsked()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				// A second NewHome is called only to get an empty folder; it also moves HOME for
				// the rest of the test.
				string folder = System.IO.Path.Combine(TestEnv.NewHome(), "packs");
				System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, "sub"));
				System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "a.xml"), "");
				// The uppercase extension in the subfolder shows that matching ignores case, since
				// the recursive scan finds both files.
				System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "sub", "b.XML"), "");
				Assert.Single(form.GetAllFilesFromFolder(folder, new string[] { ".xml" }, false));
				Assert.Equal(2, form.GetAllFilesFromFolder(folder, new string[] { ".xml" }, true).Count);
			}
		}
	}
}
