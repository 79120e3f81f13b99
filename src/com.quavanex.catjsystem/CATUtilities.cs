using System.Collections.Generic;
using java.io;

namespace com.quavanex.catjsystem
{
	public class CATUtilities
	{
		// The files directly in root+relPath whose paths end with suffix, for each root of the
		// concatenation in turn and in name order within it; null when none matches.
		public static File[] searchFiles(string concat, string relPath, string suffix)
		{
			if (concat == null)
				return null;
			List<File> found = new List<File>();
			foreach (string root in concat.Split(System.IO.Path.PathSeparator))
			{
				string dir = root + relPath;
				if (!System.IO.Directory.Exists(dir))
					continue;
				string[] names = System.IO.Directory.GetFiles(dir);
				System.Array.Sort(names, string.CompareOrdinal);
				foreach (string name in names)
					if (name.EndsWith(suffix, System.StringComparison.Ordinal))
						found.Add(new File(name));
			}
			return found.Count == 0 ? null : found.ToArray();
		}
	}
}
