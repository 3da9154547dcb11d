/*
 * Builds a table of scenario probabilities, with one column for each selected expert or expert
 * group, and runs a correspondence analysis on it. The result is drawn on a plane graph form as
 * labelled points for scenarios and for experts or groups. _typeSelection chooses experts or
 * groups, and _map chooses which of them become columns. Row and column coordinates of the first
 * two axes are joined into two vectors, scenarios first, and the label lists read them by index.
 * The eigenvalues are kept so that ShowVP can open an inertia grid. TypeSel and Map must be set
 * before a graph is computed.
 */
using System;
using System.Collections;
using System.Drawing;

using Smic.ElementLists;
using Smic.Elements;
using Smic.Matrix;
using Smic.FormGraphs;

namespace Smic.GraphAdaptators
{
	/// <summary>
	/// Summary description for GraphAdaptatorPlanAFC.
	/// </summary>
	public class GraphAdaptatorPlanAFC : GraphAdaptatorPlan
	{

		/// <summary>
		/// Eigenvalues from the most recent correspondence analysis. ShowVP hands them to the
		/// inertia grid and keeps whatever the grid holds afterwards.
		/// </summary>
		protected VectorDefault _eigenValues;
		/// <summary>
		/// TypeSelection.Expert makes columns individual full experts. Any other value makes them
		/// expert groups that are valid for results.
		/// </summary>
		protected TypeSelection _typeSelection;
		/// <summary>
		/// Maps an expert's long label, or a group name, to a boxed bool. Every candidate must have
		/// an entry, because unboxing a missing entry throws. The number of true values sets the
		/// matrix width.
		/// </summary>
		protected Hashtable _map;

		public GraphAdaptatorPlanAFC(Project project) : base(project)
		{
		}

		protected override void ComputeAndDrawGraph()
		{
			// Tests the runtime type name, so the inherited method also gives
			// GraphAdaptatorPlanMaxAFC its own title and help link. Any other subclass keeps the
			// title it already has.
			if (GetType().ToString() == "Smic.GraphAdaptators.GraphAdaptatorPlanAFC")
			{
				if (_typeSelection == TypeSelection.Expert)
						FormTitle = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorPlanAFC.Title");
				else
						FormTitle = XmlLabelHandler.GetMsg("GraphAdaptatorPlanAFC.Title2");

			}
			else if (GetType().ToString() == "Smic.GraphAdaptators.GraphAdaptatorPlanMaxAFC")
			{
				if (_typeSelection == TypeSelection.Expert)
					FormTitle = XmlLabelHandler.GetMsg("GraphAdaptatorPlanMaxAFC.Title1");
				else
					FormTitle = XmlLabelHandler.GetMsg("GraphAdaptatorPlanMaxAFC.Title2");
			}
			FormGraphPlan formGraphPlan = (FormGraphPlan) FormGraphObject();
			

			if (GetType().ToString() == "Smic.GraphAdaptators.GraphAdaptatorPlanAFC")
			{
				InterfaceHelp.DynamicHelp(formGraphPlan,XmlLabelHandler.GetMsg("Smic.GraphAdaptatorPlanAFC.Title"));
			}
			else if (GetType().ToString() == "Smic.GraphAdaptators.GraphAdaptatorPlanMaxAFC")
			{
				InterfaceHelp.DynamicHelp(formGraphPlan, XmlLabelHandler.GetMsg("GraphAdaptatorPlanMaxAFC.LinkHelp"));
			}

			

			// Rows are scenarios and columns are the selected experts or groups. The virtual call
			// lets the subclass supply different cell values.
			MatrixDefault proximities = CreateProximitiesMatrix();

			CorrespondenceAnalysis afc = new CorrespondenceAnalysis(proximities);

			// Row coordinates place the scenarios and column coordinates place the experts or
			// groups. Only the first two axes are read further on.
			MatrixDefault eigenVectorsO  =  afc.MatrixRowValues;
			MatrixDefault eigenVectorsA  =  afc.MatrixColValues;

			_eigenValues        =  afc.EigenValues;

			// With this argument order each vector holds the scenario coordinates first, then the
			// expert or group coordinates, so index i below is scenario i.
			VectorDefault col1  =  CreateVectorCol1(eigenVectorsA,eigenVectorsO);
			VectorDefault col2  =  CreateVectorCol2(eigenVectorsA,eigenVectorsO);

			formGraphPlan.LabelsClear();

			Graphic2DTextList labelList = new Graphic2DTextList();

			// Scenario points get yellow boxes, while FillLabelList gives expert and group points
			// light blue ones.
			Color fillColor   = Color.LightYellow;
			Color borderColor = Color.Yellow;

			for (int i=0; i<_project.ScenarioList.Count; i++)
				labelList.Add(((Scenario)_project.ScenarioList[i]).NameScenario(),col1[i],col2[i], fillColor, borderColor);

			// k marks where the expert or group coordinates begin. With 4 scenarios k is 4, so the
			// first shown expert reads col1[4] and col2[4].
			int k = labelList.Count;

			labelList = FillLabelList(col1,col2,k,labelList);

			// The plan form calls ShowVP through this delegate.
			formGraphPlan.VPDelegate = new FormGraphPlan.PlanVPDelegate(ShowVP);
			formGraphPlan.LabelsAdd(labelList);
			formGraphPlan.UpdateData();

			// When _showFormGraph is false the form is filled but not shown.
			if (_showFormGraph)	formGraphPlan.Show();
            
		}

        /// <summary>
        /// Appends one label for each shown expert or group, reading coordinates from index k
        /// onward. It visits candidates in the same order and with the same validity and _map
        /// checks as CreateProximitiesMatrix, so the i-th label receives the coordinates of column
        /// i.
        /// </summary>
        private Graphic2DTextList FillLabelList(VectorDefault vectorCol1, VectorDefault vectorCol2, int k, Graphic2DTextList labelList)
		{
			Color fillColor   = Color.FromArgb(217,241,255);
			Color borderColor = Color.SkyBlue;

			int   i=0;

			if (_typeSelection == TypeSelection.Expert)
			{
				// The long representation uses each expert's long label as the label text.
				if (_representation == RepresentationType.longRepresentation)
				{
					for (int j=0; j<_project.ExpertList.Count; j++)
						if (_project.ExpertList.Get(j).IsFullExpert())
							if ((bool) _map[_project.ExpertList.Get(j).LongLabel])
							{
								labelList.Add(((Expert)_project.ExpertList[j]).LongLabel,
									vectorCol1[i+k], vectorCol2[i+k], fillColor, borderColor);
								i++;
							}
				}
				else
				{
					// The short representation shows the short label, but the _map lookup is still
					// keyed by the long label.
					for (int j=0; j<_project.ExpertList.Count; j++)
						if (_project.ExpertList.Get(j).IsFullExpert())
							if ((bool) _map[_project.ExpertList.Get(j).LongLabel])
							{
								labelList.Add(((Expert)_project.ExpertList[j]).ShortLabel,
									vectorCol1[i+k], vectorCol2[i+k], fillColor, borderColor);
								i++;
							}
				}

			}
			else
			{
				// Groups are visited in hashtable enumeration order, and each key serves as both
				// the _map key and the label text.
				IDictionaryEnumerator iDictionaryEnumerator = _project.GroupExpertsHashTable.GetEnumerator();

				while (iDictionaryEnumerator.MoveNext())
				{
					GroupExperts groupExperts = (GroupExperts) iDictionaryEnumerator.Value;

					if (groupExperts.IsValidForResults())
					{ 
						if ((bool) _map[iDictionaryEnumerator.Key])
						{
							labelList.Add(iDictionaryEnumerator.Key.ToString(),
								vectorCol1[i+k], vectorCol2[i+k], fillColor, borderColor);
							i++;
						}
					}
				}
			}

			return labelList;
		}

		/// <summary>
		/// Redraws the plane showing only the scenarios marked true in mapScenario, while the
		/// analysis still runs on every scenario. Each scenario name needs an entry in mapScenario,
		/// because a missing entry unboxes null and throws.
		/// </summary>
		public void UpdateScenarioView(Hashtable mapScenario)
		{
			FormGraphPlan formGraphPlan = (FormGraphPlan) FormGraphObject();

			MatrixDefault proximities = CreateProximitiesMatrix();

			CorrespondenceAnalysis afc = new CorrespondenceAnalysis(proximities);

			// Row coordinates place scenarios and column coordinates place experts or groups, as in
			// ComputeAndDrawGraph.
			MatrixDefault eigenVectorsO  =  afc.MatrixRowValues;
			MatrixDefault eigenVectorsA  =  afc.MatrixColValues;

			_eigenValues        =  afc.EigenValues;

			VectorDefault col1  =  CreateVectorCol1(eigenVectorsA,eigenVectorsO);
			VectorDefault col2  =  CreateVectorCol2(eigenVectorsA,eigenVectorsO);

			formGraphPlan.LabelsClear();

			Graphic2DTextList labelList = new Graphic2DTextList();

			Color fillColor   = Color.LightYellow;
			Color borderColor = Color.Yellow;
  
			for (int i=0; i<_project.ScenarioList.Count; i++)
				if ((bool) mapScenario[((Scenario)_project.ScenarioList[i]).NameScenario()])
					labelList.Add(((Scenario)_project.ScenarioList[i]).NameScenario(),
						col1[i], col2[i], fillColor, borderColor);

			// Every scenario keeps its point, shown or not, so the expert or group points start
			// after all of them.
			int k = _project.ScenarioList.Count;

			labelList = FillLabelList(col1,col2,k,labelList);

			formGraphPlan.VPDelegate = new FormGraphPlan.PlanVPDelegate(ShowVP);
			formGraphPlan.LabelsAdd(labelList);
			formGraphPlan.UpdateData();

			if (_showFormGraph)	formGraphPlan.Show();
		}

		/// <summary>
		/// Builds the first-axis vector from column 0: the rows of the second argument first, then
		/// the rows of the first. For example, 3 scenarios and 2 experts give length 5, with the
		/// scenarios at 0 to 2 and the experts at 3 and 4.
		/// </summary>
		private VectorDefault CreateVectorCol1(MatrixDefault objectiveValues, MatrixDefault actorValues)
		{
			int height = actorValues.Height + objectiveValues.Height;

			VectorDefault col1 = new VectorDefault(height);

			int i=0;
			// i is declared outside the loop so the second block starts right after the first.
			for (;i<actorValues.Height;i++)
				col1[i] = actorValues[i,0];

			for (int j=0;j<objectiveValues.Height;j++)
				col1[i+j] = objectiveValues[j,0];

			return col1;
		}

		/// <summary>
		/// Same layout as CreateVectorCol1 but reads column 1. Both matrices therefore need at
		/// least two columns.
		/// </summary>
		private VectorDefault CreateVectorCol2(MatrixDefault objectiveValues, MatrixDefault actorValues)
		{
			int height = actorValues.Height + objectiveValues.Height;

			VectorDefault col2 = new VectorDefault(height);

			int i=0;
			for (;i<actorValues.Height;i++)
				col2[i] = actorValues[i,1];

			for (int j=0;j<objectiveValues.Height;j++)
				col2[i+j] = objectiveValues[j,1];

			return col2;
		}

		/// <summary>
		/// Fills one row per scenario and one column per selected expert or group, taking values by
		/// scenario position from ProbaScenarios. rowNo restarts for each candidate, and columnNo
		/// advances only for selected ones, so unselected candidates leave no empty column.
		/// </summary>
		protected virtual MatrixDefault CreateProximitiesMatrix()
		{
			int columnNo = 0;
			int rowNo    = 0;

			int width    = GetMatrixWidth();

			MatrixDefault matrix  = new MatrixDefault(_project.ScenarioList.Count,width);

			if (_typeSelection == TypeSelection.Expert)
			{
				foreach (Expert expert in _project.ExpertList)
					if (expert.IsFullExpert())
					{
						rowNo=0;

						if ((bool) _map[expert.LongLabel])
						{
							foreach (Scenario scenario in _project.ScenarioList)
							{
								// ProbaScenarios is read by scenario position, so it needs at
								// least as many entries as ScenarioList.
								matrix[rowNo,columnNo]=expert.ProbaScenarios[rowNo];
								rowNo++;
							}
							
							columnNo++;
						}

					}
			}
			else
			{
				IDictionaryEnumerator iDictionaryEnumerator = _project.GroupExpertsHashTable.GetEnumerator();
				GroupExperts groupExperts;

				while (iDictionaryEnumerator.MoveNext())
				{
					groupExperts = (GroupExperts) iDictionaryEnumerator.Value;

					if (groupExperts.IsValidForResults())
					{
						rowNo = 0;

						if ((bool) _map[groupExperts.GroupName])
						{
							foreach (Scenario scenario in _project.ScenarioList)
							{							
								matrix[rowNo,columnNo]=groupExperts.ProbaScenarios[rowNo];
								rowNo++;
							}
							
							columnNo++;
						}
					}
				}
			}
			return matrix;
		}

		/// <summary>
		/// Counts the true values in _map. For example, {A: true, B: false, C: true} gives 2.
		/// </summary>
		protected int GetMatrixWidth()
		{
			int i=0;
			IDictionaryEnumerator iDictionaryEnumerator = _map.GetEnumerator();

			while (iDictionaryEnumerator.MoveNext())
				if ((bool) iDictionaryEnumerator.Value) i++;

			return i;
		}
	 
		/// <summary>
		/// Sets the shared modal flag, opens the inertia grid with the current eigenvalues and,
		/// once UpdateData returns, keeps the grid's EigenValues.
		/// </summary>
		private void ShowVP()
		{
			GraphAdaptatorDataGrid.IsModal = true;

			GraphAdaptatorDataGridVPInertie graph = new GraphAdaptatorDataGridVPInertie(_project);
			
			graph.EigenValues = _eigenValues;
			graph.UpdateData();

			_eigenValues = graph.EigenValues;
		}
	 
		// Property Encapsulation
		public TypeSelection TypeSel {get {return _typeSelection;} set {_typeSelection = value;} }
		
		/// <summary>
		/// Set before drawing. The keys are expert long labels or group names, as described for
		/// _map.
		/// </summary>
		public Hashtable Map { get { return _map; } set { _map= value; } }
 
	}
}
