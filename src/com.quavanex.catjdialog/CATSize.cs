/*
 * A plain width and height pair, both public mutable ints.
 */
namespace com.quavanex.catjdialog
{
	public class CATSize
	{
		public int width;
		public int height;

		public CATSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
