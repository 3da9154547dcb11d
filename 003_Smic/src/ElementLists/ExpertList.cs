/*
 * Keeps a project's experts in an ordered list and, when experts are removed, keeps the project's
 * group table and all-experts group in step and recomputes their results. It also writes experts
 * to Word grouped by that table, and round-trips them through an "experts" XML element.
 */
using System.Collections;
using System.Xml;
using Smic.Elements;
using Smic.Matrix;
using WordDocumentEditor;

namespace Smic.ElementLists
{
	/// <summary>
	/// Description résumée de ExpertList.
	/// </summary>
	public class ExpertList : ElementList
	{
		protected Project _project;
		public ExpertList(Project project)
		{
            _project = project;
		}

        /// <summary>
        /// Shallow copy: the new list shares this project and holds the same Expert objects.
        /// </summary>
        public override object Clone()
        {
            ExpertList elt = new ExpertList(_project);
            foreach (Expert exp in this) elt.Add(exp);
            return elt;
        }
        public void RemoveExpertsByIndex(IList indexList)
        {
            // Indices are first ordered with ElementList.DescendingComparison. If larger indices
            // come first, each RemoveAt leaves the still-pending smaller indices pointing at the
            // same experts.
            if (indexList.Count > 1) Sort.BubbleSort(indexList, new Sort.ComparisonDelegate(ElementList.DescendingComparison));
            Expert expert;
            foreach (int index in indexList) 
            {   
                // The expert is read from the project's ExpertList before RemoveAt, so its
                // GroupName is still at hand for the group updates that follow.
                expert = (Expert)_project.ExpertList[index];
                
                List.RemoveAt(index);
                ((GroupExperts)_project.GroupExpertsHashTable[expert.GroupName]).Remove(expert);
                _project.AllExpertsGroup.Remove(expert);
                
                // A group left empty is dropped from the table. Otherwise its results are
                // recomputed only if it still has at least one full expert.
                if (((GroupExperts)_project.GroupExpertsHashTable[expert.GroupName]).Count == 0) 
                {
                    _project.GroupExpertsHashTable.Remove(expert.GroupName);
                }
                else 
                {
                    if(((GroupExperts)_project.GroupExpertsHashTable[expert.GroupName]).IsValidForResults())
                        ((GroupExperts)_project.GroupExpertsHashTable[expert.GroupName]).ComputeResultData();
                }                 
            }
            if (_project.AllExpertsGroup.IsValidForResults()) _project.AllExpertsGroup.ComputeResultData();
        }
		public override Element Add(Element elt)
		{
			this.List.Add(elt);
			return elt;
		}

		public Expert Get(int idx)
		{
			object obj = this.GetAtIndex(idx, typeof(Expert));
			if(obj == null) return null;
			return (Expert)obj;
		}
		
		public override void  ToWordSimple(DocumentEditor wordEditor, string style)
		{			
			// Walks the project's group table rather than this list, so output follows the table's
			// enumeration order and empty groups are skipped.
			IDictionaryEnumerator iterator = _project.GroupExpertsHashTable.GetEnumerator();
			while (iterator.MoveNext())
            {
                GroupExperts expertsGroup = (GroupExperts)_project.GroupExpertsHashTable[iterator.Key];
			if (expertsGroup.Count > 0)
			{
                if (style != null) wordEditor.SetTextStyle(style);
				wordEditor.NewLine();
                wordEditor.WriteLn(expertsGroup.GroupName);
				wordEditor.SetBulleting(true);
				foreach(Expert expert in expertsGroup )
					expert.ToWordSimple(wordEditor);
				wordEditor.SetBulleting(false);
			} 
			}
		}

		public override XmlNode ToXML()
		{
			XmlNode node = XMLData.Instance.MarkupCreate("experts");
			foreach(Expert expert in this)
				node.AppendChild(expert.ToXML());
			return node;
		}
		public override void FromXML(XmlNodeList nodeList)
		{
			if( nodeList == null || nodeList.Count == 0 )
				return;
			// Only the first node's children are read, and each one becomes an Expert through
			// Expert.FromXML.
			nodeList = nodeList[0].ChildNodes;
			Expert expert;
			foreach(XmlNode node in nodeList)
			{
				expert = new Expert();
				expert.FromXML(node);
				Add(expert);
			}
		}

        /// <summary>
        /// Returns true on an empty list, while IsValidForResults returns false there: one needs
        /// every expert to be full, the other needs at least one.
        /// </summary>
        public bool IsFullExpertList()
        {
            foreach(Expert exp in List)
                if (!exp.IsFullExpert()) return false;
            return true;
        }
        public bool IsValidForResults()
        {
            foreach(Expert exp in List)
                if (exp.IsFullExpert()) return true;
            return false;
        }
     
    }
}
