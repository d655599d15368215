/*
 * Reads the options, then starts a Session on the server file, data folder and first scene, and
 * feeds it one command per line from the script file or standard input. Each command is echoed
 * after "> " and followed by whatever Session.Do returns. Blank lines and lines starting with "#"
 * are skipped.
 */
using System;
using System.IO;

namespace Host
{
	/// <summary>
	/// The start: loads the first scene, then runs the commands of a script or standard input.
	/// </summary>
	static class Program
	{
		static int Main(string[] args)
		{
			string server = null, data = ".data", scene = "Splash", script = null;
			bool log = false, ok = true;
			for (int i = 0; i < args.Length && ok; i++)
			{
				// An option given as the last argument has no value, so it fails the checks below.
				// It then reaches the "--" branch and ends parsing. For example, "Host --server"
				// prints the usage.
				bool value = i + 1 < args.Length;
				if (args[i] == "--log")
					log = true;
				else if (args[i] == "--server" && value)
					server = args[++i];
				else if (args[i] == "--data" && value)
					data = args[++i];
				else if (args[i] == "--scene" && value)
					scene = args[++i];
				else if (args[i].StartsWith("--") || script != null)
					ok = false;
				else
					script = args[i];
			}
			// A second script name or an unknown "--" option also clears ok. In either case the
			// usage is printed and the exit code is 2.
			if (server == null || !ok)
			{
				Console.Error.WriteLine("usage: Host --server FILE [--data DIR] [--log] [--scene NAME] [script]");
				return 2;
			}
			TextReader input = script == null ? Console.In : File.OpenText(script);
			using (Session session = Session.Start(server, data, scene, log))
			{
				for (string line; (line = input.ReadLine()) != null;)
				{
					line = line.Trim();
					if (line.Length == 0 || line.StartsWith("#"))
						continue;
					Console.WriteLine("> " + line);
					Console.Write(session.Do(line));
				}
			}
			return 0;
		}
	}
}
