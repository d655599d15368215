// Stand-in for the Crosstales Bad Word Filter: word lists are the files BadWordFilter/<source>.txt beside the
// assembly, one word a line. Rule: case-insensitive substring match of each listed word in the text (names
// arrive without spaces); words of the whitelists (sources not named *blacklist) are cut out of the text
// first, unless a whitelist is itself searched.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Crosstales.BWF.Model;

namespace Crosstales.BWF.Model
{
	public enum ManagerMask { BadWord }
}

namespace Crosstales.BWF
{
	public static class BWFManager
	{
		static Dictionary<string, string[]> lists;

		static Dictionary<string, string[]> Lists
		{
			get
			{
				string dir = Path.Combine(Path.GetDirectoryName(typeof(BWFManager).Assembly.Location), "BadWordFilter");
				return lists ??= Directory.GetFiles(dir, "*.txt").ToDictionary(Path.GetFileNameWithoutExtension,
					f => File.ReadAllLines(f).Select(w => w.Trim().ToLowerInvariant()).Where(w => w.Length > 0).ToArray());
			}
		}

		public static List<string> GetAll(string text, ManagerMask mask, params string[] sources)
		{
			string t = text.ToLowerInvariant();
			var white = Lists.Where(l => !l.Key.EndsWith("blacklist")).ToList();
			if (!white.Any(l => sources.Contains(l.Key)))
			{
				t = white.SelectMany(l => l.Value).Aggregate(t, (s, w) => s.Replace(w, "\n"));
			}
			return sources.Where(Lists.ContainsKey).SelectMany(s => Lists[s]).Where(t.Contains).Distinct().ToList();
		}
	}
}
