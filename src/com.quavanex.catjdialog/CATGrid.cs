using java.util;

namespace com.quavanex.catjdialog
{
	// A grid of components, each placed by its GC.
	public class CATGrid
	{
		private Vector components = new Vector();
		private Vector places = new Vector();

		public virtual void add(object component, GC gc)
		{
			components.addElement(component);
			places.addElement(gc);
		}

		public virtual object getComponent(int column, int row)
		{
			for (int i=0; i<places.size(); i++)
			{
				GC gc = (GC)places.elementAt(i);
				if (gc.X==column && gc.Y==row)
					return components.elementAt(i);
			}
			return null;
		}

		public virtual int getFirstColumn() { return bound(false, -1); }
		public virtual int getLastColumn() { return bound(false, 1); }
		public virtual int getFirstRow() { return bound(true, -1); }
		public virtual int getLastRow() { return bound(true, 1); }

		// The largest column or row (sign 1) or the smallest (sign -1) that holds a component.
		private int bound(bool row, int sign)
		{
			int best = 0;
			for (int i=0; i<places.size(); i++)
			{
				GC gc = (GC)places.elementAt(i);
				int value = (row ? gc.Y : gc.X) * sign;
				if (i==0 || value > best)
					best = value;
			}
			return best * sign;
		}
	}
}
