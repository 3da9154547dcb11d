/*
 * Shows a matrix held by a graph adaptator in a data grid, and lets the user edit it, import it
 * from Excel, or export it to Excel, the clipboard, Word or the printer. DrawGraph copies the
 * matrix and its row and column names into a string DataTable, then builds column styles and rows;
 * UpdateData repeats this with the stored matrix. Validation writes edited cells back into the
 * matrix and can trigger expert result computation. Every picture-based export draws the table
 * into an enhanced metafile with DrawTable, which reads the inclusive row and column range in
 * _firstRow.._lastRow and _firstCol.._lastCol. The toolbar handlers and SendToWord set that shared
 * range before drawing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Microsoft.Win32;

using Smic.GraphAdaptators;
using Smic.Elements;
using Smic.ElementLists;
using Smic.Matrix;
using Smic.Dialogs;
using System.Diagnostics;

namespace Smic.FormGraphs
{
	/// <summary>
	/// Summary description for FormGraphDataGrid.
	/// </summary>
	public class FormGraphDataGrid : global::Smic.FormGraphs.FormGraph
	{
		/// <summary>
		/// Bound to the grid through dataView. Column 0 holds the row labels and columns 1.. hold
		/// one matrix column each, stored as strings, so cell (i, j+1) shows _matrix[i, j].
		/// </summary>
		private DataTable _dataTable;
		private DataGrid dataGrid;
		private Panel panelToolBar;
		private Button buttonZoomPlus;
		private Button buttonZoomMinus;
		private DataSet dataSet1;
		private Label labelLegend;
		private ColorDialog colorDialog;
		private FontDialog fontDialog;
		private Button buttonCancel;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButtonView;
		private System.Windows.Forms.ToolBarButton toolBarButtonExport;
		private System.Windows.Forms.ImageList imageListToolBar;
		private System.Windows.Forms.ToolBarButton toolBarExportWord;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Data.DataView dataView;

		/// <summary>
		/// Matrix shown by the grid. ValidateMatrix, FillVector and FillMatrix write edits and
		/// imports back into it.
		/// </summary>
		private MatrixDefault _matrix;
		private Color _color;
		/// <summary>
		/// _firstCol, _lastCol, _firstRow and _lastRow form an inclusive range of list indexes.
		/// DrawTable and its helpers draw only that range, and the export paths reset it before and
		/// after use.
		/// </summary>
		private int _firstCol;
		private int _lastCol;
		private int _firstRow;
		private int _lastRow;
		private int _idExpert;
		private ToolBarButton toolBarButtonExportExcel;
		/// <summary>
		/// Decides read-only mode, the legend, the title, the header column name and, through its
		/// runtime type name, which special cases apply.
		/// </summary>
		private GraphAdaptatorDataGrid _adaptator;
		/// <summary>
		/// Column names, one per matrix column. _rowsNameList below holds one name per matrix row.
		/// Both are set by DrawGraph.
		/// </summary>
		private ArrayList _colsNameList;
		private ArrayList _rowsNameList;
		/// <summary>
		/// Header sizes stored by the last DrawTable call. ScaleNbParts subtracts them, so it needs
		/// DrawTable to have run first.
		/// </summary>
		private Size _colNameSize;
		private Size _rowNameSize;
		private Hashtable _labelHashTable = new Hashtable();
		private HypothesisList _hypothesisList = new HypothesisList();
		private bool _modeProba = false;
		private Button buttonValidate;
		private string _nameColumn;
		/// <summary>
		/// Its length, not the real names, sets grid column widths in GetMaxLengthScenarioName and
		/// the measured name size in GetMaxNameSize.
		/// </summary>
		private string _tobefixed = "TO BE FIXED"; // le byte fixed name pour les header lignes et colonnes de graphdatagrid
		private ToolBarButton toolBarButtonImportExcel;
		private ToolBarButton toolBarButtonPrint;
		private DialogExpert _dialogExpert;

		#region Define the size of table and space between cells
		private const int _space = 2;
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds the form, applies localized labels, and sets the initial range to the whole
		/// hypothesis list (0 to Count-1). The Import from Excel button is hidden unless the
		/// adaptator's short type name is one of three probability grid types.
		/// </summary>
		public FormGraphDataGrid(Project project, GraphAdaptatorDataGrid adaptator): base(project, adaptator)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			GetLabels();
			this.Text = adaptator.FormTitle;
			_adaptator = adaptator;
			_hypothesisList = project.HypothesisList;
			// Replaces the "Close" text that GetLabels just set, so this constructor opens with a
			// Cancel button.
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			
			// Titles
			labelLegend.Text = adaptator.Legend;
			labelLegend.Visible = GraphAdaptatorDataGrid.LegendVisible;

			// DataGrid properties
			dataGrid.RowHeadersVisible = false;
			dataGrid.Font = GraphAdaptatorDataGrid.Font;
			_color = Color.SkyBlue;

			// Scenarios are set to totally checked
			_firstCol = 0;
			// With an empty hypothesis list the last indexes become -1, which leaves an empty
			// range.
			_lastCol = _hypothesisList.Count - 1;
			_firstRow = 0;
			_lastRow = _hypothesisList.Count - 1;

			// Keeps only the text after the last dot of the adaptator's ToString. A string with no
			// dot shows an error and skips the import-button check.
			string fullname = _adaptator.ToString();
			int i = fullname.LastIndexOf(".");
			if(i < 0)
			{
				MessageBox.Show("le type de la matrice souhaité n'est pas reconnu!", XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			fullname = fullname.Substring(i+ 1, fullname.Length - (i + 1));
			if(fullname != "GraphAdaptatorDataGridProbaVector" && fullname != "GraphAdaptatorDataGridMatrixP" && fullname != "GraphAdaptatorDataGridMatrixPb")
			{
				toolBarButtonImportExcel.Visible = false;
			}

		}

		/// <summary>
		/// Same setup as the other constructor, but it also keeps the expert dialog passed in. It
		/// does not override the button text, so Cancel keeps the "Close" text set by GetLabels.
		/// </summary>
		public FormGraphDataGrid(Project project, GraphAdaptatorDataGrid adaptator, DialogExpert dialogExpert): base(project, adaptator)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			GetLabels();
			_adaptator = adaptator;
			_hypothesisList = project.HypothesisList;
			_dialogExpert = dialogExpert;
			this.Text = adaptator.FormTitle;
			labelLegend.Text = adaptator.Legend;
			labelLegend.Visible = GraphAdaptatorDataGrid.LegendVisible;
			dataGrid.RowHeadersVisible = false;
			dataGrid.Font = GraphAdaptatorDataGrid.Font;
			_color = Color.SkyBlue;
			// Scenarios are set to totally checked
			_firstCol = 0;
			_lastCol = _hypothesisList.Count - 1;
			_firstRow = 0;
			_lastRow = _hypothesisList.Count - 1;
			string fullname = _adaptator.ToString();
			int i = fullname.LastIndexOf(".");
			if(i < 0)
			{
				MessageBox.Show("le type de la matrice souhaité n'est pas reconnu!", XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			fullname = fullname.Substring(i+ 1, fullname.Length - (i + 1));
			if(fullname != "GraphAdaptatorDataGridProbaVector" && fullname != "GraphAdaptatorDataGridMatrixP" && fullname != "GraphAdaptatorDataGridMatrixPb")
			{
				toolBarButtonImportExcel.Visible = false;
			}

		}

		/// <summary>
		/// Overwrites the designer's fixed French tooltips and button text with messages from
		/// XmlLabelHandler, so it must run after InitializeComponent.
		/// </summary>
		private void GetLabels()
		{
			// Les bouttons
			buttonCancel.Text = XmlLabelHandler.GetMsg("Close");

			// Les menuItems
			toolTip1.SetToolTip(buttonZoomMinus, XmlLabelHandler.GetMsg("ToolTip.ZoomMinus"));
			toolTip1.SetToolTip(buttonZoomPlus, XmlLabelHandler.GetMsg("ToolTip.ZoomPlus"));
			toolBarButtonView.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Property");
			toolBarButtonExport.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToClipboard");
			toolBarExportWord.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToWord");;
			toolBarButtonPrint.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Print");
			toolBarButtonExportExcel.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ExcelEx");
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region itemDefine
		// BEGIN itemDefine
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphDataGrid));
			this.dataGrid = new System.Windows.Forms.DataGrid();
			this.dataView = new System.Data.DataView();
			this._dataTable = new System.Data.DataTable();
			this.panelToolBar = new System.Windows.Forms.Panel();
			this.buttonZoomMinus = new System.Windows.Forms.Button();
			this.buttonZoomPlus = new System.Windows.Forms.Button();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButtonView = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExport = new System.Windows.Forms.ToolBarButton();
			this.toolBarExportWord = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExportExcel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonImportExcel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
			this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
			this.labelLegend = new System.Windows.Forms.Label();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.buttonValidate = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._dataTable)).BeginInit();
			this.panelToolBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 362);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(687, 16);
			// 
			// dataGrid
			// 
			this.dataGrid.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.dataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid.DataMember = "";
			this.dataGrid.DataSource = this.dataView;
			this.dataGrid.GridLineColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid.Location = new System.Drawing.Point(0, 32);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.PreferredColumnWidth = 100;
			this.dataGrid.ReadOnly = true;
			this.dataGrid.Size = new System.Drawing.Size(687, 228);
			this.dataGrid.TabIndex = 0;
			this.dataGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid_MouseDown);
			// 
			// dataView
			// 
			this.dataView.AllowDelete = false;
			this.dataView.AllowNew = false;
			this.dataView.Table = this._dataTable;
			// 
			// _dataTable
			// 
			this._dataTable.TableName = "dataMatrix";
			// 
			// panelToolBar
			// 
			this.panelToolBar.Controls.Add(this.buttonZoomMinus);
			this.panelToolBar.Controls.Add(this.buttonZoomPlus);
			this.panelToolBar.Controls.Add(this.toolBar1);
			this.panelToolBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelToolBar.Location = new System.Drawing.Point(0, 0);
			this.panelToolBar.Name = "panelToolBar";
			this.panelToolBar.Size = new System.Drawing.Size(687, 40);
			this.panelToolBar.TabIndex = 1;
			// 
			// buttonZoomMinus
			// 
			this.buttonZoomMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonZoomMinus.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomMinus.Image")));
			this.buttonZoomMinus.Location = new System.Drawing.Point(604, 5);
			this.buttonZoomMinus.Name = "buttonZoomMinus";
			this.buttonZoomMinus.TabIndex = 1;
			this.toolTip1.SetToolTip(this.buttonZoomMinus, "Réduire le zoom");
			this.buttonZoomMinus.Click += new System.EventHandler(this.buttonZoomMinus_Click);
			// 
			// buttonZoomPlus
			// 
			this.buttonZoomPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonZoomPlus.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomPlus.Image")));
			this.buttonZoomPlus.Location = new System.Drawing.Point(528, 5);
			this.buttonZoomPlus.Name = "buttonZoomPlus";
			this.buttonZoomPlus.TabIndex = 0;
			this.toolTip1.SetToolTip(this.buttonZoomPlus, "Augmenter le zoom");
			this.buttonZoomPlus.Click += new System.EventHandler(this.buttonZoomPlus_Click);
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButtonView,
																						this.toolBarButtonExport,
																						this.toolBarExportWord,
																						this.toolBarButtonExportExcel,
																						this.toolBarButtonImportExcel,
																						this.toolBarButtonPrint});
			this.toolBar1.ButtonSize = new System.Drawing.Size(33, 25);
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageListToolBar;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(687, 31);
			this.toolBar1.TabIndex = 24;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButtonView
			// 
			this.toolBarButtonView.ImageIndex = 0;
			this.toolBarButtonView.Tag = "toolBarButtonView";
			this.toolBarButtonView.ToolTipText = "Paramètres d\'affichage...";
			// 
			// toolBarButtonExport
			// 
			this.toolBarButtonExport.ImageIndex = 1;
			this.toolBarButtonExport.Tag = "toolBarButtonExport";
			this.toolBarButtonExport.ToolTipText = "Exporter vers le presse-papiers";
			// 
			// toolBarExportWord
			// 
			this.toolBarExportWord.ImageIndex = 2;
			this.toolBarExportWord.Tag = "toolBarButtonExportWord";
			this.toolBarExportWord.ToolTipText = "Exporter vers Word";
			// 
			// toolBarButtonExportExcel
			// 
			this.toolBarButtonExportExcel.ImageIndex = 3;
			this.toolBarButtonExportExcel.Tag = "toolBarButtonExportExcel";
			this.toolBarButtonExportExcel.ToolTipText = "Exporter vers Excel";
			// 
			// toolBarButtonImportExcel
			// 
			this.toolBarButtonImportExcel.ImageIndex = 5;
			this.toolBarButtonImportExcel.Tag = "toolBarButtonImportExcel";
			this.toolBarButtonImportExcel.ToolTipText = "Importer depuis Excel";
			// 
			// toolBarButtonPrint
			// 
			this.toolBarButtonPrint.ImageIndex = 4;
			this.toolBarButtonPrint.Tag = "toolBarButtonPrint";
			this.toolBarButtonPrint.ToolTipText = "Imprimer";
			// 
			// imageListToolBar
			// 
			this.imageListToolBar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
			this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// labelLegend
			// 
			this.labelLegend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelLegend.BackColor = System.Drawing.Color.White;
			this.labelLegend.Location = new System.Drawing.Point(-1, 256);
			this.labelLegend.Name = "labelLegend";
			this.labelLegend.Size = new System.Drawing.Size(687, 88);
			this.labelLegend.TabIndex = 2;
			this.labelLegend.Text = "Légende de la matrice";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Location = new System.Drawing.Point(599, 352);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			// 
			// printDocument
			// 
			this.printDocument.OriginAtMargins = true;
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// buttonValidate
			// 
			this.buttonValidate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonValidate.Location = new System.Drawing.Point(520, 352);
			this.buttonValidate.Name = "buttonValidate";
			this.buttonValidate.TabIndex = 8;
			this.buttonValidate.Text = "OK";
			this.buttonValidate.Click += new System.EventHandler(this.buttonValidate_Click);
			// 
			// FormGraphDataGrid
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(687, 378);
			this.Controls.Add(this.buttonValidate);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelLegend);
			this.Controls.Add(this.dataGrid);
			this.Controls.Add(this.panelToolBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(648, 280);
			this.Name = "FormGraphDataGrid";
			this.Text = "FormGraphDataGrid";
			this.Controls.SetChildIndex(this.panelToolBar, 0);
			this.Controls.SetChildIndex(this.dataGrid, 0);
			this.Controls.SetChildIndex(this.labelLegend, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.buttonValidate, 0);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._dataTable)).EndInit();
			this.panelToolBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		// END itemDefine
		#endregion

		#region buttonZoomPlus_Click
		private void buttonZoomPlus_Click(object sender, System.EventArgs e)
		{
			// Each click enlarges the grid font by a quarter while it is below 30 points, for
			// example 24 → 30, after which the button stops working. Font creation errors are
			// swallowed.
			try
			{
				if(dataGrid.Font.Size < 30)
					dataGrid.Font = new Font(dataGrid.Font.FontFamily.Name, (float)(dataGrid.Font.Size * 1.25));
			}
			catch{}
		}
		#endregion

		#region buttonZoomMinus_Click
		/// <summary>
		/// Each click shrinks the grid font to three quarters while it is above 8 points, for
		/// example 9 → 6.75, which is then the floor. Errors are swallowed.
		/// </summary>
		private void buttonZoomMinus_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(dataGrid.Font.Size > 8)
					dataGrid.Font = new Font(dataGrid.Font.FontFamily.Name, (float)(dataGrid.Font.Size * 0.75));
			}
			catch{}
		}
		#endregion

		#region buttonCancel_Click
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion

		#region buttonValidate_Click
		/// <summary>
		/// Commits grid edits: checks the value range, copies cells into the matrix, marks the
		/// table unchanged, and for probability grids tied to a listed expert recomputes that
		/// expert's results. Any exception is shown in a message box, and the cursor is always
		/// restored.
		/// </summary>
		private void buttonValidate_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// GetChanges returns null when no cell was edited, so clicking OK without edits
				// does nothing.
				if(_dataTable.GetChanges() != null)
				{
					// Stops at the first value outside [0, 1]; IsValidData has already shown the
					// message.
					if(!IsValidData()) return;
					// ValidateMatrix closes the form itself and swallows its own errors, so the
					// steps below still run after the window is closed.
					ValidateMatrix();
					_dataTable.AcceptChanges();
					if(_adaptator.GetType().ToString() == "Smic.GraphAdaptators.GraphAdaptatorDataGridProbaVector"
						|| _adaptator.GetType().ToString() == "Smic.GraphAdaptators.GraphAdaptatorDataGridMatrixP"
						|| _adaptator.GetType().ToString() == "Smic.GraphAdaptators.GraphAdaptatorDataGridMatrixPb")
					{
						// An IdExpert of -1 means the matrix belongs to an expert not yet in
						// ExpertList, so no results are computed here.
						if(((IIdExpert) _adaptator).IdExpert != -1)
						{
							Expert currentExpert = (Expert) _project.ExpertList[((IIdExpert) _adaptator).IdExpert];
							_project.ComputeResultsForExpert(currentExpert);
							// The results menu is enabled only once the whole expert list
							// qualifies, not just this expert.
							if(_project.ExpertList.IsValidForResults())
								((Smic)_project.ParentForm).ActivateMenuResult();
						}
					}
				}
			}
			catch(Exception exc)
			{
				MessageBox.Show(exc.Message);
			}
			finally 
			{
				this.Cursor = Cursors.Default;
			}
		}
		#endregion

		#region printDocument_PrintPage
		/// <summary>
		/// Print handler of printDocument. It ignores the page graphics itself, because
		/// SendToPrinter builds and prints a Word document.
		/// </summary>
		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				SendToPrinter(e.Graphics);
			}
			catch(Exception exc)
			{
				MessageBox.Show(exc.Message);
			}
			finally 
			{
				this.Cursor = Cursors.Default;
			}
		}
		#endregion

		#region buttonCopy_Click
		/// <summary>
		/// Copies the table for the current range to the clipboard as a metafile.
		/// </summary>
		private void buttonCopy_Click(object sender, System.EventArgs e)
		{
			ExportToClipBoard(GraphAdaptatorDataGrid.Font);
		}
		#endregion

		#region toolBar1_ButtonClick
		/// <summary>
		/// Chooses the action by each button's Tag string, which InitializeComponent sets. An
		/// unknown tag does nothing.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			ToolBarButton tb = e.Button;

			switch(tb.Tag.ToString())
			{
				case "toolBarButtonView":
					_project.PropertyConfiguration(_adaptator);
					break;
				case "toolBarButtonExport":
					
					// Widens the range to the whole table before exporting, then resets it the
					// same way, so later draws start from the full table.
					_firstCol = 0;
					_firstRow = 0;
					_lastCol = _colsNameList.Count - 1;
					_lastRow = _rowsNameList.Count - 1;
					ExportToClipBoard(GraphAdaptatorDataGrid.Font);
					_firstCol = 0;
					_firstRow = 0;
					_lastCol = _colsNameList.Count - 1;
					_lastRow = _rowsNameList.Count - 1;
					break;

				// The null graphics argument is not used by SendToPrinter.
				case "toolBarButtonPrint":
					SendToPrinter(null);
					break;

				case "toolBarButtonExportWord":
					_firstCol = 0;
					_firstRow = 0;
					_lastCol = _colsNameList.Count - 1;
					_lastRow = _rowsNameList.Count - 1;
					SendToWord();
					_firstCol = 0;
					_firstRow = 0;
					_lastCol = _colsNameList.Count - 1;
					_lastRow = _rowsNameList.Count - 1;
					break;

				// Import may close the form on success, see ImportFromExcel.
				case "toolBarButtonImportExcel":
					ImportFromExcel();
					break;

				case "toolBarButtonExportExcel":
					ExportToExcel();
					break;
			}
		}
		#endregion

		#region UpdateData()
		/// <summary>
		/// Rebuilds the grid from the matrix and name lists already stored by the last DrawGraph
		/// call.
		/// </summary>
		public override void UpdateData() //override pour FormGraph()
		{
			DrawGraph(this._matrix, this._rowsNameList, this._colsNameList);
		}
		#endregion

		#region DrawGraph()
		/// <summary>
		/// gets basic graph's informations at the begining of the component initialization.
		/// </summary>
		public void DrawGraph(MatrixDefault matrix, ArrayList rowsNameList, ArrayList colsNameList)
		{			
			// Stores the matrix and names, then rebuilds the DataTable and its column styles from
			// scratch. The legend text and the OK/Cancel setup follow the adaptator's ReadOnly
			// flag on each call.
			labelLegend.Text = _adaptator.Legend;

			// Set read only or not
			if(_adaptator.ReadOnly)
			{
				buttonValidate.Visible = false;
				buttonCancel.Text = XmlLabelHandler.GetMsg("Close");
			}
			else
			{
				buttonValidate.Visible = true;
				buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			}
			
			_matrix = matrix;
			_rowsNameList = rowsNameList;
			_colsNameList = colsNameList;
			// Detaching the grid while columns are cleared and recreated stops it from binding to
			// a half-built table. It is reattached after the try block, even on failure.
			dataGrid.DataSource = null;
			dataGrid.Font = GraphAdaptatorDataGrid.Font;

			try
			{
				// Order matters: old styles and columns are removed before ConfigDataTable adds
				// the new ones, and BeginLoadData/EndLoadData wrap only the row fill.
				ClearData();
				this.SuspendLayout();
				ConfigDataGrid();
				_dataTable.BeginLoadData();
				FillDataTable();
				_dataTable.EndLoadData();
							
				this.Refresh();
				this.ResumeLayout();
			}
			catch(System.Exception e)
			{
				// Build errors go to the debug output only, so the grid may show a partial table
				// with no message to the user.
				System.Diagnostics.Debug.WriteLine(e.ToString());
			}
			// Rebinding here makes the grid pick up the new columns and the new table style.
			dataGrid.DataSource = dataView;
		}
		#endregion

		#region CustomizeElasticityMatrix()
		/// <summary>
		/// Marks the bottom-right cell with "_", which CellGDISize skips when measuring widths. It
		/// needs a populated table, because on an empty one the index -1 throws.
		/// </summary>
		public void CustomizeElasticityMatrix()
		{
			// Don't compute the norm according to j
			_dataTable.Rows[_dataTable.Rows.Count - 1][_dataTable.Columns.Count - 1] = "_";
		}
		#endregion

		#region SetLegend
		public void SetLegend(string legend)
		{
			labelLegend.Text = legend;
		}
		#endregion

		#region ClearData()
		/// <summary>
		/// Table styles are cleared together with the columns, so no style keeps mapping to a
		/// removed column.
		/// </summary>
		private void ClearData()
		{
			dataGrid.TableStyles.Clear();
			_dataTable.Rows.Clear();
			_dataTable.Columns.Clear();
		}
		#endregion 

		#region  ConfigDataGrid()
		/// <summary>
		/// Stretches the grid down to 2 pixels above the legend, or above the Cancel button when
		/// the legend is hidden. For example, grid top 32 and legend top 256 give a height of 222.
		/// </summary>
		private void ConfigDataGrid()
		{
			dataGrid.ReadOnly = _adaptator.ReadOnly;
			labelLegend.Visible = GraphAdaptatorDataGrid.LegendVisible;
			if(!labelLegend.Visible)
				dataGrid.Size = new Size(dataGrid.Size.Width, (buttonCancel.Location.Y - 2) - dataGrid.Location.Y);
			else
				dataGrid.Size = new Size(dataGrid.Size.Width, (labelLegend.Location.Y - 2) - dataGrid.Location.Y);
		}
		#endregion

		#region FillDataTable()
		private void FillDataTable()
		{
			ConfigDataTable();
			FillRows();
		}
		#endregion

		#region  ConfigDataTable()
		/// <summary>
		/// Adds the label column first and the value columns after it, so the style order matches
		/// DataTable column order: label at 0, values from 1.
		/// </summary>
		private void ConfigDataTable()
		{
			PropertyDescriptor pdh;
			DataGridTableStyle tableStyle = new DataGridTableStyle();
			tableStyle.MappingName = _dataTable.TableName;
			tableStyle.DataGrid = dataGrid;

			// Set the style of the matrix according to its attributs
			ConfigTableStylesMatrix(tableStyle);
			
			pdh = ConfigHeaderRow(tableStyle);
			ConfigAllColumns(tableStyle, pdh);
			dataGrid.TableStyles.Add(tableStyle);
		}

		/// <summary>
		/// Adds the string label column and its style. Its name is "Scenarios" for scenario and
		/// simplex result grids, "_" for the inertia grid, and the hypothesis menu label without
		/// "&amp;" otherwise. Returns the column's property descriptor, which is reused for every
		/// value column.
		/// </summary>
		private PropertyDescriptor ConfigHeaderRow(DataGridTableStyle tableStyle)
		{
			if(_adaptator.GetType().ToString() == "Smic.GraphAdaptators.GraphAdaptatorDataGridProbaScenarios"
				|| _adaptator.GetType().ToString() == "Smic.GraphAdaptators.GraphAdaptatorDataGridSimplexResult")
				_nameColumn = XmlLabelHandler.GetMsg("Scenarios");
			else if(_adaptator.GetType().ToString() == "Smic.GraphAdaptators.GraphAdaptatorDataGridVPInertie")
				_nameColumn = "_";
			else
				_nameColumn = XmlLabelHandler.GetMsg("Smic.Menu.Data.Hypothesis").Replace("&", "");
			DataColumn dataColumn = new DataColumn(_nameColumn);
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.DefaultValue = "";
			_dataTable.Columns.Add(dataColumn);

			// The descriptor comes from the form's CurrencyManager for the table, after the column
			// has been added, so it can be found by name.
			CurrencyManager cm = (CurrencyManager)this.BindingContext[_dataTable];
			PropertyDescriptor pd = cm.GetItemProperties()[_nameColumn];
			DataGridColoredTextBoxColumn headerColumn = new DataGridColoredTextBoxColumn(pd, 
				dataGrid, -1, _matrix.Height, false, _color);
			headerColumn.NbRows = _matrix.Height;
			headerColumn.NbCols = _matrix.Width;
			headerColumn.HeaderAlignment = HorizontalAlignment.Center;
			headerColumn.TextBox.Enabled = true;
			headerColumn.ReadOnly = true;
			headerColumn.Width = GetMaxLengthScenarioName();
			headerColumn.HeaderText = dataColumn.ColumnName;
			headerColumn.MappingName = dataColumn.ColumnName;
			tableStyle.GridColumnStyles.Add(headerColumn);
			return pd;
		}

		/// <summary>
		/// Adds one string column and one coloured text box style per column name, all sharing the
		/// label column's descriptor and the adaptator. They start editable, but dataGrid.ReadOnly
		/// from ConfigDataGrid still applies.
		/// </summary>
		private void ConfigAllColumns(DataGridTableStyle tableStyle, PropertyDescriptor pd)
		{
			string colName;
			for(int i = 0; i < _colsNameList.Count; i++)
			{
				colName = _colsNameList[i].ToString();
				DataColumn column = new DataColumn(colName, System.Type.GetType("System.String"));
				column.DefaultValue = "";
				_dataTable.Columns.Add(column);
				DataGridColoredTextBoxColumn labelColumn = new DataGridColoredTextBoxColumn(pd, 
					dataGrid, _adaptator, i, _matrix.Height, false, _color);
				labelColumn.TextBox.Enabled = true;
				labelColumn.NbRows = _matrix.Height;
				labelColumn.NbCols = _matrix.Width;
				labelColumn.HeaderAlignment = HorizontalAlignment.Center;
				labelColumn.CellsAlignment = HorizontalAlignment.Right;
				labelColumn.ReadOnly = false;
				// Header text is numbered from 1, for example "1 - Growth", while MappingName
				// keeps the bare name that FillRows indexes by.
				labelColumn.HeaderText = (i+1).ToString() + " - " + column.ColumnName;
				labelColumn.MappingName = column.ColumnName;
				labelColumn.Width = GetMaxLengthScenarioName();
				tableStyle.GridColumnStyles.Add(labelColumn);
			}
		}

		/// <summary>
		/// Returns ten pixels per character of _tobefixed when there is at least one hypothesis,
		/// and 0 when there are none. The real scenario names are not measured.
		/// </summary>
		private int GetMaxLengthScenarioName()
		{
			int max = 0;
			for(int i = 0; i < _hypothesisList.Count; i++)
			{
				if(max < this._tobefixed.Length)
					max = this._tobefixed.Length;
			}
			return max * 10;
		}

		/// <summary>
		/// Adds one Int32 column per matrix column, each named with _tobefixed.
		/// </summary>
		private void CreateColumns()
		{
			DataColumn column;
			for(int i = 0; i < _matrix.Width; i++)
			{
				column = new DataColumn();
				column.DataType = System.Type.GetType("System.Int32");
				column.ColumnName = this._tobefixed;
				_dataTable.Columns.Add(column);
			}
		}

		/// <summary>
		/// Adds one row per row name. Each row has its numbered label in the label column and the
		/// matrix values rounded to 3 decimals.
		/// </summary>
		private void FillRows()
		{
			// ajouter les lignes a la a la dataTable
			DataRow row;
			string s;
			for(int i = 0; i < _rowsNameList.Count; i++)
			{
				// A leading zero is added only when there are 10 or more rows, so that labels line
				// up: with 12 rows you get "01 - …" to "09 - …", then "10 - …".
				if(_rowsNameList.Count >= 10 && i < 9) s = "0"; else s = "";
				row = _dataTable.NewRow();		
				row[_nameColumn] = s+(i+1)+ " - " + _rowsNameList[i];
				for(int j = 0; j < _colsNameList.Count; j++)
				{
					// Columns are looked up by the trimmed column name, with matrix index [row,
					// column].
					row[_colsNameList[j].ToString().Trim()] = Math.Round(_matrix[i, j], 3);
				}
				_dataTable.Rows.Add(row);
			}
		}

		/// <summary>
		/// Sets the shading and grid colours of the table style from the adaptator's Alternating
		/// flag. Each pass assigns the same values, and with no rows nothing is assigned.
		/// </summary>
		private void ConfigTableStylesMatrix(DataGridTableStyle tableStyle)
		{
			for(int i = 0; i < _rowsNameList.Count; i++)
			{
				if(GraphAdaptatorDataGrid.Alternating)
					tableStyle.AlternatingBackColor = SystemColors.Info;
				else
					tableStyle.AlternatingBackColor = Color.White;
				tableStyle.HeaderForeColor = SystemColors.ControlText;
				tableStyle.BackColor = Color.White;
				tableStyle.GridLineColor = SystemColors.ControlText;
				tableStyle.AllowSorting = false;
			}
		}

		#endregion


		#region GetBestWidth()
		/// <summary>
		/// Returns the character count of the longest value text among the matrix entries.
		/// </summary>
		private int GetBestWidth()
		{
			int max = 0;
			for(int i = 0; i < _matrix.Width; i++)
			{
				for(int j = 0; j < _matrix.Height; j++)
				{
					if(_matrix[i, j].ToString().Length > max )
						max = _matrix[i,j].ToString().Length;
				}
			}
			return max;
		}
		#endregion

		#region SendToClipboard()
		/// <summary>
		/// Copies the whole drawn table to the clipboard as an enhanced metafile.
		/// </summary>
		public override void SendToClipboard()
		{
			ExportToClipBoard(GraphAdaptatorDataGrid.Font);
		}
		#endregion

		#region SendToWord()
		/// <summary>
		/// Creates a Word document, from the project template when one is set, and fills it through
		/// the overload below.
		/// </summary>
		public override void SendToWord()
		{
			WordDocumentEditor.DocumentEditor docEditor = new WordDocumentEditor.DocumentEditor();
			if((_project.Template != null) && (_project.Template != ""))
			{
				docEditor.LoadTemplate(_project.Template, true);
			}
			SendToWord(docEditor);
		}
		#endregion

		#region SendToWord(DocumentEditor docEditor)
		/// <summary>
		/// First draws the whole table on a throwaway metafile to measure it and choose a number of
		/// parts. Then, for each part, it sets the row range, copies that slice to the clipboard
		/// and pastes it into Word. This replaces any earlier clipboard content.
		/// </summary>
		public override void SendToWord(WordDocumentEditor.DocumentEditor docEditor)
		{
			// A temporary panel only supplies a screen device context as the reference for the
			// metafile, and the context is released right after creation.
			Panel panel = new Panel();
			Graphics g = Graphics.FromHwnd(panel.Handle);
			IntPtr hdc = g.GetHdc();
			System.Drawing.Imaging.Metafile mf = new System.Drawing.Imaging.Metafile(hdc, 
				System.Drawing.Imaging.EmfType.EmfOnly);
			g.ReleaseHdc(hdc);
			g.Dispose();
			g = Graphics.FromImage(mf);
			int parts = 1;

			// Init the attributes to justify the actual data to export
			_firstCol = 0;
			_firstRow = 0;
			// Standard grids range over the hypothesis list. Scenario and simplex grids range over
			// the scenario list, and the inertia grid over its own row names. The column range is
			// left as it was.
			if(_adaptator.GetType().ToString() != "Smic.GraphAdaptators.GraphAdaptatorDataGridProbaScenarios"
				&& _adaptator.GetType().ToString() != "Smic.GraphAdaptators.GraphAdaptatorDataGridSimplexResult"
				&& _adaptator.GetType().ToString() != "Smic.GraphAdaptators.GraphAdaptatorDataGridVPInertie")
			{
				_lastCol = _project.HypothesisList.Count - 1;
				_lastRow = _project.HypothesisList.Count - 1;
			}
			else
			{
				// The inertia grid has a row per eigenvalue.
				if(_adaptator.GetType().ToString() == "Smic.GraphAdaptators.GraphAdaptatorDataGridVPInertie")
					_lastRow = _rowsNameList.Count - 1;
				else
					_lastRow = _project.ScenarioList.Count - 1;
			}

			// Scaling the entire matrix
			// its associatedSize is the size of the graph which shows the entire table
			// parts is the number of parts needed to put the table into the sheet
			Size associatedSize = DrawTable(g, _rowsNameList, _colsNameList);
			// DrawTable, just before, returns the full table size and also stores _rowNameSize and
			// _colNameSize, which ScaleNbParts subtracts.
			parts = ScaleNbParts(associatedSize, docEditor);
			g.Dispose();
			mf.Dispose();
			panel.Dispose();

			// Get max rows to export and max cols to export
			int maxRows = ScaleMaxRows(parts);
			int maxCols = ScaleMaxCols(parts);
			// _firstRow and _lastRow are indexs in the numerotation of colsNameList/rowsNameList

			docEditor.SetTextStyle("Lips Block Text Centered");
			// Parts are numbered from 1, because AutoSettingDataToExport treats part 1 as the
			// start of the table.
			for(int i = 1; i <= parts; i++)
			{
				// Example with 25 rows and 3 parts: maxRows is 9, so the parts cover rows 0–8,
				// 9–17 and 18–24, always with every column.
				AutoSettingDataToExport(i, maxRows - 1, _colsNameList.Count - 1);
				ExportToClipBoard(dataGrid.Font);
				docEditor.Paste();
			}
			// Legend
			if(GraphAdaptatorDataGrid.LegendVisible)
			{
				docEditor.NewLine();
				docEditor.SetTextStyle("Lips Block Text");
				docEditor.WriteLn(labelLegend.Text);
			}
		}

		/// <summary>
		/// Part 1 starts at row 0 and ends at maxRows, which callers pass as the slice size minus
		/// one. Later parts move the existing range forward by maxRows+1 rows and reset it to every
		/// column.
		/// </summary>
		private void AutoSettingDataToExport(int part, int maxRows, int maxCols)
		{
			if(part == 1)
			{
				_firstCol = 0;
				_firstRow = 0;
				_lastCol = maxCols;
				_lastRow = maxRows;
			}
			else 
			{
				int test = _firstRow + maxRows + 1;
				_firstRow = test < _rowsNameList.Count? _firstRow + maxRows + 1: _rowsNameList.Count - _lastRow - 1;
				test = _lastRow + maxRows + 1;
				// Clamps the slice end to the last row, for example 17+9 = 26 with 25 rows gives
				// 24.
				_lastRow = test < _rowsNameList.Count? _lastRow + maxRows + 1: _rowsNameList.Count - 1;
				_firstCol = 0;
				_lastCol = _colsNameList.Count - 1;
			}
		}

		/// <summary>
		/// Rounds up so every row belongs to some part, for example 25 rows in 3 parts gives 9.
		/// </summary>
		private int ScaleMaxRows(int nbParts)
		{
			return (int)Math.Ceiling((float)_rowsNameList.Count/nbParts);
		}

		/// <summary>
		/// Same rounding-up split for columns, for example 10 columns in 4 parts gives 3.
		/// </summary>
		private int ScaleMaxCols(int nbParts)
		{
			return (int)Math.Ceiling((float)_colsNameList.Count/nbParts);
		}


		/// <summary>
		/// Takes the two drawing zones the editor returns, one for each orientation flag, and
		/// removes the header sizes from them and from the graphic. For each zone it counts pages
		/// as a rounded-up division across and down, and returns the smaller product.
		/// </summary>
		private int ScaleNbParts(Size graphicSize, WordDocumentEditor.DocumentEditor docEditor)
		{
			// Calcul of how many pages i should divide the table in, to make appear the table in the exported page
			int nbPages1 = 1;
			int nbPages2 = 1;
			int nbPages3 = 1;
			int nbPages4 = 1;

			Size drawingZoneSize = docEditor.GetDrawingZoneInPixels(true);
			Size drawingZoneSizeLandscape = docEditor.GetDrawingZoneInPixels(false);
			int nbParts = 1;

			// Header sizes come from the last DrawTable call, so that call must precede this
			// method.
			drawingZoneSize.Width = drawingZoneSize.Width - _rowNameSize.Width;
			drawingZoneSize.Height = drawingZoneSize.Height - _colNameSize.Height;

			drawingZoneSizeLandscape.Width = drawingZoneSizeLandscape.Width - _rowNameSize.Width;
			drawingZoneSizeLandscape.Height = drawingZoneSizeLandscape.Height - _colNameSize.Height;

			graphicSize.Width = graphicSize.Width - _rowNameSize.Width;
			graphicSize.Height = graphicSize.Height - _colNameSize.Height;

			// Rounded-up integer division, for example a width of 1500 in a zone 600 wide gives 2
			// remainder 300, so 3 pages.
			nbPages1 = graphicSize.Width % drawingZoneSize.Width == 0? graphicSize.Width / drawingZoneSize.Width : graphicSize.Width / drawingZoneSize.Width + 1;
			nbPages2 = graphicSize.Height % drawingZoneSize.Height == 0? graphicSize.Height / drawingZoneSize.Height : graphicSize.Height / drawingZoneSize.Height + 1;
			nbPages3 = graphicSize.Width % drawingZoneSizeLandscape.Width == 0? graphicSize.Width / drawingZoneSizeLandscape.Width : graphicSize.Width / drawingZoneSizeLandscape.Width + 1;
			nbPages4 = graphicSize.Height % drawingZoneSizeLandscape.Height == 0? graphicSize.Height / drawingZoneSizeLandscape.Height : graphicSize.Height / drawingZoneSizeLandscape.Height + 1;

			// Example: with a portrait count of 3×1 = 3 and a landscape count of 2×2 = 4, the
			// table is split into 3 parts.
			nbParts = Math.Min(nbPages1 * nbPages2, nbPages3 * nbPages4);
			return nbParts;
		}

		/// <summary>
		/// Uses the same page counts as ScaleNbParts and returns true only when the zone for the
		/// true flag needs strictly fewer pages than the zone for the false flag.
		/// </summary>
		private bool IsBetterInLandscape(WordDocumentEditor.DocumentEditor docEditor, Size graphicSize)
		{
			int nbPages1 = 1;
			int nbPages2 = 1;
			int nbPages3 = 1;
			int nbPages4 = 1;

			Size drawingZoneSize = docEditor.GetDrawingZoneInPixels(true);
			Size drawingZoneSizeLandscape = docEditor.GetDrawingZoneInPixels(false);

			drawingZoneSize.Width = drawingZoneSize.Width - _rowNameSize.Width;
			drawingZoneSize.Height = drawingZoneSize.Height - _colNameSize.Height;

			drawingZoneSizeLandscape.Width = drawingZoneSizeLandscape.Width - _rowNameSize.Width;
			drawingZoneSizeLandscape.Height = drawingZoneSizeLandscape.Height - _colNameSize.Height;

			graphicSize.Width = graphicSize.Width - _rowNameSize.Width;
			graphicSize.Height = graphicSize.Height - _colNameSize.Height;

			nbPages1 = graphicSize.Width % drawingZoneSize.Width == 0? graphicSize.Width / drawingZoneSize.Width : graphicSize.Width / drawingZoneSize.Width + 1;
			nbPages2 = graphicSize.Height % drawingZoneSize.Height == 0? graphicSize.Height / drawingZoneSize.Height : graphicSize.Height / drawingZoneSize.Height + 1;
			nbPages3 = graphicSize.Width % drawingZoneSizeLandscape.Width == 0? graphicSize.Width / drawingZoneSizeLandscape.Width : graphicSize.Width / drawingZoneSizeLandscape.Width + 1;
			nbPages4 = graphicSize.Height % drawingZoneSizeLandscape.Height == 0? graphicSize.Height / drawingZoneSizeLandscape.Height : graphicSize.Height / drawingZoneSizeLandscape.Height + 1;

			return nbPages1 * nbPages2 < nbPages3 * nbPages4;
		}

		#endregion

		#region  SendToPrinter(Graphics g)
		/// <summary>
		/// Prints by way of Word. It builds a document like SendToWord, prints it, and closes it
		/// without saving in every case. The Graphics argument is not used.
		/// </summary>
		public override void SendToPrinter(Graphics g)
		{
			WordDocumentEditor.DocumentEditor docEditor = new WordDocumentEditor.DocumentEditor();
			if((_project.Template != null) && (_project.Template != ""))
			{
				docEditor.LoadTemplate(_project.Template, false);
			}
			try
			{
				SendToWord(docEditor);
				docEditor.Print();
			}
			finally
			{
				// Runs even when building or printing throws, so the Word document is not left
				// open.
				docEditor.CloseWithoutSaving();
			}
		}
		#endregion

		#region ImportFromExcel()
		/// <summary>
		/// Lets the user choose an .xls file and, for each grid column, the sheet column and row
		/// span to read. It copies the chosen cells into the matrix, refreshes through the
		/// adaptator and closes the form. Excel is closed and the cursor restored whatever happens,
		/// including the early return.
		/// </summary>
		public void ImportFromExcel()
		{
			this.Cursor = Cursors.WaitCursor;
			ExcelDocumentEditor.DocumentEditor docEditor = null;
			try
			{
				OpenFileDialog ofd = new OpenFileDialog();
				ofd.Filter = XmlLabelHandler.GetMsg("ExcelFiles")+" (*.xls)|*.xls";
				if(ofd.ShowDialog() == DialogResult.OK)
				{
					// On commence par vérifier si le tableau importé peut être interprété
					string check = _adaptator.ToString();
					// The same dot check as in the constructors: an adaptator string with no dot
					// aborts the import.
					int i = check.LastIndexOf(".");
					if(i < 0)
					{
						MessageBox.Show(XmlLabelHandler.GetMsg("Error"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					check = check.Substring(i+1, check.Length - (i + 1));
					
					// Opening
					int importedMaxRows = 0;
					docEditor = new ExcelDocumentEditor.DocumentEditor();
					DialogExcelFilePropertiesColumned dialogFileProperties = new DialogExcelFilePropertiesColumned();
					docEditor.Open(false, ofd.FileName);
					// The used rectangle of the sheet sets the defaults: grid column i reads sheet
					// column rec.X + i, from row rec.Y + 1 down to rec.Bottom.
					Rectangle rec = docEditor.GetPossibleRectangle();

					// Init the form of the dialog
					foreach(string colName in _colsNameList)
						dialogFileProperties.ItemAdd(colName);
					// Default settings
					i = 0;
					int d = 0;
					// In each pass d still equals i when passed to EnabledSet, because it is
					// incremented afterwards, so columns 0 and 1 are disabled and the rest
					// enabled.
					for(; i < _colsNameList.Count; i++)
					{
						dialogFileProperties.EnabledSet(d, i >= 2);
						dialogFileProperties.CheckedSet(i, true);
						dialogFileProperties.FirstSet(i, (d++) + rec.X);
						dialogFileProperties.SecondSet(i, rec.Y + 1);
						dialogFileProperties.ThirdSet(i, rec.Bottom);
					}
					dialogFileProperties.Filename = ofd.FileName;

					if(dialogFileProperties.ShowDialog() == DialogResult.OK)
					{
						// Getting all selected data and filling the data matrix form this data
						importedMaxRows = 0;
						object[,] dataConcerned = null;
						ArrayList columnList = new ArrayList();
						
						// Getting all of the colulmn, fill up its table
						i = 0;
						// The read range is passed with the end coordinates plus one. The returned
						// array's second dimension counts the rows read.
						for(; i < _colsNameList.Count; i++)
						{
							if(dialogFileProperties.CheckedGet(i))
								dataConcerned = docEditor.ImportFromExcel(dialogFileProperties.FirstGet(i), dialogFileProperties.SecondGet(i), dialogFileProperties.FirstGet(i) + 1,
									dialogFileProperties.ThirdGet(i) + 1);
							else
								dataConcerned = null;
							if(dataConcerned != null && dataConcerned.GetLength(1) > importedMaxRows)
								importedMaxRows = dataConcerned.GetLength(1);
							// Unchecked columns are stored as null, so that list position keeps
							// matching grid column index i in FillVector and FillMatrix.
							columnList.Add(dataConcerned);
						}
						// Dispatch the information form his table to the matrix
						if(_adaptator.GetType().ToString() == "Smic.GraphAdaptators.GraphAdaptatorDataGridProbaVector")
							FillVector(columnList);
						else
							FillMatrix(columnList);
						// Actualy update the data
						_adaptator.UpdateData();
						// Closing here means a successful import ends the form. A cancelled file
						// or properties dialog leaves it open.
						Close();
					}
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
			finally
			{
				// Excel is closed whether the import worked or not.
				if(docEditor != null)
					docEditor.Close();
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Writes imported column i into matrix column i, cell j from row j, converting each cell
		/// with Convert.ToSingle. Null columns are skipped but still advance i.
		/// </summary>
		private void FillVector(ArrayList columnList)
		{
			int i = 0;
			foreach(object[,] column in columnList)
			{
				if(column != null)
				{
					for(int j = 0; j < column.GetLength(1); j++)
					{
						_matrix[j, i] = Convert.ToSingle(column[0, j]);
					}
				}
				i++;
			}
		}
		
		/// <summary>
		/// Like FillVector, but skips the diagonal (row j equal to column i), so those matrix cells
		/// keep their values.
		/// </summary>
		private void FillMatrix(ArrayList columnList)
		{
			int i = 0;
			foreach(object[,] column in columnList)
			{
				if(column != null)
				{
					for(int j = 0; j < column.GetLength(1); j++)
					{
						if(i!=j)
						_matrix[j, i] = Convert.ToSingle(column[0, j]);
					}
				}
				i++;
			}
		}
		#endregion 

		#region ContainsValidData(object[,] newTable)
		/// <summary>
		/// Returns false as soon as a cell converts with Convert.ToInt32 to something other than 0
		/// or 1. The conversion rounds, so 1.4 passes as 1 and 1.6 fails as 2.
		/// </summary>
		private bool ContainsValidData(object[,] newTable)
		{
			for(int i = 0; i < newTable.GetLength(0); i++)
			{
				for(int j = 0; j < newTable.GetLength(1); j++)
				{
					int test = Convert.ToInt32(newTable[i, j]);
					if(test < 0 || test > 1)
						return false;
				}
			}
			return true;
		}
		#endregion

		#region translateDataMatrix(string[,] data, float[,] newData)
		/// <summary>
		/// Copies the string table transposed into newData, skipping the diagonal. Both loops run
		/// to the second dimension of data, so a square table is expected.
		/// </summary>
		private void translateDataMatrix(string[,] data, float[,] newData)
		{
			for(int i = 0; i < data.GetLength(1); i++)
			{
				for(int j = 0; j < data.GetLength(1); j++)
				{
					if(i != j)
						newData[i, j] = (float)Convert.ToDouble(data[j, i]);
				}
			}
		}
		#endregion 

		#region translateDataVector(string[,] data, float[,] newData)
		/// <summary>
		/// Copies the first row of the string table into the first column of newData.
		/// </summary>
		private void translateDataVector(string[,] data, float[,] newData)
		{
			for(int i = 0; i < data.GetLength(1); i++)
			{
				newData[i, 0] = (float)Convert.ToDouble(data[0, i]);
			}
		}
		#endregion

		#region Export to excel

		/// <summary>
		/// Opens a new Excel workbook and writes three blocks: values rounded to 3 decimals, row
		/// labels, and column names. The labels sit one step before the values on each axis. Any
		/// failure is reported in an error box with the full exception text.
		/// </summary>
		public void ExportToExcel()
		{
			try
			{
				ExcelDocumentEditor.DocumentEditor docEditor = new ExcelDocumentEditor.DocumentEditor();

				docEditor.New(true);
				// Sized from the matrix, not from the visible range, so the whole matrix is
				// exported.
				object[,] matrixDatas = new object[_matrix.Height, _matrix.Width];

				for(int j = 0; j < matrixDatas.GetLength(1); j++)
				{
					for(int i = 0; i < matrixDatas.GetLength(0); i++)
						matrixDatas[i, j] = Math.Round(_matrix[i, j], 3);	
				}
				// Export the quadratic part of the matrix
				docEditor.ExportToExcel(matrixDatas, 2, 2);

				// Then export the rows' label and then its column's label
				object[,] rowsNameData = new object[_matrix.Height, 1];
				for(int j = 0; j < rowsNameData.GetLength(1); j++)
				{
					for(int i = 0; i < rowsNameData.GetLength(0); i++)
					{
						// Uses the grid's numbered label text from column 0, for example "01 -
						// Growth", rather than the raw row name.
						string data = _dataTable.Rows[i].ItemArray[0].ToString();
						rowsNameData[i, j] = data;
					}
				}
				docEditor.ExportToExcel(rowsNameData, 1, 2);

				object[,] colsNameData = new object[1, _matrix.Width];

				for(int j = 0; j < colsNameData.GetLength(1); j++)
				{
					for(int i = 0; i < colsNameData.GetLength(0); i++)
					{
						// Data column j+1 holds matrix column j, because column 0 is the label
						// column. Names longer than 15 characters are cut to 15 plus "...".
						string data = _dataTable.Columns[j + 1].ColumnName;
						if(data.Length > 15)
							data = data.Substring(0, 15) + "...";
						colsNameData[i, j] = data;
					}
				}
				docEditor.ExportToExcel(colsNameData, 2, 1);
				// Gives every exported value column the same width.
				docEditor.UniformizeCellsWidth(2, matrixDatas.GetLength(1) + 2);
			}
			catch(Exception excep)
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("ErreurExportExcel") + "\r\n\r\n" + excep.ToString(),
					XmlLabelHandler.GetMsg("ErreurExcel"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion


		#region IsValidData()
		/// <summary>
		/// Return true if data is good for each 
		/// </summary>
		private bool IsValidData()
		{
			string fullname = _matrix.GetType().ToString();
			int i = fullname.LastIndexOf(".");
			fullname = fullname.Substring(i+1, fullname.Length - (i + 1));
				// Every value cell outside [0, 1] fails validation. A cell that does not convert
				// to a number, such as an empty string, throws, and buttonValidate_Click reports
				// that exception instead.
				for(i = 0; i < _dataTable.Rows.Count; i++)
				{
					for(int j = 1; j < _dataTable.Columns.Count; j++)
					{
						if((Convert.ToDouble(_dataTable.Rows[i][j])) < 0 || (Convert.ToDouble(_dataTable.Rows[i][j])) > 1)
						{
							MessageBox.Show(XmlLabelHandler.GetMsg("Error.ValueMatrix"), XmlLabelHandler.GetMsg("Error"));
							return false;
						}
					}
				}
			return true;
		}
		#endregion

		/// <summary>
		/// Copies every value cell back into _matrix, shifting the column index by one for the
		/// label column. For a VectorProbabilities matrix it also writes the vector onto the
		/// diagonal of the expert's MatrixP. It then closes the form. Errors are shown here and not
		/// rethrown.
		/// </summary>
		private void ValidateMatrix()
		{
			// To update data in the datagrid
			try
			{
				// Recuperation des donnees du datagrid
				float data;
				int i;
				for(i = 0; i < _dataTable.Rows.Count; i++)
				{
					for(int j = 1; j < _dataTable.Columns.Count; j++)
					{
						int idExpert = ((IIdExpert) _adaptator).IdExpert;
						data = (float) Convert.ToDouble(_dataTable.Rows[i].ItemArray[j]);
						int hypothesisIndexColumn = j - 1;
						// Example: DataTable cell (2, 3) goes to _matrix[2, 2].
						_matrix[i, hypothesisIndexColumn] = data;
					}
				}

				// Si le tableau représente un simple vecteur, on met a jour une des deux matrices d'un expert.
				string fullname = _matrix.GetType().ToString();
				int index = fullname.LastIndexOf(".");
				if(index < 0)
				{
					MessageBox.Show(XmlLabelHandler.GetMsg("MessageBox.UnknownMatrix"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				fullname = fullname.Substring(index+1, fullname.Length - (index + 1));
				// The expert is taken from the project's registered ProbaVector adaptator, not
				// from this form's adaptator.
				if(fullname == "VectorProbabilities")
				{
					_idExpert = ((GraphAdaptatorDataGridProbaVector) _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridProbaVector))).IdExpert;
					MatrixProbabilities matrix;
					MatrixProbabilities matrixb;
					// With IdExpert -1 the matrices of the expert being created in DlgExpert are
					// used, and are created square (vector height by vector height) if still null.
					if(_idExpert == -1)
					{
						if(_project.DlgExpert.NewExpertMatrixP == null)
							_project.DlgExpert.NewExpertMatrixP = new MatrixProbabilities(_project, _matrix.Height, _matrix.Height);
						if(_project.DlgExpert.NewExpertMatrixPb == null)
							_project.DlgExpert.NewExpertMatrixPb = new MatrixProbabilities(_project, _matrix.Height, _matrix.Height);
						matrixb = _project.DlgExpert.NewExpertMatrixPb;
						matrix = _project.DlgExpert.NewExpertMatrixP;
					}
					else
					{
						matrix = ((Expert) _project.ExpertList[_idExpert]).MatrixP;
						matrixb = ((Expert) _project.ExpertList[_idExpert]).MatrixPb;
					}
					// Each vector entry i becomes diagonal entry (i, i) of MatrixP. Off-diagonal
					// entries stay as they were.
					for(i = 0; i < matrix.Height; i++)
						matrix[i,i] = _matrix[i, 0];
				}
				// Fermeture de la fenetre active
				Close();
			}
			catch(System.Exception e)
			{
				MessageBox.Show(e.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#region Set a proba according to the integer value
		/// <summary>
		/// Maps 0–5 onto 0, 0.2, … 1 in steps of 0.2, and 6 onto the given probaSimple. Any other
		/// value gives 0.
		/// </summary>
		private float ConvertDataToProba(int data, float probaSimple)
		{
			float value = 0;
			switch(data)
			{
				case 1:
					value = 0.2f;
					break;
				case 2:
					value = 0.4f;
					break;
				case 3:
					value = 0.6f;
					break;
				case 4:
					value = 0.8f;
					break;
				case 5:
					value = 1f;
					break;
				case 0:
					value = 0f;
					break;
				case 6:
					value = probaSimple;
					break;
			}
			return value;
		}
		#endregion

		#region DrawProbaMatrix
		/// <summary>
		/// Draw the graph into an AS-IF-GRAPH-PAPER-sized BITMAP
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rowsName"></param>
		/// <param name="colsName"></param>
		/// <returns></returns>
		private Size DrawTable(Graphics g, ArrayList rowsName, ArrayList colsName)
		{
			// Draws the table for the current range onto g and returns its size. The steps are
			// shading, lines, row labels, column names, values and the vertical mark. It also
			// stores the header sizes for ScaleNbParts. titleSize stays zero, so the table starts
			// at the top-left corner.
			Size drawingZone = new Size(0, 0);
			// Initialization of the title size -> by default, no title
			Size colNameSize = new Size(0, 0);
			Size rowNameSize = new Size(0, 0);
			Size cellSize = new Size(0, 0);
			Size titleSize = new Size(0, 0);

			// Caring about the value of the biggest column and row name size (name length form project!)
			colNameSize = GetMaxColNameSize(colsName, g);
			// Column names are drawn vertically, so the width of the row-label area starts from
			// the height of the column-name band plus the width of "10 : ", and the row height
			// from the text height.
			rowNameSize.Width = colNameSize.Height + (int)g.MeasureString("10 : ", Font).Width;
			rowNameSize.Height = colNameSize.Width;
			
			// Get the max values size and choose the biggest to be the width of all cells (the same for all)
			cellSize = GetMaxCellSize(g);
			// Set the same height and with for each cell for both rowName cells and colName cells
			int tempHeight = Math.Max(rowNameSize.Height, cellSize.Height);
			// All cells share one size: the height is the larger of row-label and value heights,
			// and the width the larger of column-name and value widths. For example, name (18, 80)
			// and value (40, 17) give cells of 40×18.
			cellSize.Height = rowNameSize.Height = tempHeight;
			int tempWidth = Math.Max(colNameSize.Width, cellSize.Width);
			cellSize.Width = colNameSize.Width = tempWidth;
			// Width covers the label column plus one cell per column in range, and height the name
			// band plus one cell per row in range.
			drawingZone.Width = cellSize.Width * (_lastCol - _firstCol + 1) + rowNameSize.Width;

			// Calcul the graph height (the legend is not included) 
			drawingZone.Height = colNameSize.Height + cellSize.Height * (_lastRow - _firstRow + 1); // "+1" for the column names;
			
			// Translate of matrixZone
			Point originTable = new Point(0, titleSize.Height);
			
			// Shading is painted before the lines and text, so they stay visible over it.
			PutAlternateColor(g, cellSize, drawingZone, colNameSize);

			// Particular case when the element matrix is 0<=x<=1
			if(_adaptator.GetType().ToString() == "Smic.GraphAdaptators.GraphAdaptatorDataGridElasticityNormalized")
			{
				// For normalized elasticity grids, the row at _lastRow and the column at the same
				// index are filled sky blue.
				g.FillRectangle(Brushes.SkyBlue, 0, colNameSize.Height + this._lastRow * cellSize.Height, drawingZone.Width, cellSize.Height);
				g.FillRectangle(Brushes.SkyBlue, rowNameSize.Width + this._lastRow * cellSize.Width, 0, colNameSize.Width, drawingZone.Height);
			}

			DrawTableStruct(g, drawingZone, cellSize, colNameSize, rowNameSize, titleSize);
			FillHeadersRow(g, colNameSize, cellSize, originTable);
			FillHeadersCol(g, rowNameSize, cellSize, originTable);
			DrawDataMatrix(g, rowNameSize, colNameSize, cellSize, originTable);
			DrawCopyright(g, drawingZone, titleSize);
			Size graphSize = drawingZone + titleSize;
			// Stored for ScaleNbParts, which subtracts them from both the page zone and the
			// graphic.
			this._colNameSize = colNameSize;
			this._rowNameSize = rowNameSize;
			return graphSize;
		}

		/// <summary>
		/// Measures numbered labels built from _tobefixed and keeps the size of the longest, plus 4
		/// pixels of padding. With no hypotheses it returns 4×4.
		/// </summary>
		private Size GetMaxNameSize(Graphics g)
		{

			Size maxNameSize = new Size(0, 0);
			string hypoth;
			int max = 0;
			for(int i = 0; i < this._hypothesisList.Count; i++)
			{
				hypoth = (i + 1) + "/t" + this._tobefixed;
				if(hypoth.Length > max)
				{
					max = hypoth.Length;
					maxNameSize.Width = (int) g.MeasureString(hypoth, Font).Width;
					maxNameSize.Height = (int) g.MeasureString(hypoth, Font).Height;
				}
			}
			maxNameSize.Width += 4;
			maxNameSize.Height += 4;
			return maxNameSize;
		}

		/// <summary>
		/// Measures each column name as it will be drawn rotated, so text width becomes height and
		/// text height becomes width. It keeps the largest of each and adds 4 pixels of padding.
		/// </summary>
		private Size GetMaxColNameSize(ArrayList colsName, Graphics g)
		{
			Size maxNameSize = new Size(0, 0);
			Size tempNameSize = new Size(0, 0);
			foreach(string colName in colsName)
			{
				// The swap is intentional: a vertical name needs as much vertical space as its
				// horizontal text length.
				tempNameSize.Height = (int) g.MeasureString(colName, Font).Width;
				tempNameSize.Width = (int) g.MeasureString(colName, Font).Height;
				if(tempNameSize.Height > maxNameSize.Height)
				{
					maxNameSize.Height = tempNameSize.Height;
				}
				if(tempNameSize.Width > maxNameSize.Width)
				{
					maxNameSize.Width = tempNameSize.Width;
				}
			}
			maxNameSize.Height = maxNameSize.Height + 4;
			maxNameSize.Width = maxNameSize.Width + 4;
			return maxNameSize;
		}

		/// <summary>
		/// Largest text size over all value cells, with column 0 skipped because it holds labels,
		/// plus 4 pixels of padding. An empty table gives 4×4.
		/// </summary>
		private Size GetMaxCellSize(Graphics g)
		{
			string str;
			Size maxCellSize = new Size(0, 0);
			Size tempCellSize = new Size(0, 0);
			for(int i = 0; i < this._dataTable.Rows.Count; i++)
			{
				// Starts at 1 to skip the label column.
				for(int j = 1; j < this._dataTable.Columns.Count; j++)
				{
					str = this._dataTable.Rows[i][j].ToString();
					tempCellSize.Width = (int) g.MeasureString(str, Font).Width;
					tempCellSize.Height = (int) g.MeasureString(str, Font).Height;
					if(tempCellSize.Height > maxCellSize.Height)
					{
						maxCellSize.Height = tempCellSize.Height;
					}
					if(tempCellSize.Width > maxCellSize.Width)
					{
						maxCellSize.Width = tempCellSize.Width;
					}
				}
			}
			maxCellSize.Height = maxCellSize.Height + 4;
			maxCellSize.Width = maxCellSize.Width + 4;
			return maxCellSize;
		}

		/// <summary>
		/// Same as GetMaxCellSize, but it also skips the last column.
		/// </summary>
		private Size GetMaxIndCellSize(Graphics g)
		{
			string str;
			Size maxCellSize = new Size(0, 0);
			Size tempCellSize = new Size(0, 0);
			for(int i = 0; i < this._dataTable.Rows.Count; i++)
			{
				for(int j = 1; j < this._dataTable.Columns.Count - 1; j++)
				{
					str = this._dataTable.Rows[i][j].ToString();
					tempCellSize.Width = (int) g.MeasureString(str, Font).Width;
					tempCellSize.Height = (int) g.MeasureString(str, Font).Height;
					if(tempCellSize.Height > maxCellSize.Height)
					{
						maxCellSize.Height = tempCellSize.Height;
					}
					if(tempCellSize.Width > maxCellSize.Width)
					{
						maxCellSize.Width = tempCellSize.Width;
					}
				}
			}
			maxCellSize.Height = maxCellSize.Height + 4;
			maxCellSize.Width = maxCellSize.Width + 4;
			return maxCellSize;
		}

		/// <summary>
		/// Size of the last column's text, starting from the measured width of that column's name
		/// and taking the largest cell after that, plus 4 pixels of padding.
		/// </summary>
		private Size GetMaxCompatibilityListSize(Graphics g)
		{
			string str;
			string defaultName = this._dataTable.Columns[this._dataTable.Columns.Count - 1].ColumnName;
			Size maxCellSize = new Size((int)g.MeasureString(defaultName, Font).Width + 1, (int)g.MeasureString(defaultName, Font).Width + 1);
			Size tempCellSize = new Size(0, 0);
			for(int i = 0; i < this._dataTable.Rows.Count; i++)
			{
				str = this._dataTable.Rows[i][this._dataTable.Columns.Count - 1].ToString();
				tempCellSize.Width = (int) g.MeasureString(str, Font).Width;
				tempCellSize.Height = (int) g.MeasureString(str, Font).Height;
				if(tempCellSize.Height > maxCellSize.Height)
				{
					maxCellSize.Height = tempCellSize.Height;
				}
				if(tempCellSize.Width > maxCellSize.Width)
				{
					maxCellSize.Width = tempCellSize.Width;
				}
			}
			maxCellSize.Height = maxCellSize.Height + 4;
			maxCellSize.Width = maxCellSize.Width + 4;
			return maxCellSize;
		}

		/// <summary>
		/// Draws the form title in bold, 2 points larger than the grid font, and returns its size.
		/// </summary>
		private Size DrawTitleGraphic(Graphics g, Size nameRowSize)
		{
			Size titleSize = new Size(0, 0);
			Font fontTitle = new Font(GraphAdaptatorDataGrid.Font.FontFamily, GraphAdaptatorDataGrid.Font.SizeInPoints + 2, FontStyle.Bold); 
			titleSize.Height = (int) g.MeasureString(Text, fontTitle).Height ;
			titleSize.Width = (int) g.MeasureString(Text, fontTitle).Width;
			// The division is integer before negation, so a 200 pixel wide title is drawn starting
			// at x = -50.
			float margin = -titleSize.Width  / 4;
			g.DrawString(Text, fontTitle, Brushes.Black, margin, 0);
			return titleSize;
		}

		/// <summary>
		/// Shades rows whose absolute index is odd, placing them by their position within the
		/// range. For example, with _firstRow 9 the first drawn row (row 9) is shaded.
		/// </summary>
		private void PutAlternateColor(Graphics g, Size cellSize, Size tableSize, Size nameColSize)
		{
			// Caring about alternate
			int i = 0;
			if(GraphAdaptatorDataGrid.Alternating)
			{
				for(int j = _firstRow; j <= _lastRow; j++)
				{
					if(j % 2 != 0)
					{
						g.FillRectangle(Brushes.LightYellow, 0, nameColSize.Height + (i)*cellSize.Height, tableSize.Width, cellSize.Height);
					}
					i++;
				}
			}
		}

		/// <summary>
		/// Writes a vertical text line just right of the table, ending at its bottom edge. Its font
		/// is half the grid font size, but never under 6 points.
		/// </summary>
		private void DrawCopyright(Graphics g, Size tableSize, Size titleSize)
		{
			Font fontCreator = new Font(GraphAdaptatorDataGrid.Font.FontFamily, Math.Max(6, GraphAdaptatorDataGrid.Font.Size / 2));
			StringFormat stringFormat = new StringFormat();
			stringFormat.FormatFlags = StringFormatFlags.DirectionVertical;
		
			string copyright = "© WELVETEC-QUANENIX-PROB-EXPERT";
			// Subtracting the text length from the table height bottom-aligns the vertical string.
			g.DrawString(copyright, fontCreator, Brushes.Black, tableSize.Width, tableSize.Height - Convert.ToInt32(g.MeasureString(copyright, fontCreator).Width) + 1, stringFormat);
		}

		/// <summary>
		/// Draws the top and left borders, then _lastCol-_firstCol+2 vertical lines and
		/// _lastRow-_firstRow+2 horizontal lines, so every cell in range is closed on both sides.
		/// </summary>
		private void DrawTableStruct(Graphics g, Size tableSize, Size cellSize, Size nameColSize, Size nameRowSize, Size titleSize)
		{
			Point originTable = new Point(0, titleSize.Height);

			// Global table size -- 
			g.DrawLine(Pens.Black, originTable.X + nameRowSize.Width, originTable.Y, tableSize.Width, originTable.Y); //transvers-out
			g.DrawLine(Pens.Black, originTable.X, nameColSize.Height, originTable.X, tableSize.Height); // longi-left


			// Column size -- 
			for(int i = 0; i <= _lastCol - _firstCol + 1; i++)
				g.DrawLine(Pens.Black, nameRowSize.Width + cellSize.Width * i, originTable.Y, nameRowSize.Width + cellSize.Width * i, tableSize.Height); // longi-left

			// line size -- 
			for(int i = 0; i <= _lastRow - _firstRow + 1; i++)
				g.DrawLine(Pens.Black, originTable.X, nameColSize.Height + cellSize.Height * i, tableSize.Width, nameColSize.Height + cellSize.Height * i); // transvers-out
		}

		/// <summary>
		/// Writes "n : name" per row in range, using the absolute row number, so part 2 of a split
		/// export keeps numbering from where part 1 ended.
		/// </summary>
		private void FillHeadersRow(Graphics g, Size nameColSize, Size cellSize, Point originTable)
		{
			int j = 0;
			// Set numeros to rows names
			for(int i = this._firstRow; i <= this._lastRow; i++)
			{
				g.DrawString((i + 1) + " : " + this._rowsNameList[i], Font, Brushes.Black, originTable.X, nameColSize.Height + cellSize.Height * j);
				j++;
			}
		}

		/// <summary>
		/// Writes every column name vertically above its cell, right-to-left so the text reads
		/// bottom-up, and sets _lastCol to the last column index. Names are drawn from x = label
		/// width + cellWidth×j, with j starting at 1.
		/// </summary>
		private void FillHeadersCol(Graphics g, Size nameRowSize, Size cellSize, Point originTable)
		{
			int j = 1;
			StringFormat stringFormat = new StringFormat();
			// Adding string format directives
			stringFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
			string fullname = _matrix.GetType().ToString();
			int i = fullname.LastIndexOf(".");
			if(i < 0)
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("MessageBox.UnknownMatrix"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				fullname = fullname.Substring(i+1, fullname.Length - (i + 1));
				if(fullname == "VectorProbabilities")
					this._lastCol = this._firstCol;
				{
					this._lastCol = this._colsNameList.Count - 1;
					for(int ii = this._firstCol; ii <= this._lastCol; ii++)
					{
						// Each name is placed one cell to the right of its column's left edge.
						g.DrawString(_colsNameList[ii].ToString(), Font, Brushes.Black, nameRowSize.Width + cellSize.Width * j, originTable.Y, stringFormat);
						j++;
					}
				}
			}


		}

		/// <summary>
		/// Writes each column name horizontally, one cell apart, starting right after the row-label
		/// area.
		/// </summary>
		private void FillIndHeadersCol(Graphics g, Size nameRowSize, Size cellSize, Point originTable)
		{
			for(int j = 0; j < this._colsNameList.Count; j++)
			{
				g.DrawString(this._colsNameList[j].ToString(), Font, Brushes.Black, nameRowSize.Width + cellSize.Width * j, originTable.Y);
			}
		}

		/// <summary>
		/// Writes each value in range, offset one pixel into its cell. DataRow column j+1 holds
		/// range column j because of the label column.
		/// </summary>
		private void DrawDataMatrix(Graphics g, Size nameRowSize, Size nameColSize, Size cellSize, Point originTable)
		{
			int dataIndice1 = 0;
			int dataIndice2 = 1;
			DataRow row;
			for(int i = _firstRow; i <= _lastRow; i++)
			{
				int dataIndice3 = 0;
				row = this._dataTable.Rows[i];
				// The +1 on both bounds skips DataTable column 0, which holds labels.
				for(int j = _firstCol + 1; j <= _lastCol + 1; j++)
				{
					// On recupere T[i][j]
					g.DrawString(row[j].ToString(), Font, Brushes.Black, originTable.X + nameRowSize.Width + cellSize.Width * dataIndice3 + dataIndice2, nameColSize.Height + cellSize.Height * dataIndice1 + dataIndice2);
					dataIndice3++;
				}
				dataIndice1++;
			}
		}


		/// <summary>
		/// Draws the current range into an enhanced metafile and puts that metafile on the Windows
		/// clipboard through the Win32 wrapper. If the clipboard cannot be opened, it cleans up and
		/// returns without copying.
		/// </summary>
		private void ExportToClipBoard(Font font)
		{
			Panel panel = new Panel();
			// The panel's window handle serves both as the reference device for the metafile and
			// as the clipboard owner.
			Graphics g = Graphics.FromHwnd(panel.Handle);
			IntPtr hdc = g.GetHdc();
			System.Drawing.Imaging.Metafile mf = new System.Drawing.Imaging.Metafile(hdc, 
				System.Drawing.Imaging.EmfType.EmfOnly);
			g.ReleaseHdc(hdc);
			g.Dispose();
			g = Graphics.FromImage(mf);
			DrawTable(g, _rowsNameList, _colsNameList);
			g.Dispose();

			IntPtr windowHandle;
			windowHandle = panel.Handle;
			// OpenClipboard fails if another window holds the clipboard, in which case the export
			// is skipped without a message.
			if(!Win32.OpenClipboard(windowHandle))
			{
				panel.Dispose();
				mf.Dispose();
				return;
			}
			Win32.EmptyClipboard();

			//we need to create an enhanced metafile and pass its handle as the lpData parameter.
			IntPtr hEMF;
			// GetHenhmetafile hands out the native handle used with CF_ENHMETAFILE (format 14),
			// and after that the handle is passed to the clipboard.
			hEMF = mf.GetHenhmetafile();
	
			// We now notify the Clipboard object that we are passing an enhanced metafile. After that, we can close the Clipboard.
			const uint CF_ENHMETAFILE = 14;
			Win32.SetClipboardData(CF_ENHMETAFILE, hEMF);
			Win32.CloseClipboard();

			// The panel is disposed only after CloseClipboard, because it is the clipboard owner
			// until then.
			panel.Dispose();
			mf.Dispose();
		}

		/// <summary>
		/// Turns a -1 range end into a real index: _lastCol becomes the column count minus one, and
		/// _lastRow becomes the row count.
		/// </summary>
		private void ExportToPrinter(Graphics g, Font font)
		{
			// Format-correct positionning
			// If the last positions are set to -1, we have to consider the entire matrix
			if(_lastCol == -1)  
				_lastCol += this._dataTable.Columns.Count;
			if(_lastRow == -1) 
				_lastRow += this._dataTable.Rows.Count + 1;
		}
		#endregion

		/// <summary>
		/// Clicking a column header or a row label opens the hypothesis dialog, or else the expert
		/// dialog, for the element with that name. If neither list knows the name, nothing happens.
		/// </summary>
		private void dataGrid_MouseDown(object sender, MouseEventArgs e)
		{
			string name = null; 
			Point cPos = dataGrid.PointToClient(Cursor.Position);
			DataGrid.HitTestInfo hitTest = dataGrid.HitTest(cPos);
			if(hitTest.Type == DataGrid.HitTestType.ColumnHeader)
			{
				name = _dataTable.Columns[hitTest.Column].ColumnName;
			}
			else if(hitTest.Type == DataGrid.HitTestType.Cell)
			{
				if(hitTest.Column == 0 && hitTest.Row < _dataTable.Rows.Count)
				{	
					// Row labels look like "03 - Growth". The text after the first " - " is the
					// element name, here "Growth".
					name = dataGrid[hitTest.Row, hitTest.Column].ToString();
					int separator = name.IndexOf(" - ");
					if(separator >= 0)
						name = name.Substring(separator + 3);
				}
			}
			if(name != null)
			{
				// The lists' string indexers return an index, with -1 when the name is not found.
				// Hypotheses are checked before experts.
				if(_project.HypothesisList[name] != -1)
				{
					DialogHypothesis dlgHypothesis = new DialogHypothesis(_project, (Hypothesis) _project.HypothesisList[_project.HypothesisList[name]]);
					dlgHypothesis.ShowDialog();
				}
				else if(_project.ExpertList[name] != -1)
				{
					DialogExpert dlgExpert = new DialogExpert(_project, (Expert) _project.ExpertList[_project.ExpertList[name]]);
					dlgExpert.ShowDialog();
				}
			}
		}

		public GraphAdaptatorDataGrid Adaptator
		{
			get
			{
				return _adaptator;
			}
			set
			{
				_adaptator = value;
			}
		}

		public bool ModeProba
		{
			get
			{
				return _modeProba;
			}
			set
			{
				this._modeProba = value;
			}
		}

		public DialogExpert DlgExpert
		{
			get
			{
				return _dialogExpert;
			}
			set
			{
				this._dialogExpert = value;
			}
		}

		/// <summary>
		/// FirstCol, LastCol, FirstRow and LastRow expose the inclusive range that DrawTable and
		/// CellGDISize use.
		/// </summary>
		public int FirstCol
		{
			get
			{
				return _firstCol;
			}
			set
			{
				_firstCol = value;
			}
		}

		public int LastCol
		{
			get
			{
				return _lastCol;
			}
			set
			{
				_lastCol = value;
			}
		}

		public int FirstRow
		{
			get
			{
				return _firstRow;
			}
			set
			{
				_firstRow = value;
			}
		}

		public int LastRow
		{
			get
			{
				return _lastRow;
			}
			set
			{
				_lastRow = value;
			}
		}

		public SizeF RowHeaderGDISize
		{
			get
			{
				return new SizeF(0, 0);
			}
		}

		public SizeF ColHeaderGDISize
		{
			get
			{
				return new Size(0, 0);
			}
		}

		/// <summary>
		/// Measures the widest value text in every row within FirstCol..LastCol, adding 6 pixels
		/// and ignoring cells marked "_", using the shared grid font on a temporary panel. The
		/// height is always 0.
		/// </summary>
		public SizeF CellGDISize
		{
			get
			{
				int maxWidth = 0;
				
				Graphics g;
				Panel panel;
				panel = new Panel();
				g = Graphics.FromHwnd(panel.Handle);
				DataTable dataTable = _dataTable;
				Font font = GraphAdaptatorDataGrid.Font;
				for(int i = 0; i < dataTable.Rows.Count; i++)
				{
					// The range is shifted by one because DataTable column 0 holds the row labels.
					for(int j = 1 + FirstCol; j <= (LastCol + 1); j++)  // j been the col index : j = 1because the scenario names colname is in col 0
						if(dataTable.Rows[i].ItemArray[j].ToString() != "_")
							if(maxWidth < (int)g.MeasureString(dataTable.Rows[i].ItemArray[j].ToString(), font).Width + 6)
								maxWidth = (int)g.MeasureString(dataTable.Rows[i].ItemArray[j].ToString(), font).Width + 6;
				}
				SizeF test = this.ColHeaderGDISize;
				if(maxWidth < test.Width)
					maxWidth = Convert.ToInt32(test.Width);
				g.Dispose();
				panel.Dispose();
				return new SizeF(maxWidth, 0);
			}
		}
	}
}
