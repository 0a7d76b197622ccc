using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace SOLRIFEN.GeneralUtility
{
	/// <summary>Zip archives through SharpZipLib.</summary>
	public static class SharpZipLibHelper
	{
		/// <summary>Zips the folder's files (with its sub-folders when recurse is set) into zipFile.</summary>
		public static void Compress(string sourcePath, string zipFile, bool recurse)
		{
			new FastZip().CreateZip(zipFile, sourcePath, recurse, null);
		}

		/// <summary>Zips each folder or file of the list under its own name; false when that failed.</summary>
		public static bool CompressByPathList(List<string> paths, string zipFile)
		{
			try
			{
				using (ZipFile zip = ZipFile.Create(zipFile))
				{
					zip.BeginUpdate();
					foreach (string path in paths)
					{
						string root = Path.GetDirectoryName(Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar));
						string[] files = Directory.Exists(path) ? Directory.GetFiles(path, "*", SearchOption.AllDirectories) : new[] { path };
						foreach (string file in files)
							zip.Add(file, Path.GetFullPath(file).Substring(root.Length + 1));
					}
					zip.CommitUpdate();
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
