/*
 * Runs the main MDI window: it loads localized labels from an XML message file, builds the menus,
 * toolbar and navigation tree, and routes every user action to one project at a time. Menu clicks,
 * toolbar buttons and tree double-clicks all end in the same few helpers. Those helpers show a
 * selection dialog, copy the user's choice onto a graph adaptor the project returns for a given
 * Type, then call LaunchGraph to refresh it. The UI has two menu states, with and without a
 * project, and the new, open, close and old-format import paths switch between them. Save prompts
 * before replacing or closing a project rely on the static Project.HasChanged flag. A text
 * importer and a random test-project builder fill a Project directly through its lists and
 * matrices.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Smic.Elements;
using System.Windows.Forms;
using System.Resources;
using System.Xml;
using Smic.Dialogs;
using Smic.ElementLists;
using Smic.GraphAdaptators;
using Smic.Matrix;

namespace Smic
{
	/// <summary>
	/// Main form and MDI container; it owns the single open Project in _project and enables or
	/// disables menus according to whether one exists.
	/// </summary>
	public class Smic : Form
	{
		/// <summary>
		/// Counters shared by the old-format import: GetAction and CreateGroupExperts update them
		/// as lines are read, and menuItemLoadOldFormat_Click resets them before each import.
		/// </summary>
		private int _nbHyp     = 0;
		private int _nbExpertsCreated = 0;
		private int _cptGroup = 1;

		/// <summary>
		/// Captured once when the type initializes and handed to each new or loaded Project as its
		/// StartupPath.
		/// </summary>
		private static string _startupPath = Application.StartupPath;
		/// <summary>
		/// Chooses the localized resource folder in the constructor; it must be one of the four
		/// cases there, otherwise no message file is loaded and the label lookup right after the
		/// switch fails.
		/// </summary>
		private static string _language    = "English";
		
		private ToolBar			toolBar;
		private ToolBarButton	toolBarButtonFileNew, toolBarButtonFileOpen;
		private ToolBarButton	toolBarButtonFilePrint, toolBarButtonFileSave;
		private ToolBarButton	toolBarButtonSeparator1;
		private ToolBarButton	toolBarButtonHelp;
		private ToolBarButton	toolBarButtonSeparator3;
		private ToolBarButton	toolBarButtonDataHypothesis, toolBarButtonDataExpert;
		private MenuItem		menuItemAbout, menuItemAboutAbout;	
		private MenuItem		menuItemWindowsCourant1;
		private MenuItem		menuItemAffichage;
		private MenuItem		menuItemSuivi;
		private Splitter		splitter;
		private StatusBar		statusBar;
		private Button			buttonEscapeSimulation;
		private TreeView		treeViewNavigation;
		private ImageList		iconList, imageListToolBar;

		/// <summary>
		/// Full path to the compiled help file for the current language, used by the help provider,
		/// the toolbar Help button and the help tree node.
		/// </summary>
		private string			_helpFile;

		// Menu
		private MainMenu mainMenu;
		private MenuItem menuItemFile;
		private MenuItem menuItemFileNew;
		private MenuItem menuItemFileOpen;
		private MenuItem menuItemFileClose;
		private MenuItem menuItem4;
		private MenuItem menuItemFileSave;
		private MenuItem menuItemFileSaveAs;
		private MenuItem menuItemFileSeparator2;
		private MenuItem menuItemGenerateReport;
		private MenuItem menuItemFilePrint;
		private MenuItem menuItem6;
		private MenuItem menuItemFileQuit;
		private MenuItem menuItemEdition;
		private MenuItem menuItemCancel;
		private MenuItem menuItemFileCut;
		private MenuItem menuItemFileCopy;
		private MenuItem menuItemFilePaste;
		private MenuItem menuItemFileDelete;
		private MenuItem menuItemEditionSeparator1;
		private MenuItem menuItemFileSelectAll;
		private MenuItem menuItemView;
		private MenuItem menuItemViewTools;
		private MenuItem menuItemViewState;
		private MenuItem menuItemViewTree;
		private MenuItem menuItemData;
		private MenuItem menuItemDataProjectName;
		private MenuItem menuItem16;
		private MenuItem menuItemResult;
		private MenuItem menuItemFollow;
		private MenuItem menuItemNewAtelier;
		private MenuItem menuItemUsersList;
		private MenuItem menuItem2;
		private MenuItem menuItemSynthese;
		private MenuItem menuItemWindows;
		private MenuItem menuItemWindowsCascade;
		private MenuItem menuItemMosaiqueHorizontale;
		private MenuItem menuItemMosaiqueVerticale;
		private MenuItem menuItemWindowsReduce;
		private MenuItem menuItemHelp;
		private MenuItem menuItemHelpHelp;
		private MenuItem menuItemHelpAbout;
		/// <summary>
		/// The one open project, or null when none is open; most handlers dereference it without a
		/// null check, so they depend on menus being disabled while it is null.
		/// </summary>
		private Project		_project;
		private static string _textScreen;
		private static string _textLink;
		private static string _linkPdf;
		private static string _startBitmap;
		private HelpProvider			helpProvider;
		private OpenFileDialog openFileDialog;
		private SaveFileDialog saveFileDialog;
		private PrintDialog printDialog;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set per language in the constructor; unlike _helpFile these hold a leading-backslash
		/// path with no startup folder prefix.
		/// </summary>
		public static string template_name;
		public static string xml_report_name;
		private MenuItem menuItemExperts;
		private MenuItem menuItemExpertAdd;
		private MenuItem menuItemExpertsList;
		private MenuItem menuItemExpertAutoCreate;
		private MenuItem menuItemHypothesis;
		private MenuItem menuItemHypothesisAdd;
		private MenuItem menuItemHypothesisList;
		private MenuItem menuItemProbabilities;
		private MenuItem menuItemProbabilitiesSimple;
		private MenuItem menuItemProbabilitiesIfRealisation;
		private MenuItem menuItemProbabilitiesIfNoRealisation;
		private MenuItem menuItemRawDataProcessing;
		private MenuItem menuItemNetDataCalculus;
		private MenuItem menuItemNetDataProcessing;
		private MenuItem menuItemRawProbabilitiesCurve;
		private MenuItem menuItemNetCalcScnenariProbabilities;
		private MenuItem menuItemNetCalcSimpleProbabilitiesVector;
		private MenuItem menuItem3;
		private MenuItem menuItemNetProximitiesExpertsScenariPlan;
		private MenuItem menuItemRawHistogramSimpleProbabilities;
		private MenuItem menuItemRawHistogramIfRealizeProbabilities;
		private MenuItem menuItemRawHistogramIfNoRealizeProbabilities;
		private MenuItem menuItemNetCalcIfRealizeMatrixProbabilities;
		private MenuItem menuItemNetCalcIfNoRealizeMatrixProbabilities;
		/// <summary>
		/// Maps the keys "UserList" and "ResultList" to icons built in the constructor; read back
		/// by UserListIcon and ResultListIcon.
		/// </summary>
		private Hashtable _iconList = new Hashtable();
		private MenuItem menuItemCompute;
		private MenuItem menuItemRawCondProbabilitiesCurve;
		private MenuItem menuItemRawCondNProbabilitiesCurve;
		private MenuItem menuItemMatrixElasticity;
		private MenuItem menuItemNetStrategicAnalysis;
		private MenuItem menuItemSensibilityAnalysis;
		private MenuItem menuItemProbaScenarioMatrix;
		private MenuItem menuItemProbaScenarioHisto;
		private MenuItem menuItemMatrixElasticityNormalized;
		private MenuItem menuItemLoadOldFormat;
		private MenuItem menuItemApplySimplex;
		private MenuItem menuItemMaxSolutions;
		private MenuItem menuItemHistoExtremum;
		private MenuItem menuItemPlanAFCMax;
		private MenuItem menuItemTest;
		private MenuItem menuItemNetStrategicAnalysisDep;
		private MenuItem menuItemMatrixEffectsR;
		private MenuItem menuItemMatrixEffectsNR;
		private MenuItem menuItem7;
		private MenuItem menuItem8;
		private MenuItem menuItem9;

		/// <summary>
		/// Order matters here: the label table must be loaded before any GetMsg call, and
		/// InitializeComponent must run before the menu texts are replaced, because it creates
		/// those menu items.
		/// </summary>
		public Smic()
		{
			XmlDocument docMsg = new XmlDocument();
			// Each branch picks a language folder under the startup path for the help file, the
			// message XML, the report template and the report description.
			switch ( _language )
			{
				case "French" :
					// fichiers d'aide
					_helpFile         = Application.StartupPath + "\\XML datas\\Smic-help.chm";
					docMsg.Load(Application.StartupPath + "\\XML datas\\Smic_msg.xml");
					template_name = @"\XML datas\Smic.dot";
					xml_report_name   = @"\XML datas\Smic_report.xml";
					break;
				case "English" :
					_helpFile = Application.StartupPath + "\\XML datas EN\\Smic-help.chm";
					docMsg.Load(Application.StartupPath + "\\XML datas EN\\Smic_msg.xml");
					template_name = @"\XML datas EN\Smic.dot";
					xml_report_name   = @"\XML datas EN\Smic_report.xml";
					break;
				case "Spanish" :
					_helpFile = Application.StartupPath + "\\XML datas ES\\Smic-help.chm";
					docMsg.Load(Application.StartupPath + "\\XML datas ES\\Smic_msg.xml");
					template_name = @"\XML datas ES\Smic.dot";
					xml_report_name = @"\XML datas ES\Smic_report.xml";
					break;
				case "Portuguese" :
					_helpFile = Application.StartupPath + "\\XML datas PT\\Smic-help.chm";
					docMsg.Load(Application.StartupPath + "\\XML datas PT\\Smic_msg.xml");
					template_name = @"\XML datas PT\Smic.dot";
					xml_report_name   = @"\XML datas PT\Smic_report.xml";
					break;
			}
			// Fills the label table from the children of the first SmicMsg element; every later
			// GetMsg lookup in this form, the tree node keys included, reads from it.
			XmlLabelHandler.InitHashByNodes(docMsg.GetElementsByTagName("SmicMsg")[0].ChildNodes);
	
			// Designer texts set here are placeholders; the lines below overwrite each with its
			// localized message, adding "..." to items that open a dialog.
			InitializeComponent();
			menuItemFile.Text  = XmlLabelHandler.GetMsg("Smic.Menu.File");
			menuItemFileNew.Text  = XmlLabelHandler.GetMsg("Smic.Menu.File.New") + "...";
			menuItemFileOpen.Text  = XmlLabelHandler.GetMsg("Smic.Menu.File.Open") + "...";
			menuItemFileClose.Text  = XmlLabelHandler.GetMsg("Smic.Menu.File.Close");
			menuItemFileSave.Text  = XmlLabelHandler.GetMsg("Smic.Menu.File.Save");
			menuItemFileSaveAs.Text  = XmlLabelHandler.GetMsg("Smic.Menu.File.SaveAs") + "...";
			
			menuItemGenerateReport.Text  = XmlLabelHandler.GetMsg("Smic.Menu.File.ReportEdition") + "...";
			menuItemFilePrint.Text  = XmlLabelHandler.GetMsg("Smic.Menu.File.Print") + "...";
			menuItemFileQuit.Text  = XmlLabelHandler.GetMsg("Smic.Menu.File.Quit");
			menuItemLoadOldFormat.Text = XmlLabelHandler.GetMsg("Smic.Menu.File.LoadOldFile");
			menuItemTest.Text          = XmlLabelHandler.GetMsg("Smic.Menu.File.LoadTest");
			
			menuItemEdition.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Edit");
			menuItemCancel.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Edit.Cancel");
			menuItemFileCut.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Edit.Cut");
			menuItemFileCopy.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Edit.Copy");
			menuItemFilePaste.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Edit.Paste");
			menuItemFileDelete.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Edit.Delete");
			
			menuItemFileSelectAll.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Edit.SelectAll");
			menuItemView.Text  = XmlLabelHandler.GetMsg("Smic.Menu.View");
			menuItemViewTools.Text  = XmlLabelHandler.GetMsg("Smic.Menu.View.ToolBar");
			menuItemViewState.Text  = XmlLabelHandler.GetMsg("Smic.Menu.View.StatusBar");
			menuItemViewTree.Text  = XmlLabelHandler.GetMsg("Smic.Menu.View.TreeView");
			
			menuItemData.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Data");
			menuItemDataProjectName.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Data.ProjectName");
			
			//les hypothèses
			menuItemHypothesis.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Data.Hypothesis");
			menuItemHypothesisAdd.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Data.Hypothesis.Add");
			menuItemHypothesisList.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Data.Hypothesis.List");

			//les experts
			menuItemExperts.Text = XmlLabelHandler.GetMsg("Smic.Menu.Data.Experts");
			menuItemExpertAdd.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Data.Experts.Add");
			menuItemExpertsList.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Data.Experts.List");
			menuItemExpertAutoCreate.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Data.Experts.Generate");

			//les probabilités
			menuItemProbabilities.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Data.Probabilities");
			menuItemProbabilitiesSimple.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Data.Probabilities.ProbaVector");
			menuItemProbabilitiesIfRealisation.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Data.Probabilities.MatrixP");
			menuItemProbabilitiesIfNoRealisation.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Data.Probabilities.MatrixPb");
			
			menuItemResult.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results");
			//calcul des résultats
			menuItemRawDataProcessing.Text = XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing");
			menuItemRawHistogramSimpleProbabilities.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawHistogramSimpleProbabilities");
			menuItemRawHistogramIfRealizeProbabilities.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawHistogramIfRealizeProbabilities");
			menuItemRawHistogramIfNoRealizeProbabilities.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawHistogramIfNoRealizeProbabilities");
			menuItemRawProbabilitiesCurve.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawProbabilitiesCurve");
			menuItemRawCondProbabilitiesCurve.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawCondProbabilitiesCurve");
			menuItemRawCondNProbabilitiesCurve.Text = XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawCondNProbabilitiesCurve");

			menuItemCompute.Text = XmlLabelHandler.GetMsg("Smic.Menu.Results.Compute");
			menuItemNetDataCalculus.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataCalculus");
			menuItemNetCalcScnenariProbabilities.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataCalculus.NetCalcScnenariProbabilities");
			menuItemNetCalcSimpleProbabilitiesVector.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataCalculus.NetCalcSimpleProbabilitiesVector");
			menuItemNetCalcIfRealizeMatrixProbabilities.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataCalculus.NetCalcIfRealizeMatrixProbabilities");
			menuItemNetCalcIfNoRealizeMatrixProbabilities.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataCalculus.NetCalcIfNoRealizeMatrixProbabilities");
			menuItemNetDataProcessing.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing");
			menuItemMatrixEffectsR.Text = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.MatrixEffectsR");
			menuItemMatrixEffectsNR.Text = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.MatrixEffectsNR");
			menuItemSensibilityAnalysis.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetSensibilityAnalysis");
			menuItemNetStrategicAnalysis.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.NetStrategicAnalysis");
			menuItemNetStrategicAnalysisDep.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.NetStrategicAnalysisDep");
			menuItemMatrixElasticity.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.NetMatrixElasticity");
			menuItemNetProximitiesExpertsScenariPlan.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.NetProximitiesExpertsScenariPlan");
			menuItemApplySimplex.Text = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.ApplySimplex");
			menuItemMaxSolutions.Text = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.MaxSolutions");
			menuItemHistoExtremum.Text = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.HistoExtremum");
			menuItemPlanAFCMax.Text = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.PlanAFCMax");

			menuItemFollow.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Workgroup");
			menuItemNewAtelier.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Workgroup.Add");
			menuItemUsersList.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Workgroup.List");
			menuItemSynthese.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Workgroup.Abstract");
			
			menuItemWindows.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Window");
			menuItemWindowsCascade.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Window.Cascade");
			menuItemMosaiqueHorizontale.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Window.TileH");
			menuItemMosaiqueVerticale.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Window.TileV");
			menuItemWindowsReduce.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Window.MinimizeAll");
			
			menuItemHelp.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Help");
			menuItemHelpHelp.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Help.Help");
			menuItemHelpAbout.Text  = XmlLabelHandler.GetMsg("Smic.Menu.Help.About");
			buttonEscapeSimulation.Text = XmlLabelHandler.GetMsg("Smic.Button.EscapeSimulation");
			toolBarButtonFileNew.ToolTipText  = XmlLabelHandler.GetMsg("Smic.ToolTip.New");
			toolBarButtonFileOpen.ToolTipText  = XmlLabelHandler.GetMsg("Smic.ToolTip.Open");
			toolBarButtonFilePrint.ToolTipText  = XmlLabelHandler.GetMsg("Smic.ToolTip.Print");
			toolBarButtonFileSave.ToolTipText  = XmlLabelHandler.GetMsg("Smic.ToolTip.Save");
			toolBarButtonDataExpert.ToolTipText  = XmlLabelHandler.GetMsg("Smic.ToolTip.ExpertList");
			toolBarButtonDataHypothesis.ToolTipText  = XmlLabelHandler.GetMsg("Smic.ToolTip.HypothesisList");
			toolBarButtonHelp.ToolTipText  = XmlLabelHandler.GetMsg("Smic.ToolTip.Help");
			
			// Tree nodes are created holding message keys as their text; this swaps each key for
			// its label.
			InitTreeView(treeViewNavigation.Nodes);
			// Starts in the no-project state: only New and Open are usable until a project exists.
			MenusDisable();
			helpProvider.HelpNamespace = _helpFile;
			helpProvider.SetShowHelp(this,true);
			// Publishes the help provider through a static so other forms can reach the same help
			// file.
			InterfaceHelp.HelpP = helpProvider;
			
			this.Text            = "Smic-Prob-Expert";
			statusBar.Text	     = "© WELVETEC-QUANENIX-PROB-EXPERT";
			
			// Node 1 is the help node, since node 0 is an empty spacer; the load handler selects
			// it again.
			treeViewNavigation.SelectedNode = treeViewNavigation.Nodes[1];

			// Icons are made from the first two images of iconList and cached, so each property
			// read returns the same Icon object.
			_iconList["UserList"]   = Icon.FromHandle(GetIconAtIndex(0).GetHicon());
			_iconList["ResultList"] = Icon.FromHandle(GetIconAtIndex(1).GetHicon());
			
		}

		/// <summary>
		/// Standard form disposal: the designer container, which owns both image lists, is released
		/// only on an explicit dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		
		/// <summary>
		/// Windows Forms needs a single-threaded apartment for its dialogs, clipboard and help
		/// calls.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new Smic());
		}
		
		/// <summary>
		/// Ouvre la boîte de dialogue pour les hypothèses si nécessaire
		/// avant d'afficher le graphe
		/// </summary>
		/// <param name="adaptatorType"></param>
		private void SelectHypoBeforeDialog(Type adaptatorType, bool isHypRef)
		{
			// The cast throws InvalidCastException if the adaptor for this type does not implement
			// IHypData; unlike the other selection helpers, this one does not catch it.
			IHypData adaptator = (IHypData) _project.GraphAdaptatorGetByType(adaptatorType);
			DialogSelectHyp dlg = new DialogSelectHyp(_project, isHypRef);
			// The three curve graphs need no expert or font choice, so those parts of the dialog
			// are switched off; every other graph keeps the defaults.
			switch (adaptatorType.ToString())
			{
				case "Smic.GraphAdaptators.GraphAdaptatorRawProbabilitiesCurve" :
					dlg.ExpertSelection = false;
					dlg.FontSelection = false;
					break;
				case "Smic.GraphAdaptators.GraphAdaptatorRawCondProbabilitiesCurve" :
					dlg.ExpertSelection = false;
					dlg.FontSelection = false;
					break;
				case "Smic.GraphAdaptators.GraphAdaptatorRawCondNProbabilitiesCurve" :
					dlg.ExpertSelection = false;
					dlg.FontSelection = false;
					break;
				default :
					break;
			}

			// Nothing is written to the adaptor and no graph opens unless the user confirms.
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				adaptator.HypothesisSelected = dlg.HypothesisSelected;

				//2éme hyothèse s'il y a eu un choix
				if (isHypRef)
					((IHypRefData)adaptator).HypothesisRef = dlg.HypothesisRef;
				//le flag de policies
				adaptator.AllExperts = dlg.AllExperts;
				// A group name is copied only when a single group, not all experts, was chosen;
				// otherwise the adaptor keeps its previous GroupName.
				if (!dlg.AllExperts)
					adaptator.GroupName = dlg.GroupSelected.GroupName;
				LaunchGraph(adaptatorType);
			}
		}

		/// <summary>
		/// Asks for exactly one expert, stores the choice on the adaptor as IdExpert, then shows
		/// the matrix graph.
		/// </summary>
		private void ExpertSelectionBeforeMatrixDisplay(Type adaptatorType)
		{
			Hashtable ht = new Hashtable();
			DialogChooseItems dlg = null;

			GraphAdaptator type = _project.GraphAdaptatorGetByType(adaptatorType);

			// Every expert's short label starts unchecked; experts that share a short label
			// collapse into one Hashtable key, so they appear only once.
			for (int i = _project.ExpertList.Count-1; i >= 0; i--)
				ht[_project.ExpertList.Get(i).ShortLabel] = false;
			
			dlg = new DialogChooseItems(_project, ht);
			// Single, mandatory choice: the dialog's ItemChecked holds one label once it is
			// confirmed.
			dlg.MultiSelection = false;
			dlg.EmptySelection = false;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// An adaptor that is not IIdExpert ends the call silently, and no graph is shown.
				try
				{
					((IIdExpert)type).IdExpert = dlg.ItemChecked;
				}
				catch (InvalidCastException)
				{
					return;
				}
				LaunchGraph(adaptatorType);
			}
		}

		/// <summary>
		/// Lets the user target one expert, one group or all experts, then stores that choice on an
		/// IExpertData adaptor before showing the graph.
		/// </summary>
		private void ExpertTypeSelectionBeforeCall(Type adaptatorType)
		{
			DialogChooseExpertItems dlg = new DialogChooseExpertItems(_project);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// GroupName always receives the checked name, even when an expert was chosen;
					// the expert's id is looked up from that same name only for
					// TypeSelection.Expert.
					IExpertData adaptator = (IExpertData)_project.GraphAdaptatorGetByType(adaptatorType);
					adaptator.TypeSel = dlg.TypeSel; 
					adaptator.GroupName = dlg.NameChecked;
					// ExpertList indexed by a name gives the id of the expert with that name.
					if (adaptator.TypeSel == TypeSelection.Expert)
						adaptator.IdExpert  = _project.ExpertList[dlg.NameChecked];
				}
				catch (InvalidCastException)
				{
					return;
				}
				LaunchGraph(adaptatorType);
			}
		}

		//exit the software
		private bool AskForQuit()
		{
			// Returns true when closing may proceed: no project, nothing changed, the user
			// answered No, or the save cleared HasChanged.
			if (_project != null && Project.HasChanged)
			{
				DialogResult answer =ConfirmationAsk();
				if ( answer == DialogResult.Yes)
				{
					FileSaveProject();
					// A cancelled or failed save keeps the project open.
					if (Project.HasChanged)
						return false;
				}
				else if (answer == DialogResult.Cancel)
					return false;
			}
			// Also reached after a No answer, which drops unsaved changes.
			return true;
		}
		
		/// <summary>
		/// Takes an image from iconList; the cast assumes the ImageList hands back a Bitmap.
		/// </summary>
		private Bitmap GetIconAtIndex(int idx)
		{
			return (Bitmap)iconList.Images[idx];
		}
		/// <summary>
		/// No-project state, the exact mirror of MenusEnable: file-level and data menus are off,
		/// New and Open are on, the tree and the simulation exit button are inactive.
		/// </summary>
		private void MenusDisable()
		{
			menuItemEdition.Enabled          = false;
			menuItemAffichage.Enabled        = false;
			menuItemData.Enabled             = false;
			menuItemResult.Enabled           = false;
			menuItemSuivi.Enabled            = false;
			menuItemWindows.Enabled          = false;
			menuItemFileSave.Enabled         = false;
			menuItemFileSaveAs.Enabled 		 = false;
			menuItemGenerateReport.Enabled   = false;
			menuItemFilePrint.Enabled        = false;
			menuItemFollow.Enabled           = false;
			treeViewNavigation.Enabled		 = false;
			menuItemFileClose.Enabled		 = false;
			menuItemTest.Enabled			 = false;
			buttonEscapeSimulation.Visible	 = false;
			toolBarButtonFilePrint.Enabled   = false;
			// New and Open are allowed only here, so one project is open at a time.
			toolBarButtonFileNew.Enabled     = true;
			toolBarButtonFileOpen.Enabled    = true;
			menuItemFileNew.Enabled			 = true;
			menuItemFileOpen.Enabled		 = true;
			toolBarButtonFileSave.Enabled    = false;
			toolBarButtonDataHypothesis.Enabled	= false;
			toolBarButtonDataExpert.Enabled	= false;
		}

		/// <summary>
		/// Le parcours récursif quand il existe des sous-menus dans le treeView
		/// </summary>
		/// <param name="nodeList"></param>
		private void InitTreeView(TreeNodeCollection  nodeList)
		{
			// Recurses through every level, so nested result nodes are translated too.
			foreach ( TreeNode node in nodeList)
			{
				// '&' marks menu access keys in the labels and would show as a literal character
				// in a tree node, so it is stripped.
				node.Text = XmlLabelHandler.GetMsg(node.Text).Replace("&","");
				if ( node.Nodes.Count != 0 )
					InitTreeView(node.Nodes);
			}
		}

		/// <summary>
		/// Une fonction utile pour raccourci et méthode Lauch de chaque menu associée dans project
		/// </summary>
		/// <param name="type"></param>
		private void LaunchGraph(Type type)
		{
			// The project returns one adaptor per type, so repeated calls refresh the same graph
			// rather than stacking copies; an unknown type does nothing.
			GraphAdaptator adapt = _project.GraphAdaptatorGetByType(type);
			if (adapt != null)
			{
				// Brings an already open graph window forward before its data is refreshed.
				if (adapt.FormGraph != null) 
				{
					adapt.FormGraph.Focus();
				}
				adapt.UpdateData();
			}
		}
		
		/// <summary>
		/// toolbar
		/// </summary>
		/// <param name="type"></param>
		public void LaunchGraphAdaptator(Type type)
		{
			// Public entry point that lets other forms open a graph by adaptor type.
			LaunchGraph(type);
		}
		

		/// <summary>
		/// toolbar
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// Button tags are the designer field names, for example "toolBarButtonFileSave".
			string tag = e.Button.Tag.ToString();
			// Dropping the 13-character prefix "toolBarButton" leaves the action key:
			// "toolBarButtonFileSave" becomes "FileSave".
			tag = tag.Substring(13);
			// Evalue a partir du Tag de chaque ToolBarButton  
			// La methode a executer
			if (tag == "FileNew")
				FileNewProject();
			else if ( tag == "FileOpen")
				FileOpenProject();
			else if ( tag == "FilePrint" )
				FilePrintCurrentWindow();
			else if ( tag == "FileSave")
				FileSaveProject();
			else if ( tag == "DataExpert")
				menuItemExpertsList_Click(sender, null);
			else if ( tag == "DataHypothesis")
				menuItemHypothesisList_Click(sender, null);
			else if ( tag == "Help")
				Help.ShowHelp(this, _helpFile);
		}
		
		
		/// <summary>
		/// Eventement qui se produit quand l'utilisateur double clique sur 
		/// l'arborescence.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void treeViewNavigation_DoubleClick(object sender, EventArgs e)
		{
			// Each handler tests the selected node's full path and returns true when it handled
			// the click; the first match stops the chain.
			if ( treeViewNavigation_HelpHandle(sender, e,  treeViewNavigation.SelectedNode.FullPath))
				return;
			if(treeViewNavigation_UsersHandle(sender, e,  treeViewNavigation.SelectedNode.FullPath))
				return;
			if ( treeViewNavigation_DataInputHandle(sender, e,  treeViewNavigation.SelectedNode.FullPath))
				return;
			if ( treeViewNavigation_ResultsHandle(sender, e,  treeViewNavigation.SelectedNode.FullPath))
				return;
			if ( treeViewNavigation_SynthesisHandle(sender, e,  treeViewNavigation.SelectedNode.FullPath))
				return;
			// The report node is tested last, and its result is not needed since nothing follows.
			treeViewNavigation_ReportHandle(sender, e,  treeViewNavigation.SelectedNode.FullPath);
		}
		
		private bool treeViewNavigation_HelpHandle(object sender, EventArgs e, string selected)
		{
			string help = XmlLabelHandler.GetMsg("Smic.TreeView.UnderstandingSmic");
			// A prefix test, so a double-click on the help node or on anything below it opens
			// help.
			if (selected.StartsWith(help) == false) 
				return false;
				
			else 
			{
				Help.ShowHelp(this, _helpFile);
				return  true;
			}
		}

		private bool treeViewNavigation_UsersHandle(object sender, EventArgs e, string selected)
		{
			// Exact match on the full path, so only the top-level workgroup node triggers the
			// participant list.
			if ( selected == XmlLabelHandler.GetMsg("Smic.TreeView.Workgroup"))
			{
				menuItemUsersList_Click(sender, e);
				return true;
			}
			return false;
		}
		
		private bool treeViewNavigation_DataInputHandle(object sender, EventArgs e, string selected)
		{
			string categoryLabel = XmlLabelHandler.GetMsg("Smic.TreeView.Data");
			// A path equal to the category label is the category node itself, which has no action.
			if (selected.StartsWith(categoryLabel) == false || selected.Length == categoryLabel.Length)
				return false;
			// Strips the category label and the one-character path separator: a path
			// "Data\Experts" under a category labelled "Data" leaves "Experts".
			selected = selected.Substring(categoryLabel.Length + 1, selected.Length - categoryLabel.Length - 1);

			// Tree labels had '&' removed in InitTreeView, so the menu label is stripped the same
			// way before comparing.
			if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Data.Experts").Replace("&",""))
			{
				menuItemExpertsList_Click(sender, e);
				return true;
			}
			else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Data.Hypothesis").Replace("&",""))
			{
				menuItemHypothesisList_Click(sender, e);
				return true;
			}
			else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Data.Probabilities.ProbaVector").Replace("&",""))
			{
				menuItemProbabilitiesSimple_Click(sender, e);
				return true;
			}
			else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Data.Probabilities.MatrixP").Replace("&",""))
			{
				menuItemProbabilitiesIfRealisation_Click(sender, e);
				return true;
			}
			else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Data.Probabilities.MatrixPb").Replace("&",""))
			{
				menuItemProbabilitiesIfNoRealisation_Click(sender, e);
				return true;
			}
			return false;
		}
		
		private bool treeViewNavigation_ResultsHandle(object sender, EventArgs e, string selected)
		{
			// Results nodes nest up to three levels; each block below strips one more prefix from
			// selected before comparing child labels.
			string categoryLabel = XmlLabelHandler.GetMsg("Smic.TreeView.Results");
			if (selected.StartsWith(categoryLabel) == false || selected.Length == categoryLabel.Length)
				return false;
			selected = selected.Substring(categoryLabel.Length + 1, selected.Length - categoryLabel.Length - 1);
			
			string rawDataProcessingLabel = XmlLabelHandler.GetMsg("Smic.TreeView.Results.RawDataProcessing");
			string netDataCalculusLabel = XmlLabelHandler.GetMsg("Smic.TreeView.Results.NetDataCalculus");
			string netDataProcessingLabel = XmlLabelHandler.GetMsg("Smic.TreeView.Results.NetDataProcessing");
			
			// Raw-data children are compared with '&'-stripped menu labels, each opening the same
			// histogram or curve as its menu item.
			if (selected.StartsWith(rawDataProcessingLabel) && selected.Length != rawDataProcessingLabel.Length)
			{
				selected = selected.Substring(rawDataProcessingLabel.Length + 1, selected.Length - rawDataProcessingLabel.Length - 1);
				if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawHistogramSimpleProbabilities").Replace("&",""))
				{
					menuItemRawHistogramSimpleProbabilities_Click(sender, e);
					return true;
				}
				else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawHistogramIfRealizeProbabilities").Replace("&",""))
				{
					menuItemRawHistogramIfRealizeProbabilities_Click(sender, e);
					return true;
				}
				else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawHistogramIfNoRealizeProbabilities").Replace("&",""))
				{
					menuItemRawHistogramIfNoRealizeProbabilities_Click(sender, e);
					return true;
				}
				else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawProbabilitiesCurve").Replace("&",""))
				{
					menuItemRawProbabilitiesCurve_Click(sender, e);
					return true;
				}
				else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawCondProbabilitiesCurve").Replace("&",""))
				{
					menuItemRawCondProbabilitiesCurve_Click(sender, e);
					return true;
				}
				else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawCondNProbabilitiesCurve").Replace("&",""))
				{
					menuItemRawCondNProbabilitiesCurve_Click(sender, e);
					return true;
				}
			}
			// Net calculus holds the scenario probabilities node, whose two children choose matrix
			// or histogram form, plus three single-level items.
			if (selected.StartsWith(netDataCalculusLabel) && selected.Length != netDataCalculusLabel.Length)
			{
				selected = selected.Substring(netDataCalculusLabel.Length + 1, selected.Length - netDataCalculusLabel.Length - 1);
				// The scenario node's own children, matrix or histogram, sit one level deeper, so
				// they need one more prefix strip.
				if (selected.StartsWith(XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataCalculus.NetCalcScnenariProbabilities").Replace("&","")) && 
					selected.Length != XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataCalculus.NetCalcScnenariProbabilities").Length)
				{
					selected = selected.Substring(XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataCalculus.NetCalcScnenariProbabilities").Length + 1, selected.Length - XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataCalculus.NetCalcScnenariProbabilities").Length - 1);
					// The format children use the plain keys "MatrixFormat" and "HistoFormat",
					// compared without stripping '&'.
					if (selected == XmlLabelHandler.GetMsg("MatrixFormat"))
					{
						menuItemNetCalcScnenariProbabilities_Click(sender, e);
						return true;
					}
					else if (selected == XmlLabelHandler.GetMsg("HistoFormat"))
					{
						menuItemNetHistogramScenariProbabilities_Click(sender, e);
						return true;
					}
						
				}
				else
				{
					if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataCalculus.NetCalcSimpleProbabilitiesVector").Replace("&",""))
					{
						menuItemNetCalcSimpleProbabilitiesVector_Click(sender, e);
						return true;
					}
					else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataCalculus.NetCalcIfRealizeMatrixProbabilities").Replace("&",""))
					{
						menuItemNetCalcIfRealizeMatrixProbabilities_Click(sender, e);
						return true;
					}
					else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataCalculus.NetCalcIfNoRealizeMatrixProbabilities").Replace("&",""))
					{
						menuItemNetCalcIfNoRealizeMatrixProbabilities_Click(sender, e);
						return true;
					}
				}
			}
			// Net processing mixes direct items with two sub-branches, sensitivity analysis and
			// scenario maximisation, that are stripped once more.
			if (selected.StartsWith(netDataProcessingLabel) && selected.Length != netDataProcessingLabel.Length)
			{
				selected = selected.Substring(netDataProcessingLabel.Length + 1, selected.Length - netDataProcessingLabel.Length - 1);
				
				// These labels are compared exactly as returned, with no '&' removed.
				if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.MatrixEffectsR"))
				{
					menuItemMatrixEffectsR_Click(sender, e);
					return true;
				}
				else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.MatrixEffectsNR"))
				{
					menuItemMatrixEffectsNR_Click(sender, e);
					return true;
				}
				else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.NetProximitiesExpertsScenariPlan").Replace("&",""))
				{
					menuItemNetProximitiesExpertsScenariPlan_Click(sender, e);
					return true;
				}
				else if (selected.StartsWith(XmlLabelHandler.GetMsg("Smic.Menu.Results.NetSensibilityAnalysis").Replace("&","")) && selected.Length != XmlLabelHandler.GetMsg("Smic.Menu.Results.NetSensibilityAnalysis").Length)
				{
					// Removes the sensitivity-analysis label and separator so the elasticity and
					// sensitivity histogram children can be matched.
					selected = selected.Substring(XmlLabelHandler.GetMsg("Smic.Menu.Results.NetSensibilityAnalysis").Length + 1, selected.Length - XmlLabelHandler.GetMsg("Smic.Menu.Results.NetSensibilityAnalysis").Length - 1);
					if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.NetStrategicAnalysis").Replace("&",""))
					{
						menuItemNetStrategicAnalysis_Click(sender, e);
						return true;
					}
					if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.NetStrategicAnalysisDep"))
					{
						menuItemNetStrategicAnalysisDep_Click(sender, e);
						return true;
					}
					else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.NetMatrixElasticity").Replace("&",""))
					{
						menuItemMatrixElasticity_Click(sender, e);
						return true;
					}
					else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.NetMatrixElasticityNormalized").Replace("&",""))
					{
						menuItemMatrixElasticityNormalized_Click(sender, e);
						return true;
					}
						
				}
				else if (selected.StartsWith(XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.ApplySimplex").Replace("&","")) && selected.Length != XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.ApplySimplex").Length)
				{
					// Removes the maximisation label and separator so its three children can be
					// matched.
					selected = selected.Substring(XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.ApplySimplex").Length + 1, selected.Length - XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.ApplySimplex").Length - 1);
					if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.MaxSolutions"))
					{
						menuItemMaxSolutions_Click(sender, e);
						return true;
					}
					else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.HistoExtremum"))
					{
						menuItemHistoExtremum_Click(sender, e);
						return true;
					}
					else if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.PlanAFCMax"))
					{
						menuItemPlanAFCMax_Click(sender, e);
						return true;
					}
				}
			}
			// Unmatched paths, including intermediate category nodes, fall through to the
			// synthesis and report handlers.
			return false;
		}
		
		private bool treeViewNavigation_ReportHandle(object sender, EventArgs e, string selected)
		{
			// Compares the whole path, so this works only for a top-level node.
			if ( selected == XmlLabelHandler.GetMsg("Smic.Menu.File.ReportEdition").Replace("&",""))
			{
				menuItemGenerateReport_Click(sender, e);
				return true;
			}
			return false;
		}
		
		private bool treeViewNavigation_SynthesisHandle(object sender, EventArgs e, string selected)
		{
			// Top-level synthesis node; it opens the same summary window as the workgroup menu.
			if (selected == XmlLabelHandler.GetMsg("Smic.Menu.Workgroup.Abstract").Replace("&",""))
			{
				menuItemSynthese_Click(sender, e);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Quand les expert donnée valident 
		/// </summary>
		public void ActivateMenuResult()
		{
			// The results menu is managed apart from MenusEnable; other forms call this once the
			// expert data allows results to be computed.
			menuItemResult.Enabled = true;
		}

		/// <summary>
		/// et les valeurs ne sont plus sur
		/// </summary>
		public void DisableMenuResult()
		{
			// Counterpart used by other forms when the entered data no longer supports results.
			menuItemResult.Enabled = false;
		}
		
		/// <summary>
		/// Project-open state: file, data and window menus are on, and New and Open are off, so a
		/// second project cannot be opened without closing this one.
		/// </summary>
		private void MenusEnable()
		{
			menuItemEdition.Enabled          = true;
			menuItemAffichage.Enabled        = true;
			menuItemData.Enabled             = true;
			menuItemSuivi.Enabled            = true;
			menuItemWindows.Enabled          = true;
			menuItemFileSave.Enabled         = true;
			menuItemFileSaveAs.Enabled 		 = true;
			menuItemGenerateReport.Enabled   = true;
			menuItemFilePrint.Enabled        = true;
			menuItemFollow.Enabled           = true;
			treeViewNavigation.Enabled		 = true;
			menuItemFileClose.Enabled		 = true;
			menuItemTest.Enabled			 = true;
			// menuItemResult is left untouched; its state is set by the caller from the expert
			// data.
			toolBarButtonFileNew.Enabled     = false;
			toolBarButtonFileOpen.Enabled    = false;
			menuItemFileNew.Enabled			 = false;
			menuItemFileOpen.Enabled		 = false;
			toolBarButtonFilePrint.Enabled   = true;
			toolBarButtonFileSave.Enabled    = true;
			toolBarButtonDataHypothesis.Enabled = true;
			toolBarButtonDataExpert.Enabled = true;
		}
	
		/// <summary>
		/// toolbar, une nouvelle fonction pour pouvoir passer les bool
		/// </summary>
		/// <returns></returns>
		private DialogResult ConfirmationAsk()
		{
			// Modal Yes/No/Cancel prompt about unsaved changes; the caller acts on the
			// DialogResult it returns.
			DialogConfirmation dlg = new DialogConfirmation(XmlLabelHandler.GetMsg( "Info.Save"), XmlLabelHandler.GetMsg( "Info.Modif"));
			dlg.ShowDialog(this);
			return dlg.DialogResult;
		}

		/// <summary>
		/// Crée un nouveau projet
		/// </summary>
		public Project FileNewProject()
		{
			// Always returns the project that should be current: the old one when the user cancels
			// a prompt or the name dialog, the new one on success.
			if (_project != null)
			{
				if (Project.HasChanged)
				{
					DialogResult answer = ConfirmationAsk();
					if ( answer == DialogResult.Yes)
					{
						FileSaveProject();
						// A cancelled or failed save keeps the current project.
						if (Project.HasChanged)
							return _project;
					}
					else if (answer == DialogResult.Cancel)
						return _project;
				}
			}

			try
			{
				// The project is built before the name dialog so the dialog can work on it; a
				// cancel simply discards it.
				Project project = new Project(this);
				DialogProjectName    dlgProjectName  =  new DialogProjectName(project);
				// Returning here leaves the previous project and its windows as they were.
				if (dlgProjectName.ShowDialog() == DialogResult.Cancel)
					return _project;
				// Closing from the last index down keeps the remaining indices valid as each child
				// leaves the MdiChildren array.
				for (int i = MdiChildren.Length - 1; i >= 0; i--)
					MdiChildren[i].Close();
				
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				
				menuItemFileNew.Enabled		= false;					
				menuItemFileOpen.Enabled	= false;
				MenusEnable();
				
				// The new project replaces the old one only after every window of the old one has
				// been closed.
				_project							= project;
				_project.StartupPath				= _startupPath;
				_project.ProjectName				= dlgProjectName.InputText;
				
				this.Cursor						= System.Windows.Forms.Cursors.Default;
				this.Text            = "Smic-Prob-Expert  -  " + _project.ProjectName;
			}
			catch (Exception e)
			{
				// Failures are written only to debug output; the method still returns whatever
				// _project holds at that point.
				System.Diagnostics.Debug.WriteLine(e.ToString());
			}
			return _project;
		}

		/// <summary>
		/// Replaces the current project with the one read from fileName; on a failed load, nothing
		/// changes.
		/// </summary>
		private void LoadFile(string fileName)
		{
			// curseur en mode "attente"
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			// The Project constructor does the reading and reports failure through LoadFailed
			// rather than an exception.
			Project project          = new Project(fileName, this);
			
			// On failure the old project, its windows and the menus remain exactly as they were.
			if (project.LoadFailed)
			{
				// remet le curseur en mode "normal"
				this.Cursor = System.Windows.Forms.Cursors.Default;
				return;
			}
			// Old windows are closed only after the new project has loaded.
			for (int i = MdiChildren.Length - 1; i >= 0; i--)
				MdiChildren[i].Close();
			
			_project							= project;
			_project.StartupPath				= _startupPath;
			MenusEnable();
			
			statusBar.Text			= fileName+"  - © WELVETEC-QUANENIX-PROB-EXPERT";
			
			// The title becomes the form's Name, three spaces, a dash, three spaces, then the
			// project name.
			ProjectName				= _project.ProjectName;
			
			// remet le curseur en mode "normal"
			this.Cursor               = System.Windows.Forms.Cursors.Default;
		}
		
		public void FileOpenProject()
		{
			// The file is picked before any save prompt, so cancelling the picker leaves
			// everything untouched.
			openFileDialog.Filter = "Fichiers xml (*.xml)|*.xml";
			openFileDialog.InitialDirectory = Application.StartupPath;
			// A Cancel answer to the save prompt, or a save that leaves HasChanged set, returns
			// without loading.
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// un projet existant
					if (_project != null)
					{
						if (Project.HasChanged)
						{
							DialogResult answer = ConfirmationAsk();
							if ( answer == DialogResult.Yes)
							{
								FileSaveProject();
								// A cancelled or failed save keeps the current project.
								if (Project.HasChanged)
									return;
							}
							else if (answer == DialogResult.Cancel)
								return;
						}
					}
					// If LoadFile rejected the file, _project is still the previous project and
					// the check below reads that one.
					LoadFile(openFileDialog.FileName);
					// Results become available only when the loaded expert list says it is valid
					// for them.
					if (_project.ExpertList.IsValidForResults())
						menuItemResult.Enabled = true;
					else
						menuItemResult.Enabled = false;
				}
				catch (Exception exp)
				{
					// Any exception in this block, from prompting, saving, loading or the validity
					// check, is reported as an invalid-XML error with its full text.
					MessageBox.Show(XmlLabelHandler.GetMsg( "Error.InvalidXml") + " : " + exp.ToString(), XmlLabelHandler.GetMsg( "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Ajouté comme méthode interne à la classe, toolbar met en route la sauvegarde
		/// </summary> 
		public void FileSaveProject()
		{
			// An unsaved new project (empty FileName) or an active simulation goes through Save
			// As, so the current file is not overwritten during a simulation.
			if (_project.FileName == "" ||  buttonEscapeSimulation.Visible )
			{
				if ( buttonEscapeSimulation.Visible)
				{
					MessageBox.Show(XmlLabelHandler.GetMsg( "Info.Simul"), XmlLabelHandler.GetMsg( "Info.Remind"), MessageBoxButtons.OK, MessageBoxIcon.Information);  				
				}
				
				FileSaveProjectAs();
			}
			else
			{
				try
				{
					this.Cursor = Cursors.WaitCursor;
					// Saves to the file the project was loaded from or last saved as.
					_project.SaveFile(_project.FileName);
				}
				catch (Exception ex)
				{
					// The error is shown and the project stays marked as changed; callers check
					// Project.HasChanged afterwards to decide whether to go on.
					MessageBox.Show(XmlLabelHandler.GetMsg( "Error.Save") + "\r\n\r\n" + ex.ToString(), XmlLabelHandler.GetMsg( "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
		}

		public void FileSaveProjectAs()
		{
			// After saving, the project is reloaded from the new file, so _project becomes a fresh
			// object, the window title updates and open graph windows close.
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{		
				//on la sauve
				_project.SaveFile(saveFileDialog.FileName);
			
				//on le reprend
				LoadFile(saveFileDialog.FileName);
			}
		}
		
		public void FilePrintCurrentWindow()
		{
			// Print uses the report dialog in print mode (true); Generate Report uses the same
			// dialog with false.
			menuItemFilePrint_Click(this, null);
		}
		
		
		/// <summary>
		/// menu item fermeture fichier
		/// </summary>
		/// <returns></returns>
		public bool FileCloseCurrentProject()
		{
			// The project is dropped only after the save prompt allows it; a refusal returns false
			// and changes nothing.
			if (AskForQuit())
			{
				// fermeture de toutes les MdiChildren
				for (int i = MdiChildren.Length - 1; i >= 0; i--)
					MdiChildren[i].Close();
				
				// Clearing the project and disabling menus together restores the start-up state.
				_project = null;
				MenusDisable();
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// ferme toutes les fenêtres ouvertes
		/// </summary>
		public void CloseAllWindows()
		{
			// fermeture de toutes les MdiChildren
			for (int i = MdiChildren.Length - 1; i >= 0; i--)
				MdiChildren[i].Close();
		}

		/// <summary>
		/// MENU ITEMS
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItemFileNew_Click(object sender, EventArgs e)
		{
			// FileNewProject already sets _project; this assignment stores the same value it
			// returns.
			_project = FileNewProject();
		}
		
		private void menuItemFileOpen_Click(object sender, EventArgs e)
		{
			FileOpenProject();
		}
		
		private void menuItemFileClose_Click(object sender, EventArgs e)
		{
			if ( FileCloseCurrentProject())
			{
				// Also resets the title, status text and tree to their start-up look after a
				// successful close.
				menuItemFileNew.Enabled		= true;					
				menuItemFileOpen.Enabled	= true;
				treeViewNavigation.CollapseAll();
				this.Text = "Smic-Prob-Expert";
				statusBar.Text = "© WELVETEC-QUANENIX-PROB-EXPERT";
			}
		}
		
		private void menuItemFileSave_Click(object sender, EventArgs e)
		{
			FileSaveProject();
		}
		
		private void menuItemFileSaveAs_Click(object sender, EventArgs e)
		{
			FileSaveProjectAs();
		}
		
		private void menuItemGenerateReport_Click(object sender, EventArgs e)
		{
			// Report dialog in edit mode; the print path passes true instead.
			DialogGenerateReport dlg = new DialogGenerateReport(_project, false);
			dlg.ShowDialog();
		}
		
		private void menuItemFilePrint_Click(object sender, EventArgs e)
		{
			// Same dialog as report generation, opened in print mode.
			DialogGenerateReport dlg = new DialogGenerateReport(_project, true);
			dlg.ShowDialog();
		}
		

		private void menuItemSimulation_Click(object sender, EventArgs e)
		{
			
		}
		
		private void menuItemFileQuit_Click(object sender, EventArgs e)
		{
			// Closes the form only when AskForQuit allows it; Cancel keeps the application open.
			if (AskForQuit())
				Close();
		}
		
		private void menuItemFileCut_Click(object sender, EventArgs e)
		{
			// Edit commands are sent as keystrokes (Ctrl+X, Ctrl+C, Ctrl+V, Del, Ctrl+A) to
			// whichever control has focus, so they act on that control's own content.
			SendKeys.Send("^x");
		}
		
		private void menuItemFileCopy_Click(object sender, EventArgs e)
		{
			SendKeys.Send("^c");
		}
		
		private void menuItemFilePaste_Click(object sender, EventArgs e)
		{
			SendKeys.Send("^v");
		}
		
		private void menuItemFileDel_Click(object sender, EventArgs e)
		{
			SendKeys.Send("{DEL}");
		}
		
		private void menuItemFileSelectAll_Click(object sender, EventArgs e)
		{
			SendKeys.Send("^a");
		}
		
		private void menuItemViewTools_Click(object sender, EventArgs e)
		{
			// The check mark is the state: toggle it, then show or hide the bar to match.
			menuItemViewTools.Checked = !menuItemViewTools.Checked;
			toolBar.Visible = menuItemViewTools.Checked;
		}
		
		private void menuItemViewState_Click(object sender, EventArgs e)
		{
			menuItemViewState.Checked = !menuItemViewState.Checked;
			statusBar.Visible = menuItemViewState.Checked;
		}
		
		private void menuItemViewTree_Click(object sender, EventArgs e)
		{
			menuItemViewTree.Checked = !menuItemViewTree.Checked;
			treeViewNavigation.Visible = menuItemViewTree.Checked;
		}
		
		private void menuItemDataProjectName_Click(object sender, EventArgs e)
		{
			// Opened as a non-modal MDI child; DialogResult is read right after Show returns.
			DialogProjectName dlg = new DialogProjectName(_project);
			dlg.MdiParent  = this;
			dlg.Show();
			
			if (dlg.DialogResult == DialogResult.OK)
			{
				_project.ProjectName  = dlg.InputText;
				ProjectName = _project.ProjectName;
			}
		}
		
		private void menuItemHypothesisAdd_Click(object sender, EventArgs e)
		{
			DialogHypothesis dlg  = new DialogHypothesis(_project);
			dlg.MdiParent  = this;
			dlg.Show();
		}

		private void menuItemHypothesisList_Click(object sender, EventArgs e)
		{
			LaunchGraph(typeof(GraphAdaptatorHypothesisList));
		}
		
		private void menuItemExpertAdd_Click(object sender, EventArgs e)
		{
			// Stored on the project so other dialogs can reach this expert form while it is open.
			DialogExpert   dlg   =  new DialogExpert(_project);
			//sera utiliser dans la dialogSelectEla, utilisation momentanée pour ouvrir la fenêtre
			//des hypothèses
			_project.DlgExpert		= dlg;
			dlg.MdiParent			= this;
			dlg.Show();
		}
		
		private void menuItemExpertsList_Click(object sender, EventArgs e)
		{
			LaunchGraph(typeof(GraphAdaptatorExpertList));
		}

		private void menuItemExpertAutoCreate_Click(object sender, EventArgs e)
		{
			// Auto-creation targets the project's expert list and builds Expert objects.
			DialogAutoCreate dlg = new DialogAutoCreate (_project, _project.ExpertList, typeof(Expert), "experts", "e", XmlLabelHandler.GetMsg("Expert"));
			// Marks the project as changed only when the dialog is confirmed.
			if (dlg.ShowDialog() == DialogResult.OK)
				Project.HasChanged = true;
		}

		private void menuItemProbabilitiesIfRealisation_Click(object sender, EventArgs e)
		{
			// IsModal is a static flag shared by every data-grid adaptor, so each grid entry point
			// sets it before opening.
			GraphAdaptatorDataGrid.IsModal = false;
			ExpertSelectionBeforeMatrixDisplay(typeof(GraphAdaptatorDataGridMatrixP));
		}

		private void menuItemProbabilitiesIfNoRealisation_Click(object sender, EventArgs e)
		{
			GraphAdaptatorDataGrid.IsModal = false;
			ExpertSelectionBeforeMatrixDisplay(typeof(GraphAdaptatorDataGridMatrixPb));
		}
		
		private void menuItemProbabilitiesSimple_Click(object sender, EventArgs e)
		{
			GraphAdaptatorDataGrid.IsModal = false;
			ExpertSelectionBeforeMatrixDisplay(typeof(GraphAdaptatorDataGridProbaVector));
		}

		private void menuItemCompute_Click(object sender, EventArgs e)
		{
			// Recomputes every expert, then each group, then the all-experts group, in that order.
			foreach (Expert expert in _project.ExpertList)
				expert.ComputeResultData();
			foreach (GroupExperts grpXpts in _project.GroupExpertsHashTable.Values)
				grpXpts.ComputeResultData();
			_project.AllExpertsGroup.ComputeResultData();
		}

		private void menuItemMatrixElasticity_Click(object sender, EventArgs e)
		{
			// Elasticity and the other net-result grids let the user choose expert, group or all
			// experts before opening.
			GraphAdaptatorDataGrid.IsModal = false;
			
			ExpertTypeSelectionBeforeCall(typeof(GraphAdaptatorDataGridMatrixElasticity));
		}

		private void menuItemRawCondProbabilitiesCurve_Click(object sender, EventArgs e)
		{
			// True asks the hypothesis dialog for a second, reference hypothesis, copied to the
			// adaptor as HypothesisRef.
			SelectHypoBeforeDialog(typeof(GraphAdaptatorRawCondProbabilitiesCurve), true);
		}

		private void menuItemRawCondNProbabilitiesCurve_Click(object sender, EventArgs e)
		{
			SelectHypoBeforeDialog(typeof(GraphAdaptatorRawCondNProbabilitiesCurve), true);
		}

		private void menuItemRawHistogramSimpleProbabilities_Click(object sender, EventArgs e)
		{
			// The simple histogram and the simple curve pass false: they use one hypothesis only.
			SelectHypoBeforeDialog(typeof(GraphAdaptatorHistoBrutProbaSimple), false);
		}

		private void menuItemRawHistogramIfRealizeProbabilities_Click(object sender, EventArgs e)
		{
			SelectHypoBeforeDialog(typeof(GraphAdaptatorHistoBrutProbaCondR), true);
		}
		
		private void menuItemRawHistogramIfNoRealizeProbabilities_Click(object sender, EventArgs e)
		{
			SelectHypoBeforeDialog(typeof(GraphAdaptatorHistoBrutProbaCondNR), true);
		}

		private void menuItemRawProbabilitiesCurve_Click(object sender, EventArgs e)
		{
			SelectHypoBeforeDialog(typeof(GraphAdaptatorRawProbabilitiesCurve), false);
		}

		private void menuItemNetCalcSimpleProbabilitiesVector_Click(object sender, EventArgs e)
		{
			// Net vector, net matrices and scenario grids share the expert-or-group selection
			// path.
			GraphAdaptatorDataGrid.IsModal = false;
			ExpertTypeSelectionBeforeCall(typeof(GraphAdaptatorDataGridProbaVectorNet));
		}
		
		private void menuItemNetCalcScnenariProbabilities_Click(object sender, EventArgs e)
		{
			GraphAdaptatorDataGrid.IsModal = false;
			ExpertTypeSelectionBeforeCall(typeof(GraphAdaptatorDataGridProbaScenarios));
		}
		
		private void menuItemNetCalcIfRealizeMatrixProbabilities_Click(object sender, EventArgs e)
		{
			GraphAdaptatorDataGrid.IsModal = false;
			ExpertTypeSelectionBeforeCall(typeof(GraphAdaptatorDataGridMatrixPNet));
		}
		
		private void menuItemNetCalcIfNoRealizeMatrixProbabilities_Click(object sender, EventArgs e)
		{
			GraphAdaptatorDataGrid.IsModal = false;
			ExpertTypeSelectionBeforeCall(typeof(GraphAdaptatorDataGridMatrixPbNet));
		}

		private void menuItemNetHistogramScenariProbabilities_Click(object sender, EventArgs e)
		{
			// Histograms go through the same selection path but leave the static IsModal flag as
			// it is.
			ExpertTypeSelectionBeforeCall(typeof(GraphAdaptatorHistoProbaScenarios));
		}
		
		private void menuItemNetProximitiesExpertsScenariPlan_Click(object sender, EventArgs e)
		{
			DialogChooseExpertItems dlg  = new DialogChooseExpertItems(_project);
			// Several experts or groups can be picked; the all-experts option is disabled and the
			// radio buttons are relabelled expert/group.
			dlg.MultiSelection = true;
			dlg.SetVisibleCheckBoxSelectAll();
			dlg.DisableRadioButtonAllExperts();
			dlg.SetRadioButtonText(XmlLabelHandler.GetMsg("Smic.DialogPlan.Expert"), XmlLabelHandler.GetMsg("Smic.DialogPlan.Group"));
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// The direct cast assumes the project returns a GraphAdaptatorPlanAFC for this
				// type; the plan opens in its own window with the chosen map and selection kind.
				GraphAdaptatorPlanAFC pa = ((GraphAdaptatorPlanAFC)_project.GraphAdaptatorGetByType(typeof(GraphAdaptatorPlanAFC)));
				pa.OpenInNewWindow = true;
				pa.Map  = dlg.Map;
				pa.TypeSel  = dlg.TypeSel;
				LaunchGraph(typeof(GraphAdaptatorPlanAFC));
			}
		}
		
		private void menuItemNetStrategicAnalysis_Click(object sender, EventArgs e)
		{
			// Both sensitivity histograms use the expert-or-group selection.
			ExpertTypeSelectionBeforeCall(typeof(GraphAdaptatorHistoSensibilityAnalysis));			
		}

		private void menuItemNetStrategicAnalysisDep_Click(object sender, EventArgs e)
		{
			ExpertTypeSelectionBeforeCall(typeof(GraphAdaptatorHistoSensibilityAnalysisDep));			
		}
		
		private void menuItemNewAtelier_Click(object sender, EventArgs e)
		{
			DialogUser	dlg			= new DialogUser(_project);
			dlg.MdiParent			= this;
			dlg.Show();
		}

		private void menuItemUsersList_Click(object sender, EventArgs e)
		{
			// The participant list is a graph adaptor, opened through LaunchGraph like the data
			// lists.
			LaunchGraph(typeof(GraphAdaptatorUserList));
		}

		private void menuItemSynthese_Click(object sender, EventArgs e)
		{
			DialogGeneralSummary dlg = new DialogGeneralSummary(_project);
			dlg.MdiParent = this;
			dlg.Show();
		}
		
		private void menuItemWindowsReduce_Click(object sender, EventArgs e)
		{
			// Minimizes every open MDI child; the tile and cascade items use the form's built-in
			// layouts.
			foreach (Form f in MdiChildren)
				f.WindowState = FormWindowState.Minimized;
		}
		
		private void menuItemWindowsCascade_Click(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.Cascade);
		}
		
		private void menuItemMosaiqueVerticale_Click(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.TileVertical);
		}
		
		private void menuItemMosaiqueHorizontale_Click(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.TileHorizontal);
		}
		
		private void menuItemHelpHelp_Click(object sender, EventArgs e)
		{
			// Same help file as the toolbar button and the help tree node.
			Help.ShowHelp(this, _helpFile);
		}
		
		private void menuItemHelpAbout_Click(object sender, EventArgs e)
		{
			// Modal about box.
			DialogAbout dlg = new DialogAbout();
			dlg.ShowDialog();
		}
		
		/// <summary>
		/// Implementation public de certains componport.
		/// </summary>
		public string ProjectName
		{
			set
			{
				// Write-only: sets the title to the form's Name, three spaces, a dash, three
				// spaces and the value.
				Text = Name + "   -   " + value;
			}
		}
		/// <summary>
		/// Lets other forms reach, and even replace, the results menu item.
		/// </summary>
		public MenuItem MenuResults 
		{
			get
			{
				return menuItemResult;
			} 
			set
			{
				menuItemResult = value;
			}
		}
		
		public Icon UserListIcon
		{
			get
			{
				
				// Returns the icon cached in the constructor from iconList image 0.
				return (Icon)_iconList["UserList"];
			}
		}
		
		public Icon ResultListIcon
		{
			get
			{
				
				return (Icon)_iconList["ResultList"];
			}
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Smic));
			this.menuItemAffichage = new System.Windows.Forms.MenuItem();
			this.menuItemSuivi = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.menuItemAboutAbout = new System.Windows.Forms.MenuItem();
			this.menuItemWindowsCourant1 = new System.Windows.Forms.MenuItem();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.toolBarButtonFileNew = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFileOpen = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFilePrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFileSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeparator1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDataHypothesis = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDataExpert = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeparator3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonHelp = new System.Windows.Forms.ToolBarButton();
			this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
			this.treeViewNavigation = new System.Windows.Forms.TreeView();
			this.splitter = new System.Windows.Forms.Splitter();
			this.buttonEscapeSimulation = new System.Windows.Forms.Button();
			this.iconList = new System.Windows.Forms.ImageList(this.components);
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemFileNew = new System.Windows.Forms.MenuItem();
			this.menuItemFileOpen = new System.Windows.Forms.MenuItem();
			this.menuItemFileClose = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItemFileSave = new System.Windows.Forms.MenuItem();
			this.menuItemFileSaveAs = new System.Windows.Forms.MenuItem();
			this.menuItemFileSeparator2 = new System.Windows.Forms.MenuItem();
			this.menuItemGenerateReport = new System.Windows.Forms.MenuItem();
			this.menuItemFilePrint = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItemFileQuit = new System.Windows.Forms.MenuItem();
			this.menuItemLoadOldFormat = new System.Windows.Forms.MenuItem();
			this.menuItemTest = new System.Windows.Forms.MenuItem();
			this.menuItemEdition = new System.Windows.Forms.MenuItem();
			this.menuItemCancel = new System.Windows.Forms.MenuItem();
			this.menuItemFileCut = new System.Windows.Forms.MenuItem();
			this.menuItemFileCopy = new System.Windows.Forms.MenuItem();
			this.menuItemFilePaste = new System.Windows.Forms.MenuItem();
			this.menuItemFileDelete = new System.Windows.Forms.MenuItem();
			this.menuItemEditionSeparator1 = new System.Windows.Forms.MenuItem();
			this.menuItemFileSelectAll = new System.Windows.Forms.MenuItem();
			this.menuItemView = new System.Windows.Forms.MenuItem();
			this.menuItemViewTools = new System.Windows.Forms.MenuItem();
			this.menuItemViewState = new System.Windows.Forms.MenuItem();
			this.menuItemViewTree = new System.Windows.Forms.MenuItem();
			this.menuItemData = new System.Windows.Forms.MenuItem();
			this.menuItemDataProjectName = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItemHypothesis = new System.Windows.Forms.MenuItem();
			this.menuItemHypothesisAdd = new System.Windows.Forms.MenuItem();
			this.menuItemHypothesisList = new System.Windows.Forms.MenuItem();
			this.menuItemExperts = new System.Windows.Forms.MenuItem();
			this.menuItemExpertAdd = new System.Windows.Forms.MenuItem();
			this.menuItemExpertsList = new System.Windows.Forms.MenuItem();
			this.menuItemExpertAutoCreate = new System.Windows.Forms.MenuItem();
			this.menuItemProbabilities = new System.Windows.Forms.MenuItem();
			this.menuItemProbabilitiesSimple = new System.Windows.Forms.MenuItem();
			this.menuItemProbabilitiesIfRealisation = new System.Windows.Forms.MenuItem();
			this.menuItemProbabilitiesIfNoRealisation = new System.Windows.Forms.MenuItem();
			this.menuItemResult = new System.Windows.Forms.MenuItem();
			this.menuItemCompute = new System.Windows.Forms.MenuItem();
			this.menuItemRawDataProcessing = new System.Windows.Forms.MenuItem();
			this.menuItemRawHistogramSimpleProbabilities = new System.Windows.Forms.MenuItem();
			this.menuItemRawHistogramIfRealizeProbabilities = new System.Windows.Forms.MenuItem();
			this.menuItemRawHistogramIfNoRealizeProbabilities = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItemRawProbabilitiesCurve = new System.Windows.Forms.MenuItem();
			this.menuItemRawCondProbabilitiesCurve = new System.Windows.Forms.MenuItem();
			this.menuItemRawCondNProbabilitiesCurve = new System.Windows.Forms.MenuItem();
			this.menuItemNetDataCalculus = new System.Windows.Forms.MenuItem();
			this.menuItemNetCalcScnenariProbabilities = new System.Windows.Forms.MenuItem();
			this.menuItemProbaScenarioMatrix = new System.Windows.Forms.MenuItem();
			this.menuItemProbaScenarioHisto = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemNetCalcSimpleProbabilitiesVector = new System.Windows.Forms.MenuItem();
			this.menuItemNetCalcIfRealizeMatrixProbabilities = new System.Windows.Forms.MenuItem();
			this.menuItemNetCalcIfNoRealizeMatrixProbabilities = new System.Windows.Forms.MenuItem();
			this.menuItemNetDataProcessing = new System.Windows.Forms.MenuItem();
			this.menuItemMatrixEffectsR = new System.Windows.Forms.MenuItem();
			this.menuItemMatrixEffectsNR = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItemNetProximitiesExpertsScenariPlan = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItemSensibilityAnalysis = new System.Windows.Forms.MenuItem();
			this.menuItemMatrixElasticity = new System.Windows.Forms.MenuItem();
			this.menuItemMatrixElasticityNormalized = new System.Windows.Forms.MenuItem();
			this.menuItemNetStrategicAnalysis = new System.Windows.Forms.MenuItem();
			this.menuItemNetStrategicAnalysisDep = new System.Windows.Forms.MenuItem();
			this.menuItemApplySimplex = new System.Windows.Forms.MenuItem();
			this.menuItemMaxSolutions = new System.Windows.Forms.MenuItem();
			this.menuItemHistoExtremum = new System.Windows.Forms.MenuItem();
			this.menuItemPlanAFCMax = new System.Windows.Forms.MenuItem();
			this.menuItemFollow = new System.Windows.Forms.MenuItem();
			this.menuItemNewAtelier = new System.Windows.Forms.MenuItem();
			this.menuItemUsersList = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemSynthese = new System.Windows.Forms.MenuItem();
			this.menuItemWindows = new System.Windows.Forms.MenuItem();
			this.menuItemWindowsCascade = new System.Windows.Forms.MenuItem();
			this.menuItemMosaiqueHorizontale = new System.Windows.Forms.MenuItem();
			this.menuItemMosaiqueVerticale = new System.Windows.Forms.MenuItem();
			this.menuItemWindowsReduce = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpAbout = new System.Windows.Forms.MenuItem();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.SuspendLayout();
			// 
			// menuItemAffichage
			// 
			this.menuItemAffichage.Index = -1;
			this.menuItemAffichage.Text = "";
			// 
			// menuItemSuivi
			// 
			this.menuItemSuivi.Index = -1;
			this.menuItemSuivi.Text = "";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Index = -1;
			this.menuItemAbout.Text = "";
			// 
			// menuItemAboutAbout
			// 
			this.menuItemAboutAbout.Index = -1;
			this.menuItemAboutAbout.Text = "";
			// 
			// menuItemWindowsCourant1
			// 
			this.menuItemWindowsCourant1.Index = -1;
			this.menuItemWindowsCourant1.Text = "";
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 485);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(632, 22);
			this.statusBar.TabIndex = 0;
			// 
			// toolBar
			// 
			this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar.AutoSize = false;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButtonFileNew,
																						this.toolBarButtonFileOpen,
																						this.toolBarButtonFilePrint,
																						this.toolBarButtonFileSave,
																						this.toolBarButtonSeparator1,
																						this.toolBarButtonDataHypothesis,
																						this.toolBarButtonDataExpert,
																						this.toolBarButtonSeparator3,
																						this.toolBarButtonHelp});
			this.toolBar.Cursor = System.Windows.Forms.Cursors.Default;
			this.toolBar.DropDownArrows = true;
			this.toolBar.ImageList = this.imageListToolBar;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(632, 25);
			this.toolBar.TabIndex = 1;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// toolBarButtonFileNew
			// 
			this.toolBarButtonFileNew.ImageIndex = 0;
			this.toolBarButtonFileNew.Tag = "toolBarButtonFileNew";
			// 
			// toolBarButtonFileOpen
			// 
			this.toolBarButtonFileOpen.ImageIndex = 1;
			this.toolBarButtonFileOpen.Tag = "toolBarButtonFileOpen";
			this.toolBarButtonFileOpen.ToolTipText = "Ouvrir ...";
			// 
			// toolBarButtonFilePrint
			// 
			this.toolBarButtonFilePrint.ImageIndex = 4;
			this.toolBarButtonFilePrint.Tag = "toolBarButtonFilePrint";
			this.toolBarButtonFilePrint.ToolTipText = "Imprimer";
			// 
			// toolBarButtonFileSave
			// 
			this.toolBarButtonFileSave.ImageIndex = 2;
			this.toolBarButtonFileSave.Tag = "toolBarButtonFileSave";
			this.toolBarButtonFileSave.ToolTipText = "Enregistrer";
			// 
			// toolBarButtonSeparator1
			// 
			this.toolBarButtonSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButtonSeparator1.Tag = "toolBarButtonSeparator1";
			// 
			// toolBarButtonDataHypothesis
			// 
			this.toolBarButtonDataHypothesis.ImageIndex = 5;
			this.toolBarButtonDataHypothesis.Tag = "toolBarButtonDataHypothesis";
			this.toolBarButtonDataHypothesis.ToolTipText = "Liste des hypothèses";
			// 
			// toolBarButtonDataExpert
			// 
			this.toolBarButtonDataExpert.ImageIndex = 5;
			this.toolBarButtonDataExpert.Tag = "toolBarButtonDataExpert";
			this.toolBarButtonDataExpert.ToolTipText = "Liste des experts";
			// 
			// toolBarButtonSeparator3
			// 
			this.toolBarButtonSeparator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButtonSeparator3.Tag = "toolBarButtonSeparator3";
			// 
			// toolBarButtonHelp
			// 
			this.toolBarButtonHelp.ImageIndex = 12;
			this.toolBarButtonHelp.Tag = "toolBarButtonHelp";
			this.toolBarButtonHelp.ToolTipText = "Aide";
			// 
			// imageListToolBar
			// 
			this.imageListToolBar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
			this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// treeViewNavigation
			// 
			this.treeViewNavigation.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeViewNavigation.Enabled = false;
			this.treeViewNavigation.FullRowSelect = true;
			this.treeViewNavigation.HideSelection = false;
			this.treeViewNavigation.ImageIndex = 11;
			this.treeViewNavigation.ImageList = this.imageListToolBar;
			this.treeViewNavigation.Location = new System.Drawing.Point(0, 25);
			this.treeViewNavigation.Name = "treeViewNavigation";
			this.treeViewNavigation.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																						   new System.Windows.Forms.TreeNode("", 25, 25),
																						   new System.Windows.Forms.TreeNode("Smic.TreeView.UnderstandingSmic", 12, 12),
																						   new System.Windows.Forms.TreeNode("", 25, 25),
																						   new System.Windows.Forms.TreeNode("Smic.TreeView.Workgroup", 13, 13),
																						   new System.Windows.Forms.TreeNode("", 25, 25),
																						   new System.Windows.Forms.TreeNode("Smic.TreeView.Data", 5, 5, new System.Windows.Forms.TreeNode[] {
																																																 new System.Windows.Forms.TreeNode("Smic.Menu.Data.Hypothesis", 5, 5),
																																																 new System.Windows.Forms.TreeNode("Smic.Menu.Data.Experts", 5, 5),
																																																 new System.Windows.Forms.TreeNode("Smic.Menu.Data.Probabilities.ProbaVector", 18, 18),
																																																 new System.Windows.Forms.TreeNode("Smic.Menu.Data.Probabilities.MatrixP", 18, 18),
																																																 new System.Windows.Forms.TreeNode("Smic.Menu.Data.Probabilities.MatrixPb", 18, 18)}),
																						   new System.Windows.Forms.TreeNode("", 25, 25),
																						   new System.Windows.Forms.TreeNode("Smic.TreeView.Results", 23, 23, new System.Windows.Forms.TreeNode[] {
																																																  new System.Windows.Forms.TreeNode("Smic.Menu.Results.RawDataProcessing", 11, 11, new System.Windows.Forms.TreeNode[] {
																																																																															new System.Windows.Forms.TreeNode("Smic.Menu.Results.RawDataProcessing.RawHistogramSimpleProbabilities", 17, 17),
																																																																															new System.Windows.Forms.TreeNode("Smic.Menu.Results.RawDataProcessing.RawHistogramIfRealizeProbabilities", 17, 17),
																																																																															new System.Windows.Forms.TreeNode("Smic.Menu.Results.RawDataProcessing.RawHistogramIfNoRealizeProbabilities", 17, 17),
																																																																															new System.Windows.Forms.TreeNode("Smic.Menu.Results.RawDataProcessing.RawProbabilitiesCurve", 23, 23),
																																																																															new System.Windows.Forms.TreeNode("Smic.Menu.Results.RawDataProcessing.RawCondProbabilitiesCurve", 23, 23),
																																																																															new System.Windows.Forms.TreeNode("Smic.Menu.Results.RawDataProcessing.RawCondNProbabilitiesCurve", 23, 23)}),
																																																  new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataCalculus", 11, 11, new System.Windows.Forms.TreeNode[] {
																																																																													   new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataCalculus.NetCalcScnenariProbabilities", 11, 11, new System.Windows.Forms.TreeNode[] {
																																																																																																																					   new System.Windows.Forms.TreeNode("MatrixFormat", 18, 18),
																																																																																																																					   new System.Windows.Forms.TreeNode("HistoFormat", 17, 17)}),
																																																																													   new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataCalculus.NetCalcSimpleProbabilitiesVector", 18, 18),
																																																																													   new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataCalculus.NetCalcIfRealizeMatrixProbabilities", 18, 18),
																																																																													   new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataCalculus.NetCalcIfNoRealizeMatrixProbabilities", 18, 18)}),
																																																  new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataProcessing", 11, 11, new System.Windows.Forms.TreeNode[] {
																																																																														 new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataProcessing.MatrixEffectsR", 18, 18),
																																																																														 new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataProcessing.MatrixEffectsNR", 18, 18),
																																																																														 new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataProcessing.NetProximitiesExpertsScenariPlan", 15, 15),
																																																																														 new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetSensibilityAnalysis", 11, 11, new System.Windows.Forms.TreeNode[] {
																																																																																																																						new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataProcessing.NetMatrixElasticity", 18, 18),
																																																																																																																						new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataProcessing.NetMatrixElasticityNormalized", 18, 18),
																																																																																																																						new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataProcessing.NetStrategicAnalysis", 17, 17),
																																																																																																																						new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataProcessing.NetStrategicAnalysisDep", 17, 17)}),
																																																																														 new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataProcessing.ApplySimplex", new System.Windows.Forms.TreeNode[] {
																																																																																																																								 new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataProcessing.MaxSolutions", 18, 18),
																																																																																																																								 new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataProcessing.HistoExtremum", 17, 17),
																																																																																																																								 new System.Windows.Forms.TreeNode("Smic.Menu.Results.NetDataProcessing.PlanAFCMax", 15, 15)})})}),
																						   new System.Windows.Forms.TreeNode("", 25, 25),
																						   new System.Windows.Forms.TreeNode("Smic.Menu.Workgroup.Abstract", 5, 5),
																						   new System.Windows.Forms.TreeNode("", 25, 25),
																						   new System.Windows.Forms.TreeNode("Smic.Menu.File.ReportEdition", 22, 22)});
			this.treeViewNavigation.SelectedImageIndex = 11;
			this.treeViewNavigation.Size = new System.Drawing.Size(272, 460);
			this.treeViewNavigation.TabIndex = 3;
			this.treeViewNavigation.DoubleClick += new System.EventHandler(this.treeViewNavigation_DoubleClick);
			// 
			// splitter
			// 
			this.splitter.Location = new System.Drawing.Point(272, 25);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(3, 460);
			this.splitter.TabIndex = 5;
			this.splitter.TabStop = false;
			// 
			// buttonEscapeSimulation
			// 
			this.buttonEscapeSimulation.Location = new System.Drawing.Point(209, 3);
			this.buttonEscapeSimulation.Name = "buttonEscapeSimulation";
			this.buttonEscapeSimulation.Size = new System.Drawing.Size(184, 21);
			this.buttonEscapeSimulation.TabIndex = 7;
			this.buttonEscapeSimulation.Text = "Sortir de la simulation";
			this.buttonEscapeSimulation.Visible = false;
			// 
			// iconList
			// 
			this.iconList.ImageSize = new System.Drawing.Size(16, 16);
			this.iconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconList.ImageStream")));
			this.iconList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItemFile,
																					 this.menuItemEdition,
																					 this.menuItemView,
																					 this.menuItemData,
																					 this.menuItemResult,
																					 this.menuItemFollow,
																					 this.menuItemWindows,
																					 this.menuItemHelp});
			// 
			// menuItemFile
			// 
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemFileNew,
																						 this.menuItemFileOpen,
																						 this.menuItemFileClose,
																						 this.menuItem4,
																						 this.menuItemFileSave,
																						 this.menuItemFileSaveAs,
																						 this.menuItemFileSeparator2,
																						 this.menuItemGenerateReport,
																						 this.menuItemFilePrint,
																						 this.menuItem6,
																						 this.menuItemFileQuit,
																						 this.menuItemLoadOldFormat,
																						 this.menuItemTest});
			this.menuItemFile.Text = "&Fichier";
			// 
			// menuItemFileNew
			// 
			this.menuItemFileNew.Index = 0;
			this.menuItemFileNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.menuItemFileNew.Text = "&Nouveau ...";
			this.menuItemFileNew.Click += new System.EventHandler(this.menuItemFileNew_Click);
			// 
			// menuItemFileOpen
			// 
			this.menuItemFileOpen.Index = 1;
			this.menuItemFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.menuItemFileOpen.Text = "&Ouvrir ...";
			this.menuItemFileOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
			// 
			// menuItemFileClose
			// 
			this.menuItemFileClose.Index = 2;
			this.menuItemFileClose.Text = "&Fermer";
			this.menuItemFileClose.Click += new System.EventHandler(this.menuItemFileClose_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 3;
			this.menuItem4.Text = "-";
			// 
			// menuItemFileSave
			// 
			this.menuItemFileSave.Index = 4;
			this.menuItemFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.menuItemFileSave.Text = "&Enregistrer";
			this.menuItemFileSave.Click += new System.EventHandler(this.menuItemFileSave_Click);
			// 
			// menuItemFileSaveAs
			// 
			this.menuItemFileSaveAs.Index = 5;
			this.menuItemFileSaveAs.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
			this.menuItemFileSaveAs.Text = "Enregistrer &sous ...";
			this.menuItemFileSaveAs.Click += new System.EventHandler(this.menuItemFileSaveAs_Click);
			// 
			// menuItemFileSeparator2
			// 
			this.menuItemFileSeparator2.Index = 6;
			this.menuItemFileSeparator2.Text = "-";
			// 
			// menuItemGenerateReport
			// 
			this.menuItemGenerateReport.Index = 7;
			this.menuItemGenerateReport.Text = "Editer un rapport...";
			this.menuItemGenerateReport.Click += new System.EventHandler(this.menuItemGenerateReport_Click);
			// 
			// menuItemFilePrint
			// 
			this.menuItemFilePrint.Index = 8;
			this.menuItemFilePrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.menuItemFilePrint.Text = "&Imprimer...";
			this.menuItemFilePrint.Click += new System.EventHandler(this.menuItemFilePrint_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 9;
			this.menuItem6.Text = "-";
			// 
			// menuItemFileQuit
			// 
			this.menuItemFileQuit.Index = 10;
			this.menuItemFileQuit.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.menuItemFileQuit.Text = "&Quitter";
			this.menuItemFileQuit.Click += new System.EventHandler(this.menuItemFileQuit_Click);
			// 
			// menuItemLoadOldFormat
			// 
			this.menuItemLoadOldFormat.Index = 11;
			this.menuItemLoadOldFormat.Text = "Charger un ancien fichier";
			this.menuItemLoadOldFormat.Click += new System.EventHandler(this.menuItemLoadOldFormat_Click);
			// 
			// menuItemTest
			// 
			this.menuItemTest.Index = 12;
			this.menuItemTest.Text = "Tests de charge";
			this.menuItemTest.Click += new System.EventHandler(this.menuItemTest_Click);
			// 
			// menuItemEdition
			// 
			this.menuItemEdition.Index = 1;
			this.menuItemEdition.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuItemCancel,
																							 this.menuItemFileCut,
																							 this.menuItemFileCopy,
																							 this.menuItemFilePaste,
																							 this.menuItemFileDelete,
																							 this.menuItemEditionSeparator1,
																							 this.menuItemFileSelectAll});
			this.menuItemEdition.Text = "&Edition";
			// 
			// menuItemCancel
			// 
			this.menuItemCancel.Index = 0;
			this.menuItemCancel.Text = "&Annuler";
			// 
			// menuItemFileCut
			// 
			this.menuItemFileCut.Index = 1;
			this.menuItemFileCut.Text = "Co&uper";
			this.menuItemFileCut.Click += new System.EventHandler(this.menuItemFileCut_Click);
			// 
			// menuItemFileCopy
			// 
			this.menuItemFileCopy.Index = 2;
			this.menuItemFileCopy.Text = "&Copier";
			this.menuItemFileCopy.Click += new System.EventHandler(this.menuItemFileCopy_Click);
			// 
			// menuItemFilePaste
			// 
			this.menuItemFilePaste.Index = 3;
			this.menuItemFilePaste.Text = "Co&ller";
			this.menuItemFilePaste.Click += new System.EventHandler(this.menuItemFilePaste_Click);
			// 
			// menuItemFileDelete
			// 
			this.menuItemFileDelete.Index = 4;
			this.menuItemFileDelete.Text = "&Supprimer";
			this.menuItemFileDelete.Click += new System.EventHandler(this.menuItemFileDel_Click);
			// 
			// menuItemEditionSeparator1
			// 
			this.menuItemEditionSeparator1.Index = 5;
			this.menuItemEditionSeparator1.Text = "-";
			// 
			// menuItemFileSelectAll
			// 
			this.menuItemFileSelectAll.Index = 6;
			this.menuItemFileSelectAll.Text = "Sélectionner &tout";
			this.menuItemFileSelectAll.Click += new System.EventHandler(this.menuItemFileSelectAll_Click);
			// 
			// menuItemView
			// 
			this.menuItemView.Index = 2;
			this.menuItemView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemViewTools,
																						 this.menuItemViewState,
																						 this.menuItemViewTree});
			this.menuItemView.Text = "Affichage";
			// 
			// menuItemViewTools
			// 
			this.menuItemViewTools.Checked = true;
			this.menuItemViewTools.Index = 0;
			this.menuItemViewTools.Text = "Barre d\'outils";
			this.menuItemViewTools.Click += new System.EventHandler(this.menuItemViewTools_Click);
			// 
			// menuItemViewState
			// 
			this.menuItemViewState.Checked = true;
			this.menuItemViewState.Index = 1;
			this.menuItemViewState.Text = "Barre d\'état";
			this.menuItemViewState.Click += new System.EventHandler(this.menuItemViewState_Click);
			// 
			// menuItemViewTree
			// 
			this.menuItemViewTree.Checked = true;
			this.menuItemViewTree.Index = 2;
			this.menuItemViewTree.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.menuItemViewTree.Text = "Arborescence de navigation";
			this.menuItemViewTree.Click += new System.EventHandler(this.menuItemViewTree_Click);
			// 
			// menuItemData
			// 
			this.menuItemData.Index = 3;
			this.menuItemData.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemDataProjectName,
																						 this.menuItem16,
																						 this.menuItemHypothesis,
																						 this.menuItemExperts,
																						 this.menuItemProbabilities});
			this.menuItemData.Text = "&Données";
			// 
			// menuItemDataProjectName
			// 
			this.menuItemDataProjectName.Index = 0;
			this.menuItemDataProjectName.Text = "&Nom du projet2";
			this.menuItemDataProjectName.Click += new System.EventHandler(this.menuItemDataProjectName_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 1;
			this.menuItem16.Text = "-";
			// 
			// menuItemHypothesis
			// 
			this.menuItemHypothesis.Index = 2;
			this.menuItemHypothesis.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								this.menuItemHypothesisAdd,
																								this.menuItemHypothesisList});
			this.menuItemHypothesis.Text = "Hypothèses2";
			// 
			// menuItemHypothesisAdd
			// 
			this.menuItemHypothesisAdd.Index = 0;
			this.menuItemHypothesisAdd.Text = "Ajouter une hypothèse2";
			this.menuItemHypothesisAdd.Click += new System.EventHandler(this.menuItemHypothesisAdd_Click);
			// 
			// menuItemHypothesisList
			// 
			this.menuItemHypothesisList.Index = 1;
			this.menuItemHypothesisList.Text = "Liste des hypothèses2";
			this.menuItemHypothesisList.Click += new System.EventHandler(this.menuItemHypothesisList_Click);
			// 
			// menuItemExperts
			// 
			this.menuItemExperts.Index = 3;
			this.menuItemExperts.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuItemExpertAdd,
																							 this.menuItemExpertsList,
																							 this.menuItemExpertAutoCreate});
			this.menuItemExperts.Text = "Experts2";
			// 
			// menuItemExpertAdd
			// 
			this.menuItemExpertAdd.Index = 0;
			this.menuItemExpertAdd.Text = "Ajouter un expert";
			this.menuItemExpertAdd.Click += new System.EventHandler(this.menuItemExpertAdd_Click);
			// 
			// menuItemExpertsList
			// 
			this.menuItemExpertsList.Index = 1;
			this.menuItemExpertsList.Text = "Liste des experts";
			this.menuItemExpertsList.Click += new System.EventHandler(this.menuItemExpertsList_Click);
			// 
			// menuItemExpertAutoCreate
			// 
			this.menuItemExpertAutoCreate.Index = 2;
			this.menuItemExpertAutoCreate.Text = "Création automatique";
			this.menuItemExpertAutoCreate.Click += new System.EventHandler(this.menuItemExpertAutoCreate_Click);
			// 
			// menuItemProbabilities
			// 
			this.menuItemProbabilities.Index = 4;
			this.menuItemProbabilities.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								  this.menuItemProbabilitiesSimple,
																								  this.menuItemProbabilitiesIfRealisation,
																								  this.menuItemProbabilitiesIfNoRealisation});
			this.menuItemProbabilities.Text = "Probabilités2";
			// 
			// menuItemProbabilitiesSimple
			// 
			this.menuItemProbabilitiesSimple.Index = 0;
			this.menuItemProbabilitiesSimple.Text = "Probabilités simples2";
			this.menuItemProbabilitiesSimple.Click += new System.EventHandler(this.menuItemProbabilitiesSimple_Click);
			// 
			// menuItemProbabilitiesIfRealisation
			// 
			this.menuItemProbabilitiesIfRealisation.Index = 1;
			this.menuItemProbabilitiesIfRealisation.Text = "Probabilités conditionnelles si réalisation2";
			this.menuItemProbabilitiesIfRealisation.Click += new System.EventHandler(this.menuItemProbabilitiesIfRealisation_Click);
			// 
			// menuItemProbabilitiesIfNoRealisation
			// 
			this.menuItemProbabilitiesIfNoRealisation.Index = 2;
			this.menuItemProbabilitiesIfNoRealisation.Text = "Probabilités conditionnelles si non réalisation2";
			this.menuItemProbabilitiesIfNoRealisation.Click += new System.EventHandler(this.menuItemProbabilitiesIfNoRealisation_Click);
			// 
			// menuItemResult
			// 
			this.menuItemResult.Index = 4;
			this.menuItemResult.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.menuItemCompute,
																							this.menuItemRawDataProcessing,
																							this.menuItemNetDataCalculus,
																							this.menuItemNetDataProcessing});
			this.menuItemResult.Text = "&Résultats";
			// 
			// menuItemCompute
			// 
			this.menuItemCompute.Index = 0;
			this.menuItemCompute.Text = "Calculer2";
			this.menuItemCompute.Visible = false;
			this.menuItemCompute.Click += new System.EventHandler(this.menuItemCompute_Click);
			// 
			// menuItemRawDataProcessing
			// 
			this.menuItemRawDataProcessing.Index = 1;
			this.menuItemRawDataProcessing.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									  this.menuItemRawHistogramSimpleProbabilities,
																									  this.menuItemRawHistogramIfRealizeProbabilities,
																									  this.menuItemRawHistogramIfNoRealizeProbabilities,
																									  this.menuItem9,
																									  this.menuItemRawProbabilitiesCurve,
																									  this.menuItemRawCondProbabilitiesCurve,
																									  this.menuItemRawCondNProbabilitiesCurve});
			this.menuItemRawDataProcessing.Text = "Traitement sur les données brutes";
			// 
			// menuItemRawHistogramSimpleProbabilities
			// 
			this.menuItemRawHistogramSimpleProbabilities.Index = 0;
			this.menuItemRawHistogramSimpleProbabilities.Text = "Histogramme des probabilités simples";
			this.menuItemRawHistogramSimpleProbabilities.Click += new System.EventHandler(this.menuItemRawHistogramSimpleProbabilities_Click);
			// 
			// menuItemRawHistogramIfRealizeProbabilities
			// 
			this.menuItemRawHistogramIfRealizeProbabilities.Index = 1;
			this.menuItemRawHistogramIfRealizeProbabilities.Text = "Histogramme des probabilités conditionnelles si réalisation";
			this.menuItemRawHistogramIfRealizeProbabilities.Click += new System.EventHandler(this.menuItemRawHistogramIfRealizeProbabilities_Click);
			// 
			// menuItemRawHistogramIfNoRealizeProbabilities
			// 
			this.menuItemRawHistogramIfNoRealizeProbabilities.Index = 2;
			this.menuItemRawHistogramIfNoRealizeProbabilities.Text = "Histogramme des probabilités conditionnelles si  non réalisation";
			this.menuItemRawHistogramIfNoRealizeProbabilities.Click += new System.EventHandler(this.menuItemRawHistogramIfNoRealizeProbabilities_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 3;
			this.menuItem9.Text = "-";
			// 
			// menuItemRawProbabilitiesCurve
			// 
			this.menuItemRawProbabilitiesCurve.Index = 4;
			this.menuItemRawProbabilitiesCurve.Text = "Courbe des probabilités";
			this.menuItemRawProbabilitiesCurve.Click += new System.EventHandler(this.menuItemRawProbabilitiesCurve_Click);
			// 
			// menuItemRawCondProbabilitiesCurve
			// 
			this.menuItemRawCondProbabilitiesCurve.Index = 5;
			this.menuItemRawCondProbabilitiesCurve.Text = "Courbe des probabilités conditionnelles si réalisation";
			this.menuItemRawCondProbabilitiesCurve.Click += new System.EventHandler(this.menuItemRawCondProbabilitiesCurve_Click);
			// 
			// menuItemRawCondNProbabilitiesCurve
			// 
			this.menuItemRawCondNProbabilitiesCurve.Index = 6;
			this.menuItemRawCondNProbabilitiesCurve.Text = "Courbe des probabilités conditionnelles si non réalisation";
			this.menuItemRawCondNProbabilitiesCurve.Click += new System.EventHandler(this.menuItemRawCondNProbabilitiesCurve_Click);
			// 
			// menuItemNetDataCalculus
			// 
			this.menuItemNetDataCalculus.Index = 2;
			this.menuItemNetDataCalculus.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									 this.menuItemNetCalcScnenariProbabilities,
																									 this.menuItem3,
																									 this.menuItemNetCalcSimpleProbabilitiesVector,
																									 this.menuItemNetCalcIfRealizeMatrixProbabilities,
																									 this.menuItemNetCalcIfNoRealizeMatrixProbabilities});
			this.menuItemNetDataCalculus.Text = "Calcul des données nettes";
			// 
			// menuItemNetCalcScnenariProbabilities
			// 
			this.menuItemNetCalcScnenariProbabilities.Index = 0;
			this.menuItemNetCalcScnenariProbabilities.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																												 this.menuItemProbaScenarioMatrix,
																												 this.menuItemProbaScenarioHisto});
			this.menuItemNetCalcScnenariProbabilities.Text = "Probabilités des scénarios";
			// 
			// menuItemProbaScenarioMatrix
			// 
			this.menuItemProbaScenarioMatrix.Index = 0;
			this.menuItemProbaScenarioMatrix.Text = "Sous forme de matrice";
			this.menuItemProbaScenarioMatrix.Click += new System.EventHandler(this.menuItemProbaScenarioMatrix_Click);
			// 
			// menuItemProbaScenarioHisto
			// 
			this.menuItemProbaScenarioHisto.Index = 1;
			this.menuItemProbaScenarioHisto.Text = "Sous forme d\'histogramme";
			this.menuItemProbaScenarioHisto.Click += new System.EventHandler(this.menuItemProbaScenarioHisto_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// menuItemNetCalcSimpleProbabilitiesVector
			// 
			this.menuItemNetCalcSimpleProbabilitiesVector.Index = 2;
			this.menuItemNetCalcSimpleProbabilitiesVector.Text = "Vecteur cohérent des probabilités simples";
			this.menuItemNetCalcSimpleProbabilitiesVector.Click += new System.EventHandler(this.menuItemNetCalcSimpleProbabilitiesVector_Click);
			// 
			// menuItemNetCalcIfRealizeMatrixProbabilities
			// 
			this.menuItemNetCalcIfRealizeMatrixProbabilities.Index = 3;
			this.menuItemNetCalcIfRealizeMatrixProbabilities.Text = "Matrice cohérente des probabilités conditionelles si réalisation";
			this.menuItemNetCalcIfRealizeMatrixProbabilities.Click += new System.EventHandler(this.menuItemNetCalcIfRealizeMatrixProbabilities_Click);
			// 
			// menuItemNetCalcIfNoRealizeMatrixProbabilities
			// 
			this.menuItemNetCalcIfNoRealizeMatrixProbabilities.Index = 4;
			this.menuItemNetCalcIfNoRealizeMatrixProbabilities.Text = "Matrice cohérente des probabilités conditionelles si non réalisation";
			this.menuItemNetCalcIfNoRealizeMatrixProbabilities.Click += new System.EventHandler(this.menuItemNetCalcIfNoRealizeMatrixProbabilities_Click);
			// 
			// menuItemNetDataProcessing
			// 
			this.menuItemNetDataProcessing.Index = 3;
			this.menuItemNetDataProcessing.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									  this.menuItemMatrixEffectsR,
																									  this.menuItemMatrixEffectsNR,
																									  this.menuItem7,
																									  this.menuItemNetProximitiesExpertsScenariPlan,
																									  this.menuItem8,
																									  this.menuItemSensibilityAnalysis,
																									  this.menuItemApplySimplex});
			this.menuItemNetDataProcessing.Text = "Traitement sur les données nettes";
			// 
			// menuItemMatrixEffectsR
			// 
			this.menuItemMatrixEffectsR.Index = 0;
			this.menuItemMatrixEffectsR.Text = "Matrice des effets d\'hypothèses réalisées";
			this.menuItemMatrixEffectsR.Click += new System.EventHandler(this.menuItemMatrixEffectsR_Click);
			// 
			// menuItemMatrixEffectsNR
			// 
			this.menuItemMatrixEffectsNR.Index = 1;
			this.menuItemMatrixEffectsNR.Text = "Matrice des effets d\'hypothèses non réalisées";
			this.menuItemMatrixEffectsNR.Click += new System.EventHandler(this.menuItemMatrixEffectsNR_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 2;
			this.menuItem7.Text = "-";
			// 
			// menuItemNetProximitiesExpertsScenariPlan
			// 
			this.menuItemNetProximitiesExpertsScenariPlan.Index = 3;
			this.menuItemNetProximitiesExpertsScenariPlan.Text = "Plan des proximités entre experts et scénarios";
			this.menuItemNetProximitiesExpertsScenariPlan.Click += new System.EventHandler(this.menuItemNetProximitiesExpertsScenariPlan_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 4;
			this.menuItem8.Text = "-";
			// 
			// menuItemSensibilityAnalysis
			// 
			this.menuItemSensibilityAnalysis.Index = 5;
			this.menuItemSensibilityAnalysis.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										this.menuItemMatrixElasticity,
																										this.menuItemMatrixElasticityNormalized,
																										this.menuItemNetStrategicAnalysis,
																										this.menuItemNetStrategicAnalysisDep});
			this.menuItemSensibilityAnalysis.Text = "Analyse de sensibilité2";
			// 
			// menuItemMatrixElasticity
			// 
			this.menuItemMatrixElasticity.Index = 0;
			this.menuItemMatrixElasticity.Text = "Matrice d\'élasticité2";
			this.menuItemMatrixElasticity.Click += new System.EventHandler(this.menuItemMatrixElasticity_Click);
			// 
			// menuItemMatrixElasticityNormalized
			// 
			this.menuItemMatrixElasticityNormalized.Index = 1;
			this.menuItemMatrixElasticityNormalized.Text = "Matrice d\'élasticité normalisée";
			this.menuItemMatrixElasticityNormalized.Click += new System.EventHandler(this.menuItemMatrixElasticityNormalized_Click);
			// 
			// menuItemNetStrategicAnalysis
			// 
			this.menuItemNetStrategicAnalysis.Index = 2;
			this.menuItemNetStrategicAnalysis.Text = "Histogramme de sensibilité2";
			this.menuItemNetStrategicAnalysis.Click += new System.EventHandler(this.menuItemNetStrategicAnalysis_Click);
			// 
			// menuItemNetStrategicAnalysisDep
			// 
			this.menuItemNetStrategicAnalysisDep.Index = 3;
			this.menuItemNetStrategicAnalysisDep.Text = "Histogramme de sensibilité des dépendances";
			this.menuItemNetStrategicAnalysisDep.Click += new System.EventHandler(this.menuItemNetStrategicAnalysisDep_Click);
			// 
			// menuItemApplySimplex
			// 
			this.menuItemApplySimplex.Index = 6;
			this.menuItemApplySimplex.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								  this.menuItemMaxSolutions,
																								  this.menuItemHistoExtremum,
																								  this.menuItemPlanAFCMax});
			this.menuItemApplySimplex.Text = "Maximisation des scénarios";
			// 
			// menuItemMaxSolutions
			// 
			this.menuItemMaxSolutions.Index = 0;
			this.menuItemMaxSolutions.Text = "Solutions contrastées";
			this.menuItemMaxSolutions.Click += new System.EventHandler(this.menuItemMaxSolutions_Click);
			// 
			// menuItemHistoExtremum
			// 
			this.menuItemHistoExtremum.Index = 1;
			this.menuItemHistoExtremum.Text = "Histogramme des extremums";
			this.menuItemHistoExtremum.Click += new System.EventHandler(this.menuItemHistoExtremum_Click);
			// 
			// menuItemPlanAFCMax
			// 
			this.menuItemPlanAFCMax.Index = 2;
			this.menuItemPlanAFCMax.Text = "Plan des proximités des solutions les plus contrastées";
			this.menuItemPlanAFCMax.Click += new System.EventHandler(this.menuItemPlanAFCMax_Click);
			// 
			// menuItemFollow
			// 
			this.menuItemFollow.Index = 5;
			this.menuItemFollow.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.menuItemNewAtelier,
																							this.menuItemUsersList,
																							this.menuItem2,
																							this.menuItemSynthese});
			this.menuItemFollow.Text = "&Suivi Atelier";
			// 
			// menuItemNewAtelier
			// 
			this.menuItemNewAtelier.Index = 0;
			this.menuItemNewAtelier.Text = "Ajouter un participant";
			this.menuItemNewAtelier.Click += new System.EventHandler(this.menuItemNewAtelier_Click);
			// 
			// menuItemUsersList
			// 
			this.menuItemUsersList.Index = 1;
			this.menuItemUsersList.Text = "Liste des participants";
			this.menuItemUsersList.Click += new System.EventHandler(this.menuItemUsersList_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "-";
			// 
			// menuItemSynthese
			// 
			this.menuItemSynthese.Index = 3;
			this.menuItemSynthese.Text = "Synthèse générale";
			this.menuItemSynthese.Click += new System.EventHandler(this.menuItemSynthese_Click);
			// 
			// menuItemWindows
			// 
			this.menuItemWindows.Index = 6;
			this.menuItemWindows.MdiList = true;
			this.menuItemWindows.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuItemWindowsCascade,
																							 this.menuItemMosaiqueHorizontale,
																							 this.menuItemMosaiqueVerticale,
																							 this.menuItemWindowsReduce});
			this.menuItemWindows.Text = "&Fenêtre";
			// 
			// menuItemWindowsCascade
			// 
			this.menuItemWindowsCascade.Index = 0;
			this.menuItemWindowsCascade.Text = "&Cascade";
			this.menuItemWindowsCascade.Click += new System.EventHandler(this.menuItemWindowsCascade_Click);
			// 
			// menuItemMosaiqueHorizontale
			// 
			this.menuItemMosaiqueHorizontale.Index = 1;
			this.menuItemMosaiqueHorizontale.Text = "Mosaique &horizontale";
			this.menuItemMosaiqueHorizontale.Click += new System.EventHandler(this.menuItemMosaiqueHorizontale_Click);
			// 
			// menuItemMosaiqueVerticale
			// 
			this.menuItemMosaiqueVerticale.Index = 2;
			this.menuItemMosaiqueVerticale.Text = "Mosaïques &verticale";
			this.menuItemMosaiqueVerticale.Click += new System.EventHandler(this.menuItemMosaiqueVerticale_Click);
			// 
			// menuItemWindowsReduce
			// 
			this.menuItemWindowsReduce.Index = 3;
			this.menuItemWindowsReduce.Text = "&Tout réduire";
			this.menuItemWindowsReduce.Click += new System.EventHandler(this.menuItemWindowsReduce_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 7;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItemHelpHelp,
																						  this.menuItemHelpAbout});
			this.menuItemHelp.Text = "?";
			// 
			// menuItemHelpHelp
			// 
			this.menuItemHelpHelp.Index = 0;
			this.menuItemHelpHelp.Text = "Aide sur Smic";
			this.menuItemHelpHelp.Click += new System.EventHandler(this.menuItemHelpHelp_Click);
			// 
			// menuItemHelpAbout
			// 
			this.menuItemHelpAbout.Index = 1;
			this.menuItemHelpAbout.Text = "A propos de Smic";
			this.menuItemHelpAbout.Click += new System.EventHandler(this.menuItemHelpAbout_Click);
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "C:\\Documents and Settings\\Administrator\\My Documents\\Visual Studio Projects\\LIPS_Sm" +
				"ic\\bin\\Debug\\Smic-help.chm";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "xml";
			this.saveFileDialog.Filter = "Fichiers Smic|*.xml";
			// 
			// Smic
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(632, 507);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonEscapeSimulation,
																		  this.splitter,
																		  this.treeViewNavigation,
																		  this.toolBar,
																		  this.statusBar});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu;
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "Smic-Prob-Expert";
			this.Text = "Smic-Prob-Expert";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Smic_Load);
			this.ResumeLayout(false);

		}

		private void Smic_Load(object sender, System.EventArgs e)
		{
			// Runs once the form is shown: focus the window, reselect the help node, then show the
			// tip dialog modally.
			this.Activate();
			// Reselects node 1, the help node, which was also selected in the constructor.
			this.treeViewNavigation.SelectedNode = treeViewNavigation.Nodes[1];

			DialogTip dlg = new DialogTip();
			dlg.ShowDialog();
		}
		#endregion

		private void menuItemProbaScenarioMatrix_Click(object sender, System.EventArgs e)
		{
			// Matrix form of scenario probabilities, the same as the tree's matrix-format node.
			GraphAdaptatorDataGrid.IsModal = false;
			ExpertTypeSelectionBeforeCall(typeof(GraphAdaptatorDataGridProbaScenarios));
		}

		private void menuItemProbaScenarioHisto_Click(object sender, System.EventArgs e)
		{
			// Histogram form of scenario probabilities; it uses the same selection dialog.
			ExpertTypeSelectionBeforeCall(typeof(GraphAdaptatorHistoProbaScenarios));
		}

		private void menuItemMatrixElasticityNormalized_Click(object sender, System.EventArgs e)
		{
			GraphAdaptatorDataGrid.IsModal = false;
			
			ExpertTypeSelectionBeforeCall(typeof(GraphAdaptatorDataGridElasticityNormalized));
		}

		private void menuItemLoadOldFormat_Click(object sender, System.EventArgs e)
		{
			// Imports the line-based text format into a brand-new project; no file filter is set
			// here, unlike Open.
			openFileDialog.InitialDirectory = Application.StartupPath;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				//lecture du fichier
				StreamReader objReader = new StreamReader(openFileDialog.FileName);
				//créé un nouveau projet
				Project project = new Project(this);
				// The new project becomes current before any line is read, so the import helpers
				// below fill _project directly.
				_project = project;
				// The windows and counts of an earlier import go with the project it made.
				CloseAllWindows();
				// The counters carry state between GetAction calls and must start fresh for each
				// import.
				_nbHyp = 0;
				_nbExpertsCreated = 0;
				_cptGroup = 1;
				//à remplir
				string sLine = "";
				// The reader is always closed, but a parse error still propagates after the
				// project has been replaced.
				try
				{
					// Each line goes to GetAction, which may read further lines itself; the loop
					// resumes after whatever it consumed.
					while (sLine != null)
					{
						sLine = objReader.ReadLine();
						if (sLine != null)
							GetAction(objReader, sLine);
					}
				}
				finally
				{
					objReader.Close();
				}
			}
			else
				return;
			// Derived data is built after all experts exist: group tables, the all-experts group,
			// scenarios, then results.
			_project.FillGroupExpertsHashTable();
			_project.FillGroupAllExperts();
			_project.BuildScenarios();

			// Results are computed here, so the menus and results menu can be enabled at once.
			_project.ComputeResults();
			MenusEnable();
			ActivateMenuResult();
		}

		private void GetAction(StreamReader objReader, string sLine)
		{
			// Keyword lines select an action; any other line is skipped, so the data lines that
			// follow a keyword must be read by the action itself.
			switch (sLine)
			{
				//caractéristiques du projet
				case "Nombre_d'hypotheses" :
					// The next line holds the hypothesis count; it sets the matrix size for every
					// expert read afterwards, so it must appear before any group.
					_nbHyp = Convert.ToInt32(objReader.ReadLine());
					LoadHypothesis(_nbHyp);
					break;

				case "Nombre_de_groupes" :
					// Consumes the line holding the group count, so the loop resumes at the next
					// keyword.
					int nbGroup = Convert.ToInt32(objReader.ReadLine());
					break;

				//les caractéristiques du groupe
				case "Poids_du_groupe" :
					// The next line is the group weight; the expert count returned is added to the
					// running total so numbering continues across groups.
					_nbExpertsCreated += CreateGroupExperts(objReader, _nbHyp, Convert.ToInt32(objReader.ReadLine()), _cptGroup, _nbExpertsCreated);
					_cptGroup++;
					break;

				default :
					break;
			}
		}

		private void LoadHypothesis(int nbHyp)
		{
			// Hypotheses get numbered default names, such as the localized "Hypothesis" label plus
			// " 1", and an empty description.
			for (int i = 0; i < nbHyp; i++)
			{
				// Numbers start at 1, so the first of three hypotheses is named with " 1" and the
				// last with " 3".
				Hypothesis hyp = new Hypothesis (XmlLabelHandler.GetMsg( "Hypothesis") + " " + (i+1), XmlLabelHandler.GetMsg( "Hyp") + " " + (i+1), "");
				_project.HypothesisList.Add(hyp);
			}
		}

		/// <summary>
		/// Crée un groupe
		/// </summary>
		private int CreateGroupExperts(StreamReader objReader, int nbHyp, int weightGroup, int cptGroup, int nbExpertCreated)
		{
			// Groups are named from the localized group label and the 1-based group counter.
			string nameGrp = XmlLabelHandler.GetMsg( "Expert.Group") + " " + cptGroup;
			// One line between the weight and the expert count is skipped.
			string line = objReader.ReadLine();

			//les experts dans le groupe
			int nbExpertInGrp = Convert.ToInt32(objReader.ReadLine());

			// Expert numbers passed down are 1-based within the group; nbExpertCreated shifts them
			// past earlier groups.
			for (int i = 0; i < nbExpertInGrp; i++)
			{
				CreateExpert(objReader, i+1, nameGrp, nbExpertCreated, nbHyp);
			}
			// Returns only this group's count; the caller keeps the running total.
			return nbExpertInGrp;
		}

		private void CreateExpert(StreamReader objReader, int i, string nameGroup, int nbExpertCreated, int nbHyp)
		{
			// Per expert, the expected layout is: a skipped line, the weight, a skipped line,
			// nbHyp rows of P, a skipped line, nbHyp rows of Pb.
			string line = objReader.ReadLine();
			//les valeurs
			string zero;
			// The weight line must hold an integer; it is assigned after matrix P is read.
			int expWeight = Convert.ToInt32(objReader.ReadLine());

			// Numbers below 10 get a leading zero: the third expert after 5 earlier ones becomes
			// "Exp 08", while number 12 stays "Exp 12".
			if ((i + nbExpertCreated) < 10)
				zero = "0";
			else
				zero = "";

			//création de l'expert
			Expert expert = new Expert(_project, "Exp " + zero + (i + nbExpertCreated), "Expert " + zero + (i+nbExpertCreated), nameGroup, "");
			
			// Skips the line before matrix P.
			line = objReader.ReadLine();
			//remplissage des matrices
			expert.MatrixP = ReadMatrix(objReader, nbHyp);
			expert.Weight = expWeight;
			//création du vecteur à part
			expert.ProbaVector = CreateProbaVector(expert.MatrixP);
			// Skips the line before matrix Pb.
			line = objReader.ReadLine();
			expert.MatrixPb = ReadMatrix(objReader, nbHyp);
			
			// The expert joins the project list after both matrices and the vector are set.
			_project.ExpertList.Add(expert);
		}

		private VectorProbabilities CreateProbaVector(MatrixProbabilities matrixP)
		{
			// Uses the field _nbHyp, set by the hypothesis-count line, as the vector size.
			VectorProbabilities vector = new VectorProbabilities(_project, _nbHyp);

			for (int i = 0; i < _nbHyp; i++)
			{
				for (int j = 0; j < _nbHyp; j++)
				{
					// Only the diagonal is copied: if P[1,1] is 0.4, the simple probability of
					// hypothesis 1 is 0.4.
					if (i == j)
						vector[i] = matrixP[i,j];
				}
			}
			return vector;
		}

		private MatrixProbabilities ReadMatrix(StreamReader objReader, int nbHyp)
		{
			// Reads nbHyp text rows, each with at least nbHyp numbers.
			MatrixProbabilities matrix = new MatrixProbabilities(_project, nbHyp);
			//les lignes 
			for (int hypLine = 0; hypLine < nbHyp; hypLine++)
			{
				//remplissage
				string allFloats      = objReader.ReadLine().Trim();
				// Numbers must be separated by single spaces: a double space creates an empty
				// field that cannot be converted, and a short row runs past the split array.
				string[] valueOfFloats = allFloats.Split(' ');
				//les colonnes
				for (int hypColumn = 0; hypColumn < nbHyp; hypColumn++)
				{
					// The file uses '.' as the decimal mark, whatever the machine's culture.
					matrix[hypLine, hypColumn] = Convert.ToSingle(valueOfFloats[hypColumn], System.Globalization.CultureInfo.InvariantCulture);
				}
			}
			return matrix;
		}

		private void menuItemMaxSolutions_Click(object sender, System.EventArgs e)
		{
			// Contrasted solutions use the shared grid flag and the expert-or-group selection.
			GraphAdaptatorDataGrid.IsModal = false;
			ExpertTypeSelectionBeforeCall(typeof(GraphAdaptatorDataGridSimplexResult));
		}

		private void menuItemPlanAFCMax_Click(object sender, System.EventArgs e)
		{
			DialogChooseExpertItems dlg  = new DialogChooseExpertItems(_project);
			dlg.MultiSelection = true;
			dlg.SetVisibleCheckBoxSelectAll();
			dlg.DisableRadioButtonAllExperts();
			dlg.SetRadioButtonText(XmlLabelHandler.GetMsg("Smic.DialogPlan.Expert"), XmlLabelHandler.GetMsg("Smic.DialogPlan.Group"));
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Same flow as the proximity plan, with the maximisation plan adaptor; the direct
				// cast expects that adaptor type.
				GraphAdaptatorPlanMaxAFC pa = ((GraphAdaptatorPlanMaxAFC)_project.GraphAdaptatorGetByType(typeof(GraphAdaptatorPlanMaxAFC)));
				pa.OpenInNewWindow = true;
				pa.Map  = dlg.Map;
				pa.TypeSel  = dlg.TypeSel;
				LaunchGraph(typeof(GraphAdaptatorPlanMaxAFC));
			}
		}

		private void menuItemHistoExtremum_Click(object sender, System.EventArgs e)
		{
			// Extremum histogram through the shared selection path.
			ExpertTypeSelectionBeforeCall(typeof(GraphAdaptatorHistoExtremum));
		}

		private void menuItemTest_Click(object sender, System.EventArgs e)
		{
			//curseur en attente
			this.Cursor = Cursors.WaitCursor;

			// Load test: 6 hypotheses and 12 groups of 10 experts, 120 experts in all, added to
			// the current project.
			int nbHyp = 6;
			int nbGroup = 12;
			// One expert count per group; the array must hold at least nbGroup entries.
			int[] nbExpertByGroup = {10,10,10,10,10,10,10,10,10,10,10,10};
			
			// Fills the current project in place rather than creating a new one.
			CreateTestProject(nbHyp, nbGroup, nbExpertByGroup);
			// ComputeAllForTest then runs the project's computations on the generated data.
			_project.ComputeAllForTest();
			ActivateMenuResult();
			this.Cursor = Cursors.Default;
		}

		private void CreateTestProject(int nbHyp, int nbGroup, int[] nbExpertByGroup)
		{
			//d'abord les hypothèses
			CreateHypothesis(nbHyp);

			//puis les groupes
			CreateGroups(nbHyp, nbGroup, nbExpertByGroup);
		}

		private void CreateHypothesis(int nbHyp)
		{
			// Test hypotheses use fixed French labels with 1-based numbers, unlike the localized
			// names of the importer.
			for (int i = 0; i < nbHyp; i++)
			{
				Hypothesis hyp = new Hypothesis ("Hypothèse " + (i+1), "Hyp " + (i+1), "Description de l'hypothèse " + (i+1));
				_project.HypothesisList.Add(hyp);
			}
		}

		private void CreateGroups(int nbHyp, int nbGroup, int[] nbExpertByGroup)
		{
			GroupExperts groupXpts;
			Expert expert;
			// Counts experts across all groups, so the first expert of group 2 is "Expert 11" when
			// groups hold 10 each.
			int cptExpert = 0;

			//les groupes
			for (int i = 0; i < nbGroup; i++)
			{
				// Group names run from "groupe 1" to "groupe 12"; they stay distinct, so the
				// Hashtable.Add below never meets a duplicate key.
				groupXpts = new GroupExperts(_project, "groupe " + (i+1));

				//les experts
				for (int j = 0; j < nbExpertByGroup[i]; j++)
				{
					// The expert is tied to its group by name; the group object itself is
					// registered only after all its experts.
					expert = new Expert(_project, "Expert " + (cptExpert + 1) , "Exp " + (cptExpert + 1), groupXpts.GroupName, "");
					// The vector is built first because matrix P copies it onto its diagonal.
					expert.ProbaVector = FillRandomProbaVector(nbHyp);
					expert.MatrixP = FillRandomMatrixP(nbHyp, expert.ProbaVector);
					expert.MatrixPb = FillRandomMatrixPb(nbHyp);
					_project.ExpertList.Add(expert);
					cptExpert++;
				}
				//on ajoute le groupe à l'hashtable du project
				_project.GroupExpertsHashTable.Add(groupXpts.GroupName, groupXpts);
			}	
		}

		private VectorProbabilities FillRandomProbaVector(int nbHyp)
		{
			// Seeded with 0, so every call yields the same values and all test experts get
			// identical vectors from run to run.
			Random random = new Random(0);
			VectorProbabilities vectorProba = new VectorProbabilities(_project, nbHyp);
			// Each value keeps the first three characters of the double's text: 0.7234 gives
			// "0.7", so 0.7.
			for (int i = 0; i < nbHyp; i++)
				vectorProba[i] = (float)Convert.ToDouble(random.NextDouble().ToString().Substring(0,3));
			return vectorProba;
		}

		private MatrixProbabilities FillRandomMatrixP(int nbHyp, VectorProbabilities probaVector)
		{
			// Also seeded with 0, so off-diagonal values repeat the same sequence for every
			// expert.
			Random random = new Random(0);
			MatrixProbabilities matrix = new MatrixProbabilities(_project, nbHyp);
			for (int i = 0; i < nbHyp; i++)
			{
				for (int j = 0; j < nbHyp; j++)
				{
					// The diagonal takes the simple probabilities; other cells get values in [0,
					// 1).
					if (i==j)
						matrix[i,j] = probaVector[i];
					else
						matrix[i,j] = (float)random.NextDouble();
				}
			}
			return matrix;
		}

		private MatrixProbabilities FillRandomMatrixPb(int nbHyp)
		{
			// Same fixed seed as the other generators.
			Random random = new Random(0);
			MatrixProbabilities matrix = new MatrixProbabilities(_project, nbHyp);
			for (int i = 0; i < nbHyp; i++)
			{
				for (int j = 0; j < nbHyp; j++)
				{
					// The diagonal of Pb is 0; only off-diagonal cells get random values.
					if (i==j)
						matrix[i,j] = 0;
					else
						matrix[i,j] = (float)random.NextDouble();
				}
			}
			return matrix;
		}

		private void menuItemMatrixEffectsR_Click(object sender, System.EventArgs e)
		{
			// The effects matrices for realized and unrealized hypotheses follow the same grid
			// path as the other net results.
			GraphAdaptatorDataGrid.IsModal = false;
			ExpertTypeSelectionBeforeCall(typeof(GraphAdaptatorDataGridEffectsR));
		}

		private void menuItemMatrixEffectsNR_Click(object sender, System.EventArgs e)
		{
			// Unrealized-hypothesis variant, opened with its own adaptor type.
			GraphAdaptatorDataGrid.IsModal = false;
			ExpertTypeSelectionBeforeCall(typeof(GraphAdaptatorDataGridEffectsNR));
		}		
	}
}
