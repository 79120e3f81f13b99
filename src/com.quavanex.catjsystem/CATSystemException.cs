/*
 * Exception with an optional cause; printStackTrace writes its ToString to standard error.
 */
namespace com.quavanex.catjsystem
{
	public class CATSystemException : System.Exception
	{
		public CATSystemException(string message, System.Exception cause = null) : base(message, cause)
		{
		}

		public virtual void printStackTrace()
		{
			System.Console.Error.WriteLine(ToString());
		}
	}
}
