using System;
using System.Diagnostics;
using System.Collections;
using Smic.Matrix;
using Smic.Elements;
using Smic.ElementLists;
using Smic.FormGraphs;

namespace Smic.GraphAdaptators
{
	/// <summary>
	/// Classe d'adaptation du graphique à partir d'un datagrid 
	/// d'affichage d'une MatrixElasticité (l'échange de données av le Model)
	/// </summary>
	public class GraphAdaptatorDataGridMatrixElasticity : GraphAdaptatorDataGrid, IExpertData, IIdExpert, IGroupName, ITypeSel
	{
		#region Champs privés

		/// <summary>
		/// Only read when the selection type is Group; it is the key looked up in the project's
		/// group table.
		/// </summary>
		private string _groupName = null;
		private TypeSelection _typeEval;
		private int _idExpert = -1;
		private int _idExpertGroup = -1;
		/// <summary>
		/// Stays false once set: the adaptator never resets it, so after one failed compute later
		/// redraws of this instance skip drawing too.
		/// </summary>
		private bool _isValidElastictyMatrix = true;

		#endregion

		//--------------------------------------------------------------------

		#region Constructeurs

		public GraphAdaptatorDataGridMatrixElasticity(Project project) : base(project)
		{
			Legend = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridMatrixElasticity.Legend");
			_defaultTitle = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridMatrixElasticity.Title");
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
			// Stays null when the selection is not complete; the draw step below is skipped in
			// that case.
			MatrixDefault matrix = null; 
			_isValidElastictyMatrix = true;

			if(_typeEval == TypeSelection.Expert) 
			{
                // An expert whose data is incomplete gets no elasticity matrix; the flag below
                // stops the draw.
                if(((Expert)_project.ExpertList[_idExpert]).IsFullExpert())
                {
                    FormTitle = _defaultTitle + " (" + ((Expert)_project.ExpertList[_idExpert]).ShortLabel +")";
                    formGraph.Text = FormTitle;

                    ((Expert)_project.ExpertList[_idExpert]).ComputeElasticityMatrix();
                    // Read after ComputeElasticityMatrix so the grid shows values from the current
                    // data.
                    matrix = ((Expert)_project.ExpertList[_idExpert]).MatrixElasticity;
                }
				else
					_isValidElastictyMatrix = false;
			}
			else if(_typeEval == TypeSelection.Group)
			{
				// The group is looked up by name; the cast assumes the table holds GroupExperts
				// values.
				if(((GroupExperts)_project.GroupExpertsHashTable[_groupName]).IsValidForResults())
				{
					((GroupExperts)_project.GroupExpertsHashTable[_groupName]).ComputeElasticityMatrix();
					
					FormTitle = _defaultTitle + " (" + _groupName + ")";
					formGraph.Text = FormTitle;

					matrix = ((GroupExperts)_project.GroupExpertsHashTable[_groupName]).MatrixElasticity;
				}
				else
					_isValidElastictyMatrix = false;

			}
			else
			{
                // Any selection type other than Expert or Group falls through to the all-experts
                // group.
                if (_project.AllExpertsGroup.IsValidForResults())
                {
                    _project.AllExpertsGroup.ComputeElasticityMatrix();

                    FormTitle = _defaultTitle + " (" + XmlLabelHandler.GetMsg("AllExperts") + ")";
                    formGraph.Text = FormTitle;

                    matrix = _project.AllExpertsGroup.MatrixElasticity;
                }
                else
                    _isValidElastictyMatrix = false;
			}


            // Reached with a null matrix only when the flag is false, so DrawGraph never gets null
            // here.
            if (_isValidElastictyMatrix)
            {
                // NOMENCLATURE DES LIGNES ET COLONNES DE LA MATRICE              
                ArrayList rowNameList = new ArrayList();
                // Replaced below by the row list: the elasticity matrix is square over hypotheses,
                // so rows and columns share one list.
                ArrayList colNameList = new ArrayList();

                // détermination du niveau de représentation des noms
                if (_nameRepresentationType == RepresentationType.shortRepresentation)
                {
                    for (int i = 0; i < _project.HypothesisList.Count; i++)
                        rowNameList.Add(((Hypothesis)_project.HypothesisList[i]).ShortLabel);
                }
                else
                {
                    for (int i = 0; i < _project.HypothesisList.Count; i++)
                        rowNameList.Add(((Hypothesis)_project.HypothesisList[i]).LongLabel);
                }

                // Dans le cas de la matrixElasticity, nameColumn = _nameHypothesis
                colNameList = rowNameList;

                // Appel du tracé de la matrice d'élasticité pour l'élément sélectionné
                ((FormGraphDataGrid)formGraph).DrawGraph(matrix, rowNameList, colNameList);

                // Remplir la propriété Tools du formulaire avec l'aide du menu en cours
                InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("Smic.Menu.Results.NetSensibilityAnalysis"));
            }
            else
                Debug.WriteLine("La matrice d'élasticité de l'élément choisi ne peut être calculé car certaines données sont incomplètes.");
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
			// The second test never changes the result, so any negative value reads as -1 and any
			// other value is returned as is, even past the list end.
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
			// Same rule as IdExpert: negative reads as -1, non-negative values pass unchecked.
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
