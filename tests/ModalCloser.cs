using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ralmeria.Tests
{
	/// <summary>
	/// Answers the dialogs and message boxes that open while it lives: each new one is handed to
	/// the action, or closed.
	/// </summary>
	public sealed class ModalCloser : IDisposable
	{
		private readonly Timer timer = new Timer { Interval = 100 };
		public readonly List<Form> Seen = new List<Form>();

		public ModalCloser(Action<Form> answer = null)
		{
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (f is MainForm || !f.Visible || Seen.Contains(f)) continue;
					Seen.Add(f);
					if (answer != null) answer(f);
					else f.Close();
				}
			};
			timer.Start();
		}

		public void Dispose()
		{
			timer.Stop();
			timer.Dispose();
		}
	}
}
