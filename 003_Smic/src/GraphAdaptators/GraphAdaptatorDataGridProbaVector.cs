/*
 * Fills a one-column data grid with an expert's probability vector, one row per hypothesis,
 * labelled in short or long form according to the shared representation setting. When the expert
 * id is -1, the grid shows the vector held by the project's expert dialog, creating a zero vector
 * there on first use. Otherwise it shows the stored vector of the expert at that index. The shared
 * ModeProba flag decides whether the vector is shown as stored and editable, or passed through
 * ConvertVectorProba and made read-only.
 */
using System;
using System.Collections;
using Smic.FormGraphs;
using Smic.Elements;
using Smic.ElementLists;
using Smic.Matrix;
using System.Windows.Forms;

namespace Smic.GraphAdaptators
{	
	/// <summary>
	/// class GraphAdaptatorDataGridProbaVector - implement the IGraphAdaptator interface used
	/// to manage the display of the probavector of an expert.
	/// </summary>

	public class GraphAdaptatorDataGridProbaVector : GraphAdaptatorDataGrid, IIdExpert, IIdGroup
	{
		/// <summary>
		/// -1 selects the vector of the expert dialog instead of an entry in ExpertList;
		/// ComputeAndDrawGraph branches on exactly this value.
		/// </summary>
		private int _idExpert = -1;
		private int _idExpertGroup = -1;
		
		
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="project"></param>
		public GraphAdaptatorDataGridProbaVector(Project project) : base(project)
		{
			Legend = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridProbaVector.Legend");
			_defaultTitle = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridProbaVector.Title");
			FormTitle = _defaultTitle;
			_readOnly = false;
		}

		/// <summary>
		/// implement a template method call from ComputeAndDrawGraph() parent prototype 
		/// </summary>
		/// <param name="formGraph"></param>
		protected override void ComputeAndDrawGraph(FormGraph formGraph)
		{			
			// The expert's short label is appended to the title only when the id is a valid index;
			// otherwise the title from the previous draw, or the default title, is kept.
			if(_idExpert >= 0 && _idExpert < _project.ExpertList.Count)
				FormTitle = _defaultTitle + " (" + _project.ExpertList.Get(_idExpert).ShortLabel + ")";
			formGraph.Text = FormTitle;
			VectorProbabilities result;
			ArrayList rowsNameList = new ArrayList();
			ArrayList colsNameList = new ArrayList();
			// The single column header is the menu label with its '&' characters stripped.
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

			// The expert-dialog branch reuses the dialog's vector across redraws, so edits made in
			// the grid before the expert is validated are kept.
			if(_idExpert == -1)//si on vient d'ajout d'expert
			{
				// A null vector is replaced by a zero vector sized to the current hypothesis
				// count, so DrawGraph never receives null here.
				if(_project.DlgExpert.NewExpertProbaVector == null)//1ère fois on initialise le result!!!
					_project.DlgExpert.NewExpertProbaVector = CreateProbaVector();
				((FormGraphDataGrid) formGraph).Adaptator = this;
				result = _project.DlgExpert.NewExpertProbaVector;
			}
			else
			{//expert matrixd
				result = ((Expert)_project.ExpertList[_idExpert]).ProbaVector;
				((FormGraphDataGrid) formGraph).Adaptator = this;
			}

			// The legend is rebuilt on each draw because it depends on the static ModeProba flag,
			// which may change between calls.
			if(!GraphAdaptatorDataGrid.ModeProba) //mode brut, pas proba
			{																							 
				Legend = XmlLabelHandler.GetMsg("GraphAdaptatorDataGridProbaVector.Legend") + "\n" +XmlLabelHandler.GetMsg("GraphAdaptatorDataGridMatrixP.Legend1") + "\n" +
					XmlLabelHandler.GetMsg("GraphAdaptatorDataGridMatrixP.Legend2") + "\n" +XmlLabelHandler.GetMsg("GraphAdaptatorDataGridMatrixP.Legend3") + "\n"+
					XmlLabelHandler.GetMsg("GraphAdaptatorDataGridMatrixP.Legend4") + "\n" + XmlLabelHandler.GetMsg("GraphAdaptatorDataGridMatrixP.Legend5") + "\n" ;

				///proba à partir de l'entier entré
				result =  ConvertVectorProba(result);
				// The grid shows the result of ConvertVectorProba rather than the stored values,
				// so editing is switched off in this mode.
				_readOnly = true;			
			}
			else
			{
				Legend = XmlLabelHandler.GetMsg("GraphAdaptatorDataGrid.ProbaBrut.Legend");
				// In the other mode the stored vector itself is drawn and can be edited.
				_readOnly = false;
			}

			((FormGraphDataGrid) formGraph).DrawGraph(result,rowsNameList,colsNameList);
			InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("Smic.BrutData") + " : " + XmlLabelHandler.GetMsg("Expert.ProbaVector"));
		
		}

		/// <summary>
		/// can't be null ... (even when an expert is created and not validated ...)
		/// </summary>
		/// <returns></returns>
		private VectorProbabilities CreateProbaVector()
		{
			// Each of the HypothesisList.Count entries is set explicitly to 0, so the vector is
			// never null.
			VectorProbabilities result = new VectorProbabilities(_project.HypothesisList.Count);
			for (int i =0 ; i < _project.HypothesisList.Count ; i++)			
			{
				result[i] = 0;			
			}
			return result;
		}


		public int IdExpert
		{
			get
			{
				// A negative stored id is reported as -1. Any non-negative id is returned as
				// stored, without a check against the size of ExpertList.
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
		
	}
}
