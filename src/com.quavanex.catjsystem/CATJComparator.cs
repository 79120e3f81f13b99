namespace com.quavanex.catjsystem
{
	// Compares two objects by their text, ordinal; a java.io.File by its path.
	public class CATJComparator : System.Collections.IComparer
	{
		public virtual int Compare(object a, object b)
		{
			return string.CompareOrdinal(a.ToString(), b.ToString());
		}
	}
}
