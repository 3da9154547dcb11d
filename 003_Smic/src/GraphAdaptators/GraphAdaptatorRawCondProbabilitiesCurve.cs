/*
 * Draws a histogram for each expert group showing how its experts fall into six classes for one
 * hypothesis against a reference hypothesis, taking each value from the expert's MatrixP. The
 * selected and reference hypotheses are turned into positions in HypothesisList. ConvertProba
 * classes each cell together with the expert's value for the selected hypothesis. Counts become
 * percentages of group size and go to a curves form, one row per group. Both hypotheses must be
 * set before ComputeAndDrawGraph, and rows and labels follow GroupExpertsHashTable enumeration
 * order.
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
	/// Summary description for GraphAdaptatorRawCondProbabilitiesCurve.
	/// </summary>
	public class GraphAdaptatorRawCondProbabilitiesCurve : GraphAdaptatorCurves, IHypRefData, IHypData, IAllExperts, IGroupName, IHypothesisSelected, IHypothesisRef
	{
		// Experts variables
		private Hypothesis _hypothesisSelected = null;
		/// <summary>
		/// Its position in HypothesisList is the column read from MatrixP.
		/// </summary>
		private Hypothesis _hypothesisRef = null;
		private string _groupSelected = null;
		/// <summary>
		/// Percentages with one row per group and six class columns, replaced on every draw.
		/// </summary>
		private MatrixDefault _probas = null;
		//
		private int _idExpert              =  -1;
		/// <summary>
		/// Stored group index. The getter reports -1 unless it lies inside the group count.
		/// </summary>
		private int _idExpertGroup           =  -1;
		private bool _allExperts              =  true;
		/// <summary>
		/// Filled by updateIdHypothesis. Both keep their previous values, initially 0, when a
		/// hypothesis is not in the list.
		/// </summary>
		private int _idHypothesisSelected = 0;
		private int _idHypothesisRef = 0;
		//
		public GraphAdaptatorRawCondProbabilitiesCurve(Project project)
			:base(project)
		{
			_defaultTitle          =  XmlLabelHandler.GetMsg("DialogRawProbabilitiesCurve.title.CondR");
		}

		// Update hypothesis indices
		private void updateIdHypothesis()
		{
			// Scans the full list so that both positions can be found. For example, list H1, H2
			// with H1 selected and H2 as reference gives 0 and 1.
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
		/// For each group, buckets its experts' conditional values from MatrixP into six classes,
		/// then turns the counts into percentages of the group size. Example: 1 of 4 experts in a
		/// class gives 25. A group with Count 0 stays at zero.
		/// </summary>
		private void getAllInformations()
		{
			string groupName = string.Empty;
			int groupIndex = 0;
			// Six columns match the classes 1 to 6, and other class values are skipped.
			_probas = new MatrixDefault(_project.GroupExpertsHashTable.Count, 6);

			IDictionaryEnumerator enumerator = _project.GroupExpertsHashTable.GetEnumerator();
			while (enumerator.MoveNext())
			{
				groupName = ((GroupExperts)enumerator.Value).GroupName;
				foreach(Expert e in _project.ExpertList)
				{
					// Group membership is decided by comparing names, so an expert whose group
					// name is not in the table adds to no row.
					if(e.GroupName == groupName)
					{
						// The selected hypothesis is the row and the reference hypothesis the
						// column of MatrixP.
						switch(ConvertProba(e.MatrixP[_idHypothesisSelected,_idHypothesisRef], e.ProbaVector[_idHypothesisSelected]))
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

				// Rows advance in the same enumeration order as the group labels gathered in
				// ComputeAndDrawGraph.
				groupIndex ++;
			}
		}

		protected override void ComputeAndDrawGraph()
		{
			// Both hypotheses must be set, since the title reads their ShortLabels.
			ArrayList groups = new ArrayList();
			// Get Form Title
			FormTitle = _defaultTitle + _hypothesisSelected.ShortLabel + "/" + _hypothesisRef.ShortLabel;
			// Graph Object Getter
			FormGraphCurves histoGraph = (FormGraphCurves) FormGraphObject();
			// copyright setup
			histoGraph.Copyright = "© WELVETEC-QUANENIX-PROB-EXPERT";

			// Label order equals the row order of _probas because the same hashtable is enumerated
			// in the same way.
			IDictionaryEnumerator experts = _project.GroupExpertsHashTable.GetEnumerator();
			while(experts.MoveNext())
				groups.Add(((GroupExperts)experts.Value).GroupName);

			// The indices are refreshed before the counts read them.
			updateIdHypothesis();
			getAllInformations();

			// Titler Axis Setup
			histoGraph.xLabel = XmlLabelHandler.GetMsg("DialogRawProbabilitiesCurve.xLabel");
			histoGraph.yLabel = XmlLabelHandler.GetMsg("DialogRawProbabilitiesCurve.yLabel");
			
			histoGraph.ClearValues();
			histoGraph.StringLabelList = groups;
			
			histoGraph.AddValues(_probas,groups);

			// One x position for each of the six class columns.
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
		/// Out-of-range stored values, negative or not below ExpertList.Count, are reported as -1.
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
		/// Returns -1 unless the stored index is between 0 and the number of groups minus one.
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
