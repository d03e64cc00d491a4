// Stand-in for CabLib's Extract (not served by the package registry here): it hands the
// extraction of a CAB file to the cabextract program, which must be on the PATH.
using System.Diagnostics;
using System.IO;

namespace CabLib
{
	public class Extract
	{
		/// <summary>
		/// Extracts every file of cabFile under folder; throws when the extraction fails.
		/// </summary>
		public void ExtractFile(string cabFile, string folder)
		{
			var start = new ProcessStartInfo("cabextract")
			{
				// The callers build their paths with backslashes.
				Arguments = "-q -d \"" + ToLocalPath(folder) + "\" \"" + ToLocalPath(cabFile) + "\"",
				UseShellExecute = false,
				RedirectStandardError = true,
			};
			using (var process = Process.Start(start))
			{
				string error = process.StandardError.ReadToEnd();
				process.WaitForExit();
				if (process.ExitCode != 0)
					throw new IOException("Extraction of " + cabFile + " failed: " + error);
			}
		}

		static string ToLocalPath(string path)
		{
			return path.Replace('\\', Path.DirectorySeparatorChar);
		}
	}
}
