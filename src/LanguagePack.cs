using System;
using System.Collections;
using System.Drawing;
using System.Xml;

namespace ralmeria
{
	/// <summary>
	/// One language file: &lt;LanguagePack name="…" menuName="…" shortName="…"&gt; holding
	/// &lt;s key="…"&gt;text&lt;/s&gt; entries. Files of any other shape are not packs.
	/// </summary>
	public class LanguagePack
	{
		public string strName = "";
		public string strName2 = "";
		public string strShortName = "";
		public Image imgFlag;
		private readonly Hashtable strings = new Hashtable();

		public LanguagePack(string path)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(path);
				XmlElement root = doc.DocumentElement;
				if (root.Name != "LanguagePack") return;
				strName = root.GetAttribute("name");
				strName2 = root.GetAttribute("menuName");
				strShortName = root.GetAttribute("shortName");
				foreach (XmlElement s in root.SelectNodes("s"))
				{
					strings[s.GetAttribute("key")] = s.InnerText;
				}
			}
			catch (Exception)
			{
				strName = "";
			}
		}

		public bool IsOk()
		{
			return strName.Length > 0;
		}

		/// <summary>
		/// The text for the key, or "" when the pack does not hold it.
		/// </summary>
		public string GetString(string key)
		{
			return (string)strings[key] ?? "";
		}
	}
}
