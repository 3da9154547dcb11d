/*
 * Holds a hypothesis in the Element base fields and converts it to and from an XML node whose
 * children are shortlabel, longlabel and comment.
 */
using System.Xml;


namespace Smic.Elements
{
	public class Hypothesis : Element
	{
		public Hypothesis()
			:base()
		{
		}

		public Hypothesis(string firstName, string lastName, string description)
			:base(firstName, lastName, description)
		{
		}

		/// <summary>
		/// The order of the children does not matter, because FromXML matches them by name.
		/// </summary>
		public override XmlNode ToXML()
		{
			XmlNode hypothesisNode = XMLData.Instance.MarkupCreate("hypothesis");
			XMLData.Instance.XmlNodeAppend(hypothesisNode, "longlabel", _longLabel);
			XMLData.Instance.XmlNodeAppend(hypothesisNode, "shortlabel", _shortLabel);
			XMLData.Instance.XmlNodeAppend(hypothesisNode, "comment", _description);
			return hypothesisNode;
		}

		/// <summary>
		/// Children with other names are skipped, and fields with no matching child keep their
		/// current values.
		/// </summary>
		public override void FromXML(XmlNode rootNode)
		{
			if(rootNode == null) return;
			foreach(XmlNode nd in rootNode.ChildNodes)
				if(nd.Name == "shortlabel")
					_shortLabel = nd.InnerText;
				else if (nd.Name == "longlabel")
					_longLabel = nd.InnerText;
				else if(nd.Name == "comment")
					_description = nd.InnerText;
		}


        public override object Clone()
        {
            return new Hypothesis(_shortLabel, _longLabel, _description); 
        }

        public override string[] ToArray()
        {
            string[] arr = {
                _longLabel,
                _shortLabel,
                _description};
            return arr;
        }
    }
}
