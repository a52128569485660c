using System;
using System.Collections.Generic;
using System.IO;

namespace ralmeria
{
	/// <summary>
	/// Reads and writes a Windows INI file ([Section], key=value). Section and key names match
	/// without regard to case. A missing file, section or key reads as "".
	/// </summary>
	public class IniFileWorker
	{
		public string path;

		public IniFileWorker(string INIPath)
		{
			path = INIPath;
		}

		private List<string> ReadLines()
		{
			return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
		}

		private static string SectionName(string line)
		{
			string t = line.Trim();
			return (t.StartsWith("[") && t.EndsWith("]")) ? t.Substring(1, t.Length - 2).Trim() : null;
		}

		private static bool IsKey(string line, string key)
		{
			int eq = line.IndexOf('=');
			return eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Writes the value into the file at once; the other lines stay as they were.
		/// </summary>
		public void IniWriteValue(string Section, string Key, string Value)
		{
			List<string> lines = ReadLines();
			int i = 0;
			while (i < lines.Count && !string.Equals(SectionName(lines[i]), Section, StringComparison.OrdinalIgnoreCase)) i++;
			if (i == lines.Count)
			{
				lines.Add("[" + Section + "]");
				lines.Add(Key + "=" + Value);
			}
			else
			{
				int insertAt = i + 1;
				for (i++; i < lines.Count && SectionName(lines[i]) == null; i++)
				{
					if (IsKey(lines[i], Key))
					{
						lines[i] = Key + "=" + Value;
						insertAt = -1;
						break;
					}
					if (lines[i].Trim().Length > 0) insertAt = i + 1;
				}
				if (insertAt >= 0) lines.Insert(insertAt, Key + "=" + Value);
			}
			File.WriteAllLines(path, lines.ToArray());
		}

		public string IniReadValue(string Section, string Key)
		{
			bool inSection = false;
			foreach (string line in ReadLines())
			{
				string name = SectionName(line);
				if (name != null)
				{
					inSection = string.Equals(name, Section, StringComparison.OrdinalIgnoreCase);
				}
				else if (inSection && IsKey(line, Key))
				{
					return line.Substring(line.IndexOf('=') + 1).Trim();
				}
			}
			return "";
		}

		public string ReadValue(string Section, string Key)
		{
			return IniReadValue(Section, Key);
		}
	}
}
