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

	public class Integer
	{
		public static int parseInt(string s)
		{
			return int.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}
	}
}
