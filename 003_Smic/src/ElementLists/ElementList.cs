using System;
using System.Collections;
using System.Xml;
using Smic.Elements;
using WordDocumentEditor;

namespace Smic.ElementLists
{
	/// <summary>
	/// Base of the project's lists of elements (hypotheses, experts, participants), with their XML
	/// and Word exports.
	/// </summary>
	public abstract class ElementList : CollectionBase, ICloneable
	{
		public abstract object Clone();
		public abstract XmlNode ToXML();
		public abstract void FromXML(XmlNodeList nodeList);

		/// <summary>
		/// Returns the element added, or null when the list refuses it.
		/// </summary>
		public virtual Element Add(Element elt)
		{
			List.Add(elt);
			return elt;
		}

		/// <summary>
		/// The element at idx when it is of the given type, else null.
		/// </summary>
		protected object GetAtIndex(int idx, Type type)
		{
			if (idx < 0 || idx >= List.Count || !type.IsInstanceOfType(List[idx]))
				return null;
			return List[idx];
		}

		public Element this[int idx]
		{
			get { return (Element)List[idx]; }
			set { List[idx] = value; }
		}

		/// <summary>
		/// Index of the element with this short or long label, or -1.
		/// </summary>
		public int this[string label]
		{
			get
			{
				for (int i = 0; i < List.Count; i++)
					if (this[i].ShortLabel == label || this[i].LongLabel == label)
						return i;
				return -1;
			}
		}

		public int GetByLongLabel(string longLabel)
		{
			for (int i = 0; i < List.Count; i++)
				if (this[i].LongLabel == longLabel)
					return i;
			return -1;
		}

		/// <summary>
		/// Sorts integers from the highest to the lowest.
		/// </summary>
		public static int DescendingComparison(object first, object second)
		{
			return ((int)second).CompareTo((int)first);
		}

		/// <summary>
		/// Sorts the index list from the highest index down, in place, then removes each, so that
		/// no removal shifts an index still to come.
		/// </summary>
		public void RemoveElementsByIndex(IList indexList)
		{
			if (indexList.Count > 1) Sort.BubbleSort(indexList, new Sort.ComparisonDelegate(DescendingComparison));
			foreach (int index in indexList)
				List.RemoveAt(index);
		}

		/// <summary>
		/// One row of texts per element, for the list windows.
		/// </summary>
		public ArrayList ToArrayList()
		{
			ArrayList rows = new ArrayList();
			foreach (Element elt in List)
				rows.Add(elt.ToArray());
			return rows;
		}

		public virtual void ToWordSimple(DocumentEditor wordEditor, string style)
		{
			if (style != null) wordEditor.SetTextStyle(style);
			wordEditor.SetBulleting(true);
			foreach (Element elt in List)
				elt.ToWordSimple(wordEditor);
			wordEditor.SetBulleting(false);
		}

		public void ToWordDetailed(DocumentEditor wordEditor, string heading, string blockText, bool displayEmpty)
		{
			foreach (Element elt in List)
				elt.ToWordDetailed(wordEditor, heading, blockText, displayEmpty);
		}
	}
}
