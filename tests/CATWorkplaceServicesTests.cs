/*
 * Runs the workplace services against files that each test writes under a fresh temporary root.
 * That root is set as both CATInstallPath and CATSettingsPath and holds two eapplications with
 * iframe sizes, English NLS texts and two workplace layouts. Tests load the services with the
 * English locale, then check the profiles, the messages gathered in getResults and the dump. The
 * environment variables are process-wide, so the assembly attribute stops tests from running in
 * parallel.
 */
using System;
using System.IO;
using Xunit;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdgworkplace;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace com.quavanex.catjdialog.catjdgworkplace.tests
{
	// Each test loads a runtime view that it writes into a temporary folder, which is also the
	// settings folder.
	public class CATWorkplaceServicesTests : IDisposable
	{
		/// <summary>
		/// A new folder for each test, since xUnit builds one class instance per test.
		/// </summary>
		private string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public CATWorkplaceServicesTests()
		{
			Environment.SetEnvironmentVariable("CATInstallPath", root);
			Environment.SetEnvironmentVariable("CATSettingsPath", root);
			// Turns the trace on, so Dump writes into the results.
			Environment.SetEnvironmentVariable("CATWorkplaceServices", "1");
			write("eapplications/a.XMLeApp", eApp(200, 300));
			write("eapplications/b.XMLeApp", eApp(600, 100));
			write("msgcatalog/English/a.nls", "Title=A title\nShortHelp=A short\nLongHelp=A long\n");
			write("msgcatalog/English/w1.nls", "Title=Work one\nLongHelp=Help\nPage.P1=Page one\n");
			write("msgcatalog/English/w2.nls", "Title=Work two\n");
			// Page P1 holds a, then b at column 1 two columns wide, then a again, which the dump
			// expects at 0,1; page P2 has no NLS name.
			write("workplaces/w1.XMLWkpLayout", "<W><Pagegroup><Pageinst Name='P1'/><Pageinst Name='P2'/></Pagegroup>"
				+ "<Page Name='P1' Type='T' Editor='E'><App Name='a'/><App Name='b' X='1' W='2'/><App Name='a'/></Page>"
				+ "<Page Name='P2' Type='T2'/></W>");
			// Here b and a each sit alone on a row, both at column 2.
			write("workplaces/w2.XMLWkpLayout", "<W><Pagegroup><Pageinst Name='P3'/></Pagegroup>"
				+ "<Page Name='P3'><App Name='b' X='2'/><App Name='a' X='2' Y='1'/></Page></W>");
		}

		public void Dispose()
		{
			Directory.Delete(root, true);
		}

		private void write(string path, string text)
		{
			string file = Path.Combine(root, "resources", path);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, text);
		}

		private static string eApp(int width, int height)
		{
			return "<e><Command><command>c</command><iframe_width>" + width + "</iframe_width><iframe_height>" + height + "</iframe_height></Command></e>";
		}

		private static CATWorkplaceServices load(int iadmin)
		{
			CATWorkplaceServices services = new CATWorkplaceServices();
			services.initConfig(new CATSession(new CATEnvironment(), "English"), "wp", iadmin);
			return services;
		}

		private static string results(CATWorkplaceServices services)
		{
			return services.getResults() == null ? null : services.getResults().ToString();
		}

		private static CATAppInstanceProfile[] instances(CATWorkplaceServices services, string wpId, string page)
		{
			return services.getAppInstances(services.getWorkplaceProfile(wpId).getPage(page), 0);
		}

		[Fact]
		public void initConfigLoadsEApplications()
		{
			// The space and '&' become '_' in the id my_app_x, and with no NLS file its title gets
			// the _no_NLS suffix.
			write("eapplications/my app&x.XMLeApp", eApp(1, 1));
			write("eapplications/bad.XMLeApp", "<e><Command>");
			write("eapplications/empty.XMLeApp", "<e><Command/></e>");
			CATWorkplaceServices services = load(0);
			// Of these five files only a, b and my_app_x load; the malformed file and the one with
			// an empty Command are dropped.
			Assert.Equal(3, services.geteApps().Length);
			Assert.Null(services.getAppFromId("bad"));
			Assert.Null(services.getAppFromId("empty"));
			CATAppProfile a = services.getAppFromId("a");
			Assert.Equal(new[] { "A title", "A short", "A long", "200", "300" }, new[] { a.Title, a.ShortHelp, a.LongHelp, a.IframeWidth, a.IframeHeight });
			Assert.Equal(new[] { System.Net.Dns.GetHostName(), "", "/wp" }, new[] { a.Server, a.Port, a.URLRoot });
			Assert.Equal("my_app_x_no_NLS", services.getAppFromId("my_app_x").Title);
			Assert.Contains("WARNING: No NLS name for eapplication:my_app_x", results(services));
			// These 298 more make 301 valid files, one past the limit of 300.
			for (int i=0; i<298; i++)
				write("eapplications/n" + i + ".XMLeApp", eApp(1, 1));
			services = load(0);
			Assert.Equal(300, services.geteApps().Length);
			Assert.Contains("ERROR: Too many eapplications (max=300)", results(services));
		}

		[Fact]
		public void initConfigBuildsWorkplaces()
		{
			write("workplaces/w3.XMLWkpLayout", "<W><Pagegroup/></W>");
			write("msgcatalog/English/w3.nls", "Workplace=Old\n");
			write("workplaces/w4.XMLWkpLayout", "<W><Page Name='P'/></W>");
			CATWorkplaceServices services = load(0);
			services.Dump();
			string dump = results(services);
			// w3 loads even though it has no pages; w4, which has no Pagegroup, gives the bad
			// format error.
			Assert.Equal(3, services.getWorkplaceProfile().Length);
			Assert.Contains("ERROR: bad file format", dump);
			Assert.Contains("Workplace w3: name=Old,", dump);
			Assert.Contains("WARNING: Deprecated argument in NLS file: use 'Title' attribute instead of 'Workplace' for workplace: w3", dump);
			Assert.Contains("WARNING: No NLS name for page:P2, this name will be replace by: P2_no_NLS", dump);
			// P2's missing editor prints as empty, since a null string joins a string as nothing.
			Assert.Contains("Workplace w1: name=Work one, long help=Help\n  Page P1: NLS name=Page one, type=T, editor=E\n"
				+ "    App a at 0,0 size 1x1\n    App b at 1,0 size 2x1\n    App a at 0,1 size 1x1\n"
				+ "  Page P2: NLS name=P2_no_NLS, type=T2, editor=\n", dump);
		}

		[Fact]
		public void getWorkplaceProfileFindsById()
		{
			CATWorkplaceServices services = load(0);
			// Workplace ids come from the layout file names, and an unknown id gives null.
			Assert.Equal("w2", services.getWorkplaceProfile("w2").getId(0));
			Assert.Null(services.getWorkplaceProfile("w9"));
		}

		[Fact]
		public void applicationsAreFoundByIdAndIndex()
		{
			CATWorkplaceServices services = load(0);
			CATAppProfile[] apps = services.geteApps();
			Assert.Equal(2, apps.Length);
			// Index and id lookups give the same objects as geteApps. Indexes outside 0..1 give
			// null, and an unknown id gives null along with an error.
			Assert.Same(apps[1], services.getApplicationProfile(1));
			Assert.Same(apps[1], services.getAppFromId(apps[1].Id));
			Assert.Null(services.getApplicationProfile(-1));
			Assert.Null(services.getApplicationProfile(2));
			Assert.Null(services.getAppFromId("zz"));
			Assert.Contains("ERROR: Application \"zz\" not found in the app repository!!!", results(services));
		}

		[Fact]
		public void getAppInstancesDropsUnknownReferences()
		{
			// Page Q holds only the unknown zz; page P also holds the known b and a.
			write("workplaces/w3.XMLWkpLayout", "<W><Pagegroup><Pageinst Name='P'/><Pageinst Name='Q'/></Pagegroup>"
				+ "<Page Name='P'><App Name='zz'/><App Name='b'/><App Name='a'/></Page><Page Name='Q'><App Name='zz'/></Page></W>");
			write("msgcatalog/English/w3.nls", "Title=Three\n");
			CATWorkplaceServices services = load(0);
			CATAppInstanceProfile[] list = instances(services, "w3", "P");
			// zz is dropped with a warning, and the remaining instances keep their order.
			Assert.Equal(new[] { "b", "a" }, Array.ConvertAll(list, i => i.RefAppId));
			Assert.Contains("WARNING: Application \"zz\" has no reference in the ap dictionary", results(services));
			// A page left with no known instance gives null, not an empty array.
			Assert.Null(instances(services, "w3", "Q"));
			// Stack mode 1 moves P3's two instances from column 2 to column 0, in rows 0 and 1.
			list = services.getAppInstances(services.getWorkplaceProfile("w2").getPage("P3"), 1);
			Assert.Equal(new[] { "0,0", "0,1" }, Array.ConvertAll(list, i => i.GC.X + "," + i.GC.Y));
		}

		[Fact]
		public void getAppListTakesEachApplicationOnce()
		{
			CATWorkplaceServices services = load(0);
			CATWorkplaceProfile[] wps = services.getWorkplaceProfile();
			// Mode 0 gives each referenced application once, b then a. Mode 1 gives only those of
			// workplaces with ShowFlg set, so it is null until w1 is shown.
			Assert.Equal(new[] { "b", "a" }, Array.ConvertAll(services.getAppList(wps, 0), a => a.Id));
			Assert.Null(services.getAppList(wps, 1));
			services.getWorkplaceProfile("w1").ShowFlg = true;
			Assert.Equal(new[] { "a", "b" }, Array.ConvertAll(services.getAppList(wps, 1), a => a.Id));
		}

		[Fact]
		public void getSizeReadsTheIframeSize()
		{
			write("eapplications/c.XMLeApp", "<e><Command><command>c</command></Command></e>");
			CATWorkplaceServices services = load(0);
			// The second instance on P1 is b, whose iframe is 600 by 100.
			CATSize size = services.getSize(instances(services, "w1", "P1")[1]);
			Assert.Equal(new[] { 600, 100 }, new[] { size.width, size.height });
			// Both an unknown application and c, which has no iframe size, give 0x0.
			size = services.getSize(new CATAppInstanceProfile("zz", null));
			Assert.Equal(new[] { 0, 0 }, new[] { size.width, size.height });
			Assert.Contains("ERROR: CATWorkplaceServices.getSize(zz) --> application profile not found!", results(services));
			size = services.getSize(new CATAppInstanceProfile("c", null));
			Assert.Equal(new[] { 0, 0 }, new[] { size.width, size.height });
		}

		[Fact]
		public void adaptPortletWidthSharesEachRow()
		{
			write("eapplications/c.XMLeApp", "<e><Command><command>c</command></Command></e>");
			CATWorkplaceServices services = load(0);
			// Builds a fresh grid from the instances' own GCs and returns the WidthPercent set on
			// those same objects.
			Func<CATAppInstanceProfile[], string[]> widths = list =>
			{
				CATGrid grid = new CATGrid();
				foreach (CATAppInstanceProfile inst in list)
					grid.add(inst, inst.GC);
				services.adaptPortletWidth(grid);
				return Array.ConvertAll(list, i => i.WidthPercent);
			};
			// Row 0 of P1 holds a (200 wide) and b (600 wide): 200/800 is 25% and 600/800 is 75%;
			// a alone on row 1 gets 100%.
			Assert.Equal(new[] { "25", "75", "100" }, widths(instances(services, "w1", "P1")));
			Assert.Equal(new[] { "100", "100" }, widths(instances(services, "w2", "P3")));
			// An empty cell of one column, an unknown application and one with no iframe width are passed over.
			Assert.Equal(new[] { "100", "100" }, widths(new[] { new CATAppInstanceProfile("a", new GC(0, 0, 1, 1, 0, 0)), new CATAppInstanceProfile("a", new GC(0, 2, 1, 1, 0, 0)) }));
			// a's 200 is the only known width on row 0, so a gets 100% and the other two keep
			// null.
			Assert.Equal(new[] { "100", null, null }, widths(new[] { new CATAppInstanceProfile("a", new GC(0, 0, 1, 1, 0, 0)),
				new CATAppInstanceProfile("zz", new GC(1, 0, 1, 1, 0, 0)), new CATAppInstanceProfile("c", new GC(2, 0, 1, 1, 0, 0)) }));
		}

		[Fact]
		public void updateAppConfigIsSavedAndApplied()
		{
			CATWorkplaceServices services = load(0);
			CATConfigEAppServer config = new CATConfigEAppServer(null, "wp");
			// These overwrite the host, port 0 and /wp that the constructor set.
			config.Server = "host";
			config.Port = 8080;
			config.URLRoot = "/root";
			// A null configuration gives 1. A real one gives 0, applies at once, and is read back
			// on the next load(0) along with the temporary repository path out.
			Assert.Equal(1, services.updateAppConfig(null, null));
			Assert.Equal(0, services.updateAppConfig(config, "out"));
			CATAppProfile a = services.getAppFromId("a");
			Assert.Equal(new[] { "host", "8080", "/root" }, new[] { a.Server, a.Port, a.URLRoot });
			services = load(0);
			a = services.getAppFromId("a");
			Assert.Equal(new[] { "host", "8080", "/root", "out" }, new[] { a.Server, a.Port, a.URLRoot, services.getTempRepPath() });
			// With iadmin 1 the saved values are not applied, so the port is empty again and the
			// URL root is /wp.
			services = load(1);
			Assert.Equal(new[] { "", "/wp" }, new[] { services.getAppFromId("a").Port, services.geteAppServerProfile().URLRoot });
		}

		[Fact]
		public void DumpWritesOnlyWhenTraced()
		{
			CATWorkplaceServices services = load(0);
			services.flushOutput();
			// After flushOutput the results read as null.
			Assert.Null(services.getResults());
			// Without the trace variable Dump writes nothing; with it, Dump writes the application
			// count and each id before the end line.
			Environment.SetEnvironmentVariable("CATWorkplaceServices", null);
			services.Dump();
			Assert.Null(services.getResults());
			Environment.SetEnvironmentVariable("CATWorkplaceServices", "1");
			services.Dump();
			Assert.Contains("Number of apps: 2\n", results(services));
			Assert.EndsWith("Id App# b\nId App# a\n============== End of dump ==================\n", results(services));
		}

		[Fact]
		public void getFileWantsExactlyOneMatch()
		{
			CATWorkplaceServices services = load(0);
			// A second root holding a copy of a.XMLeApp makes the same file match twice.
			string other = root + "/other";
			Assert.Equal("a.XMLeApp", services.getFile(root, "/resources/eapplications", "a.XMLeApp").getName());
			// No match gives null and a warning; two matches across roots joined by the path
			// separator give null and a different warning.
			Assert.Null(services.getFile(root, "/resources/eapplications", "c.XMLeApp"));
			Assert.Contains("WARNING: No file in: ", results(services));
			Directory.CreateDirectory(other + "/resources/eapplications");
			File.Copy(root + "/resources/eapplications/a.XMLeApp", other + "/resources/eapplications/a.XMLeApp");
			Assert.Null(services.getFile(root + Path.PathSeparator + other, "/resources/eapplications", "a.XMLeApp"));
			Assert.Contains("WARNING: More than one file occurrence in: ", results(services));
		}
	}
}
