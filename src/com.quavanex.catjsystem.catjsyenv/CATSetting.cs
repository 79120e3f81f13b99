/*
 * Keeps key=value settings for each repository in memory. Each repository's file is loaded from
 * CATSettingsPath on first use and cached, so later reads and writes go to the cached dictionary
 * until saveRepo rewrites the whole file. getInt parses through getString. An absent key gives the
 * default, and text that isn't a number throws CATSystemException.
 */
using System.Collections.Generic;

namespace com.quavanex.catjsystem.catjsyenv
{
	// Named settings repositories: each a text file named after the repository, one key=value a
	// line, in the folder that the environment variable CATSettingsPath names.
	public class CATSetting
	{
		private CATEnvironment env;
		private Dictionary<string, Dictionary<string, string>> repos = new Dictionary<string, Dictionary<string, string>>();

		public CATSetting(CATEnvironment env, bool userLevel)
		{
			this.env = env;
		}

		public virtual string getString(string repo, string key, string defaultValue)
		{
			string value;
			return getRepo(repo).TryGetValue(key, out value) ? value : defaultValue;
		}

		public virtual int getInt(string repo, string key, int defaultValue)
		{
			string value = getString(repo, key, null);
			int result;
			if (value == null)
				return defaultValue;
			if (!int.TryParse(value, out result))
				throw new CATSystemException("Not a number: " + repo + "." + key + "=" + value);
			return result;
		}

		public virtual void setString(string repo, string key, string value, int mode)
		{
			// This changes only the cache; nothing reaches the disk until saveRepo.
			getRepo(repo)[key] = value;
		}

		public virtual void setInt(string repo, string key, int value, int mode)
		{
			setString(repo, key, value.ToString(), mode);
		}

		public virtual void saveRepo(string repo)
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in getRepo(repo))
				lines.Add(pair.Key + "=" + pair.Value);
			try
			{
				System.IO.File.WriteAllLines(getFile(repo), lines);
			}
			catch (System.Exception e)
			{
				throw new CATSystemException("Cannot save the settings repository " + repo, e);
			}
		}

		private string getFile(string repo)
		{
			string folder = env.getValue("CATSettingsPath", null);
			// Any read or write of a repository throws when CATSettingsPath is unset, because
			// getRepo calls getFile even for a repository whose file does not exist.
			if (folder == null)
				throw new CATSystemException("CATSettingsPath is not set");
			return System.IO.Path.Combine(folder, repo);
		}

		private Dictionary<string, string> getRepo(string repo)
		{
			Dictionary<string, string> values;
			if (repos.TryGetValue(repo, out values))
				return values;
			values = new Dictionary<string, string>();
			string file = getFile(repo);
			if (System.IO.File.Exists(file))
				foreach (string line in System.IO.File.ReadAllLines(file))
				{
					int eq = line.IndexOf('=');
					// Keys and values are not trimmed, lines without '=' are skipped, and a later
					// line with the same key overwrites an earlier one.
					if (eq != -1)
						values[line.Substring(0, eq)] = line.Substring(eq + 1);
				}
			repos[repo] = values;
			return values;
		}
	}
}
