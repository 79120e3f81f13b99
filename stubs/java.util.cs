// Stand-in for the few java.util classes that the converted code calls; no registry serves them.
using System.Collections.Generic;

namespace java.util
{
	public interface Enumeration
	{
		bool hasMoreElements();
		object nextElement();
	}

	public class Vector
	{
		private List<object> items = new List<object>();

		public virtual void addElement(object obj)
		{
			items.Add(obj);
		}

		public virtual int size()
		{
			return items.Count;
		}

		public virtual object elementAt(int index)
		{
			return items[index];
		}

		public virtual Enumeration elements()
		{
			// Enumerates a copy taken now, unlike java.util.Vector, whose enumeration also sees
			// elements added later.
			return new VectorEnumeration(items.ToArray());
		}

		private class VectorEnumeration : Enumeration
		{
			private object[] items;
			private int next = 0;

			public VectorEnumeration(object[] items)
			{
				this.items = items;
			}

			public bool hasMoreElements()
			{
				return next < items.Length;
			}

			public object nextElement()
			{
				return items[next++];
			}
		}
	}
}
