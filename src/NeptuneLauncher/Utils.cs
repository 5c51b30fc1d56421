using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace NeptuneLauncher
{
	public static class Utils
	{
		/// <summary>
		/// Joins pairs as "key=value&amp;&amp;key=value"; an empty dictionary gives an empty
		/// string.
		/// </summary>
		public static string ToHostnameRemapString(this Dictionary<string, string> dictionary)
		{
			var val = string.Empty;
			foreach (var pair in dictionary)
				val += pair.Key + '=' + pair.Value + "&&";
			if (val.Length > 0)
				val = val.Substring(0, val.Length - 2); // Remove last '&&'.
			return val;
		}

		public static bool ExtractZipArchive(byte[] archiveBytes, string destinationDirectoryName, bool rewriteFiles)
		{
			try
			{
				// Open the archive.
				var archiveStream = new MemoryStream(archiveBytes);
				var archive = new ZipArchive(archiveStream, ZipArchiveMode.Read, false);

				// Iterate all entries in the archive.
				var destinationDirectoryInfo = Directory.CreateDirectory(destinationDirectoryName);
				var baseDirectoryPath = destinationDirectoryInfo.FullName;
				// The prefix ends with a separator so a sibling folder like "dest2" does not pass
				// the "dest" prefix check.
				var baseDirectoryPrefix = baseDirectoryPath.EndsWith(Path.DirectorySeparatorChar.ToString())
					? baseDirectoryPath
					: baseDirectoryPath + Path.DirectorySeparatorChar;
				foreach (var entry in archive.Entries)
				{
					// Resolve the current entry.
					var entryFullPath = Path.GetFullPath(Path.Combine(baseDirectoryPath, entry.FullName));
					// Rejects entries such as "../x" that resolve outside the destination; any
					// rejection aborts the whole extraction, leaving earlier entries written.
					if (!entryFullPath.StartsWith(baseDirectoryPrefix, StringComparison.OrdinalIgnoreCase)) // Entry must stay inside the destination directory.
						return false;
					// Entry names ending in a separator resolve to an empty file name.
					if (Path.GetFileName(entryFullPath).Length == 0) // It's a directory.
					{
						if (entry.Length != 0) // Directory should have no content.
							return false;
						// Create the directory.
						Directory.CreateDirectory(entryFullPath);
					}
					else // It's a file.
					{
						// Make sure that the path is valid.
						Directory.CreateDirectory(Path.GetDirectoryName(entryFullPath));

						// Extract the file if it doesn't exist or if rewriting is enabled.
						if (rewriteFiles || !File.Exists(entryFullPath))
							entry.ExtractToFile(entryFullPath, true); // Overwrite file if it exists.
					}
				}
			}
			catch
			{
				// Any I/O or archive error is reported only as false.
				return false; // Failed to extract.
			}

			return true;
		}
	}
}
