namespace com.quavanex.catjdialog.catjdgworkplace
{
	// One application shown on a page, at its place on the page's grid.
	public class CATAppInstanceProfile
	{
		public string RefAppId;
		public string WidthPercent;
		public GC GC;

		public CATAppInstanceProfile(string refAppId, GC gc)
		{
			RefAppId = refAppId;
			GC = gc;
		}
	}
}
