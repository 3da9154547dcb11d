using System.Xml;

namespace Smic
{
	/// <summary>
	/// The XML document of the project being saved or loaded, shared by every element.
	/// </summary>
	public class XMLData
	{
		private static XMLData _instance = new XMLData();
		private XmlDocument _xmlDocument = new XmlDocument();

		private XMLData()
		{
		}

		public static XMLData Instance
		{
			get { return _instance; }
		}

		public XmlDocument XMLDocument
		{
			get { return _xmlDocument; }
			set { _xmlDocument = value; }
		}

		public XmlNode MarkupCreate(string name)
		{
			return _xmlDocument.CreateElement(name);
		}

		/// <summary>
		/// Appends &lt;name&gt;value&lt;/name&gt; to parent.
		/// </summary>
		public XmlNode XmlNodeAppend(XmlNode parent, string name, string value)
		{
			XmlNode node = MarkupCreate(name);
			node.InnerText = value;
			return parent.AppendChild(node);
		}
	}
}
