namespace com.quavanex.catjdialog.catjdgworkplace
{
	// An eapplication, as read from its .XMLeApp file and its NLS names.
	public class CATAppProfile
	{
		public string Id;
		public string Title;
		public string ShortHelp;
		public string LongHelp;
		public string Document;
		public string Server;
		public string Port;
		public string URLRoot;
		public string Command;
		public string Module;
		public string IconN;
		public string Native;
		public string IframeWidth;
		public string IframeHeight;
	}
}
