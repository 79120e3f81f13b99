/*
 * Wraps one XML element and is the concrete node that createNode and getFirstChild return.
 * getChildren copies only the child elements into a fresh Vector, so text and comments are
 * skipped.
 */
using System.Xml;
using java.util;

namespace com.quavanex.catjsystem.catjsyxmlapp
{
	public class CATXmlDefaultNode : CATXMLNode
	{
		public CATXmlDefaultNode(XmlElement element) : base(element)
		{
		}

		// The child elements, in document order.
		public virtual Enumeration getChildren()
		{
			Vector children = new Vector();
			foreach (XmlNode child in element.ChildNodes)
				if (child is XmlElement)
					children.addElement(new CATXmlDefaultNode((XmlElement)child));
			return children.elements();
		}

		public virtual string getTag()
		{
			return element.Name;
		}

		public virtual string getContent()
		{
			return element.InnerText;
		}
	}
}
