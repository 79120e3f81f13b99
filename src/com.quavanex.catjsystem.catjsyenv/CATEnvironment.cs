/*
 * Reads process environment variables, giving the default when a variable is not set.
 */
namespace com.quavanex.catjsystem.catjsyenv
{
	// The process environment.
	public class CATEnvironment
	{
		public virtual string getValue(string name, string defaultValue)
		{
			string value = System.Environment.GetEnvironmentVariable(name);
			return value == null ? defaultValue : value;
		}
	}
}
