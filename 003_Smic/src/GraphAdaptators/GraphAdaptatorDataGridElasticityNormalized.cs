/*
 * Shows a normalized elasticity matrix over the project's hypotheses for one expert, one named
 * group or all experts, with an extra row and column of sums. ComputeAndDrawGraph first checks
 * that the chosen source has complete data, asks it to compute its elasticity matrix, then passes
 * that matrix through ComputeNormalized and draws the result with one more label for the sums.
 * When the data is incomplete nothing is drawn and only a debug message is written.
 */
using System.Collections;
using Smic.Matrix;
using Smic.Elements;
using Smic.FormGraphs;
using Smic.Global;
using Smic.ElementLists;
using System;

namespace Smic.GraphAdaptators 
{
  public class GraphAdaptatorDataGridElasticityNormalized : GraphAdaptatorDataGrid, IExpertData, IIdExpert, IGroupName, ITypeSel 
  {
	  private	string			_groupName;
	  private	TypeSelection	_typeEval;
	  private	int				_idExpert = -1;
	  private	int				_idExpertGroup = -1;
	  private	bool			_isValidElastictyMatrix = true;
	
	  public GraphAdaptatorDataGridElasticityNormalized(Project project) : base(project) 
	  {
		  Legend = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridMatrixElasticity.Legend");
		  _defaultTitle = "Matrice d'élasticité";
		  FormTitle =  _defaultTitle;
		  _floatDisplay = true;
		  _readOnly = true;
      }

      protected override void ComputeAndDrawGraph(FormGraph formGraph) 
	  {
		  MatrixDefault matrix = null;
		  // The flag is reset on every call so a failed earlier selection does not block a later
		  // valid one.
		  _isValidElastictyMatrix = true;


		if (_typeEval ==TypeSelection.Expert)
		{
			// The expert must be complete before its elasticity matrix is computed and read;
			// groups and the all-experts data are checked with IsValidForResults instead.
			if(((Expert)(_project.ExpertList[_idExpert])).IsFullExpert() == true)
			{
				FormTitle = _defaultTitle + " (" + ((Expert)(_project.ExpertList[_idExpert])).ShortLabel + ")" ;
				formGraph.Text = FormTitle;	
				((Expert)_project.ExpertList[_idExpert]).ComputeElasticityMatrix();

				matrix = ((Expert)_project.ExpertList[_idExpert]).MatrixElasticity;
			}
			else
			{
				_isValidElastictyMatrix = false;	
			}
		}

		else if(_typeEval == TypeSelection.Group)
		{	
			if(((GroupExperts)(_project.GroupExpertsHashTable[_groupName])).IsValidForResults() == true)
			{
				((GroupExperts)(_project.GroupExpertsHashTable[_groupName])).ComputeElasticityMatrix();
				FormTitle = _defaultTitle + " (" + _groupName + ")" ;
				formGraph.Text = FormTitle;
			
				matrix = ((GroupExperts)(_project.GroupExpertsHashTable[_groupName])).MatrixElasticity;
			}
			else
			{
				_isValidElastictyMatrix = false;
			}					
		}
		
		else 
		{

			if(_project.AllExpertsGroup.IsValidForResults() == true)
			{
				_project.AllExpertsGroup.ComputeElasticityMatrix();
				FormTitle = _defaultTitle + " (" + XmlLabelHandler.GetMsg("AllExperts") + ")";
				formGraph.Text = FormTitle;
				matrix = _project.AllExpertsGroup.MatrixElasticity;
			}
			else
			{
				_isValidElastictyMatrix = false;
			}
			
		}					

		// In the invalid case the title keeps whatever value it had before this call.
		if(_isValidElastictyMatrix == true)
		{
		
		MatrixDefault matrixNormalized;
	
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
			
			// The extra label names the added last row and column that ComputeNormalized fills
			// with sums.
			colsNameList.Add(XmlLabelHandler.GetMsg("GraphAdaptatorDataGridMatrixElasticity.Sum"));
			rowsNameList = colsNameList;

			matrixNormalized = this.ComputeNormalized(matrix);

			((FormGraphDataGrid)formGraph).DrawGraph(matrixNormalized, colsNameList, rowsNameList);
		
			((FormGraphDataGrid)formGraph).CustomizeElasticityMatrix();
			
			InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("Smic.Menu.Results.NetSensibilityAnalysis"));
		}
		
		else
		{
			System.Diagnostics.Debug.WriteLine("La matrice d'élasticité de l'élément choisi ne peut être calculé car certaines données sont incomplètes.");
		}
      }


	/// <summary>
	/// Divides every cell by the diagonal cell of its first index, then stores sums of absolute
	/// off-diagonal normalized values in the extra slots. Example: for first index 0 with values 2,
	/// 4, -6 and diagonal 2, the normalized values are 1, 2, -3 and cell [0, Height] gets 2 + 3 =
	/// 5. Float division means a zero diagonal yields infinite or NaN values, not an exception.
	/// </summary>
	private MatrixDefault ComputeNormalized(MatrixDefault matrix)
	{
	float div;

	MatrixDefault matrixCompute = new MatrixDefault(matrix.Width + 1, matrix.Height + 1);

		for(int i = 0; i<matrix.Width; i++)//calcul des elements normalisees hormis les sommes.
		{
			div = FindDiv(i, matrix);

			for(int j = 0; j<matrix.Height;j++)
			{
				matrixCompute[i,j] = matrix[i,j] / div;
			}
		}
//////////////////calcul des sommes pour le normalisee//////////////////////
		for(int i = 0; i<matrix.Width; i++)//somme des lignes
		{
			for(int j = 0; j<matrix.Height;j++)
			{
					if(i != j)
						matrixCompute[i, matrix.Height] += Math.Abs(matrixCompute[i,j]);
			}
		}

		// This pass sums over the first index into the extra cells [Width, i], again skipping the
		// diagonal, which is 1 after normalization when it is nonzero.
		for(int i = 0; i<matrix.Height; i++)//somme des colonnes
		{
			for(int j = 0; j<matrix.Width;j++)
			{
					if(i != j)
						matrixCompute[matrix.Width, i] += Math.Abs(matrixCompute[j,i]);
			}
		}

		return matrixCompute;
	}

	private float FindDiv(int i, MatrixDefault matrix)
	{
	return matrix[i,i];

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
            // Negative indices read back as -1.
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
