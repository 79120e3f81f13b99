/*
 * Carries an environment and a locale string, which may be null, for the services that are
 * initialised with it.
 */
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem
{
	public class CATSession
	{
		private CATEnvironment env;
		private string locale;

		public CATSession(CATEnvironment env, string locale)
		{
			this.env = env;
			this.locale = locale;
		}

		public virtual CATEnvironment getEnv()
		{
			return env;
		}

		public virtual string getLocale()
		{
			return locale;
		}
	}
}
