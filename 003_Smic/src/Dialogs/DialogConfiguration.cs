/*
 * A settings dialog that shows one group of display options for a kind of graph adaptator, chosen
 * from that adaptator's type name. The options are read from and written back to static properties
 * of the adaptator classes. Both public constructors go through CommonTasks, which builds the
 * controls, loads the translated labels and calls one Init method. That Init method records the
 * kind in _type, copies the class font into _font, shrinks the window, moves its group box to the
 * top and fills the check boxes. On OK, _type selects the matching Update method, which copies the
 * controls and _font back to the class; Cancel writes nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Smic.GraphAdaptators;

namespace Smic.Dialogs
{
	public class DialogConfiguration : CopyrightedForm
	{
		private Button buttonOK;
		private Button buttonCancel;
		private GroupBox groupBoxPlan;
		private Button buttonFontSelection;
		private CheckBox checkBoxPlanShowBorders;
		private CheckBox checkBoxPlanShowGrid;
		private CheckBox checkBoxPlanUseCut;
		private CheckBox checkBoxPlanShowShadows;
		private CheckBox checkBoxPlanHighQuality;
		private CheckBox checkBoxPlanShowLabelBorders;
		private GroupBox groupBoxGraph;
		private CheckBox checkBoxGraphShowShawdows;
		private CheckBox checkBoxGraphHighQuality;
		private ComboBox comboBoxGraphPercent;
		private CheckBox checkBoxGraphShowArcValues;
		private CheckBox checkBoxGraphShowLabelBorders;
		private GroupBox groupBoxMatrix;
		private CheckBox checkBoxMatrixAlternating;
		private CheckBox checkBoxMatrixShowCaption;
		private Label labelGraphPercent;
		/// <summary>
		/// Value that UpdateGraph writes to the adaptator's Percent when an adaptator instance is
		/// present.
		/// </summary>
		private float _percent;
		/// <summary>
		/// Working copy of the font. An Init method loads it, the font button may replace it, and
		/// it is written back only on OK.
		/// </summary>
		private Font _font;
		private Project _project;
		/// <summary>
		/// Null when the dialog is built from a Type instead of an adaptator instance.
		/// </summary>
		private GraphAdaptator _adaptator;
		/// <summary>
		/// Records which group box is shown. With None, OK only closes the dialog without writing
		/// anything back.
		/// </summary>
		private enum TypeConfiguration {None, Plan, Graph, DataGrid , Histo , Curve};
		private TypeConfiguration _type;
		private CheckBox checkBoxMatrixProba;
		private GroupBox groupBoxHisto;
		private CheckBox checkBoxHistoShowLabels;
		private CheckBox checkBoxHistoShowShadows;
		private CheckBox checkBoxHistoHighQuality;
		private CheckBox checkBoxHistoShowGrid;
		private CheckBox checkBoxHistoShowGradients;
		private Label labelChoice;
		private System.ComponentModel.IContainer components = null;
		private ComboBox comboBoxLabels;

		/// <summary>
		/// Builds the controls only, with no translated labels and no group shown.
		/// </summary>
		private DialogConfiguration ()
		{
			InitializeComponent();
		}

		public DialogConfiguration (Project project, Type type)
		{
			CommonTasks(project,type);
			
			// Uses the short type name without its namespace. For example,
			// "GraphAdaptatorDataGridMatrixP" loses its 22-character prefix and leaves "MatrixP".
			// Only the six probability kinds listed below enable the probability check box.
			if (type.Name.IndexOf("DataGrid") != -1)
			{
				string typeDG = type.Name.Substring ("GraphAdaptatorDataGrid".Length, 
					                type.Name.Length - "GraphAdaptatorDataGrid".Length);
				
				if (typeDG == "ProbaVector" || typeDG == "ProbaVectorNet" ||
					typeDG == "MatrixP" || typeDG == "MatrixPNet" ||
					typeDG == "MatrixPb" || typeDG == "MatrixPbNet")
				{
					checkBoxMatrixProba.Enabled = true;	
				}
				else
				{
					checkBoxMatrixProba.Enabled = false;
				}
			}

		}

        /// <summary>
        /// _adaptator is set before CommonTasks so that the Init methods can read it.
        /// </summary>
        public DialogConfiguration(Project project, GraphAdaptator adaptator)
		{
			_adaptator = adaptator;
			CommonTasks (project, adaptator.GetType());
			
			// Here the full type name is used, so the stripped prefix includes the namespace
			// "Smic.GraphAdaptators.".
			if (adaptator.GetType().ToString().IndexOf("DataGrid") != -1)
			{
				string typeDG = adaptator.GetType().ToString().Substring ("Smic.GraphAdaptators.GraphAdaptatorDataGrid".Length, 
					adaptator.GetType().ToString().Length - "Smic.GraphAdaptators.GraphAdaptatorDataGrid".Length);
				
				if (typeDG == "ProbaVector" || typeDG == "ProbaVectorNet" ||
					typeDG == "MatrixP" || typeDG == "MatrixPNet" ||
					typeDG == "MatrixPb" || typeDG == "MatrixPbNet")
				{
					checkBoxMatrixProba.Enabled = true;	
				}
				else
				{
					checkBoxMatrixProba.Enabled = false;
				}
			}
		}
		
		
		/// <summary>
		/// Replaces the designer's French texts with messages from XmlLabelHandler. The graph
		/// group, OK, the font button, labelChoice and the combo items keep their designer text.
		/// </summary>
		private void GetLabels ()
		{
			groupBoxPlan.Text = XmlLabelHandler.GetMsg("Smic.Plan.Conf");
			checkBoxPlanHighQuality.Text = XmlLabelHandler.GetMsg("Smic.Conf.HighQuality");
			checkBoxPlanShowBorders.Text = XmlLabelHandler.GetMsg("Smic.Conf.Borders");
			checkBoxPlanShowGrid.Text = XmlLabelHandler.GetMsg("Smic.Conf.Grid");
			checkBoxPlanShowLabelBorders.Text = XmlLabelHandler.GetMsg("Smic.Conf.Cadre");
			checkBoxPlanShowShadows.Text = XmlLabelHandler.GetMsg("Smic.Conf.Shadows");
			checkBoxPlanUseCut.Text = XmlLabelHandler.GetMsg("Smic.Conf.Cut");
			
			groupBoxMatrix.Text = XmlLabelHandler.GetMsg("Smic.Matrix.Conf");
			checkBoxMatrixAlternating.Text = XmlLabelHandler.GetMsg("Smic.Conf.Contrast");
			checkBoxMatrixShowCaption.Text = XmlLabelHandler.GetMsg("Smic.Conf.Legend");
			checkBoxMatrixProba.Text = XmlLabelHandler.GetMsg("Smic.Conf.ModeProba");
	
			groupBoxHisto.Text = XmlLabelHandler.GetMsg("Smic.Histo.Conf");
			checkBoxHistoHighQuality.Text = XmlLabelHandler.GetMsg("Smic.Conf.HighQuality");
			checkBoxHistoShowGradients.Text = XmlLabelHandler.GetMsg("Smic.Conf.Colors");
			checkBoxHistoShowGrid.Text = XmlLabelHandler.GetMsg("Smic.Conf.Grid");
			checkBoxHistoShowLabels.Text = XmlLabelHandler.GetMsg("Smic.Conf.Labels");
			checkBoxHistoShowShadows.Text = XmlLabelHandler.GetMsg("Smic.Conf.Shadows");
			
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
		}

		/// <summary>
		/// Order matters: the controls must exist before GetLabels and the Init methods touch them.
		/// The combo items are added before an Init method sets comboBoxLabels.Text.
		/// </summary>
		private void CommonTasks (Project project, Type type)
		{
			string typeName = type.ToString();

			_project = project;
			// 15 is the length of ".GraphAdaptator". For example,
			// "Smic.GraphAdaptators.GraphAdaptatorHistoX" becomes "HistoX", which then matches the
			// Histo prefix.
			typeName = typeName.Substring (typeName.LastIndexOf(".GraphAdaptator") + 15);
			
			InitializeComponent();
			GetLabels();

			// These two strings are the only values the Init methods put in the box. The Update
			// methods treat anything other than "Intitulé long" as the short form.
			comboBoxLabels.Items.Add("Intitulé long");
			comboBoxLabels.Items.Add("Intitulé court");
			
			
			// The first matching prefix wins. Any other kind, including a graph, leaves _type as
			// None, so only the font button has an effect.
			if (typeName.StartsWith("Plan"))
				InitPlan ();
			else if (typeName.StartsWith("DataGrid"))
				InitMatrix ();
			else if (typeName.StartsWith("Histo"))
				InitHisto ();
			else if (typeName.StartsWith("Curve"))
				InitCurve ();
			else _type = TypeConfiguration.None;
		}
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

		/// <summary>
		/// Strips the "%" signs and parses the rest with the current culture, then scales by 0.01.
		/// For example, "45%" gives 0.45. Unparsable text, or a result outside 0 to 1 such as
		/// "120%", shows an error and returns -1.
		/// </summary>
		private float GetPercentage (string text)
		{
			float percent;

			text = text.Replace ("%", "");

			try
			{
				percent = System.Single.Parse (text);
				percent *= 0.01f;
				if (percent < 0f || percent > 1f)
					throw new InvalidOperationException ();
				return percent;
			}
				
			catch
			{
				MessageBox.Show (XmlLabelHandler.GetMsg("Error.Percent"), XmlLabelHandler.GetMsg("Error"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return -1;
			}
		}

		private void InitPlan ()
		{			
			// The label-choice combo and its label start disabled in the designer and are enabled
			// only for plans and matrices.
			comboBoxLabels.Enabled = true;
			labelChoice.Enabled = true;
			
			_type = TypeConfiguration.Plan;
			_font = GraphAdaptatorPlan.Font;

			// Keeps the strip below groupBoxGraph, which holds the combo, the font button and
			// OK/Cancel. With the designer sizes that strip is 584 - 480 = 104, so the new height
			// is 8 + 120 + 104 = 232. The controls anchored to the bottom move up with it.
			ClientSize = new System.Drawing.Size (ClientSize.Width, 8 + groupBoxPlan.Height + ClientSize.Height - groupBoxGraph.Bottom);

			// Moves the chosen group up to the gap that the resize leaves, directly above the
			// bottom strip.
			groupBoxPlan.Top = 8;
			groupBoxPlan.Visible = true;

			checkBoxPlanHighQuality.Checked = GraphAdaptatorPlan.HighQuality;
			checkBoxPlanShowBorders.Checked = GraphAdaptatorPlan.ShowPlanBounds;
			checkBoxPlanShowGrid.Checked = GraphAdaptatorPlan.ShowGrid;
			checkBoxPlanShowLabelBorders.Checked = GraphAdaptatorPlan.ShowLabelBorder;
			checkBoxPlanShowShadows.Checked = GraphAdaptatorPlan.ShowShadows;
			checkBoxPlanUseCut.Checked = GraphAdaptatorPlan.UseCut;

			if (GraphAdaptatorPlan.NameRepresentationType == RepresentationType.longRepresentation)
				comboBoxLabels.Text = "Intitulé long";
			else
				comboBoxLabels.Text = "Intitulé court";
		}

		private void UpdatePlan (GraphAdaptatorPlan adaptator)
		{
			// These are static members of GraphAdaptatorPlan, so the new values apply to the class
			// as a whole rather than to a single adaptator.
			GraphAdaptatorPlan.Font = _font;
			GraphAdaptatorPlan.HighQuality = checkBoxPlanHighQuality.Checked;
			GraphAdaptatorPlan.ShowLabelBorder = checkBoxPlanShowLabelBorders.Checked;
			GraphAdaptatorPlan.ShowShadows = checkBoxPlanShowShadows.Checked;
			GraphAdaptatorPlan.ShowPlanBounds = checkBoxPlanShowBorders.Checked;
			GraphAdaptatorPlan.ShowGrid = checkBoxPlanShowGrid.Checked;
			GraphAdaptatorPlan.UseCut = checkBoxPlanUseCut.Checked;
					
			if (comboBoxLabels.Text == "Intitulé long")
				GraphAdaptatorPlan.NameRepresentationType =  RepresentationType.longRepresentation;
			else
				GraphAdaptatorPlan.NameRepresentationType =  RepresentationType.shortRepresentation;
				
		}

		private void InitGraph ()
		{
			_type = TypeConfiguration.Graph;
			_font = GraphAdaptatorGraph.Font;

			ClientSize = new System.Drawing.Size (ClientSize.Width, 8 + groupBoxGraph.Height + ClientSize.Height - groupBoxGraph.Bottom);

			groupBoxGraph.Top = 8;
			groupBoxGraph.Visible = true;

			checkBoxGraphHighQuality.Checked = GraphAdaptatorGraph.HighQuality;
			checkBoxGraphShowArcValues.Checked = GraphAdaptatorGraph.ShowArcValue;
			checkBoxGraphShowLabelBorders.Checked = GraphAdaptatorGraph.ShowLabelBorder;
			checkBoxGraphShowShawdows.Checked = GraphAdaptatorGraph.ShowShadows;

			// Shows the fraction as a percentage rounded to two decimals. For example, Percent
			// 0.4567 gives "45.67%". Without an instance, the percent controls are disabled.
			if (_adaptator != null)
				comboBoxGraphPercent.Text = Math.Round (((GraphAdaptatorGraph)_adaptator).Percent*100, 2).ToString() + "%";
			else
			{
				labelGraphPercent.Enabled = false;
				comboBoxGraphPercent.Enabled = false;
			}
		}

		private void UpdateGraph (GraphAdaptatorGraph adaptator)
		{
			GraphAdaptatorGraph.Font = _font;
			GraphAdaptatorGraph.HighQuality = checkBoxGraphHighQuality.Checked;
			GraphAdaptatorGraph.ShowArcValue = checkBoxGraphShowArcValues.Checked;
			GraphAdaptatorGraph.ShowLabelBorder = checkBoxGraphShowLabelBorders.Checked;
			GraphAdaptatorGraph.ShowShadows = checkBoxGraphShowShawdows.Checked;
			// Percent is per instance, so it is written only when an adaptator was given.
			if (_adaptator != null)
				adaptator.Percent = _percent;
		}

		private void InitMatrix ()
		{
			comboBoxLabels.Enabled = true;
			labelChoice.Enabled = true;

			
			_type = TypeConfiguration.DataGrid;
			_font = GraphAdaptatorDataGrid.Font;
			
			// For the 88-pixel matrix group the height becomes 8 + 88 + 104 = 200.
			ClientSize = new System.Drawing.Size (ClientSize.Width, 8 + groupBoxMatrix.Height + ClientSize.Height - groupBoxGraph.Bottom);

			groupBoxMatrix.Top = 8;
			groupBoxMatrix.Visible = true;

			checkBoxMatrixAlternating.Checked = GraphAdaptatorDataGrid.Alternating;
			checkBoxMatrixShowCaption.Checked = GraphAdaptatorDataGrid.LegendVisible;
			checkBoxMatrixProba.Checked = GraphAdaptatorDataGrid.ModeProba;
			
			if (GraphAdaptatorDataGrid.NameRepresentationType == RepresentationType.longRepresentation)
				comboBoxLabels.Text = "Intitulé long";	
			else
				comboBoxLabels.Text = "Intitulé court";
		}

		private void UpdateMatrix (GraphAdaptatorDataGrid adaptator)
		{
			GraphAdaptatorDataGrid.Font = _font;
			GraphAdaptatorDataGrid.Alternating = checkBoxMatrixAlternating.Checked;
			GraphAdaptatorDataGrid.LegendVisible  = checkBoxMatrixShowCaption.Checked;
			// ModeProba is written only when the check box is enabled, which the constructors
			// allow only for the six probability grid kinds; otherwise the stored mode is kept.
			if (checkBoxMatrixProba.Enabled)
				GraphAdaptatorDataGrid.ModeProba  = checkBoxMatrixProba.Checked;
			
			if (comboBoxLabels.Text == "Intitulé long")
				GraphAdaptatorDataGrid.NameRepresentationType =  RepresentationType.longRepresentation;
			else
				GraphAdaptatorDataGrid.NameRepresentationType =  RepresentationType.shortRepresentation;
	
		}

		private void InitHisto ()
		{
			_type = TypeConfiguration.Histo;
			_font = GraphAdaptatorHisto.Font;
			
			// For the histogram group the height becomes 8 + 120 + 104 = 232.
			ClientSize = new System.Drawing.Size (ClientSize.Width, 
				8 + groupBoxHisto.Height + ClientSize.Height - groupBoxGraph.Bottom);

			groupBoxHisto.Top = 8;
			groupBoxHisto.Visible = true;

			checkBoxHistoHighQuality.Checked = GraphAdaptatorHisto.HighQualityRendering ;
			checkBoxHistoShowGrid.Checked = GraphAdaptatorHisto.ShowGrid ;
			checkBoxHistoShowLabels.Checked = GraphAdaptatorHisto.ShowLabels ;
			checkBoxHistoShowShadows.Checked = GraphAdaptatorHisto.ShowShadows ;
			checkBoxHistoShowGradients.Checked = GraphAdaptatorHisto.ShowGradients;
		}

		private void UpdateHisto (GraphAdaptatorHisto histoAdaptator)
		{

			GraphAdaptatorHisto.Font = _font;
			GraphAdaptatorHisto.HighQualityRendering = checkBoxHistoHighQuality.Checked ;
			GraphAdaptatorHisto.ShowGrid = checkBoxHistoShowGrid.Checked ;
			GraphAdaptatorHisto.ShowLabels = checkBoxHistoShowLabels.Checked ;
			GraphAdaptatorHisto.ShowShadows = checkBoxHistoShowShadows.Checked ;
			GraphAdaptatorHisto.ShowGradients = checkBoxHistoShowGradients.Checked;
		}

		/// <summary>
		/// Curves have no group box, so the window shrinks to 8 + 104 = 112 and only the font can
		/// be changed.
		/// </summary>
		private void InitCurve ()
		{
			_type = TypeConfiguration.Curve;
			_font = GraphAdaptatorCurves.Font;
			
			ClientSize = new System.Drawing.Size (ClientSize.Width, 8 + ClientSize.Height - groupBoxGraph.Bottom);

		}

		private void UpdateCurve (GraphAdaptatorCurves curveAdaptator)
		{

			GraphAdaptatorCurves.Font = _font;
		}


		/// <summary>
		/// Nothing is written back, so any font chosen in the meantime is discarded.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close ();
		}

		/// <summary>
		/// When the dialog was built from a Type, _adaptator is null and the cast passes null. The
		/// Update methods called here read only the controls and _font, not this argument.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (_type == TypeConfiguration.DataGrid)
				UpdateMatrix ((GraphAdaptatorDataGrid) _adaptator);
			else if (_type == TypeConfiguration.Plan)
				UpdatePlan ((GraphAdaptatorPlan) _adaptator);
			else if (_type == TypeConfiguration.Histo)			
				UpdateHisto ((GraphAdaptatorHisto) _adaptator);
			else if (_type == TypeConfiguration.Curve)			
				UpdateCurve ((GraphAdaptatorCurves) _adaptator);
			
			DialogResult = DialogResult.OK;
			Close ();
		}

		/// <summary>
		/// A null result keeps the current font.
		/// </summary>
		private void buttonFontSelection_Click(object sender, System.EventArgs e)
		{
			Font newFont = _project.FontSelection (_font);
			if (newFont != null)
				_font = newFont;
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne pas modifier
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogConfiguration));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxPlan = new System.Windows.Forms.GroupBox();
			this.checkBoxPlanShowLabelBorders = new System.Windows.Forms.CheckBox();
			this.checkBoxPlanShowBorders = new System.Windows.Forms.CheckBox();
			this.checkBoxPlanShowGrid = new System.Windows.Forms.CheckBox();
			this.checkBoxPlanUseCut = new System.Windows.Forms.CheckBox();
			this.checkBoxPlanShowShadows = new System.Windows.Forms.CheckBox();
			this.checkBoxPlanHighQuality = new System.Windows.Forms.CheckBox();
			this.buttonFontSelection = new System.Windows.Forms.Button();
			this.labelGraphPercent = new System.Windows.Forms.Label();
			this.comboBoxGraphPercent = new System.Windows.Forms.ComboBox();
			this.groupBoxGraph = new System.Windows.Forms.GroupBox();
			this.checkBoxGraphShowArcValues = new System.Windows.Forms.CheckBox();
			this.checkBoxGraphShowLabelBorders = new System.Windows.Forms.CheckBox();
			this.checkBoxGraphShowShawdows = new System.Windows.Forms.CheckBox();
			this.checkBoxGraphHighQuality = new System.Windows.Forms.CheckBox();
			this.groupBoxMatrix = new System.Windows.Forms.GroupBox();
			this.checkBoxMatrixProba = new System.Windows.Forms.CheckBox();
			this.checkBoxMatrixShowCaption = new System.Windows.Forms.CheckBox();
			this.checkBoxMatrixAlternating = new System.Windows.Forms.CheckBox();
			this.groupBoxHisto = new System.Windows.Forms.GroupBox();
			this.checkBoxHistoShowGrid = new System.Windows.Forms.CheckBox();
			this.checkBoxHistoHighQuality = new System.Windows.Forms.CheckBox();
			this.checkBoxHistoShowGradients = new System.Windows.Forms.CheckBox();
			this.checkBoxHistoShowShadows = new System.Windows.Forms.CheckBox();
			this.checkBoxHistoShowLabels = new System.Windows.Forms.CheckBox();
			this.comboBoxLabels = new System.Windows.Forms.ComboBox();
			this.labelChoice = new System.Windows.Forms.Label();
			this.groupBoxPlan.SuspendLayout();
			this.groupBoxGraph.SuspendLayout();
			this.groupBoxMatrix.SuspendLayout();
			this.groupBoxHisto.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 568);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(322, 16);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(152, 553);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Location = new System.Drawing.Point(240, 553);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// groupBoxPlan
			// 
			this.groupBoxPlan.Controls.Add(this.checkBoxPlanShowLabelBorders);
			this.groupBoxPlan.Controls.Add(this.checkBoxPlanShowBorders);
			this.groupBoxPlan.Controls.Add(this.checkBoxPlanShowGrid);
			this.groupBoxPlan.Controls.Add(this.checkBoxPlanUseCut);
			this.groupBoxPlan.Controls.Add(this.checkBoxPlanShowShadows);
			this.groupBoxPlan.Controls.Add(this.checkBoxPlanHighQuality);
			this.groupBoxPlan.Location = new System.Drawing.Point(8, 8);
			this.groupBoxPlan.Name = "groupBoxPlan";
			this.groupBoxPlan.Size = new System.Drawing.Size(304, 120);
			this.groupBoxPlan.TabIndex = 0;
			this.groupBoxPlan.TabStop = false;
			this.groupBoxPlan.Text = "Configuration des plans";
			this.groupBoxPlan.Visible = false;
			// 
			// checkBoxPlanShowLabelBorders
			// 
			this.checkBoxPlanShowLabelBorders.Location = new System.Drawing.Point(160, 88);
			this.checkBoxPlanShowLabelBorders.Name = "checkBoxPlanShowLabelBorders";
			this.checkBoxPlanShowLabelBorders.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanShowLabelBorders.TabIndex = 5;
			this.checkBoxPlanShowLabelBorders.Text = "Intitulés encadrés";
			// 
			// checkBoxPlanShowBorders
			// 
			this.checkBoxPlanShowBorders.Location = new System.Drawing.Point(160, 56);
			this.checkBoxPlanShowBorders.Name = "checkBoxPlanShowBorders";
			this.checkBoxPlanShowBorders.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanShowBorders.TabIndex = 4;
			this.checkBoxPlanShowBorders.Text = "Bords";
			// 
			// checkBoxPlanShowGrid
			// 
			this.checkBoxPlanShowGrid.Location = new System.Drawing.Point(160, 24);
			this.checkBoxPlanShowGrid.Name = "checkBoxPlanShowGrid";
			this.checkBoxPlanShowGrid.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanShowGrid.TabIndex = 3;
			this.checkBoxPlanShowGrid.Text = "Grille";
			// 
			// checkBoxPlanUseCut
			// 
			this.checkBoxPlanUseCut.Location = new System.Drawing.Point(16, 88);
			this.checkBoxPlanUseCut.Name = "checkBoxPlanUseCut";
			this.checkBoxPlanUseCut.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanUseCut.TabIndex = 2;
			this.checkBoxPlanUseCut.Text = "Découpage";
			// 
			// checkBoxPlanShowShadows
			// 
			this.checkBoxPlanShowShadows.Location = new System.Drawing.Point(16, 56);
			this.checkBoxPlanShowShadows.Name = "checkBoxPlanShowShadows";
			this.checkBoxPlanShowShadows.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanShowShadows.TabIndex = 1;
			this.checkBoxPlanShowShadows.Text = "Ombres";
			// 
			// checkBoxPlanHighQuality
			// 
			this.checkBoxPlanHighQuality.Location = new System.Drawing.Point(16, 24);
			this.checkBoxPlanHighQuality.Name = "checkBoxPlanHighQuality";
			this.checkBoxPlanHighQuality.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanHighQuality.TabIndex = 0;
			this.checkBoxPlanHighQuality.Text = "Haute qualité";
			// 
			// buttonFontSelection
			// 
			this.buttonFontSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.buttonFontSelection.Location = new System.Drawing.Point(8, 521);
			this.buttonFontSelection.Name = "buttonFontSelection";
			this.buttonFontSelection.Size = new System.Drawing.Size(304, 24);
			this.buttonFontSelection.TabIndex = 1;
			this.buttonFontSelection.Text = "Choix de la police";
			this.buttonFontSelection.Click += new System.EventHandler(this.buttonFontSelection_Click);
			// 
			// labelGraphPercent
			// 
			this.labelGraphPercent.Location = new System.Drawing.Point(16, 88);
			this.labelGraphPercent.Name = "labelGraphPercent";
			this.labelGraphPercent.Size = new System.Drawing.Size(144, 23);
			this.labelGraphPercent.TabIndex = 14;
			this.labelGraphPercent.Text = "Pourcentage :";
			this.labelGraphPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxGraphPercent
			// 
			this.comboBoxGraphPercent.Items.AddRange(new object[] {
																																"100%",
																																"90%",
																																"80%",
																																"70%",
																																"60%",
																																"50%",
																																"40%",
																																"30%",
																																"20%",
																																"10%",
																																"0%"});
			this.comboBoxGraphPercent.Location = new System.Drawing.Point(160, 88);
			this.comboBoxGraphPercent.Name = "comboBoxGraphPercent";
			this.comboBoxGraphPercent.Size = new System.Drawing.Size(128, 21);
			this.comboBoxGraphPercent.TabIndex = 4;
			// 
			// groupBoxGraph
			// 
			this.groupBoxGraph.Controls.Add(this.checkBoxGraphShowArcValues);
			this.groupBoxGraph.Controls.Add(this.checkBoxGraphShowLabelBorders);
			this.groupBoxGraph.Controls.Add(this.checkBoxGraphShowShawdows);
			this.groupBoxGraph.Controls.Add(this.checkBoxGraphHighQuality);
			this.groupBoxGraph.Controls.Add(this.labelGraphPercent);
			this.groupBoxGraph.Controls.Add(this.comboBoxGraphPercent);
			this.groupBoxGraph.Location = new System.Drawing.Point(8, 360);
			this.groupBoxGraph.Name = "groupBoxGraph";
			this.groupBoxGraph.Size = new System.Drawing.Size(304, 120);
			this.groupBoxGraph.TabIndex = 0;
			this.groupBoxGraph.TabStop = false;
			this.groupBoxGraph.Text = "Configuration des graphes";
			this.groupBoxGraph.Visible = false;
			// 
			// checkBoxGraphShowArcValues
			// 
			this.checkBoxGraphShowArcValues.Location = new System.Drawing.Point(160, 56);
			this.checkBoxGraphShowArcValues.Name = "checkBoxGraphShowArcValues";
			this.checkBoxGraphShowArcValues.Size = new System.Drawing.Size(136, 24);
			this.checkBoxGraphShowArcValues.TabIndex = 3;
			this.checkBoxGraphShowArcValues.Text = "Valeur des arcs";
			// 
			// checkBoxGraphShowLabelBorders
			// 
			this.checkBoxGraphShowLabelBorders.Location = new System.Drawing.Point(160, 24);
			this.checkBoxGraphShowLabelBorders.Name = "checkBoxGraphShowLabelBorders";
			this.checkBoxGraphShowLabelBorders.Size = new System.Drawing.Size(136, 24);
			this.checkBoxGraphShowLabelBorders.TabIndex = 2;
			this.checkBoxGraphShowLabelBorders.Text = "Intitulés encadrés";
			// 
			// checkBoxGraphShowShawdows
			// 
			this.checkBoxGraphShowShawdows.Location = new System.Drawing.Point(16, 56);
			this.checkBoxGraphShowShawdows.Name = "checkBoxGraphShowShawdows";
			this.checkBoxGraphShowShawdows.Size = new System.Drawing.Size(136, 24);
			this.checkBoxGraphShowShawdows.TabIndex = 1;
			this.checkBoxGraphShowShawdows.Text = "Ombres";
			// 
			// checkBoxGraphHighQuality
			// 
			this.checkBoxGraphHighQuality.Location = new System.Drawing.Point(16, 24);
			this.checkBoxGraphHighQuality.Name = "checkBoxGraphHighQuality";
			this.checkBoxGraphHighQuality.Size = new System.Drawing.Size(136, 24);
			this.checkBoxGraphHighQuality.TabIndex = 0;
			this.checkBoxGraphHighQuality.Text = "Haute qualité";
			// 
			// groupBoxMatrix
			// 
			this.groupBoxMatrix.Controls.Add(this.checkBoxMatrixProba);
			this.groupBoxMatrix.Controls.Add(this.checkBoxMatrixShowCaption);
			this.groupBoxMatrix.Controls.Add(this.checkBoxMatrixAlternating);
			this.groupBoxMatrix.Location = new System.Drawing.Point(8, 136);
			this.groupBoxMatrix.Name = "groupBoxMatrix";
			this.groupBoxMatrix.Size = new System.Drawing.Size(304, 88);
			this.groupBoxMatrix.TabIndex = 0;
			this.groupBoxMatrix.TabStop = false;
			this.groupBoxMatrix.Text = "Configuration des matrices";
			this.groupBoxMatrix.Visible = false;
			// 
			// checkBoxMatrixProba
			// 
			this.checkBoxMatrixProba.Location = new System.Drawing.Point(160, 24);
			this.checkBoxMatrixProba.Name = "checkBoxMatrixProba";
			this.checkBoxMatrixProba.Size = new System.Drawing.Size(128, 24);
			this.checkBoxMatrixProba.TabIndex = 2;
			this.checkBoxMatrixProba.Text = "Mode probabilités";
			this.checkBoxMatrixProba.CheckedChanged += new System.EventHandler(this.checkBoxMatrixProba_CheckedChanged);
			// 
			// checkBoxMatrixShowCaption
			// 
			this.checkBoxMatrixShowCaption.Location = new System.Drawing.Point(16, 56);
			this.checkBoxMatrixShowCaption.Name = "checkBoxMatrixShowCaption";
			this.checkBoxMatrixShowCaption.Size = new System.Drawing.Size(272, 24);
			this.checkBoxMatrixShowCaption.TabIndex = 1;
			this.checkBoxMatrixShowCaption.Text = "Afficher la légende";
			// 
			// checkBoxMatrixAlternating
			// 
			this.checkBoxMatrixAlternating.Location = new System.Drawing.Point(16, 24);
			this.checkBoxMatrixAlternating.Name = "checkBoxMatrixAlternating";
			this.checkBoxMatrixAlternating.Size = new System.Drawing.Size(136, 24);
			this.checkBoxMatrixAlternating.TabIndex = 0;
			this.checkBoxMatrixAlternating.Text = "Contraster les lignes";
			// 
			// groupBoxHisto
			// 
			this.groupBoxHisto.Controls.Add(this.checkBoxHistoShowGrid);
			this.groupBoxHisto.Controls.Add(this.checkBoxHistoHighQuality);
			this.groupBoxHisto.Controls.Add(this.checkBoxHistoShowGradients);
			this.groupBoxHisto.Controls.Add(this.checkBoxHistoShowShadows);
			this.groupBoxHisto.Controls.Add(this.checkBoxHistoShowLabels);
			this.groupBoxHisto.Location = new System.Drawing.Point(8, 232);
			this.groupBoxHisto.Name = "groupBoxHisto";
			this.groupBoxHisto.Size = new System.Drawing.Size(304, 120);
			this.groupBoxHisto.TabIndex = 0;
			this.groupBoxHisto.TabStop = false;
			this.groupBoxHisto.Text = "Configuration des histogrammes";
			this.groupBoxHisto.Visible = false;
			// 
			// checkBoxHistoShowGrid
			// 
			this.checkBoxHistoShowGrid.Location = new System.Drawing.Point(160, 24);
			this.checkBoxHistoShowGrid.Name = "checkBoxHistoShowGrid";
			this.checkBoxHistoShowGrid.Size = new System.Drawing.Size(136, 24);
			this.checkBoxHistoShowGrid.TabIndex = 3;
			this.checkBoxHistoShowGrid.Text = "Grille";
			// 
			// checkBoxHistoHighQuality
			// 
			this.checkBoxHistoHighQuality.Location = new System.Drawing.Point(16, 24);
			this.checkBoxHistoHighQuality.Name = "checkBoxHistoHighQuality";
			this.checkBoxHistoHighQuality.Size = new System.Drawing.Size(136, 24);
			this.checkBoxHistoHighQuality.TabIndex = 0;
			this.checkBoxHistoHighQuality.Text = "Haute qualité";
			// 
			// checkBoxHistoShowGradients
			// 
			this.checkBoxHistoShowGradients.Location = new System.Drawing.Point(16, 56);
			this.checkBoxHistoShowGradients.Name = "checkBoxHistoShowGradients";
			this.checkBoxHistoShowGradients.Size = new System.Drawing.Size(136, 24);
			this.checkBoxHistoShowGradients.TabIndex = 1;
			this.checkBoxHistoShowGradients.Text = "Dégradé de couleur";
			// 
			// checkBoxHistoShowShadows
			// 
			this.checkBoxHistoShowShadows.Location = new System.Drawing.Point(16, 88);
			this.checkBoxHistoShowShadows.Name = "checkBoxHistoShowShadows";
			this.checkBoxHistoShowShadows.Size = new System.Drawing.Size(136, 24);
			this.checkBoxHistoShowShadows.TabIndex = 2;
			this.checkBoxHistoShowShadows.Text = "Ombres";
			// 
			// checkBoxHistoShowLabels
			// 
			this.checkBoxHistoShowLabels.Location = new System.Drawing.Point(160, 56);
			this.checkBoxHistoShowLabels.Name = "checkBoxHistoShowLabels";
			this.checkBoxHistoShowLabels.Size = new System.Drawing.Size(136, 24);
			this.checkBoxHistoShowLabels.TabIndex = 4;
			this.checkBoxHistoShowLabels.Text = "Afficher les étiquettes";
			// 
			// comboBoxLabels
			// 
			this.comboBoxLabels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxLabels.Enabled = false;
			this.comboBoxLabels.Location = new System.Drawing.Point(168, 488);
			this.comboBoxLabels.Name = "comboBoxLabels";
			this.comboBoxLabels.Size = new System.Drawing.Size(128, 21);
			this.comboBoxLabels.TabIndex = 8;
			// 
			// labelChoice
			// 
			this.labelChoice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelChoice.Enabled = false;
			this.labelChoice.Location = new System.Drawing.Point(80, 488);
			this.labelChoice.Name = "labelChoice";
			this.labelChoice.Size = new System.Drawing.Size(96, 23);
			this.labelChoice.TabIndex = 9;
			this.labelChoice.Text = "Choix de l\'intitulé :";
			// 
			// DialogConfiguration
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(322, 584);
			this.Controls.Add(this.comboBoxLabels);
			this.Controls.Add(this.groupBoxHisto);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxPlan);
			this.Controls.Add(this.buttonFontSelection);
			this.Controls.Add(this.groupBoxGraph);
			this.Controls.Add(this.groupBoxMatrix);
			this.Controls.Add(this.labelChoice);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "DialogConfiguration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Paramètres d\'affichage";
			this.Controls.SetChildIndex(this.labelChoice, 0);
			this.Controls.SetChildIndex(this.groupBoxMatrix, 0);
			this.Controls.SetChildIndex(this.groupBoxGraph, 0);
			this.Controls.SetChildIndex(this.buttonFontSelection, 0);
			this.Controls.SetChildIndex(this.groupBoxPlan, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.groupBoxHisto, 0);
			this.Controls.SetChildIndex(this.comboBoxLabels, 0);
			this.groupBoxPlan.ResumeLayout(false);
			this.groupBoxGraph.ResumeLayout(false);
			this.groupBoxMatrix.ResumeLayout(false);
			this.groupBoxHisto.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shows the information message each time the box becomes unchecked; checking it shows
		/// nothing.
		/// </summary>
		private void checkBoxMatrixProba_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!checkBoxMatrixProba.Checked)
				MessageBox.Show (XmlLabelHandler.GetMsg("Info.ModeProba"), 
					XmlLabelHandler.GetMsg("Information"), 
					MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
