using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdgworkplace
{
	// The application server that the eapplications' URLs point at; Port 0 puts no port in them.
	public class CATConfigEAppServer
	{
		public string Server;
		public int Port;
		public string URLRoot;

		public CATConfigEAppServer(CATSession ses, string servletName)
		{
			Server = System.Net.Dns.GetHostName();
			Port = 0;
			URLRoot = "/" + servletName;
		}
	}
}
