using System;
using System.Collections;
using Smic.Elements;
using Smic.ElementLists;
using Smic.Matrix;
using Smic.FormGraphs;

namespace Smic.GraphAdaptators
{
	/// <summary>
	/// Classe d'adaptation du graphique à partir d'un datagrid 
	/// d'affichage d'une MatrixProbabilité dont les probabilités pour l'expert
	/// sélectionné ont ete extorquées et covertties en Probabilités (l'échange de données av le Model)
	/// </summary>
	public class GraphAdaptatorDataGridMatrixPbNet : GraphAdaptatorDataGrid, IExpertData, IIdExpert, IGroupName, ITypeSel
	{
		#region Champs privés

		/// <summary>
		/// Used only when the selection type is Group, as the key in the group table.
		/// </summary>
		private string _groupName = null;
		private TypeSelection _typeEval;
		private int _idExpert = -1;
		private int _idExpertGroup = -1;
		#endregion

		//--------------------------------------------------------------------

		#region Constructeurs

		public GraphAdaptatorDataGridMatrixPbNet(Project project) : base(project)
		{
			Legend = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridMatrixPbNet.Legend");
			_defaultTitle = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridMatrixPbNet.Title");
			FormTitle = _defaultTitle;
			_floatDisplay = true;
			_readOnly = true;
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
			// Affichage de Probabilités d'un expert
			MatrixProbabilities matrix; 
			VectorProbabilities prevector;

			// Unlike the elasticity view, no completeness check is made here; the stored net
			// matrix is shown as is.
			if(_typeEval == TypeSelection.Expert) 
			{
				// The expert index is not range checked, so it must be valid before the draw.
				FormTitle = _defaultTitle + " (" + ((Expert)_project.ExpertList[_idExpert]).ShortLabel +")";
				formGraph.Text = FormTitle;

				matrix = ((Expert)_project.ExpertList[_idExpert]).MatrixPbNet;
				prevector = ((Expert)_project.ExpertList[_idExpert]).ProbaVectorNet;
			}
			else if(_typeEval == TypeSelection.Group)
			{

				FormTitle = _defaultTitle + " (" + _groupName + ")";
				formGraph.Text = FormTitle;

				// The name must be a key of the group table, or the lookup gives null and the cast
				// result fails on use.
				matrix = ((GroupExperts)_project.GroupExpertsHashTable[_groupName]).MatrixPbNet;
				prevector = ((GroupExperts)_project.GroupExpertsHashTable[_groupName]).ProbaVectorNet;

			}
			else
			{
				FormTitle = _defaultTitle + " (" + XmlLabelHandler.GetMsg("AllExperts") + ")";
				formGraph.Text = FormTitle;

				matrix = _project.AllExpertsGroup.MatrixPbNet;
				prevector = _project.AllExpertsGroup.ProbaVectorNet;
			}


		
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
			
			// La lagende de la grille est différente en mode proba et poour donc en mode proba,
			// on recopie les données proba en probaBrut pour les affichées mais en readOnly
			 
			if(!ModeProba)
			{
				//calaul matrixP si les proba brutes sont affichées
				matrix = ConvertMatrixProba(matrix, prevector);
				
			}
			
			// Remplir la propriété Tools du formulaire avec l'aide du menu en cours
			InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("Smic.NetData") +" : " + XmlLabelHandler.GetMsg("Expert.matrixPb"));
			// Appel du tracé de la matrixP pour l'expert sélectionné
			((FormGraphDataGrid)formGraph).DrawGraph(matrix, rowNameList, colNameList);

			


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

		/// <summary>
		/// Type d'éval demandé par l'utilisateur :
		/// Expert, Groupe d'experts, ou tous les experts
		/// </summary>
		public TypeSelection TypeSel
		{
			get { return _typeEval; }
			set { _typeEval = value; }
		}

		/// <summary>
		/// Selection de l'évaluation par l'utilisateur
		/// à travers de la combo, si _typeEval = Group
		/// </summary>
		public string GroupName
		{
			get { return _groupName; }
			set { _groupName = value; }
		}

		#endregion
	}
}
