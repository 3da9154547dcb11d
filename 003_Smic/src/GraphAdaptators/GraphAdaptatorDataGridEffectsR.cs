/*
 * Builds a square grid over the project's hypotheses giving, for one expert, one named group or
 * all experts, the conditional net probabilities from MatrixPNet minus the matching simple net
 * probability. ComputeAndDrawGraph reads TypeSel with IdExpert or GroupName to choose the source,
 * derives the difference matrix with ComputeMatrixProba and draws it with the hypothesis labels on
 * the FormGraphDataGrid. TypeSel and the matching index or group name have to be set before the
 * inherited drawing path runs.
 */
using System;
using System.Collections;
using Smic.Matrix;
using Smic.Elements;
using Smic.FormGraphs;
using Smic.Global;
using Smic.ElementLists;

namespace Smic.GraphAdaptators 
{
  public class GraphAdaptatorDataGridEffectsR : GraphAdaptatorDataGrid, IExpertData, IIdExpert, IGroupName, ITypeSel
  {
	  private	string			_groupName;
	  private	TypeSelection	_typeEval;
	  private	int				_idExpert = -1;
	  private	int				_idExpertGroup = -1;

	  public GraphAdaptatorDataGridEffectsR(Project project) : base(project) 
	  {
        // Initialize default parameters.
		_defaultTitle = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.MatrixEffectsR");
		FormTitle =  _defaultTitle;
		Legend = XmlLabelHandler.GetMsg("GraphAdaptatorDataGridEffectsR.Legend");
      }

      protected override void ComputeAndDrawGraph(FormGraph formGraph) 
	  {
 		// Only an index at or past the end of the expert list is caught; the problem goes to the
 		// debug output, not to the user, and the form is closed without drawing.
 		if (_idExpert >= _project.ExpertList.Count) 
		{
			System.Diagnostics.Debug.WriteLine("_idExpert non valide.");
			_formGraph.Close();
			return;    
		 }

		MatrixProbabilities matrixProba;
		// Each branch rebuilds the title from _defaultTitle, so redraws never stack suffixes; a
		// TypeSel other than Expert or Group uses the all-experts data.
		if (_typeEval ==TypeSelection.Expert)
		{
			FormTitle = _defaultTitle + " (" + ((Expert)_project.ExpertList[_idExpert]).ShortLabel +")" ;
			formGraph.Text = FormTitle;				
			matrixProba = this.ComputeMatrixProba(((Expert)_project.ExpertList[_idExpert]).ProbaVectorNet, ((Expert)_project.ExpertList[_idExpert]).MatrixPNet);
		}
		else if (_typeEval ==TypeSelection.Group)
		{
			FormTitle = _defaultTitle + " (" + _groupName +")" ;
			formGraph.Text = FormTitle;
			matrixProba = this.ComputeMatrixProba(((GroupExperts)(_project.GroupExpertsHashTable[_groupName])).ProbaVectorNet, ((GroupExperts)(_project.GroupExpertsHashTable[_groupName])).MatrixPNet);
		}
		else 
		{
			FormTitle = _defaultTitle + " (" + XmlLabelHandler.GetMsg("AllExperts") + ")";
			formGraph.Text = FormTitle;
			matrixProba = this.ComputeMatrixProba(_project.AllExpertsGroup.ProbaVectorNet, _project.AllExpertsGroup.MatrixPNet);
		
        }  
		ArrayList colsNameList = new ArrayList();
		ArrayList rowsNameList = new ArrayList();
							
		// The name setting is a static field of the data grid base class, so switching to long
		// labels changes it for every data grid adaptator.
		if (_nameRepresentationType == RepresentationType.shortRepresentation) 
		{
		   for (int i=0; i<_project.HypothesisList.Count; i++) colsNameList.Add(((Hypothesis)_project.HypothesisList[i]).ShortLabel);
		} 
		else 
		{     
		   for (int i=0; i<_project.HypothesisList.Count; i++) colsNameList.Add(((Hypothesis)_project.HypothesisList[i]).LongLabel);
		}
        
		rowsNameList = colsNameList;
	
		((FormGraphDataGrid)formGraph).DrawGraph(matrixProba, colsNameList, rowsNameList);
		InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("Smic.MatrixEffectsR.Help"));
      }

	  /// <summary>
	  /// Cell [i, j] is matrixCondRNet[i, j] minus vectorNet[i]; for example 0.3 - 0.5 gives -0.2,
	  /// which is kept, so cells hold both negative and positive differences. Only vectorNet.Height
	  /// rows and columns are read.
	  /// </summary>
	  private MatrixProbabilities ComputeMatrixProba(VectorProbabilities vectorNet, MatrixProbabilities matrixCondRNet) 
	  {
		MatrixProbabilities matrix = new MatrixProbabilities(_project, vectorNet.Height);

		for (int i=0; i<vectorNet.Height; i++) 
		{
			for (int j=0; j<vectorNet.Height; j++) 
			{
				matrix[i, j] = matrixCondRNet[i,j] - vectorNet[i];      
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
            // A negative index always reads back as -1.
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
