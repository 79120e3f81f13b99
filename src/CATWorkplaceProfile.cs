/*
 * Holds one workplace's id, name and long help, and its pages in the order they were created. Each
 * page is created by name, then filled with application instances through addAppInstance, which
 * finds the page by ordinal name comparison. getPages hands out a fresh array, or null when there
 * are no pages. Dump writes the workplace line, then each page's own lines, into the shared
 * buffer.
 */
using java.util;

namespace com.quavanex.catjdialog.catjdgworkplace
{
	// A workplace and its pages, in the order they were created.
	public class CATWorkplaceProfile
	{
		public bool ShowFlg = false;
		private string id;
		private string name;
		private string longHelp;
		private Vector pages = new Vector();

		public virtual void setId(string id)
		{
			this.id = id;
		}

		/// <summary>
		/// The index is ignored, so every call gives the same id.
		/// </summary>
		public virtual string getId(int index)
		{
			return id;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public virtual void setLongHelp(string longHelp)
		{
			this.longHelp = longHelp;
		}

		public virtual void createNewPage(string name, string nlsName)
		{
			pages.addElement(new CATPageProfile(name, nlsName));
		}

		public virtual CATPageProfile getPage(string name)
		{
			// When page names repeat, the page created first is the one found.
			for (int i=0; i<pages.size(); i++)
			{
				CATPageProfile page = (CATPageProfile)pages.elementAt(i);
				if (string.CompareOrdinal(page.Name, name)==0)
					return page;
			}
			return null;
		}

		// Nothing is added when there is no such page.
		public virtual void addAppInstance(string pageName, string appId, GC gc)
		{
			CATPageProfile page = getPage(pageName);
			if (page!=null)
				page.addAppInstance(new CATAppInstanceProfile(appId, gc));
		}

		public virtual CATPageProfile[] getPages()
		{
			if (pages.size()==0)
				return null;
			CATPageProfile[] list = new CATPageProfile[pages.size()];
			for (int i=0; i<list.Length; i++)
				list[i] = (CATPageProfile)pages.elementAt(i);
			return list;
		}

		public virtual void Dump(java.lang.StringBuffer buf)
		{
			buf.append("Workplace " + id + ": name=" + name + ", long help=" + longHelp).append("\n");
			for (int i=0; i<pages.size(); i++)
				((CATPageProfile)pages.elementAt(i)).Dump(buf);
		}
	}
}
