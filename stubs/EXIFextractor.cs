// Stand-in for the third-party Goheer.EXIF.EXIFextractor: enumerates a picture's EXIF tags as
// System.Web.UI.Pair(tag name, value text), read from Image.PropertyItems.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Goheer.EXIF
{
	public class EXIFextractor : IEnumerable
	{
		private static readonly Hashtable TagNames = new Hashtable
		{
			{ 0x010F, "Equip Make" }, { 0x0110, "Equip Model" }, { 0x0112, "Orientation" },
			{ 0x0132, "Date Time" }, { 0x829A, "Exposure Time" }, { 0x829D, "F-Number" },
			{ 0x8827, "ISO Speed" }, { 0x9003, "Date Time Original" }, { 0x9209, "Flash" },
			{ 0x920A, "Focal Length" }
		};

		private readonly ArrayList pairs = new ArrayList();

		public EXIFextractor(string fileName, string separator, string format)
		{
			using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			using (Image img = Image.FromStream(fs, false, false))
			{
				foreach (PropertyItem p in img.PropertyItems)
				{
					string name = TagNames.ContainsKey(p.Id) ? (string)TagNames[p.Id] : "0x" + p.Id.ToString("X4");
					pairs.Add(new System.Web.UI.Pair(name, ValueText(p)));
				}
			}
		}

		private static string ValueText(PropertyItem p)
		{
			if (p.Value == null || p.Value.Length == 0) return "";
			switch (p.Type)
			{
				case 2: return Encoding.ASCII.GetString(p.Value).TrimEnd('\0');
				case 3: return BitConverter.ToUInt16(p.Value, 0).ToString();
				case 4: return BitConverter.ToUInt32(p.Value, 0).ToString();
				case 5: return p.Value.Length < 8 ? "" : BitConverter.ToUInt32(p.Value, 0) + "/" + BitConverter.ToUInt32(p.Value, 4);
				default: return BitConverter.ToString(p.Value);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return pairs.GetEnumerator();
		}
	}
}
