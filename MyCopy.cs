using System.IO;

namespace IxlaDex
{
	/// <summary>
	/// Plain folder copy without a dialog.
	/// </summary>
	public class MyCopy
	{
		/// <summary>
		/// Copies the folder tree src into dst: missing folders are created and existing files
		/// are overwritten. Errors are thrown to the caller.
		/// </summary>
		public void copyFolder(string src, string dst)
		{
			// Backslashes (Windows paths from the callers) become the platform separator.
			src = src.Replace('\\', Path.DirectorySeparatorChar);
			dst = dst.Replace('\\', Path.DirectorySeparatorChar);
			DirectoryInfo srcInfo = new DirectoryInfo(src);
			Directory.CreateDirectory(dst);

			foreach (FileInfo f in srcInfo.GetFiles())
			{
				f.CopyTo(Path.Combine(dst, f.Name), true);
			}
			foreach (DirectoryInfo d in srcInfo.GetDirectories())
			{
				copyFolder(d.FullName, Path.Combine(dst, d.Name));
			}
		}
	}
}
