// The portal's part: loads the runtime view that CATInstallPath names, then prints each page's
// application instances with their titles, sizes and widths, and the dump.
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdgworkplace;

// The first command-line argument, if any, becomes the session's locale; with no argument the
// locale is null.
CATSession session = new CATSession(new CATEnvironment(), args.Length > 0 ? args[0] : null);
CATWorkplaceServices services = new CATWorkplaceServices();
services.initConfig(session, "workplace", 0);
// getPages gives null for a workplace with no pages, and the empty-array fallbacks make both loops
// run zero times instead of throwing.
foreach (CATWorkplaceProfile wp in services.getWorkplaceProfile() ?? new CATWorkplaceProfile[0])
	foreach (CATPageProfile page in wp.getPages() ?? new CATPageProfile[0])
	{
		Console.WriteLine("Workplace " + wp.getId(0) + ", page " + page.NLSName + ":");
		CATAppInstanceProfile[] instances = services.getAppInstances(page, 0);
		if (instances == null)
			continue;
		CATGrid grid = new CATGrid();
		foreach (CATAppInstanceProfile inst in instances)
			grid.add(inst, inst.GC);
		// The grid must hold every instance at its place first; adaptPortletWidth then sets the
		// WidthPercent of those same instance objects, which the loop below prints.
		services.adaptPortletWidth(grid);
		foreach (CATAppInstanceProfile inst in instances)
		{
			CATSize size = services.getSize(inst);
			Console.WriteLine("  " + inst.RefAppId + " \"" + services.getAppFromId(inst.RefAppId).Title + "\" "
				+ size.width + "x" + size.height + ", width " + inst.WidthPercent + "%");
		}
	}
services.Dump();
Console.Write(services.getResults());
