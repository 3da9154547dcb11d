/*
 * Keeps a project's hypotheses in order, capped at six, and round-trips them through a
 * "hypotheses" XML element.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Smic.Elements;

namespace Smic.ElementLists
{
	/// <summary>
	/// Description résumée de HypothesisList.
	/// </summary>
	public class HypothesisList : ElementList 
	{
		public HypothesisList()
		{
		}
        /// <summary>
        /// Shallow copy: the new list holds the same Hypothesis objects.
        /// </summary>
        public override object Clone()
        {
            HypothesisList elt = new HypothesisList();
            foreach (Hypothesis hyp in this) elt.Add(hyp);
            return elt;
        }
		public override Element Add(Element elt)
		{
            // A seventh hypothesis is refused: the user sees an information box, and the caller
            // gets null with the list unchanged.
            if (this.List.Count < 6)
            {
                this.List.Add(elt);
                return elt;
            }
            else
            {
                MessageBox.Show(XmlLabelHandler.GetMsg("Info.Hyp"), XmlLabelHandler.GetMsg("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
		}

		public Hypothesis Get(int idx)
		{
			object obj = this.GetAtIndex(idx, typeof(Hypothesis) );
			if(obj == null) return null;
			return (Hypothesis)obj;
		}

		public override XmlNode ToXML()
		{
			XmlNode node = XMLData.Instance.MarkupCreate("hypotheses");
			foreach(Hypothesis hyp in this)
				node.AppendChild(hyp.ToXML());
			return node;
		}
		public override void FromXML(XmlNodeList nodeList)
		{
			if( nodeList == null || nodeList.Count == 0 )
				return;
			// Only the first node's children are read, and each goes through Add. A file with more
			// than six hypotheses therefore loads the first six and shows the message once for
			// each extra one.
			nodeList = nodeList[0].ChildNodes;
			Hypothesis hyp;
			foreach(XmlNode node in nodeList)
			{
				hyp = new Hypothesis();
				hyp.FromXML(node);
				Add(hyp);
			}
		}
	}
}
