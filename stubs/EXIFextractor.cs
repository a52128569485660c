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
			Image img;
			try
			{
				img = Image.FromFile(fileName);
			}
			catch (Exception)
			{
				return; // not a picture: no tags
			}
			// libgdiplus hands the values over in the file's byte order: "MM" after the Exif mark is
			// big-endian.
			byte[] head = new byte[65536];
			int n;
			using (FileStream fs = File.OpenRead(fileName)) n = fs.Read(head, 0, head.Length);
			int mark = Encoding.ASCII.GetString(head, 0, n).IndexOf("Exif\0\0MM", StringComparison.Ordinal);
			using (img)
			{
				foreach (PropertyItem p in img.PropertyItems)
				{
					string name = TagNames.ContainsKey(p.Id) ? (string)TagNames[p.Id] : "0x" + p.Id.ToString("X4");
					pairs.Add(new System.Web.UI.Pair(name, ValueText(p, mark >= 0)));
				}
			}
		}

		private static ulong Number(byte[] v, int start, int size, bool bigEndian)
		{
			ulong r = 0;
			for (int i = 0; i < size; i++)
				r |= (ulong)v[start + (bigEndian ? size - 1 - i : i)] << (8 * i);
			return r;
		}

		private static string ValueText(PropertyItem p, bool bigEndian)
		{
			if (p.Value == null || p.Value.Length == 0) return "";
			switch (p.Type)
			{
				case 2: return Encoding.ASCII.GetString(p.Value).TrimEnd('\0');
				case 3: return Number(p.Value, 0, 2, bigEndian).ToString();
				case 4: return Number(p.Value, 0, 4, bigEndian).ToString();
				case 5: return p.Value.Length < 8 ? "" : Number(p.Value, 0, 4, bigEndian) + "/" + Number(p.Value, 4, 4, bigEndian);
				default: return BitConverter.ToString(p.Value);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return pairs.GetEnumerator();
		}
	}
}
