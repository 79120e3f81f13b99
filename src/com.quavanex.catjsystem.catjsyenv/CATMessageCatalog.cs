/*
 * Looks up one key in a language's .nls file under the CATInstallPath roots. It takes the first
 * root's match, then the first line whose trimmed key equals the key.
 */
using java.io;

namespace com.quavanex.catjsystem.catjsyenv
{
	// Texts from resources/msgcatalog/<language>/<file>.nls, one key=value a line, in the first
	// root of CATInstallPath that holds that file.
	public class CATMessageCatalog
	{
		private CATEnvironment env;
		private string language;

		public CATMessageCatalog(CATEnvironment env, string language)
		{
			this.env = env;
			this.language = language;
		}

		public virtual string get(string file, string key)
		{
			string relPath = File.separator + "resources" + File.separator + "msgcatalog";
			if (language != null)
				relPath += File.separator + language;
			// When CATInstallPath is unset, searchFiles gives null, so get returns null.
			File[] found = CATUtilities.searchFiles(env.getValue("CATInstallPath", null), relPath, File.separator + file + ".nls");
			if (found == null)
				return null;
			foreach (string line in System.IO.File.ReadAllLines(found[0].getPath()))
			{
				int eq = line.IndexOf('=');
				// Only the first '=' splits the line, so a value may itself contain '='.
				if (eq != -1 && line.Substring(0, eq).Trim() == key)
					return line.Substring(eq + 1).Trim();
			}
			return null;
		}
	}
}
