/*
 * Data holder for one listed filesystem entry, marking folders and the go-to-parent entry.
 */
namespace EFBHD
{
	public class FileOrFolder
	{
		public FileOrFolder()
		{
		}

		public string FullFilename { get; set; }
		public string BaseFilename { get; set; }
		public string FileType { get; set; }
		public bool IsFolder { get; set; }
		public bool IsGotoParent { get; set; }
	}
}
