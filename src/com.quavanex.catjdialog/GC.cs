namespace com.quavanex.catjdialog
{
	// Where a component sits on a grid: column X, row Y, W columns wide and H rows high; the
	// last two values are kept as given.
	public class GC
	{
		public int X;
		public int Y;
		public int W;
		public int H;
		public int Extra1;
		public int Extra2;

		public GC(int x, int y, int w, int h, int extra1, int extra2)
		{
			X = x;
			Y = y;
			W = w;
			H = h;
			Extra1 = extra1;
			Extra2 = extra2;
		}
	}
}
