/*
 * Draws a histogram for each expert group showing how its experts' values for one hypothesis fall
 * into five classes. The hypothesis is turned into its position in HypothesisList. Each expert's
 * ProbaVector entry at that position is classed by ConvertProba, and the counts become percentages
 * of the group size. The result goes to a curves form with one row per group, with rows and labels
 * in GroupExpertsHashTable order. The hypothesis must be set before ComputeAndDrawGraph runs.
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
	/// Summary description for GraphAdaptatorRawProbabilitiesCurve.
	/// </summary>
	public class GraphAdaptatorRawProbabilitiesCurve : GraphAdaptatorCurves, IHypData, IAllExperts, IGroupName, IHypothesisSelected
	{
		/// <summary>
		/// Hypothesis whose ProbaVector entry is classed, and whose short label ends the window
		/// title.
		/// </summary>
		private Hypothesis _hypothesis = null;
		private string _groupSelected = null;
		/// <summary>
		/// Percentages with one row per group and five class columns, rebuilt on every draw.
		/// </summary>
		private MatrixDefault _probas = null;
		private int _idExpert              =  -1;
		/// <summary>
		/// Stored group index. The getter turns out-of-range values into -1.
		/// </summary>
		private int _idExpertGroup           =  -1;
		private bool _allExperts              =  true;
		/// <summary>
		/// List position of _hypothesis. It stays at its previous value, initially 0, when the
		/// hypothesis is not in HypothesisList.
		/// </summary>
		private int _idHypothesis = 0;

		public GraphAdaptatorRawProbabilitiesCurve(Project project)
			:base(project)
		{
			_defaultTitle          =  XmlLabelHandler.GetMsg("DialogRawProbabilitiesCurve.title");
		}

		private void updateIdHypothesis()
		{
			// Stops at the first match. For example, with list H1, H2, H3 and H2 selected, the
			// index becomes 1.
			int id = 0;
			foreach(Hypothesis h in _project.HypothesisList)
			{
				if(_hypothesis == h)
				{
					_idHypothesis = id;
					break;
				}

				++id;
			}
		}

		/// <summary>
		/// Turns per-group counts into percentages of the group size. Example: 3 of 6 experts in
		/// class 2 gives 50. Values outside 1 to 5 are dropped, and a group with Count 0 stays at
		/// zero.
		/// </summary>
		private void getAllInformations()
		{
			string groupName = string.Empty;
			int groupIndex = 0;
			// Five columns match classes 1 to 5.
			_probas = new MatrixDefault(_project.GroupExpertsHashTable.Count, 5);

			IDictionaryEnumerator enumerator = _project.GroupExpertsHashTable.GetEnumerator();
			while (enumerator.MoveNext())
			{
				groupName = ((GroupExperts)enumerator.Value).GroupName;
				foreach(Expert e in _project.ExpertList)
				{
					// Experts are matched to a group by name only.
					if(e.GroupName == groupName)
					{
						// Only one value is classed here: the expert's entry for the chosen
						// hypothesis.
						switch(ConvertProba(e.ProbaVector[_idHypothesis]))
						{
							case 1 : _probas[groupIndex,0]++;break;
							case 2 : _probas[groupIndex,1]++;break;
							case 3 : _probas[groupIndex,2]++;break;
							case 4 : _probas[groupIndex,3]++;break;
							case 5 : _probas[groupIndex,4]++;break;
							default:break;
						}
					}
				}
				// A group with no experts yet keeps its zeros.
				if (((GroupExperts)enumerator.Value).Count > 0)
					for(int n = 0; n < 5; ++n)
						_probas[groupIndex,n] = _probas[groupIndex,n]/((GroupExperts)enumerator.Value).Count*100.0f;

				// Rows advance in the same enumeration order used for the labels in
				// ComputeAndDrawGraph.
				groupIndex ++;
			}
		}

		protected override void ComputeAndDrawGraph()
		{
			// The title reads _hypothesis.ShortLabel, so the hypothesis must be set before
			// drawing.
			ArrayList groups = new ArrayList();
			// Get Form Title
			FormTitle = _defaultTitle + " " + _hypothesis.ShortLabel;
			// Graph Object Getter
			FormGraphCurves histoGraph = (FormGraphCurves) FormGraphObject();
			// copyright setup
			histoGraph.Copyright = "© WELVETEC-QUANENIX-PROB-EXPERT";

			// Label order matches the row order of _probas because both come from enumerating the
			// same hashtable.
			IDictionaryEnumerator experts = _project.GroupExpertsHashTable.GetEnumerator();
			while(experts.MoveNext())
				groups.Add(((GroupExperts)experts.Value).GroupName);

			// The index must be updated before getAllInformations reads ProbaVector.
			updateIdHypothesis();
			getAllInformations();

			// Titler Axis Setup
			histoGraph.xLabel = XmlLabelHandler.GetMsg("DialogRawProbabilitiesCurve.xLabel");
			histoGraph.yLabel = XmlLabelHandler.GetMsg("DialogRawProbabilitiesCurve.yLabel");
			
			histoGraph.ClearValues();
			histoGraph.StringLabelList = groups;
			
			histoGraph.AddValues(_probas,groups);

			// Five x positions, one for each class column.
			histoGraph.NbCoordX = 5;

			histoGraph.UpdateData();

			if (_showFormGraph)
				histoGraph.Show();

			InterfaceHelp.DynamicHelp(histoGraph,XmlLabelHandler.GetMsg("GraphAdaptatorHistoRepartition.LinkHelp"));
		}


		/// <summary>
		/// Any stored value outside 0 to ExpertList.Count - 1 is reported as -1.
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
		/// Reports -1 unless the stored index is inside the group count.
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

		// IHypothesisSelected Implementation
		public Hypothesis HypothesisSelected
		{
			get
			{
				return _hypothesis;
			}
			set
			{
				_hypothesis = value;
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
	 

    }
}
