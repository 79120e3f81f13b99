namespace com.quavanex.catjsystem
{
	public class CATSortServices
	{
		// Sorts the array in place, ascending unless reverse is set.
		public static void sort(object[] array, CATJComparator comparator, bool reverse)
		{
			System.Array.Sort(array, comparator);
			if (reverse)
				System.Array.Reverse(array);
		}
	}
}
