namespace com.quavanex.catjsystem
{
	public class CATTrace
	{
		private string name;

		public CATTrace(string name)
		{
			this.name = name;
		}

		// On while the environment variable of that name is set and not empty.
		public virtual bool isActivated()
		{
			return !string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable(name));
		}
	}
}
