// Stand-in for the java.io.File that the converted code calls; no registry serves it.
namespace java.io
{
	public class File
	{
		public static readonly string separator = System.IO.Path.DirectorySeparatorChar.ToString();

		private string path;

		public File(string path)
		{
			this.path = path;
		}

		public virtual string getName()
		{
			return System.IO.Path.GetFileName(path);
		}

		public virtual string getPath()
		{
			return path;
		}

		public override string ToString()
		{
			return path;
		}
	}
}
