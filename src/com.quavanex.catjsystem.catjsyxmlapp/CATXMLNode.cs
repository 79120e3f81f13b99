using System.Xml;
using java.io;

namespace com.quavanex.catjsystem.catjsyxmlapp
{
	// An element of an XML file.
	public abstract class CATXMLNode
	{
		protected XmlElement element;

		protected CATXMLNode(XmlElement element)
		{
			this.element = element;
		}

		// The file's root element; null when the file can't be read or isn't well-formed.
		public static CATXMLNode createNode(File file)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(file.getPath());
				return new CATXmlDefaultNode(doc.DocumentElement);
			}
			catch (System.Exception)
			{
				return null;
			}
		}

		public virtual CATXMLNode getFirstChild()
		{
			foreach (XmlNode child in element.ChildNodes)
				if (child is XmlElement)
					return new CATXmlDefaultNode((XmlElement)child);
			return null;
		}

		public virtual string getAttr(string name, string defaultValue)
		{
			return element.HasAttribute(name) ? element.GetAttribute(name) : defaultValue;
		}

		public virtual bool tagIs(string tag)
		{
			return string.CompareOrdinal(element.Name, tag) == 0;
		}
	}
}
