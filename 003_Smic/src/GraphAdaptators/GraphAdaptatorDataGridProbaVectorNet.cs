/*
 * Shows the net probability vector in a read-only one-column grid, one row per hypothesis. TypeSel
 * picks the source: a single expert by IdExpert, a named group through GroupName, or, for any
 * other value, the all-experts group. The form title names that source. When ModeProba is off, the
 * vector is passed through ConvertVectorProba before drawing.
 */
using System;
using System.Collections;
using Smic.FormGraphs;
using Smic.Elements;
using Smic.ElementLists;
using Smic.Matrix;
using Smic.ElementLists.OtherElements;
using Smic.Dialogs;
using System.Windows.Forms;

namespace Smic.GraphAdaptators
{
	public class GraphAdaptatorDataGridProbaVectorNet :  GraphAdaptatorDataGrid,  IExpertData, IIdExpert, IGroupName, ITypeSel
	{
		/// <summary>
		/// Key into the project's GroupExpertsHashTable; it is read only when TypeSel is Group.
		/// </summary>
		private string _groupName;
		/// <summary>
		/// Selects the expert, group or all-experts source in ComputeAndDrawGraph.
		/// </summary>
		private TypeSelection _typeEval;
		/// <summary>
		/// Index into ExpertList, used only when TypeSel is Expert.
		/// </summary>
		private int _idExpert = -1;
		private int _idExpertGroup = -1;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="project"></param>
		public GraphAdaptatorDataGridProbaVectorNet(Project project) : base(project)
		{
			Legend = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridProbaVectorNet.Legend");
			_defaultTitle = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridProbaVectorNet.Title");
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
			// Only the upper bound is tested. The adaptor's own form is closed and nothing is
			// drawn, and this happens whatever TypeSel is.
			if(_idExpert >= _project.ExpertList.Count)
			{
				MessageBox.Show("_idExpert non valide.", XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				_formGraph.Close();
				return;
			}

			VectorProbabilities result; 
			if(_typeEval == TypeSelection.Expert)
			{
				FormTitle = _defaultTitle + " (" + _project.ExpertList[_idExpert].ShortLabel  + ")";
				formGraph.Text = FormTitle;
				result = ( (Expert)_project.ExpertList[_idExpert]).ProbaVectorNet;

			}
			else if(_typeEval == TypeSelection.Group)
			{
				FormTitle = _defaultTitle + " (" + _groupName + ")";
				formGraph.Text = FormTitle;
				// The group is looked up by name, so GroupName must match a key of the hashtable
				// for the cast and the property read to succeed.
				result = ( (GroupExperts)_project.GroupExpertsHashTable[_groupName]).ProbaVectorNet;
			}
			else
			{
				FormTitle = _defaultTitle + " (" + XmlLabelHandler.GetMsg("AllExperts") + ")";
				formGraph.Text = FormTitle;
				// Any TypeSel other than Expert or Group falls through to this branch.
				result = _project.AllExpertsGroup.ProbaVectorNet;
			}
			ArrayList rowsNameList = new ArrayList();
	
			ArrayList colsNameList = new ArrayList();
			colsNameList.Add(XmlLabelHandler.GetMsg("Smic.Menu.Data.Probabilities").Replace("&", ""));
			
			if(GraphAdaptatorDataGrid._nameRepresentationType == RepresentationType.shortRepresentation)
			{
				for(int i = 0 ; i < _project.HypothesisList.Count ; i++)
					rowsNameList.Add(((Hypothesis)_project.HypothesisList[i]).ShortLabel);
			}
			else
			{
				for(int i = 0 ; i < _project.HypothesisList.Count ; i++)
					rowsNameList.Add(((Hypothesis)_project.HypothesisList[i]).LongLabel);
			}

			
			// With ModeProba off, the grid shows the converted vector instead of the stored one.
			// The form stays read-only in both modes.
			if(!GraphAdaptatorDataGrid.ModeProba)   //mode brut, pas proba
			{																							 
				result =  ConvertVectorProba(result); ///proba à partir de l'entier entré
			}
       

			///calcul graph 		
			((FormGraphDataGrid) formGraph).DrawGraph(result, rowsNameList, colsNameList);
			
			// The help text labels this view as net data, while the editable vector view uses the
			// raw-data label.
			InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("Smic.NetData") + " : " + XmlLabelHandler.GetMsg("Expert.ProbaVector"));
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
