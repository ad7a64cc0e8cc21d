// Stand-in for HoboCopy, the Windows backup copier that HoboGui runs: HoboCopy copies through
// Volume Shadow Copy and can't run here. This small program does the same copy with plain file
// copies, and knows only the switches that HoboGui passes:
//   hobocopy /statefile="<target>/backup.xml" /full|/incremental /recursive /skipdenied /y "<source>" "<target>"
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace HoboCopy
{
	static class Program
	{
		static bool  recursive, skipDenied, overwrite;
		static DateTime  since = DateTime.MinValue;

		static int Main (string[] args)
		{
			string  stateFile = null;
			bool  full = false;
			List<string>  dirs = new List<string> ();

			foreach (string arg in args) {
				if (arg.StartsWith ("/statefile="))
					stateFile = arg.Substring (11);
				else if (arg == "/full")
					full = true;
				else if (arg == "/recursive")
					recursive = true;
				else if (arg == "/skipdenied")
					skipDenied = true;
				else if (arg == "/y")
					overwrite = true;
				else if (arg != "/incremental")
					dirs.Add (arg);
			}
			if (dirs.Count != 2) {
				Console.Error.WriteLine ("usage: hobocopy [/statefile=FILE] [/full|/incremental] [/recursive] [/skipdenied] [/y] SOURCE TARGET");
				return 1;
			}

			// an incremental backup copies only what changed since the backup that the state file records
			DateTime  start = DateTime.UtcNow;
			if (!full && stateFile != null && File.Exists (stateFile))
				since = (DateTime)XDocument.Load (stateFile).Root.Attribute ("time");

			Copy (dirs[0], dirs[1]);

			if (stateFile != null)
				new XDocument (new XElement ("backup", new XAttribute ("time", start))).Save (stateFile);
			return 0;
		}

		static void Copy (string source, string target)
		{
			Directory.CreateDirectory (target);
			string[]  files;
			try {
				files = Directory.GetFiles (source);
			} catch (UnauthorizedAccessException) when (skipDenied) {
				Console.WriteLine ("Skipped directory {0}", source);
				return;
			}
			foreach (string file in files)
				if (File.GetLastWriteTimeUtc (file) > since)
					try {
						File.Copy (file, Path.Combine (target, Path.GetFileName (file)), overwrite);
					} catch (UnauthorizedAccessException) when (skipDenied) {
						Console.WriteLine ("Skipped file {0}", file);
					}
			Console.WriteLine ("Copied directory {0}", source);

			if (recursive)
				foreach (string dir in Directory.GetDirectories (source))
					Copy (dir, Path.Combine (target, Path.GetFileName (dir)));
		}
	}
}
