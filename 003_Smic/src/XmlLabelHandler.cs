using System.Collections;
using System.Xml;

namespace Smic
{
	/// <summary>
	/// Texts shown to the user, read from Smic_msg.xml: one element per key, named by the key,
	/// holding the text.
	/// </summary>
	public class XmlLabelHandler
	{
		private static Hashtable _messages = new Hashtable();

		public static void InitHashByNodes(XmlNodeList nodeList)
		{
			_messages.Clear();
			foreach (XmlNode node in nodeList)
			{
				// Comments and white space between the elements are skipped.
				if (node.NodeType == XmlNodeType.Element)
					_messages[node.Name] = node.InnerText;
			}
		}

		/// <summary>
		/// Never null: an unknown key is returned as it is.
		/// </summary>
		public static string GetMsg(string key)
		{
			string msg = (string)_messages[key];
			return msg == null ? key : msg;
		}
	}
}
