using java.util;

namespace com.quavanex.catjdialog.catjdgworkplace
{
	// A page of a workplace and its application instances, in the order they were added.
	public class CATPageProfile
	{
		public string Name;
		public string NLSName;
		private string type;
		private string editor;
		private Vector instances = new Vector();

		public CATPageProfile(string name, string nlsName)
		{
			Name = name;
			NLSName = nlsName;
		}

		public virtual void setType(string type)
		{
			this.type = type;
		}

		public virtual void setEditor(string editor)
		{
			this.editor = editor;
		}

		public virtual void addAppInstance(CATAppInstanceProfile inst)
		{
			instances.addElement(inst);
		}

		// The instances' application ids, repeats kept; null when the page has none.
		public virtual string[] getAppList()
		{
			if (instances.size()==0)
				return null;
			string[] ids = new string[instances.size()];
			for (int i=0; i<ids.Length; i++)
				ids[i] = ((CATAppInstanceProfile)instances.elementAt(i)).RefAppId;
			return ids;
		}

		// A new array on each call, null when the page has none: stack_mode 0 gives the instances
		// as placed, any other value new ones stacked in one column, one a row.
		public virtual CATAppInstanceProfile[] getAppInstanceList(int stack_mode, CATIDialogSizer sizer)
		{
			if (instances.size()==0)
				return null;
			CATAppInstanceProfile[] list = new CATAppInstanceProfile[instances.size()];
			for (int i=0; i<list.Length; i++)
			{
				list[i] = (CATAppInstanceProfile)instances.elementAt(i);
				if (stack_mode!=0)
					list[i] = new CATAppInstanceProfile(list[i].RefAppId, new GC(0, i, 1, 1, 0, 0));
			}
			return list;
		}

		public virtual void Dump(java.lang.StringBuffer buf)
		{
			buf.append("  Page " + Name + ": NLS name=" + NLSName + ", type=" + type + ", editor=" + editor).append("\n");
			for (int i=0; i<instances.size(); i++)
			{
				CATAppInstanceProfile inst = (CATAppInstanceProfile)instances.elementAt(i);
				GC gc = inst.GC;
				buf.append("    App " + inst.RefAppId + " at " + gc.X + "," + gc.Y + " size " + gc.W + "x" + gc.H).append("\n");
			}
		}
	}
}
