/*
 * Draws a histogram for each expert group showing how its experts fall into six classes for one
 * hypothesis against a reference hypothesis. The two hypotheses are first turned into positions in
 * HypothesisList. Each expert's MatrixPb cell at those positions, together with the expert's value
 * for the selected hypothesis, is classed by ConvertProba. The counts then become percentages of
 * the group size and are passed to a curves form, one row per group. Both hypotheses must be set
 * before drawing, and group rows and labels follow GroupExpertsHashTable enumeration order.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using Smic.ElementLists;
using Smic.Elements;
using Smic.Matrix;
using Smic.FormGraphs;

namespace Smic.GraphAdaptators
{
	/// <summary>
	/// Summary description for GraphAdaptatorRawCondNProbabilitiesCurve.
	/// </summary>
	public class GraphAdaptatorRawCondNProbabilitiesCurve : GraphAdaptatorCurves, IHypRefData, IHypData, IAllExperts, IGroupName, IHypothesisSelected, IHypothesisRef
	{
		// Experts variables
		private Hypothesis _hypothesisSelected = null;
		/// <summary>
		/// Its position in HypothesisList is the column read from MatrixPb.
		/// </summary>
		private Hypothesis _hypothesisRef = null;
		private string _groupSelected = null;
		/// <summary>
		/// Group-by-class percentages with one row per group and six columns, rebuilt on every
		/// draw.
		/// </summary>
		private MatrixDefault _probas = null;
		//
		private int _idExpert              =  -1;
		/// <summary>
		/// Stored group index. The getter reports -1 unless the index is inside the group count.
		/// </summary>
		private int _idExpertGroup           =  -1;
		private bool _allExperts              =  true;
		/// <summary>
		/// Hypothesis positions set by updateIdHypothesis. A hypothesis missing from the list
		/// leaves its index at the previous value, which starts at 0.
		/// </summary>
		private int _idHypothesisSelected = 0;
		private int _idHypothesisRef = 0;
		//
		public GraphAdaptatorRawCondNProbabilitiesCurve(Project project)
			:base(project)
		{
			_defaultTitle          =  XmlLabelHandler.GetMsg("DialogRawProbabilitiesCurve.title.CondNR");
		}

		// Update hypothesis indices
		private void updateIdHypothesis()
		{
			// The whole list is scanned with no early exit so that both indices are found. For
			// example, list H1, H2, H3 with H3 selected and H1 as reference gives 2 and 0.
			int id = 0;
			foreach(Hypothesis h in _project.HypothesisList)
			{
				if(_hypothesisSelected == h)
					_idHypothesisSelected = id;
				if(_hypothesisRef == h)
					_idHypothesisRef = id;

				++id;
			}
		}

		/// <summary>
		/// For each group, counts how its experts' conditional values in MatrixPb fall into six
		/// classes, then turns the counts into percentages of the group size. Example: 2 of 5
		/// experts in class 3 gives 40. A group with Count 0 stays at zero.
		/// </summary>
		private void getAllInformations()
		{
			string groupName = string.Empty;
			int groupIndex = 0;
			// The six columns hold classes 1 to 6, and any other result from ConvertProba is not
			// counted.
			_probas = new MatrixDefault(_project.GroupExpertsHashTable.Count, 6);

			IDictionaryEnumerator enumerator = _project.GroupExpertsHashTable.GetEnumerator();
			while (enumerator.MoveNext())
			{
				groupName = ((GroupExperts)enumerator.Value).GroupName;
				foreach(Expert e in _project.ExpertList)
				{
					// Experts are matched to groups by name, so an expert whose GroupName matches
					// no group is never counted.
					if(e.GroupName == groupName)
					{
						// The cell is read with the selected hypothesis as the row and the
						// reference hypothesis as the column.
						switch(ConvertProba(e.MatrixPb[_idHypothesisSelected,_idHypothesisRef], e.ProbaVector[_idHypothesisSelected]))
						{
							case 1 : _probas[groupIndex,0]++;break;
							case 2 : _probas[groupIndex,1]++;break;
							case 3 : _probas[groupIndex,2]++;break;
							case 4 : _probas[groupIndex,3]++;break;
							case 5 : _probas[groupIndex,4]++;break;
							case 6 : _probas[groupIndex,5]++;break;
							default:break;
						}
					}
				}
				
				// A group with no experts yet keeps its zeros.
				if (((GroupExperts)enumerator.Value).Count > 0)
					for(int n = 0; n < 6; ++n)
						_probas[groupIndex,n] = _probas[groupIndex,n]/((GroupExperts)enumerator.Value).Count*100.0F;

				// Advances in the same enumeration order used for the group labels in
				// ComputeAndDrawGraph, keeping rows and names aligned.
				groupIndex ++;
			}
		}

		protected override void ComputeAndDrawGraph()
		{
			ArrayList groups = new ArrayList();
			// Get Form Title
			FormTitle = _defaultTitle + _hypothesisSelected.ShortLabel + "/" + _hypothesisRef.ShortLabel;
			// The title reads both ShortLabels, so a null hypothesis throws before anything is
			// drawn.
			FormGraphCurves histoGraph = (FormGraphCurves) FormGraphObject();

			// copyright setup
			histoGraph.Copyright = "© WELVETEC-QUANENIX-PROB-EXPERT";

			// Group names are collected in the same hashtable order that getAllInformations uses
			// for rows.
			IDictionaryEnumerator experts = _project.GroupExpertsHashTable.GetEnumerator();
			while(experts.MoveNext())
				groups.Add(((GroupExperts)experts.Value).GroupName);

			// The indices must be refreshed before getAllInformations reads them.
			updateIdHypothesis();
			getAllInformations();

			histoGraph.xLabel = XmlLabelHandler.GetMsg("DialogRawProbabilitiesCurve.xLabel");
			histoGraph.yLabel = XmlLabelHandler.GetMsg("DialogRawProbabilitiesCurve.yLabel");
			
			histoGraph.ClearValues();
			histoGraph.StringLabelList = groups;
			
			histoGraph.AddValues(_probas,groups);

			// Six x positions, one for each class column of _probas.
			histoGraph.NbCoordX = 6;

			histoGraph.UpdateData();
			if (_showFormGraph)
				histoGraph.Show();

			
			InterfaceHelp.DynamicHelp(histoGraph,XmlLabelHandler.GetMsg("GraphAdaptatorHistoRepartition.LinkHelp"));
		}

		// IHypothesisSelected Implementation
		public Hypothesis HypothesisSelected
		{
			get
			{
				return _hypothesisSelected;
			}
			set
			{
				_hypothesisSelected = value;
			}
		}
		
		// IHypothesisRef Implementation

		public Hypothesis HypothesisRef
		{
			get
			{
				return _hypothesisRef;
			}
			set
			{
				_hypothesisRef = value;
			}
		}

		// IAllExperts Implementation
		public bool AllExperts
		{
			get
			{
				return _allExperts;
			}
			set
			{
				_allExperts = value;
			}
		}

		// IGroupName Implementation
		public string GroupName
		{
			get
			{
				return _groupSelected;
			}
			set
			{
				_groupSelected = value;
			}
		}

		/// <summary>
		/// The getter hides any stored value outside 0 to ExpertList.Count - 1 by returning -1.
		/// </summary>
		public int IdExpert
		{
			get
			{
				if(_idExpert < 0 || _idExpert >= _project.ExpertList.Count)
					return -1;

				return _idExpert;
			}
			set
			{
				_idExpert = value;
			}
		}

		/// <summary>
		/// Returns -1 when the stored index is negative or not below the number of groups.
		/// </summary>
		public int IdExpertGroup
		{
			get
			{
				if( _idExpertGroup < 0 || _idExpertGroup >= _project.GroupExpertsHashTable.Count)
					return -1;

				return _idExpertGroup;
			}

			set
			{
				_idExpertGroup = value;
			}
		}
	 

    }
}
