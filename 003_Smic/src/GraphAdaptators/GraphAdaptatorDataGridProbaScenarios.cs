using System;
using System.Windows.Forms;
using System.Collections;
using Smic.Elements;
using Smic.ElementLists;
using Smic.Matrix;
using Smic.FormGraphs;

namespace Smic.GraphAdaptators
{
	/// <summary>
	/// Classe permettant le tracé de la présentation en couleur
	/// des résultats des probabilités des scénarios en ouverture
	/// sur chaque individu expert et le groupe d'expert choisi.
	/// </summary>
	public class GraphAdaptatorDataGridProbaScenarios : GraphAdaptatorDataGrid, IExpertData, IIdExpert, IGroupName, ITypeSel
	{
		#region Champs privés
		
		private string _groupName = null;
		private TypeSelection _typeEval;
		private int _idExpert = -1;
		private int _idExpertGroup = -1;

		#endregion

		#region Constructeurs


		public GraphAdaptatorDataGridProbaScenarios(Project project) : base(project)
		{
			Legend = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridProbaScenarios.Legend");
			_defaultTitle = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataCalculus.NetCalcScnenariProbabilities");
			FormTitle = _defaultTitle;
			_floatDisplay = true;
			_readOnly = true;
		}

		#endregion


		/// <summary>
		/// Implémentation de la méthode abstraite de la classe mère 
		/// qui est appelée une seule fois dans une méthode du process 
		/// pour tracer le graphique.
		/// 
		/// La méthode est appelée à partir du formulaire fils.
		/// </summary>
		/// <param name="formGraph">Formulaire de tracé du graphique</param>
		protected override void ComputeAndDrawGraph(FormGraph formGraph)
		{
			// Affichage de Probabilities des scenariis
			MatrixDefault matrix; 
			ArrayList col = null;
			string legendCalc;
			string legendErr;
			if(_typeEval == TypeSelection.Expert) 
			{	
				legendCalc = XmlLabelHandler.GetMsg("GraphAdaptatorDataGridProbaScenario.Legend1");
				legendErr =  XmlLabelHandler.GetMsg("GraphAdaptatorDataGridProbaScenario.Legend2");
				FormTitle = _defaultTitle + " ("+((Expert)_project.ExpertList[_idExpert]).ShortLabel+")";
				// For a single expert the legend adds that expert's quadratic coefficient after
				// the base text.
				Legend = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridProbaScenarios.Legend")
					+ "\n\n" + legendCalc+" ("+((Expert)_project.ExpertList[_idExpert]).ShortLabel+")  : "
					+ ((Expert)_project.ExpertList[_idExpert]).QuadraticCoeff;
				Legend = Legend + "\n" + legendErr;

				formGraph.Text = FormTitle;
				((FormGraphDataGrid)formGraph).SetLegend(Legend);
				matrix = ((Expert) _project.ExpertList[_idExpert]).ProbaScenarios;
				col = new ArrayList();
				if(_nameRepresentationType == RepresentationType.shortRepresentation)
					col.Add(((Expert) _project.ExpertList[_idExpert]).ShortLabel);
				else
					col.Add(((Expert) _project.ExpertList[_idExpert]).LongLabel);
			}
			else if(_typeEval == TypeSelection.Group)
			{
				FormTitle = _defaultTitle + " ("+_groupName+")";
				formGraph.Text = FormTitle;

				// One column per complete expert plus a last column for the group itself.
				matrix = CreateGroupMatrix((GroupExperts)_project.GroupExpertsHashTable[_groupName]);
				col = CreateColNameList((GroupExperts)_project.GroupExpertsHashTable[_groupName]);
				
				
			}
			else
			{
				FormTitle = _defaultTitle + " ("+XmlLabelHandler.GetMsg("AllExperts")+")";
				formGraph.Text = FormTitle;

				// One column per valid group plus a last column for all experts.
				matrix = CreateAllMatrix();
				col = CreateAllColNameList();
			}
			
			ArrayList line = GetNameScenarios();
			// Appel du tracé de la matrixP pour l'expert sélectionné
			((FormGraphDataGrid)formGraph).DrawGraph(matrix, line, col);

			//Tools de l'interface
			InterfaceHelp.DynamicHelp
				(formGraph, XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataCalculus.NetCalcScnenariProbabilities"));

		}


		/// <summary>
		/// Rows are scenarios; columns are valid groups then all experts, one per name of
		/// CreateAllColNameList. Example: 3 groups with 2 valid gives 3 columns, the all-experts
		/// values in column 2.
		/// </summary>
		private MatrixDefault CreateAllMatrix()
		{					
			MatrixDefault matrix = new MatrixDefault(_project.ScenarioList.Count, 
				CreateAllColNameList().Count);

			int j=0;
			// Columns follow the table's key order; CreateAllColNameList walks Values, and both
			// rely on the table giving the same order.
			foreach(string name in _project.GroupExpertsHashTable.Keys)
			{
				if (((GroupExperts) _project.GroupExpertsHashTable[name]).IsValidForResults())
				{
					for (int i=0; i<_project.ScenarioList.Count; i++)
					{						
						matrix[i,j] = ((GroupExperts) _project.GroupExpertsHashTable[name]).ProbaScenarios[i];
					}
					// Only valid groups take a column, so j counts filled columns, not groups.
					j++;
				}
			}
			// After the loop j is the count of valid groups, so all experts go right after them.
			for (int i=0; i<_project.ScenarioList.Count; i++)
			{				
				matrix[i,j] = _project.AllExpertsGroup.ProbaScenarios[i];
			}
			return matrix;
		}



		/// <summary>
		/// Must skip the same groups as CreateAllMatrix so each name sits over its column.
		/// </summary>
		private ArrayList CreateAllColNameList()
		{
			ArrayList col = new ArrayList();
			foreach(GroupExperts ge in _project.GroupExpertsHashTable.Values)
			{
				if(ge.IsValidForResults())
					col.Add(ge.GroupName);
			}
			col.Add(_project.AllExpertsGroup.GroupName);
			return col;
		}



		/// <summary>
		/// Must skip the same experts as CreateGroupMatrix so each label sits over its column.
		/// </summary>
		private ArrayList CreateColNameList(GroupExperts groupExperts)
		{
			ArrayList col = new ArrayList();
			foreach(Expert expert in groupExperts)
			{
                if (expert.IsFullExpert())
				    col.Add(expert.ShortLabel);
			}
			col.Add(groupExperts.GroupName);
			return col;
		}

		//--------------------------------------------------------------------
		#region Utiliataires privés

		private MatrixDefault CreateGroupMatrix(GroupExperts groupExperts)
		{					
			// Sized with CountValidExperts, assumed to count the same experts as IsFullExpert;
			// otherwise the last column would fall out of range or leave a gap.
			MatrixDefault matrix = new MatrixDefault(_project.ScenarioList.Count, 
				groupExperts.CountValidExperts() + 1);

			int j=0;
			foreach(Expert expert in groupExperts)
			{
                if (expert.IsFullExpert())
                {
				    for (int i=0; i<_project.ScenarioList.Count; i++)
				    {					
					    matrix[i,j] = expert.ProbaScenarios[i];
				    }
				    // j only moves for complete experts, so their columns stay packed from 0.
				    j++;
                }
			}
			for (int i=0; i<_project.ScenarioList.Count; i++)
			{				
				matrix[i,j] = groupExperts.ProbaScenarios[i];
			}
			return matrix;
		}



		/// <summary>
		/// Row names in scenario list order, matching the row index of the probability matrices.
		/// </summary>
		private ArrayList GetNameScenarios()
		{
			ArrayList col = new ArrayList();
			foreach(Scenario s in _project.ScenarioList)
				col.Add(s.NameScenario());
			return col;
		}

		#endregion


		#region Accesseurs et modificateurs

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
			// Negative reads as -1; non-negative values are returned unchecked.
			get { if(_idExpertGroup < 0 && _idExpertGroup < _project.GroupExpertsHashTable.Count)
					return -1;
				else
					return _idExpertGroup; }
			set { _idExpertGroup = value; }
		}
		#endregion

	}
}
