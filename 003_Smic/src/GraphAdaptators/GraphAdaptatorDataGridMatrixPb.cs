using System;
using System.Windows.Forms;
using System.Collections;
using Smic;
using Smic.Matrix;
using Smic.Elements;
using Smic.ElementLists;
using Smic.FormGraphs;

namespace Smic.GraphAdaptators
{
	/// <summary>
	/// Classe d'adaptation du graphique à partir d'un datagrid 
	/// d'affichage d'une MatrixProbabilités (l'échange de données av le Model)
	/// ex MatrixProbabilities utilisée pour la MatrixProbabilities
	/// des experts (il y a aussi MatrixPb
	/// </summary>
	public class GraphAdaptatorDataGridMatrixPb : GraphAdaptatorDataGrid, IIdExpert, IIdGroup
	{
		#region Champs privés

		/// <summary>
		/// -1 means a new expert still being entered in the expert dialog.
		/// </summary>
		private int _idExpert = -1;
		private int _idExpertGroup = -1;
		#endregion

		//--------------------------------------------------------------------

		#region Constructeurs

		public GraphAdaptatorDataGridMatrixPb(Project project) : base(project)
		{
			Legend = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridMatrixPb.Legend");
			_defaultTitle = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridMatrixPb.Title");
			FormTitle = _defaultTitle;

			_readOnly = false;
		}


		#endregion


		/// <summary>
		/// Implémentation de la méthode abstraite de la classe mère qui est appelée une seule fois
		/// dans une méthode du process pour tracer le graphique.
		/// 
		/// La méthode est appelée à partir du formulaire fils.
		/// </summary>
		/// <param name="formGraph">Formulaire de tracé du graphique</param>
		protected override void ComputeAndDrawGraph(FormGraph formGraph)
		{
			// The title only names the expert for a valid index; for -1 it keeps the default
			// title.
			if (_idExpert >= 0 && _idExpert < _project.ExpertList.Count)
				FormTitle = _defaultTitle + " (" + _project.ExpertList.Get(_idExpert).ShortLabel + ")";
			formGraph.Text = FormTitle;
			
			// Affichage de Probabilités d'un expert
			MatrixProbabilities matrix;
			// Only an index past the end is rejected; -1 goes to the new-expert branch.
			if(_idExpert >= _project.ExpertList.Count)
			{
				MessageBox.Show("_idExpert non valide.", XmlLabelHandler.GetMsg("Error"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Closes the form field from the base class, not the formGraph argument.
				_formGraph.Close();
				return;
			}
			VectorProbabilities prevector;			

			// NOMENCLATURE DES LIGNES ET COLONNES DE LA MATRICE
			ArrayList rowNameList;
			ArrayList colNameList = new ArrayList();
			// détermination du niveau de représentation des noms
			if(_nameRepresentationType == RepresentationType.shortRepresentation)
			{
				for(int i=0; i<_project.HypothesisList.Count; i++)
					colNameList.Add(((Hypothesis) _project.HypothesisList[i]).ShortLabel);
			}
			else
			{
				for(int i=0; i<_project.HypothesisList.Count; i++)
					colNameList.Add(((Hypothesis) _project.HypothesisList[i]).LongLabel);
			}	
			// Rows and columns share one ArrayList of hypothesis names.
			rowNameList = colNameList;

			// Recuperation des données dans le Model
			if(_idExpert == -1)
			{
				// A new expert has no probability vector, so null reaches the conversion below.
				prevector = null;
				// Kept on the dialog once created so grid edits survive a redraw.
				if(_project.DlgExpert.NewExpertMatrixPb == null)
				{
					_project.DlgExpert.NewExpertMatrixPb = CreateMatrixCond();
				}
				matrix = _project.DlgExpert.NewExpertMatrixPb;
				
			}
			else
			{				
				// The expert's own matrix is drawn, so edits in the grid go into the model.
				matrix = ((Expert) _project.ExpertList[_idExpert]).MatrixPb;				
				prevector =  ((Expert) _project.ExpertList[_idExpert]).ProbaVector;

				((FormGraphDataGrid)formGraph).Adaptator = this;
			}

			// La lagende de la grille est différente en mode proba et poour donc en mode proba,
			// on recopie les données proba en probaBrut pour les affichées mais en readOnly
			 
			if(!ModeProba)
			{
				Legend = XmlLabelHandler.GetMsg("GraphAdaptatorDataGridMatrixP.Legend") + "\n" +
					XmlLabelHandler.GetMsg("GraphAdaptatorDataGridMatrixP.Legend1") + "\n" +
					XmlLabelHandler.GetMsg("GraphAdaptatorDataGridMatrixP.Legend2") + "\n" +
					XmlLabelHandler.GetMsg("GraphAdaptatorDataGridMatrixP.Legend3") + "\n" +
					XmlLabelHandler.GetMsg("GraphAdaptatorDataGridMatrixP.Legend4") + "\n" +
					XmlLabelHandler.GetMsg("GraphAdaptatorDataGridMatrixP.Legend5") + "\n" +
					XmlLabelHandler.GetMsg("GraphAdaptatorDataGridMatrixP.Legend6") + "\n";
				
				//calaul matrixP si les proba brutes sont affichées
				matrix = ConvertMatrixProba(matrix, prevector);
				// Converted values derive from the raw ones, so that view is read-only.
				_readOnly = true;
			}
			else
			{
				Legend = XmlLabelHandler.GetMsg("GraphAdaptatorDataGrid.ProbaBrut.Legend");
				_readOnly = false;
			}
			
			// Appel du tracé de la matrixPb pour l'expert sélectionné
			((FormGraphDataGrid)formGraph).DrawGraph(matrix, rowNameList, colNameList);

			// Remplir la propriété Tools du formulaire avec l'aide du menu en cours
			InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("Smic.BrutData") +" : " + XmlLabelHandler.GetMsg("Expert.matrixPb"));



		}

		
		/// <summary>
		/// Same zero-filled n by n matrix as in the MatrixP adaptator, over the hypothesis count.
		/// </summary>
		private MatrixProbabilities CreateMatrixCond()
		{
			MatrixProbabilities mat = new MatrixProbabilities(_project, _project.HypothesisList.Count);

			for (int i=0; i<_project.HypothesisList.Count; i++)
			{
				for (int j=0; j<_project.HypothesisList.Count; j++)
					mat[i,j] = 0;
			}
			return mat;
		}

		//-------------------------------------------------------------------
		#region Accesseurs et modificateurs

		/// <summary>
		/// Indice de l'expert dont on souhaite 
		/// afficher la MatrixP avec les probabilités 
		/// conditionnelles.
		/// </summary>
		public int IdExpert
		{
			// Negative reads as -1; non-negative values are returned unchecked.
			get { if(_idExpert < 0 && _idExpert < _project.ExpertList.Count)
					return -1;
				else
					return _idExpert; }
			set { _idExpert = value; }
		}

		/// <summary>
		/// Indice de l'expertGroup observé
		/// </summary>
		public int IdExpertGroup
		{
			get { if(_idExpertGroup < 0 && _idExpertGroup < _project.GroupExpertsHashTable.Count)
					return -1;
				else
					return _idExpertGroup; }
			set { _idExpertGroup = value; }
		}
		#endregion

	}
}
