/*
 * Displays simplex results in a read-only grid for one expert, one named group or the all-experts
 * group, chosen by TypeSel. The matrix and both label lists are taken ready-made from the chosen
 * source. The private helpers build a scenario-by-group matrix: one column per group valid for
 * results, copied from the last column of that group's simplex matrix, and a final column that is
 * a weight-averaged value across the groups. GetColsNameList produces matching headers in the same
 * hashtable enumeration order.
 */
using System;
using System.Collections;
using Smic.FormGraphs;
using Smic.Elements;
using Smic.ElementLists;
using Smic.Matrix;
using Smic.ElementLists.OtherElements;
using Smic.Dialogs;
using Smic.Filters;
using System.Windows.Forms;


namespace Smic.GraphAdaptators
{
	/// <summary>
	/// class GraphAdaptatorDataGridSimplexResult - 
	/// </summary>

	public class GraphAdaptatorDataGridSimplexResult : GraphAdaptatorDataGrid, IExpertData, IIdExpert, IGroupName, ITypeSel
	{
		private string _groupName;
		private TypeSelection _typeEval;
		private int _idExpert = -1;
		private int _idExpertGroup = -1;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="project"></param>
		public GraphAdaptatorDataGridSimplexResult(Project project) : base(project)
		{
			Legend = XmlLabelHandler.GetMsg("GraphAdaptatorDataGridSimplexResult.Legend");
			_defaultTitle = XmlLabelHandler.GetMsg("GraphAdaptatorDataGridSimplexResult.Title");
			FormTitle = _defaultTitle;
			_floatDisplay = false;
			_readOnly = true;
		}

		/// <summary>
		/// implement a template method call from ComputeAndDrawGraph() parent prototype 
		/// </summary>
		/// <param name="formGraph"></param>
		protected override void ComputeAndDrawGraph(FormGraph formGraph)
		{
			// This square scenario matrix is replaced in every branch below, so only the source's
			// own matrix is drawn.
			MatrixDefault matrix = new MatrixDefault(_project.ScenarioList.Count,_project.ScenarioList.Count);
			ArrayList rowsNameList = null;
			ArrayList colsNameList = null;

			// As in the other expert views, an out-of-range id closes the form before anything is
			// drawn, whatever the selection type.
			if(_idExpert >= _project.ExpertList.Count)
			{
				_formGraph.Close();
				return;
			}

			if(_typeEval == TypeSelection.Expert)
			{
				FormTitle = _defaultTitle + " (" + _project.ExpertList[_idExpert].ShortLabel  + ")";
				formGraph.Text = FormTitle;
				// The rows and columns come with the expert's matrix, so their sizes match the
				// matrix dimensions.
				matrix = ((Expert)_project.ExpertList[_idExpert]).MatrixSimplexeResults;
				rowsNameList = ((Expert)_project.ExpertList[_idExpert]).RowsNameListSimplexe;
				colsNameList = ((Expert)_project.ExpertList[_idExpert]).ColsNameListSimplexe;
			}
			else if(_typeEval == TypeSelection.Group)
			{
				FormTitle = _defaultTitle + " (" + _groupName + ")";
				formGraph.Text = FormTitle;
				matrix = ((GroupExperts)_project.GroupExpertsHashTable[_groupName]).MatrixSimplexeResults;
				rowsNameList = ((GroupExperts)_project.GroupExpertsHashTable[_groupName]).RowsNameListSimplexe;
				colsNameList = ((GroupExperts)_project.GroupExpertsHashTable[_groupName]).ColsNameListSimplexe;
			}
			else
			{
				FormTitle = _defaultTitle + " (" + XmlLabelHandler.GetMsg("AllExperts") + ")";
				formGraph.Text = FormTitle;
				matrix = _project.AllExpertsGroup.MatrixSimplexeResults;
				rowsNameList = _project.AllExpertsGroup.RowsNameListSimplexe;
				colsNameList = _project.AllExpertsGroup.ColsNameListSimplexe;
			}

			((FormGraphDataGrid) formGraph).DrawGraph(matrix, rowsNameList, colsNameList);
			InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.ApplySimplex"));
		}


		/// <summary>
		/// Headers are added in the same enumeration order and with the same IsValidForResults
		/// filter used by ComputeAllExpertsMatrix, so column k names group k; the average label is
		/// added last.
		/// </summary>
		private ArrayList GetColsNameList()
		{
			ArrayList cols = new ArrayList();

			IDictionaryEnumerator enumerator = _project.GroupExpertsHashTable.GetEnumerator();
			while(enumerator.MoveNext())
			{
				GroupExperts group = (GroupExperts) enumerator.Value;
				if(group.IsValidForResults())
					cols.Add(group.GroupName);
			}
			cols.Add(XmlLabelHandler.GetMsg("GraphAdaptatorDataGridSimplexResult.Moy"));

			return cols;
		}

		/// <summary>
		/// Has one row per scenario and CountValidGroup() + 1 columns. This assumes CountValidGroup
		/// counts the same groups that pass IsValidForResults below.
		/// </summary>
		private MatrixDefault ComputeAllExpertsMatrix()
		{
			MatrixDefault matrix = new MatrixDefault(_project.ScenarioList.Count,_project.CountValidGroup() + 1);
			int col;
			int idx = 0;

			float sumPondKi;
			float sumPond = 0;

			IDictionaryEnumerator grEnum = _project.GroupExpertsHashTable.GetEnumerator();
			GroupExperts grExp;
			while(grEnum.MoveNext())
			{				
				grExp = (GroupExperts) grEnum.Value;
				if(grExp.IsValidForResults())
				{
					// Width is the column count, so col - 1 picks each group's last simplex
					// column.
					col = grExp.MatrixSimplexeResults.Width;
					for(int i = 0 ; i < _project.ScenarioList.Count ; i++)
					{
						matrix[i,idx] = grExp.MatrixSimplexeResults[i,col-1];
					}
					idx++;
				}
			}

			// For each scenario row, the final column is the sum of every group's weighted row sum
			// divided by the total weight of all valid groups. For example, group A has full
			// experts weighted 2 and 1 with results 0.4 and 0.6, giving 1.4, and group B has one
			// expert weighted 1 with 0.5, giving 0.5. That makes (1.4 + 0.5) / (3 + 1) = 0.475.
			for(int i = 0 ; i < _project.ScenarioList.Count ; i++)
			{
				sumPondKi = 0;
				IDictionaryEnumerator grEnum2 = _project.GroupExpertsHashTable.GetEnumerator();
				while(grEnum2.MoveNext())
				{				
					GroupExperts grExp2 = (GroupExperts) grEnum2.Value;
					if(grExp2.IsValidForResults())
					{					
						sumPondKi += ComputeMatrixSumRow(grExp2,i);
						// The total weight does not depend on the row, so it is accumulated only
						// during the first row and reused for the others.
						if(i == 0)
							sumPond += ComputeWeight(grExp2);
					}
				}
				// This is float division, so a total weight of 0 yields infinity or NaN rather
				// than an exception.
				matrix[i,matrix.Width-1] =  sumPondKi/sumPond;
			}

			return matrix;
		}

		/// <summary>
		/// Column idx advances only over experts for which IsFullExpert is true, so the simplex
		/// columns are matched to full experts in group enumeration order. Each value is multiplied
		/// by that expert's Weight.
		/// </summary>
		private float ComputeMatrixSumRow(GroupExperts group, int indexRow)
		{
			float sum = 0;
			int idx = 0;

			if(group.IsValidForResults())
			{
				foreach(Expert exp in group)
				{
					if (exp.IsFullExpert())
					{
						sum += group.MatrixSimplexeResults[indexRow,idx] * exp.Weight;
						idx++;
					}
				}
			}

			return sum;
		}


		/// <summary>
		/// Sums the Weight of every expert in the group, including those for which IsFullExpert is
		/// false.
		/// </summary>
		private float ComputeWeight(GroupExperts group)
		{
			float sum = 0;

			foreach(Expert exp in group)
			{					
				sum += exp.Weight;
			}

			return sum;
		}

		public int IdExpert
		{
			get
			{
				// A negative id is reported as -1; any non-negative id is returned as stored.
				if((_idExpert < 0) && (_idExpert < _project.ExpertList.Count))
					return -1;
				else
					return _idExpert;
				
			}
			set
			{
				_idExpert = value;
			}
		}


		public int IdExpertGroup
		{
			get
			{
				if((_idExpertGroup < 0) && (_idExpertGroup < _project.GroupExpertsHashTable.Count))
					return -1;
				else
					return _idExpertGroup;
			}
			set
			{
				_idExpertGroup = value;
			}
		}

		/// <summary>
		/// TypeSel
		/// </summary>

		public TypeSelection TypeSel
		{
			get
			{
				return _typeEval;
			}
			set
			{				
				_typeEval = value;
			}
		}

		/// <summary>
		/// GroupName
		/// </summary>

		public string GroupName
		{
			get
			{
				return _groupName;
			}
			set
			{				
				_groupName = value;
			}
		}
	}
}
