/*
 * Builds a square grid over the project's hypotheses showing, for one expert, one named group or
 * all experts, how far each conditional net probability from MatrixPbNet lies from the matching
 * simple net probability. ComputeAndDrawGraph picks the data source from TypeSel together with
 * IdExpert or GroupName, builds the difference matrix with ComputeMatrixProba, then draws it on
 * the FormGraphDataGrid with the hypothesis labels. The selection properties have to be set before
 * the inherited drawing path runs.
 */
using System;
using System.Collections;
using Smic.Matrix;
using Smic.Elements;
using Smic.FormGraphs;
using Smic.Global;
using Smic.ElementLists;
using System.Windows.Forms;

namespace Smic.GraphAdaptators 
{
	public class GraphAdaptatorDataGridEffectsNR : GraphAdaptatorDataGrid, IExpertData, IIdExpert, IGroupName, ITypeSel
	{
		private string		_groupName;
		private	TypeSelection	_typeEval;
		private int		_idExpert = -1;
		private int		_idExpertGroup = -1;

		public GraphAdaptatorDataGridEffectsNR(Project project) : base(project) 
		{
			_defaultTitle = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.MatrixEffectsNR");
			FormTitle =  _defaultTitle;
			Legend = XmlLabelHandler.GetMsg("GraphAdaptatorDataGridEffectsNR.Legend");
		}

		protected override void ComputeAndDrawGraph(FormGraph formGraph) 
		{
			// Only an index at or past the end of the expert list is caught here; the error box is
			// shown and the form is closed before any matrix is read.
			if (_idExpert >= _project.ExpertList.Count) 
			{
				MessageBox.Show("_idExpert non valide.",XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				_formGraph.Close();
				return;    
			}

			MatrixProbabilities matrixProba;
			// Each branch rebuilds the title from _defaultTitle, so repeated redraws do not stack
			// suffixes; any TypeSel other than Expert or Group falls through to the all-experts
			// data.
			if (_typeEval ==TypeSelection.Expert)
			{
				FormTitle = _defaultTitle + " (" + ((Expert)_project.ExpertList[_idExpert]).ShortLabel +")" ;
				formGraph.Text = FormTitle;				
				matrixProba = this.ComputeMatrixProba(((Expert)_project.ExpertList[_idExpert]).ProbaVectorNet, ((Expert)_project.ExpertList[_idExpert]).MatrixPbNet);
			}
			else if (_typeEval ==TypeSelection.Group)
			{
				FormTitle = _defaultTitle + " (" + _groupName +")" ;
				formGraph.Text = FormTitle;
				matrixProba = this.ComputeMatrixProba(((GroupExperts)(_project.GroupExpertsHashTable[_groupName])).ProbaVectorNet, ((GroupExperts)(_project.GroupExpertsHashTable[_groupName])).MatrixPbNet);
			}
			else 
			{
				FormTitle = _defaultTitle + " (" + XmlLabelHandler.GetMsg("AllExperts") + ")";
				formGraph.Text = FormTitle;
				matrixProba = this.ComputeMatrixProba(_project.AllExpertsGroup.ProbaVectorNet, _project.AllExpertsGroup.MatrixPbNet);
			
			}	
			
			ArrayList colsNameList = new ArrayList();
			ArrayList rowsNameList = new ArrayList();
			
			
			if (_nameRepresentationType == RepresentationType.shortRepresentation) 
			{
				for (int i=0; i<_project.HypothesisList.Count; i++) colsNameList.Add(((Hypothesis)_project.HypothesisList[i]).ShortLabel);
			} 
			else 
			{     
				for (int i=0; i<_project.HypothesisList.Count; i++) colsNameList.Add(((Hypothesis)_project.HypothesisList[i]).LongLabel);
			}
      
			// Rows and columns share one label list, as the matrix is hypotheses by hypotheses.
			rowsNameList = colsNameList;

			((FormGraphDataGrid)formGraph).DrawGraph(matrixProba, colsNameList, rowsNameList);
			InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("Smic.MatrixEffectsNR.Help"));
		}

		/// <summary>
		/// Cell [i, j] is the conditional value minus the simple value of row i: with
		/// matrixCondNRNet[1,2] = 0.7 and vectorNet[1] = 0.5 the cell is 0.2. Negative results are
		/// kept, and only vectorNet.Height rows and columns are read.
		/// </summary>
		private MatrixProbabilities ComputeMatrixProba(VectorProbabilities vectorNet, MatrixProbabilities matrixCondNRNet) 
		{
			MatrixProbabilities matrix = new MatrixProbabilities(_project, vectorNet.Height);

			for (int i=0; i<vectorNet.Height; i++) 
			{
				for (int j=0; j<vectorNet.Height; j++) 
				{
					matrix[i, j] =  matrixCondNRNet[i,j] - vectorNet[i];      
				}
			}
			return matrix;
		}
		// IExpertData implementation

		#region IExpertData Members

		/// <summary>
		/// Index to the project expert list object
		/// </summary>
		public int IdExpert 
		{
			get 
			{ 
				// Any negative index reads back as -1.
				if (_idExpert < 0) return -1;
				return _idExpert; 
			}
			set { _idExpert = value; } 
		}

		/// <summary>
		/// Index to the project group expert list object
		/// </summary>
		public int IdExpertGroup 
		{
			get
			{ 
				if (_idExpertGroup < 0) return -1;
				return _idExpertGroup; 
				 
			}
			set { _idExpertGroup = value; } 
		}
		
		
		public TypeSelection TypeSel 
		{
			get {return _typeEval;}
			set {_typeEval = value;}
		}
		
		public string GroupName 
		{
			get {return _groupName;}
			set {_groupName = value;}
		}										

		#endregion
	}
}
