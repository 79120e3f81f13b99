// Stand-in for the few java.lang classes that the converted code calls; no registry serves them.
using System.Globalization;
using System.Text;

namespace java.lang
{
	public class StringBuffer
	{
		private StringBuilder buffer = new StringBuilder();

		public virtual StringBuffer append(string str)
		{
			buffer.Append(str);
			return this;
		}

		public virtual void ensureCapacity(int capacity)
		{
			buffer.EnsureCapacity(capacity);
		}

		public override string ToString()
		{
			return buffer.ToString();
		}
	}

	public class NumberFormatException : System.FormatException
	{
		public NumberFormatException(string message) : base(message)
		{
		}
	}

	public class Integer
	{
		// Throws NumberFormatException when s is null or not a number.
		public static int parseInt(string s)
		{
			int value;
			if (!int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
				throw new NumberFormatException("Not a number: " + s);
			return value;
		}
	}
}
