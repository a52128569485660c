using System;
using System.IO;

namespace ralmeria
{
	/// <summary>
	/// The language the program speaks: the pack in the program's folder whose name is asked for,
	/// or the English pack when no pack has that name.
	/// </summary>
	public class MultiLanguage
	{
		public string strName = "";
		public string strShortName = "";
		private LanguagePack pack;

		public MultiLanguage(string name)
		{
			string folder = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
			LanguagePack english = null;
			foreach (string file in Directory.GetFiles(folder, "*.xml"))
			{
				LanguagePack lp = new LanguagePack(file);
				if (!lp.IsOk()) continue;
				if (string.Equals(lp.strName, name, StringComparison.OrdinalIgnoreCase)) pack = lp;
				if (string.Equals(lp.strName, "English", StringComparison.OrdinalIgnoreCase)) english = lp;
			}
			if (pack == null) pack = english;
			if (pack != null)
			{
				strName = pack.strName;
				strShortName = pack.strShortName;
			}
		}

		public string GS(string key)
		{
			return pack == null ? "" : pack.GetString(key);
		}
	}
}
