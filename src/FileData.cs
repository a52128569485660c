/*
 * A plain record of one file: its full path, name, extension, length and folder, each public and
 * filled from the constructor's arguments.
 */
namespace ralmeria
{
	/// <summary>
	/// One file found by MainForm.getFiles.
	/// </summary>
	public class FileData
	{
		public string FullName;
		public string Name;
		public string Extension;
		public long Length;
		public string Folder;

		public FileData(string fullName, string name, string extension, long length, string folder)
		{
			FullName = fullName;
			Name = name;
			Extension = extension;
			Length = length;
			Folder = folder;
		}
	}
}
