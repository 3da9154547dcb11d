#region Using Directives

using Smic.Elements;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Smic.ElementLists;
using Smic.GraphAdaptators;
using System.IO;
using WordDocumentEditor;
using System.Xml;
using System.Xml.Schema;

#endregion

namespace Smic.Dialogs
{
	/// <summary>
	/// Summary description for DialogGenerateReport.
	/// </summary>
	public class DialogGenerateReport : CopyrightedForm
	{
        #region Windows.Forms Members

        private TabControl tabControl;
		private TabPage tabPageGeneral;
		private TabPage tabData;
		private TabPage tabResults;
		private GroupBox groupBoxConf;
		private System.Windows.Forms.GroupBox groupBoxOptions;
        private CheckBox checkBoxEverything;
        private CheckBox checkBoxUser;
        private CheckBox checkBoxData;
        private CheckBox checkBoxResult;
        private CheckBox checkBoxCloseWord;
        private CheckBox checkBoxPrint;
        private Label labelPrint;
        private Label labelOpenWord;
        private Label labelGeneral;
        private Label labelUser;
        private Label labelData;
        private Label labelResult;
        private Label labelComplete;
        private CheckedListBox checkedListBoxUser;
        private CheckedListBox checkedListBoxData;
        private CheckedListBox checkedListBoxResult;
        private Button buttonConfMatrix;
        private Button buttonConfPlan;
        private Button buttonOK;
		private Button buttonCancel;
		private System.Windows.Forms.Label labelResultExpertDetail;
		private System.Windows.Forms.CheckBox checkBoxResultExpertDetail;

		#endregion

        #region private Fields

        /// <summary>
        /// flag indiquant si l'appel du formulaire vient d'une impression ou pas
        /// </summary>
        private bool _printFlag;

        /// <summary>
        /// fichier de sauvegarde du rapport edité
        /// </summary>
        private string _filename;

        /// <summary>
        /// Projet
        /// </summary>
        private Project _project;

        /// <summary>
        /// identifiant d'expert courrant
        /// </summary>
        private int _idExpert;

        /// <summary>
        /// table de hashage des donnees a editer dans le rapport
        /// </summary>
        private Hashtable _selectedData = new Hashtable();

        /// <summary>
        /// flag concernant la validité du fichier XML
        /// </summary>
        private bool _isValidXML = true;

        private Button buttonConfHisto;
        private Button buttonConfCurves;
        private Label labelDefinitions;
        private CheckBox checkBoxXML;

        /// <summary>
        /// nom du groupe d'experts courant
        /// </summary>
        private string _expertsGroupName;

        #endregion

        #region private Constructors

        /// <summary>
        /// constructeur par defaut
        /// </summary>
        private DialogGenerateReport()
        {
            InitializeComponent();
            this.buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
        }

		#endregion

		#region private Method : void InitializeComponent()
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
        }

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogGenerateReport));
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.groupBoxOptions = new System.Windows.Forms.GroupBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelOpenWord = new System.Windows.Forms.Label();
			this.checkBoxCloseWord = new System.Windows.Forms.CheckBox();
			this.checkBoxPrint = new System.Windows.Forms.CheckBox();
			this.groupBoxConf = new System.Windows.Forms.GroupBox();
			this.buttonConfCurves = new System.Windows.Forms.Button();
			this.buttonConfMatrix = new System.Windows.Forms.Button();
			this.buttonConfHisto = new System.Windows.Forms.Button();
			this.buttonConfPlan = new System.Windows.Forms.Button();
			this.checkBoxEverything = new System.Windows.Forms.CheckBox();
			this.labelComplete = new System.Windows.Forms.Label();
			this.labelDefinitions = new System.Windows.Forms.Label();
			this.labelResultExpertDetail = new System.Windows.Forms.Label();
			this.checkBoxResultExpertDetail = new System.Windows.Forms.CheckBox();
			this.labelGeneral = new System.Windows.Forms.Label();
			this.checkBoxXML = new System.Windows.Forms.CheckBox();
			this.tabData = new System.Windows.Forms.TabPage();
			this.checkBoxUser = new System.Windows.Forms.CheckBox();
			this.checkBoxData = new System.Windows.Forms.CheckBox();
			this.labelUser = new System.Windows.Forms.Label();
			this.labelData = new System.Windows.Forms.Label();
			this.checkedListBoxUser = new System.Windows.Forms.CheckedListBox();
			this.checkedListBoxData = new System.Windows.Forms.CheckedListBox();
			this.tabResults = new System.Windows.Forms.TabPage();
			this.checkBoxResult = new System.Windows.Forms.CheckBox();
			this.checkedListBoxResult = new System.Windows.Forms.CheckedListBox();
			this.labelResult = new System.Windows.Forms.Label();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.tabPageGeneral.SuspendLayout();
			this.groupBoxOptions.SuspendLayout();
			this.groupBoxConf.SuspendLayout();
			this.tabData.SuspendLayout();
			this.tabResults.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 437);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(464, 16);
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Controls.Add(this.groupBoxOptions);
			this.tabPageGeneral.Controls.Add(this.groupBoxConf);
			this.tabPageGeneral.Controls.Add(this.labelGeneral);
			this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.Size = new System.Drawing.Size(456, 390);
			this.tabPageGeneral.TabIndex = 2;
			this.tabPageGeneral.Text = "Général";
			// 
			// groupBoxOptions
			// 
			this.groupBoxOptions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.groupBoxOptions.Controls.Add(this.labelPrint);
			this.groupBoxOptions.Controls.Add(this.labelOpenWord);
			this.groupBoxOptions.Controls.Add(this.checkBoxCloseWord);
			this.groupBoxOptions.Controls.Add(this.checkBoxPrint);
			this.groupBoxOptions.Location = new System.Drawing.Point(0, 256);
			this.groupBoxOptions.Name = "groupBoxOptions";
			this.groupBoxOptions.Size = new System.Drawing.Size(456, 128);
			this.groupBoxOptions.TabIndex = 17;
			this.groupBoxOptions.TabStop = false;
			this.groupBoxOptions.Text = "Options";
			// 
			// labelPrint
			// 
			this.labelPrint.Location = new System.Drawing.Point(16, 80);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(432, 16);
			this.labelPrint.TabIndex = 15;
			this.labelPrint.Text = "Voulez-vous imprimer le rapport ?";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelOpenWord
			// 
			this.labelOpenWord.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelOpenWord.Location = new System.Drawing.Point(16, 24);
			this.labelOpenWord.Name = "labelOpenWord";
			this.labelOpenWord.Size = new System.Drawing.Size(432, 32);
			this.labelOpenWord.TabIndex = 14;
			this.labelOpenWord.Text = "Vous pouvez choisir d'ouvrir Microsoft Word pour lire le rapport géneré ou alors d'enregistrer le rapport en tache de fond.";
			this.labelOpenWord.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// checkBoxCloseWord
			// 
			this.checkBoxCloseWord.Checked = true;
			this.checkBoxCloseWord.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxCloseWord.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxCloseWord.Location = new System.Drawing.Point(48, 56);
			this.checkBoxCloseWord.Name = "checkBoxCloseWord";
			this.checkBoxCloseWord.Size = new System.Drawing.Size(400, 24);
			this.checkBoxCloseWord.TabIndex = 12;
			this.checkBoxCloseWord.Text = "Ouvrir Word";
			// 
			// checkBoxPrint
			// 
			this.checkBoxPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrint.Location = new System.Drawing.Point(48, 96);
			this.checkBoxPrint.Name = "checkBoxPrint";
			this.checkBoxPrint.Size = new System.Drawing.Size(400, 24);
			this.checkBoxPrint.TabIndex = 11;
			this.checkBoxPrint.Text = "Impression";
			// 
			// groupBoxConf
			// 
			this.groupBoxConf.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.groupBoxConf.Controls.Add(this.buttonConfCurves);
			this.groupBoxConf.Controls.Add(this.buttonConfMatrix);
			this.groupBoxConf.Controls.Add(this.buttonConfHisto);
			this.groupBoxConf.Controls.Add(this.buttonConfPlan);
			this.groupBoxConf.Controls.Add(this.checkBoxEverything);
			this.groupBoxConf.Controls.Add(this.labelComplete);
			this.groupBoxConf.Controls.Add(this.labelDefinitions);
			this.groupBoxConf.Controls.Add(this.labelResultExpertDetail);
			this.groupBoxConf.Controls.Add(this.checkBoxResultExpertDetail);
			this.groupBoxConf.Location = new System.Drawing.Point(0, 56);
			this.groupBoxConf.Name = "groupBoxConf";
			this.groupBoxConf.Size = new System.Drawing.Size(456, 200);
			this.groupBoxConf.TabIndex = 16;
			this.groupBoxConf.TabStop = false;
			this.groupBoxConf.Text = "Configurer le rapport";
			// 
			// buttonConfCurves
			// 
			this.buttonConfCurves.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonConfCurves.Location = new System.Drawing.Point(264, 144);
			this.buttonConfCurves.Name = "buttonConfCurves";
			this.buttonConfCurves.Size = new System.Drawing.Size(176, 23);
			this.buttonConfCurves.TabIndex = 25;
			this.buttonConfCurves.Text = "Configurer les courbes";
			this.buttonConfCurves.Click += new System.EventHandler(this.buttonConfCurves_Click);
			// 
			// buttonConfMatrix
			// 
			this.buttonConfMatrix.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonConfMatrix.Location = new System.Drawing.Point(264, 24);
			this.buttonConfMatrix.Name = "buttonConfMatrix";
			this.buttonConfMatrix.Size = new System.Drawing.Size(176, 23);
			this.buttonConfMatrix.TabIndex = 24;
			this.buttonConfMatrix.Text = "Configurer les matrices";
			this.buttonConfMatrix.Click += new System.EventHandler(this.buttonConfMatrix_Click);
			// 
			// buttonConfHisto
			// 
			this.buttonConfHisto.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonConfHisto.Location = new System.Drawing.Point(264, 64);
			this.buttonConfHisto.Name = "buttonConfHisto";
			this.buttonConfHisto.Size = new System.Drawing.Size(176, 23);
			this.buttonConfHisto.TabIndex = 22;
			this.buttonConfHisto.Text = "Configurer les histogrammes";
			this.buttonConfHisto.Click += new System.EventHandler(this.buttonConfHisto_Click);
			// 
			// buttonConfPlan
			// 
			this.buttonConfPlan.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonConfPlan.Location = new System.Drawing.Point(264, 104);
			this.buttonConfPlan.Name = "buttonConfPlan";
			this.buttonConfPlan.Size = new System.Drawing.Size(176, 23);
			this.buttonConfPlan.TabIndex = 21;
			this.buttonConfPlan.Text = "Configurer les plans";
			this.buttonConfPlan.Click += new System.EventHandler(this.buttonConfPlan_Click);
			// 
			// checkBoxEverything
			// 
			this.checkBoxEverything.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.checkBoxEverything.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxEverything.Location = new System.Drawing.Point(24, 48);
			this.checkBoxEverything.Name = "checkBoxEverything";
			this.checkBoxEverything.Size = new System.Drawing.Size(216, 24);
			this.checkBoxEverything.TabIndex = 19;
			this.checkBoxEverything.Text = "Rapport complet (tout sélectionner)";
			this.checkBoxEverything.CheckedChanged += new System.EventHandler(this.checkBoxEverything_CheckedChanged);
			// 
			// labelComplete
			// 
			this.labelComplete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelComplete.Location = new System.Drawing.Point(16, 32);
			this.labelComplete.Name = "labelComplete";
			this.labelComplete.Size = new System.Drawing.Size(240, 23);
			this.labelComplete.TabIndex = 18;
			this.labelComplete.Text = "Voulez-vous créer un rapport complet ?";
			// 
			// labelDefinitions
			// 
			this.labelDefinitions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelDefinitions.Enabled = false;
			this.labelDefinitions.Location = new System.Drawing.Point(16, 160);
			this.labelDefinitions.Name = "labelDefinitions";
			this.labelDefinitions.Size = new System.Drawing.Size(240, 32);
			this.labelDefinitions.TabIndex = 17;
			this.labelDefinitions.Text = "Voulez-vous insérer les définitions des données et des représentations graphiques ?";
			this.labelDefinitions.Visible = false;
			// 
			// labelResultExpertDetail
			// 
			this.labelResultExpertDetail.Location = new System.Drawing.Point(16, 104);
			this.labelResultExpertDetail.Name = "labelResultExpertDetail";
			this.labelResultExpertDetail.Size = new System.Drawing.Size(232, 40);
			this.labelResultExpertDetail.TabIndex = 16;
			this.labelResultExpertDetail.Text = "Résultat détaillé par expert de chaque groupe ?";
			// 
			// checkBoxResultExpertDetail
			// 
			this.checkBoxResultExpertDetail.Location = new System.Drawing.Point(24, 144);
			this.checkBoxResultExpertDetail.Name = "checkBoxResultExpertDetail";
			this.checkBoxResultExpertDetail.Size = new System.Drawing.Size(232, 16);
			this.checkBoxResultExpertDetail.TabIndex = 17;
			this.checkBoxResultExpertDetail.Text = "Résultats détaillés par expert";
			this.checkBoxResultExpertDetail.CheckedChanged += new System.EventHandler(this.checkBoxResultExpertDetail_CheckedChanged);
			// 
			// labelGeneral
			// 
			this.labelGeneral.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelGeneral.Location = new System.Drawing.Point(16, 16);
			this.labelGeneral.Name = "labelGeneral";
			this.labelGeneral.Size = new System.Drawing.Size(432, 32);
			this.labelGeneral.TabIndex = 14;
			this.labelGeneral.Text = "Cette interface vous permet de configurer votre rapport.  Vous devez sélectionner les données à générer dans les onglets Données et Résultats";
			// 
			// checkBoxXML
			// 
			this.checkBoxXML.Location = new System.Drawing.Point(0, 0);
			this.checkBoxXML.Name = "checkBoxXML";
			this.checkBoxXML.TabIndex = 0;
			// 
			// tabData
			// 
			this.tabData.Controls.Add(this.checkBoxUser);
			this.tabData.Controls.Add(this.checkBoxData);
			this.tabData.Controls.Add(this.labelUser);
			this.tabData.Controls.Add(this.labelData);
			this.tabData.Controls.Add(this.checkedListBoxUser);
			this.tabData.Controls.Add(this.checkedListBoxData);
			this.tabData.Location = new System.Drawing.Point(4, 22);
			this.tabData.Name = "tabData";
			this.tabData.Size = new System.Drawing.Size(456, 390);
			this.tabData.TabIndex = 3;
			this.tabData.Text = "Données";
			this.tabData.Visible = false;
			// 
			// checkBoxUser
			// 
			this.checkBoxUser.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.checkBoxUser.Location = new System.Drawing.Point(8, 360);
			this.checkBoxUser.Name = "checkBoxUser";
			this.checkBoxUser.Size = new System.Drawing.Size(440, 24);
			this.checkBoxUser.TabIndex = 6;
			this.checkBoxUser.Text = "Tout sélectionner";
			this.checkBoxUser.CheckedChanged += new System.EventHandler(this.checkBoxUser_CheckedChanged);
			// 
			// checkBoxData
			// 
			this.checkBoxData.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.checkBoxData.Location = new System.Drawing.Point(8, 176);
			this.checkBoxData.Name = "checkBoxData";
			this.checkBoxData.Size = new System.Drawing.Size(440, 24);
			this.checkBoxData.TabIndex = 5;
			this.checkBoxData.Text = "Tout sélectionner";
			this.checkBoxData.CheckedChanged += new System.EventHandler(this.checkBoxData_CheckedChanged);
			// 
			// labelUser
			// 
			this.labelUser.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelUser.Location = new System.Drawing.Point(8, 200);
			this.labelUser.Name = "labelUser";
			this.labelUser.Size = new System.Drawing.Size(440, 32);
			this.labelUser.TabIndex = 3;
			this.labelUser.Text = "Sélectionnez les informations concernant les participants que vous souhaitez éditer dans votre rapport :";
			this.labelUser.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelData
			// 
			this.labelData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelData.Location = new System.Drawing.Point(8, 8);
			this.labelData.Name = "labelData";
			this.labelData.Size = new System.Drawing.Size(440, 24);
			this.labelData.TabIndex = 2;
			this.labelData.Text = "Sélectionnez les données que vous souhaitez éditer dans votre rapport :";
			this.labelData.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// checkedListBoxUser
			// 
			this.checkedListBoxUser.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.checkedListBoxUser.CheckOnClick = true;
			this.checkedListBoxUser.Location = new System.Drawing.Point(8, 232);
			this.checkedListBoxUser.Name = "checkedListBoxUser";
			this.checkedListBoxUser.Size = new System.Drawing.Size(440, 124);
			this.checkedListBoxUser.TabIndex = 1;
			// 
			// checkedListBoxData
			// 
			this.checkedListBoxData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.checkedListBoxData.CheckOnClick = true;
			this.checkedListBoxData.Location = new System.Drawing.Point(8, 32);
			this.checkedListBoxData.Name = "checkedListBoxData";
			this.checkedListBoxData.Size = new System.Drawing.Size(440, 139);
			this.checkedListBoxData.TabIndex = 0;
			// 
			// tabResults
			// 
			this.tabResults.Controls.Add(this.checkBoxResult);
			this.tabResults.Controls.Add(this.checkedListBoxResult);
			this.tabResults.Controls.Add(this.labelResult);
			this.tabResults.Location = new System.Drawing.Point(4, 22);
			this.tabResults.Name = "tabResults";
			this.tabResults.Size = new System.Drawing.Size(456, 390);
			this.tabResults.TabIndex = 4;
			this.tabResults.Text = "Résultats";
			this.tabResults.Visible = false;
			// 
			// checkBoxResult
			// 
			this.checkBoxResult.Location = new System.Drawing.Point(8, 360);
			this.checkBoxResult.Name = "checkBoxResult";
			this.checkBoxResult.Size = new System.Drawing.Size(440, 24);
			this.checkBoxResult.TabIndex = 5;
			this.checkBoxResult.Text = "Tout sélectionner";
			this.checkBoxResult.CheckedChanged += new System.EventHandler(this.checkBoxResult_CheckedChanged);
			// 
			// checkedListBoxResult
			// 
			this.checkedListBoxResult.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.checkedListBoxResult.CheckOnClick = true;
			this.checkedListBoxResult.Location = new System.Drawing.Point(8, 32);
			this.checkedListBoxResult.Name = "checkedListBoxResult";
			this.checkedListBoxResult.Size = new System.Drawing.Size(440, 319);
			this.checkedListBoxResult.TabIndex = 0;
			// 
			// labelResult
			// 
			this.labelResult.Location = new System.Drawing.Point(8, 8);
			this.labelResult.Name = "labelResult";
			this.labelResult.Size = new System.Drawing.Size(440, 23);
			this.labelResult.TabIndex = 1;
			this.labelResult.Text = "Sélectionnez les résultats que vous souhaitez éditer dans votre rapport :";
			this.labelResult.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// tabControl
			// 
			this.tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tabControl.Controls.Add(this.tabPageGeneral);
			this.tabControl.Controls.Add(this.tabData);
			this.tabControl.Controls.Add(this.tabResults);
			this.tabControl.ItemSize = new System.Drawing.Size(49, 18);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(464, 416);
			this.tabControl.TabIndex = 8;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonOK.Location = new System.Drawing.Point(296, 424);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 9;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonCancel.Location = new System.Drawing.Point(384, 424);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// DialogGenerateReport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 453);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.tabControl);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(472, 480);
			this.Name = "DialogGenerateReport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DialogGenerateReport";
			this.Controls.SetChildIndex(this.tabControl, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.tabPageGeneral.ResumeLayout(false);
			this.groupBoxOptions.ResumeLayout(false);
			this.groupBoxConf.ResumeLayout(false);
			this.tabData.ResumeLayout(false);
			this.tabResults.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region public Method : DialogGenerateReport(...)

		/// <summary>
		/// constructeur standard
		/// </summary>
		/// <param name="project">projet</param>
		/// <param name="printFlag">flag imprimer ou pas le rapport</param>
        public DialogGenerateReport(Project project, bool printFlag)
        {
            InitializeComponent();
            this._printFlag = printFlag;
            buttonOK.Text = XmlLabelHandler.GetMsg("OK");
            buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
            buttonConfPlan.Text = XmlLabelHandler.GetMsg("Smic.Plan.Conf");
            buttonConfMatrix.Text = XmlLabelHandler.GetMsg("Smic.Matrix.Conf");
            buttonConfHisto.Text = XmlLabelHandler.GetMsg("Smic.Histo.Conf");
            buttonConfCurves.Text = XmlLabelHandler.GetMsg("Smic.Curve.Conf");
            tabControl.TabPages[0].Text = XmlLabelHandler.GetMsg("DialogGenerateReport.Tab.General");
            tabControl.TabPages[1].Text = XmlLabelHandler.GetMsg("DialogGenerateReport.Tab.Data");
            tabControl.TabPages[2].Text = XmlLabelHandler.GetMsg("DialogGenerateReport.Tab.Results");
            this.labelGeneral.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.LabelGeneral");
            this.labelComplete.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.LabelComplete");
            this.labelDefinitions.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.LabelDefinitions");
            labelOpenWord.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.LabelOpenWord");
            labelPrint.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.LabelPrint");
            labelData.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.LabelData") + " :";
            labelUser.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.LabelUser") + " :";
            labelResult.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.LabelResults") + " :";
			labelResultExpertDetail.Text =  XmlLabelHandler.GetMsg("DialogGenerateReport.LabelExpertDetail");
			checkBoxData.Text =  XmlLabelHandler.GetMsg("SelectAll");
			checkBoxResult.Text =  XmlLabelHandler.GetMsg("SelectAll");
			checkBoxUser.Text =  XmlLabelHandler.GetMsg("SelectAll");
			checkBoxEverything.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.CompleteReport") + " (" + XmlLabelHandler.GetMsg("SelectAll") + ")";
			checkBoxCloseWord.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.OpenWord");
            checkBoxXML.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.InsertDefinitions");
			checkBoxPrint.Text =  XmlLabelHandler.GetMsg("DialogGenerateReport.Print");
			groupBoxConf.Text =  XmlLabelHandler.GetMsg("DialogGenerateReport.Configuration");
			groupBoxOptions.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.Options");
			checkBoxResultExpertDetail.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.ExpertDetail");
			_project = project;
			InitCheckBoxesList();
			// Setting this box fires checkBoxEverything_CheckedChanged, which checks every list
			// item and disables the lists.
			this.checkBoxEverything.Checked = true;
            this.checkBoxXML.Checked = true;
			if (printFlag)
			{
				this.Text = XmlLabelHandler.GetMsg("PrintReport");
				groupBoxOptions.Enabled = false;
				// In print mode the options are locked and printing is forced on.
				checkBoxPrint.Checked = true;
				// Aide en ligne
				InterfaceHelp.DynamicHelp(this, this.Text);
			}
			else
			{
				// Strips the "&" menu mnemonic from the label.
				this.Text = XmlLabelHandler.GetMsg("Smic.Menu.File.ReportEdition").Replace("&", "");
				InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Smic.Menu.File.ReportEdition"));
			}
        }
		#endregion

		#region private Method : void InitCheckBoxesList()

		/// <summary>
		/// remplissage des check boxes lists
		/// </summary>
        private void InitCheckBoxesList()
        {
            this.InitDataListToCheck();
            this.InitUserListToCheck();
            this.InitResultListToCheck();
        }

        /// <summary>
        /// remplissage de la liste des données à selectionner
        /// </summary>
        private void InitDataListToCheck()
        {
            checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Hypothesis") + " : " + XmlLabelHandler.GetMsg("HypothesisList"));
            checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Hypothesis") + " : " + XmlLabelHandler.GetMsg("HypothesesData"));
            checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Expert.ExpertsGroup") + " : " + XmlLabelHandler.GetMsg("ExpertsGroupList"));
            checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Expert") + " : " + XmlLabelHandler.GetMsg("ExpertList"));
            checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Expert") + " : " + XmlLabelHandler.GetMsg("ExpertsData"));
        }

        /// <summary>
        /// remplissage de la liste des élements concernant la participation
        /// </summary>
        private void InitUserListToCheck()
        {
            checkedListBoxUser.Items.Add(XmlLabelHandler.GetMsg("UserList"));
            checkedListBoxUser.Items.Add(XmlLabelHandler.GetMsg("UsersData"));
            checkedListBoxUser.Items.Add(XmlLabelHandler.GetMsg("Smic.Menu.Workgroup.Abstract").Replace("&", ""));
        }

        /// <summary>
        /// remplissage de la liste des résultats à selectionner
        /// </summary>
        private void InitResultListToCheck()
        {
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawHistogramSimpleProbabilities").Replace("&", ""));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawHistogramIfRealizeProbabilities").Replace("&", ""));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawHistogramIfNoRealizeProbabilities").Replace("&", ""));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawProbabilitiesCurve").Replace("&", ""));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawCondProbabilitiesCurve").Replace("&", ""));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawCondNProbabilitiesCurve").Replace("&", ""));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Result.ProbaMatrix"));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Result.ProbaHist"));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridProbaVectorNet.Title"));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridMatrixPNet.Title"));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridMatrixPbNet.Title"));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.MatrixEffectsR"));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.MatrixEffectsNR"));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.NetProximitiesExpertsScenariPlan").Replace("&", ""));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.NetMatrixElasticity"));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.NetMatrixElasticityNormalized").Replace("&", ""));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.NetStrategicAnalysis").Replace("&", ""));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.NetStrategicAnalysisDep"));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Result.MatrixContrast"));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Result.Extreme"));
            checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Result.ProximityMap"));
        }

		#endregion

		#region private Method : bool IsValidSelection()

		/// <summary>
		/// vérifie que l'utilisateur a selectionné au moins un élément à editer a minima
		/// dans le rapport
		/// </summary>
		/// <returns>booleen</returns>
		private bool IsValidSelection()
		{
            // The selection is valid if at least one data or participant item is checked, or at
            // least one result is checked. Only an all-empty selection is rejected.
            return !(this.IsClear(checkedListBoxData) && this.IsClear(checkedListBoxUser)) || !this.IsClear(checkedListBoxResult);
		}

		/// <summary>
		/// verifie qu'aucun élement de la checkedListBox n'est coché 
		/// </summary>
		/// <param name="checkedListBox">checkedListBox</param>
		/// <returns>booleen</returns>
		private bool IsClear(CheckedListBox checkedListBox)
		{
			return checkedListBox.CheckedItems.Count == 0;
		}

		#endregion

		#region private Method : bool IsSelectedData(string data)

		/// <summary>
		/// verifie que le type de données a appartient bien aux types de données selectionnés
		/// par l'utilisateur
		/// </summary>
		/// <param name="data">type de données</param>
		/// <returns>boolean</returns>
		private bool IsSelectedData(string data)
		{
			// Keys are the display texts of the checked items, taken from the localized labels. A
			// link in the XML layout matches only if its text equals that label exactly.
			return _selectedData[data] != null;
		}

		/// <summary>
		/// verifie qu'au moins un des liens contenus dans le chapitre correspond
		/// aux données selectionnées par l'utilisateur
		/// </summary>
		/// <param name="node">noeud xml du chapitre</param>
		/// <returns>boolean</returns>
		private bool ChapterMustBeEdited(XmlNode node)
		{
			XmlNodeList links = node.SelectNodes("descendant::link");
			foreach (XmlNode link in links)
				if (this.IsSelectedData(link.InnerText))
					return true;
			return false;
		}

		/// <summary>
		/// verifie que le chapitre contient une représentation graphique selectionnée
		/// concernant le type de resultats en cours de traitement
		/// </summary>
		/// <param name="node">noeud xml du chapitre</param>
		/// <param name="currentSelection">type de resultats à traiter</param>
		/// <returns>boolean</returns>
		private bool MustBeEditedNow(XmlNode node, string currentSelection)
		{
			XmlNodeList typeSelections = node.SelectNodes("descendant::typeSelection");
			XmlNodeList links = node.SelectNodes("descendant::link");
			int index = 0;
			foreach (XmlNode typeSelection in typeSelections)
			{
				// Each typeSelection is paired with the link at the same position among the
				// descendants. The chapter layout must therefore give every typeSelection a link
				// in the same order, or the pairing shifts or the index runs past the end.
				if (typeSelection.InnerText.IndexOf(currentSelection) != -1 && this.IsSelectedData(links[index].InnerText))
					return true;
				index++;
			}
			return false;
		}

		/// <summary>
		/// memorise les éléments cochés de la checkedListBox
		/// </summary>
		/// <param name="checkedListBox">checkedListBox</param>
		private void GetCheckedData(CheckedListBox checkedListBox)
		{
			foreach (string item in checkedListBox.CheckedItems)
				_selectedData[item] = true;
		}
		#endregion

		#region private Method : void CheckedListBoxSelection(CheckedListBox checkedListBox)

		/// <summary>
		/// cocher ou décocher tous les éléments de la listbox
		/// </summary>
		/// <param name="checkedListBox">checkedListBox</param>
		/// <param name="selection">booléen</param>
		private void CheckedListBoxSelection(CheckedListBox checkedListBox, bool selection)
		{
			for(int i=0 ; i<checkedListBox.Items.Count ; i++ )
				checkedListBox.SetItemChecked( i, selection );
		}

		/// <summary>
		/// cocher et décocher les éléments de la checkedListBox checkedbox en fonction 
		/// de l'état choisi par l'utilisateur dans la checkBox check
		/// </summary>
		/// <param name="checkBox">la checkBox selectionnant toutes les données</param>
		/// <param name="checkedListBox">la checkedListBox contenant les données à sélectionner</param>
		/// <param name="check">booléen</param>
		private void CheckSelection(CheckedListBox checkedListBox, CheckBox checkBox, bool check)
		{
			// Setting checkBox.Checked also fires its own handler, which ticks the list again with
			// the same value.
			CheckedListBoxSelection(checkedListBox, check);
			checkedListBox.Enabled = !check;
			checkBox.Checked = check;
			checkBox.Enabled = !check;
		}

		#endregion

		#region private Method : string FileSave(string filename)
		/// <summary>
		/// choix du répertoire de sauvegarde de Word pour le fichier de sauvegarde 
		/// </summary>
		/// <param name="filename">le nom du fichier sauvegarde</param>
		/// <returns>le nom du fichier de sauvegarde choisi par l'utilisateur</returns>
		private string FileSave(string filename)
		{
			SaveFileDialog _saveFile = new SaveFileDialog();
			_saveFile.FileName = filename;
			_saveFile.Filter = XmlLabelHandler.GetMsg("WordFiles") + "|*.doc";
			if (_saveFile.ShowDialog() == DialogResult.OK)
				return _saveFile.FileName;
			else
				return null;
		}
		#endregion

		#region private Method : void SimpleExport(DocumentEditor wordEditor, ElementList list, string title, string heading, string blockText)

		/// <summary>
		/// edite une liste d'elements simplement
		/// </summary>
		/// <param name="wordEditor">objet d'édition de Word</param>
		/// <param name="list">liste d'elements</param>
		/// <param name="title">titre de la sous section</param>
		/// <param name="heading">style du titre de la liste</param>
        /// <param name="blockText">style des formules</param>
		private void SimpleExport(DocumentEditor wordEditor, ElementList list, string title, string heading, string blockText)
		{
			wordEditor.SetTextStyle(heading);
			wordEditor.WriteLn(title);
			list.ToWordSimple(wordEditor, blockText);
		}

		/// <summary>
		/// edite une table de hashage des groupes d'experts
		/// </summary>
		/// <param name="wordEditor">objet d'édition de Word</param>
		/// <param name="hashtable">table de hashage</param>
		/// <param name="title">titre</param>
		/// <param name="heading">style du titre</param>
        /// <param name="blockText">style des paragraphes</param>
		private void SimpleExport(DocumentEditor wordEditor, Hashtable hashtable, string title, string heading, string blockText)
		{
			wordEditor.SetTextStyle(heading);
			wordEditor.WriteLn(title);
			HashTableToWordSimple(wordEditor, blockText);
		}

		/// <summary>
		/// edite une table de hashage des groupes d'experts sous format Word
		/// (sous forme de liste à puces)
		/// </summary>
		/// <param name="wordEditor">objet d'édition de Word</param>
		/// <param name="style">style des titres</param>
		public void HashTableToWordSimple(DocumentEditor wordEditor, string style)
		{
			if (style != null)
				wordEditor.SetTextStyle(style);
			wordEditor.SetBulleting(true);
			foreach (string key in _project.GroupExpertsHashTable.Keys)
				wordEditor.WriteLn(key);
			wordEditor.SetBulleting(false);
		}

		#endregion

		#region private Method : void DetailedExport(DocumentEditor wordEditor, ElementList list, string title, string heading, string subHeading, string blockText)

		/// <summary>
		/// edite une liste d'elements simplement
		/// </summary>
		/// <param name="wordEditor">objet d'édition de Word</param>
		/// <param name="list">liste d'elements</param>
		/// <param name="title">titre de la sous section</param>
		/// <param name="heading">style du titre de la liste</param>
		/// <param name="subHeading">style du titre de l'element</param>
		/// <param name="blockText">style des formules</param>
		private void DetailedExport(DocumentEditor wordEditor, ElementList list, string title, string heading, string subHeading, string blockText)
		{
			wordEditor.SetTextStyle(heading);
			wordEditor.WriteLn(title);
			list.ToWordDetailed(wordEditor, subHeading, blockText, false);
		}

		/// <summary>
		/// edite une table de hashage des groupes d'experts
		/// </summary>
		/// <param name="wordEditor">objet d'édition de Word</param>
		/// <param name="hashtable">table de hashage</param>
		/// <param name="title">titre</param>
		/// <param name="heading">style du titre</param>
		/// <param name="subHeading">style des sous titre</param>
		/// <param name="blockText">style des paragraph</param>
		private void DetailedExport(DocumentEditor wordEditor, Hashtable hashtable, string title, string heading, string subHeading, string blockText)
		{
			wordEditor.SetTextStyle(heading);
			wordEditor.WriteLn(title);
			HashTableToWordDetailed(wordEditor, subHeading, blockText, false);
		}

        /// <summary>
        /// edite une table de hashage des ExpertsGroup sous format Word
        /// </summary>
        /// <param name="wordEditor">objet d'édition de Word</param>
        /// <param name="heading">style des titres de 1er niveau</param>
        /// <param name="blockText">style pour les paragraphes</param>
        /// <param name="displayEmpty">flag : faire apparaître ou non les champs
        /// vide ou non renseignés</param>
        public void HashTableToWordDetailed(DocumentEditor wordEditor, string heading, string blockText, bool displayEmpty)
		{
			IDictionaryEnumerator enumerator = _project.GroupExpertsHashTable.GetEnumerator();

			while (enumerator.MoveNext())
			{
				GroupExperts groupOfExperts = (GroupExperts) enumerator.Value;
				wordEditor.SetTextStyle("Lips Heading 2");
				wordEditor.WriteLn(groupOfExperts.GroupName);
				// The paste methods read _idExpert and _expertsGroupName instead of taking
				// parameters. The group's name is set even when it has no expert, for its synthesis.
				_expertsGroupName = groupOfExperts.GroupName;

				foreach (Expert expert in groupOfExperts)
				{
					// _idExpert must be set before WriteDataFromXml runs for this expert.
					_idExpert = _project.ExpertList.GetByLongLabel(expert.LongLabel);					

					// An expert whose probabilities are incomplete has no results to show.
					if (this.checkBoxResultExpertDetail.Checked && expert.IsFullExpert())
					{
						wordEditor.SetTextStyle("Lips Heading 3");
						wordEditor.WriteLn(expert.ShortLabel + " (" + expert.LongLabel + ")");
					
						this.WriteDataFromXml(wordEditor, "Expert");
					}
				}
				// A group synthesis is written when the group has more than one expert, or when no
				// per-expert sections were written. A single-expert group in detail mode already
				// shows its only expert, and a group with no complete expert has no results.
				if ((groupOfExperts.Count > 1 || !checkBoxResultExpertDetail.Checked) && groupOfExperts.IsValidForResults())
				{
					wordEditor.SetTextStyle("Lips Heading 3");
					wordEditor.WriteLn("Synthèse du groupe : " + _expertsGroupName);
					this.WriteDataFromXml(wordEditor, "Group");
				}
			}

			// With several groups, an all-experts synthesis is written. With one group but several
			// experts, the "CP" variant is written instead. With a single expert, neither is
			// written.
			if (_project.GroupExpertsHashTable.Count > 1)
			{
				wordEditor.SetTextStyle("Lips Heading 2");
				wordEditor.WriteLn("Synthèse sur l'ensemble des experts");
				this.WriteDataFromXml(wordEditor, "All");
			}
			else if (_project.ExpertList.Count > 1)
			{
				wordEditor.SetTextStyle("Lips Heading 2");
				wordEditor.WriteLn("Synthèse sur l'ensemble des experts");
				this.WriteDataFromXml(wordEditor, "CP");
			}
		}

		#endregion

        #region private Method - FillMap Methods

        /// <summary>
        /// creation d'une map d'experts
        /// </summary>
        /// <returns></returns>
        private Hashtable FillMapExperts()
        {
            Hashtable map = new Hashtable();
            foreach (Expert expert in _project.ExpertList)
            {
                map[expert.LongLabel] = true;
            }
            return map;
        }

        /// <summary>
        /// creation d'une map de groupes d'experts
        /// </summary>
        /// <returns></returns>
        private Hashtable FillMapGroups()
        {
            Hashtable map = new Hashtable();
            IDictionaryEnumerator enumerator = _project.GroupExpertsHashTable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                map[enumerator.Key.ToString()] = true;
            }
            return map;
        }

        #endregion

        #region private Method : bool WriteTitleGroup(DocumentEditor wordEditor, string GroupName, bool titleWritten) 

        /// <summary>
        /// méthode d'écriture du nom du groupe d'expert concerné par le résultat
        /// </summary>
        /// <param name="wordEditor">editeur de Word</param>
        /// <param name="GroupName">nom du groupe d'experts</param>
        /// <param name="titleWritten">true si le titre a déja été écrit</param>
        /// <returns>true si le titre a ete ecrit</returns>
        private bool WriteTitleGroup(DocumentEditor wordEditor, string GroupName, bool titleWritten)
        {
            if (!titleWritten)
            {
                wordEditor.SetTextStyle("Lips Heading 4");
                wordEditor.WriteLn(XmlLabelHandler.GetMsg("DialogGenerateReport.ResultGroup") + " : " + GroupName);                    
                return true;
            }
            else
                return titleWritten;
        }

        #endregion

        #region private Method : void SetFineTOC(DocumentEditor wordEditor)

        /// <summary>
        /// méthode d'amelioration du tableau des matieres
        /// </summary>
        /// <param name="wordEditor">editeur de Word</param>
        public void SetFineTOC(DocumentEditor wordEditor)
        {
            // Paramètrage des styles du sommaire
            try
            {
                // Pour Word2003
                wordEditor.SetStyleBase("TM 1", "Lips Block Text");
                // The "TM n" names are the localized table-of-contents style names. If any call
                // throws, the block stops there, so the styles before it may already be changed
                // when the "TOC n" names are tried.
                wordEditor.SetStyleName("TM 1", "Tahoma");
                wordEditor.SetStyleSize("TM 1", 10);
                wordEditor.SetStyleCaps("TM 1", false);
                wordEditor.SetStyleBold("TM 1", false);
                wordEditor.SetStyleSpacingBefore("TM 1", 6);
                wordEditor.SetStyleBase("TM 2", "Lips Block Text");
                wordEditor.SetStyleName("TM 2", "Tahoma");
                wordEditor.SetStyleSize("TM 2", 10);
                wordEditor.SetStyleCaps("TM 2", false);
                wordEditor.SetStyleBold("TM 2", false);
                wordEditor.SetStyleSpacingBefore("TM 2", 0);
                // Left indents grow by level: 0 for TM 1, 0.35 for TM 2, 0.71 for TM 3.
                wordEditor.SetStyleSpacingLeft("TM 2", (float)0.35);
                wordEditor.SetStyleBase("TM 3", "Lips Block Text");
                wordEditor.SetStyleName("TM 3", "Tahoma");
                wordEditor.SetStyleSize("TM 3", 10);
                wordEditor.SetStyleCaps("TM 3", false);
                wordEditor.SetStyleBold("TM 3", false);
                wordEditor.SetStyleSpacingLeft("TM 3", (float)0.71);
            }
            catch (Exception)
            {
                // Pour Word2000
                try
                {
                    // English style names. A failure here is swallowed, and the table of contents
                    // keeps whatever styling has been applied so far.
                    wordEditor.SetStyleBase("TOC 1", "Lips Block Text");
                    wordEditor.SetStyleName("TOC 1", "Tahoma");
                    wordEditor.SetStyleSize("TOC 1", 10);
                    wordEditor.SetStyleCaps("TOC 1", false);
                    wordEditor.SetStyleBold("TOC 1", false);
                    wordEditor.SetStyleSpacingBefore("TOC 1", 6);
                    wordEditor.SetStyleBase("TOC 2", "Lips Block Text");
                    wordEditor.SetStyleName("TOC 2", "Tahoma");
                    wordEditor.SetStyleSize("TOC 2", 10);
                    wordEditor.SetStyleCaps("TOC 2", false);
                    wordEditor.SetStyleBold("TOC 2", false);
                    wordEditor.SetStyleSpacingBefore("TOC 2", 0);
                    wordEditor.SetStyleSpacingLeft("TOC 2", (float)0.35);
                    wordEditor.SetStyleBase("TOC 3", "Lips Block Text");
                    wordEditor.SetStyleName("TOC 3", "Tahoma");
                    wordEditor.SetStyleSize("TOC 3", 10);
                    wordEditor.SetStyleCaps("TOC 3", false);
                    wordEditor.SetStyleBold("TOC 3", false);
                    wordEditor.SetStyleSpacingLeft("TOC 3", (float)0.71);
                }
                catch (Exception)
                { }
            }
        }

        #endregion

        #region private Method - Write Methods

        private void WriteTitle(DocumentEditor wordEditor)
        {
            // The project name goes into the page header, and then the cursor returns to the body.
            wordEditor.GoToHeader();
            wordEditor.Write("Smic - " + _project.ProjectName);
            wordEditor.ReturnsToDocument();
        }

        private void WriteFirstPage(DocumentEditor wordEditor)
        {
            wordEditor.NewLine(18);
            wordEditor.SetTextStyle("Titre Page de Garde");
            wordEditor.WriteLn(XmlLabelHandler.GetMsg("DialogGenerateReport.Title"));
            wordEditor.WriteLn(_project.ProjectName);
            wordEditor.Pagebreak();
        }

        private void WriteTOC(DocumentEditor wordEditor)
        {
            wordEditor.SetTextStyle("Titre 0");
            wordEditor.WriteLn(XmlLabelHandler.GetMsg("DialogGenerateReport.TOC"));
            wordEditor.AddTOC();
            this.SetFineTOC(wordEditor);
        }

        private void WriteUsers(DocumentEditor wordEditor)
        {
            // The participants section is skipped when nothing is checked or the project has no
            // users.
            if (this.IsClear(this.checkedListBoxUser) || _project.UserList.Count == 0)
                return;

            // ecriture des titres de partie
            wordEditor.SetTextStyle("Lips Heading 1");
            wordEditor.WriteLn(XmlLabelHandler.GetMsg("DialogGenerateReport.UserPresentation"));

            // edition de la liste des participants
            if (this.checkedListBoxUser.CheckedIndices.Contains(0))
                SimpleExport(wordEditor, _project.UserList, XmlLabelHandler.GetMsg("UserList"), "Lips Heading 2", "Lips Block Text");
            if (this.checkedListBoxUser.CheckedIndices.Contains(1))
                DetailedExport(wordEditor, _project.UserList, XmlLabelHandler.GetMsg("DialogGenerateReport.UsersDescription"), "Lips Heading 2", "Lips Heading 3", "Lips Block Text");
        }

        private void WriteData(DocumentEditor wordEditor)
        {
            // The hypothesis heading is written only if one of its two items is checked. The
            // expert heading below follows the same rule for items 2 to 4.
            if (this.checkedListBoxData.CheckedIndices.Contains(0) || this.checkedListBoxData.CheckedIndices.Contains(1))
            {
                // ecriture des titres de partie
                wordEditor.SetTextStyle("Lips Heading 1");
                wordEditor.WriteLn(XmlLabelHandler.GetMsg("DialogGenerateReport.HypothesisTitle"));
            }
            // edition des hypothèses
            if (this.checkedListBoxData.CheckedIndices.Contains(0))
                SimpleExport(wordEditor, _project.HypothesisList, XmlLabelHandler.GetMsg("HypothesisList"), "Lips Heading 2", "Lips Block Text");
            if (this.checkedListBoxData.CheckedIndices.Contains(1))
                DetailedExport(wordEditor, _project.HypothesisList, XmlLabelHandler.GetMsg("DialogGenerateReport.HypothesesDescription"), "Lips Heading 2", "Lips Heading 3", "Lips Block Text");

            if (this.checkedListBoxData.CheckedIndices.Contains(2) || this.checkedListBoxData.CheckedIndices.Contains(3) || this.checkedListBoxData.CheckedIndices.Contains(4))
            {
                // ecriture des titres de partie
                wordEditor.SetTextStyle("Lips Heading 1");
                wordEditor.WriteLn(XmlLabelHandler.GetMsg("DialogGenerateReport.ExpertTitle"));
            }
            // edition des experts
            if (this.checkedListBoxData.CheckedIndices.Contains(2))
                SimpleExport(wordEditor, _project.GroupExpertsHashTable, XmlLabelHandler.GetMsg("ExpertsGroupList"), "Lips Heading 2", "Lips Block Text");
            if (this.checkedListBoxData.CheckedIndices.Contains(3))
				SimpleExport(wordEditor, _project.ExpertList, XmlLabelHandler.GetMsg("ExpertList"), "Lips Heading 2", "Lips Block Text");
            if (this.checkedListBoxData.CheckedIndices.Contains(4))
                DetailedExport(wordEditor, _project.ExpertList, XmlLabelHandler.GetMsg("DialogGenerateReport.ExpertsDescription"), "Lips Heading 2", "Lips Heading 3", "Lips Block Text");
  
	        // Indices 5 to 7 of the data list exist only while the per-expert detail box is
	        // ticked. Without them, the expert-group results section is written only when at least
	        // one result is checked.
	        if (this.checkedListBoxResult.CheckedIndices.Count > 0 || this.checkedListBoxData.CheckedIndices.Contains(5) ||
		        this.checkedListBoxData.CheckedIndices.Contains(6) || this.checkedListBoxData.CheckedIndices.Contains(7))
				DetailedExport(wordEditor, _project.GroupExpertsHashTable, XmlLabelHandler.GetMsg("DialogGenerateReport.SmicTitle"), "Lips Heading 1",  "Lips Heading 2", "Lips Heading 3");
        }

        private void WriteSynthese(DocumentEditor wordEditor)
        {
            // The abstract is written only when it is checked and not null or empty.
            if (this.checkedListBoxUser.CheckedIndices.Contains(2) && _project.Abstract != null && _project.Abstract != "")
            {
                wordEditor.SetTextStyle("Lips Heading 1");
                wordEditor.WriteLn(XmlLabelHandler.GetMsg("Smic.Menu.Workgroup.Abstract").Replace("&", ""));
                wordEditor.SetTextStyle("Lips Block Text");
                wordEditor.WriteLn(_project.Abstract);                
            }
        }

        #endregion

        #region private Method : XmlDocument LoadXML(string fileName)

        /// <summary>
        /// Méthode intialisant le document XML et controlant qu'il soit bien valide
        /// </summary>
        /// <param name="fileName">chemin d'accès vers le fichier XML</param>
        private XmlDocument LoadXML(string fileName)
        {
            XmlDocument document = new XmlDocument();
            // The file is validated first and loaded only if validation passes. A null result
            // makes the caller write nothing for this data type.
            if (!ValidateXML(fileName))
                return null;
            document.Load(fileName);
            return document;
        }

        /// <summary>
        /// Méthode qui contrôle que le fichier XML utilisé pour charger la présentation et le rangement
        /// des données dans le rapport word est bien valide
        /// </summary>
        /// <param name="fileName">chemin d'accès vers le fichier XML</param>
        private bool ValidateXML(string fileName)
        {
            XmlTextReader reader = new XmlTextReader(fileName);		
            XmlValidatingReader validator = new XmlValidatingReader(reader);
            try
            {
                // Validation is against the DTD. The whole document must be read so that every
                // validation event fires before the result is returned.
                validator.ValidationType = ValidationType.DTD; 
                validator.ValidationEventHandler += new ValidationEventHandler(ValidationHandler);
                while ((validator.Read()));
                // The reader is closed on both the normal path and the exception path so the file
                // is released before document.Load reopens it.
                reader.Close();
            }
            catch(Exception e)
            {
                MessageBox.Show(XmlLabelHandler.GetMsg("Error.InvalidXml") + "\r\n" + e.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                reader.Close();
                return false;
            }
            // The handler only ever sets _isValidXML to false, and nothing here sets it back.
            // After one invalid read, every later validation by this dialog returns false.
            return _isValidXML;
        }

        /// <summary>
        /// Méthode affichant un message d'erreur en cas de validité 
        /// du fichier XML
        /// </summary>
        private void ValidationHandler(object sender, ValidationEventArgs args)
        {
            MessageBox.Show(XmlLabelHandler.GetMsg("Error.InvalidXml") + "\r\n" + args.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            _isValidXML = false;
        }

        #endregion

        #region private Method : void WriteDataFromXml()

        /// <summary>
        /// Méthode permettant d'éditer les données en fonction du fichier XML 
        /// choisi par l'utilisateur
        /// </summary>
        /// <param name="wordEditor">editeur de document Word</param>
        /// <param name="currentDataType">type de resultats à traiter</param>
        private void WriteDataFromXml(DocumentEditor wordEditor, string currentDataType)
        {
            // The layout file is loaded and validated again on each call, and this method runs
            // once per expert, group and synthesis.
            string fileName = Application.StartupPath + Smic.xml_report_name;
            XmlDocument xmlDocument = LoadXML(fileName); // load the xml report 
			
            //si le document xml n'est pas valide, on ne poiursuit pas la procedure de generation du
            //rapport
            if (xmlDocument == null)
                return;

            XmlNodeList xmlNodeList = xmlDocument.GetElementsByTagName("chapterList");
            // methode recursive
            for (int i = 0; i < xmlNodeList.Count; i++)
                if (xmlNodeList[i].ParentNode.Name == "SmicReport")
                ReadChapterListAndEditReport(xmlNodeList[i].ChildNodes, wordEditor, currentDataType);

        }

        /// <summary>
        /// Méthode chargée de lire une liste de chapitres d'un fichier au format XML
        /// </summary>
        /// <param name="nodeList">liste de chapitres à lire</param>
        /// <param name="wordEditor">editeur de document Word</param>
        /// <param name="currentDataType">type de resultats à traiter</param>
        private void ReadChapterListAndEditReport(XmlNodeList nodeList, DocumentEditor wordEditor, string currentDataType)
        {
            foreach (XmlNode xmlNode in nodeList)
                ReadChapterAndEditReport(xmlNode, wordEditor, currentDataType);
        }

        /// <summary>
        /// Méthode chargée de lire un chapitre d'un fichier au format XML
        /// </summary>
        /// <param name="xmlNode">noeud xml correspondant au chapitre a lire</param>
        /// <param name="wordEditor">editeur de document Word</param>
        /// <param name="currentDataType">type de resultats à traiter</param>
        private void ReadChapterAndEditReport(XmlNode xmlNode, DocumentEditor wordEditor, string currentDataType)
        {
            // These defaults are used when a chapter has no chapterName or chapterStyle child.
            string chapterName = "Chapter Name";
            string chapterStyle = "Lips Block Text";
            XmlNode childNode;
            // Vérification que le chapitre contient des sujets concernés par les
            // données choisies par l'utilisateur
            // Vérification que le chapitre est bien concerné par les données traitées 
            // dans le rapport
            if (this.ChapterMustBeEdited(xmlNode) && this.MustBeEditedNow(xmlNode, currentDataType))
            {
                foreach (XmlNode childNode_ in xmlNode.ChildNodes)
                {
                    childNode = childNode_;
                    if (childNode.Name == "chapterName")
                        chapterName = childNode.InnerText;
                    else if (childNode.Name == "chapterStyle")
                        chapterStyle = childNode.InnerText;
                }
                wordEditor.NewLine();
                wordEditor.SetTextStyle(chapterStyle);
                wordEditor.WriteLn(chapterName);
                foreach (XmlNode childNode_ in xmlNode.ChildNodes)
                {
                    childNode = childNode_;
                    if (childNode.Name == "chapterList")
                        ReadChapterListAndEditReport(childNode.ChildNodes, wordEditor, currentDataType);
                    else if (childNode.Name == "formGraphList")
                        ReadFormGraphList(childNode.ChildNodes, wordEditor, currentDataType);
                }
            }
        }

        /// <summary>
        /// Méthode chargée de lire une liste de représentations graphiques d'un fichier au format XML
        /// </summary>
        /// <param name="nodeList">liste de représentations graphiques à lire</param>
        /// <param name="wordEditor">editeur de document Word</param>
        /// <param name="currentDataType">type de resultats à traiter</param>
        private void ReadFormGraphList(XmlNodeList nodeList, DocumentEditor wordEditor, string currentDataType)
        {
            foreach (XmlNode xmlNode in nodeList)
                ReadFormGraphAndPaste(xmlNode, wordEditor, currentDataType);
        }

        /// <summary>
        /// Méthode chargée de lire une représentation graphique d'un fichier au format XML
        /// </summary>
        /// <param name="xmlNode">noeud xml correspondant à la représentation graphique à lire</param>
        /// <param name="wordEditor">editeur de document Word</param>
        /// <param name="currentDataType">type de resultats à traiter</param>
        private void ReadFormGraphAndPaste(XmlNode xmlNode, DocumentEditor wordEditor, string currentDataType)
        {
            string link = "";
            string type = "";
            string typeForm = "";
            string styleTitleForm = "";
            string typeSelection = "";

            foreach (XmlNode node in xmlNode)
            {
                if (node.Name == "link")
                    link = node.InnerText;
                else if (node.Name == "type")
                    type = node.InnerText;
                else if (node.Name == "typeForm")
                    typeForm = node.InnerText;
                else if (node.Name == "styleTitleForm")
                    styleTitleForm = node.InnerText;
                else if (node.Name == "typeSelection")
                    typeSelection = node.InnerText;
            }
            Type adaptatorType;
            if (this.IsSelectedData(link))
            {
                //Pour chaque données choisi par l'utilisateur, on controle que l'adaptateur correspondant
                //possède dans sa méthode de remplissage tous les cas de figures
                //ex : si l'utilisateur fait un choix par experts et par experts groupe, l'adaptateur
                //correspondant doit posseder une méthode de remplissage qui remplit le dialogue pour les 
                //experts et par experts groupe
                //ex2 : si l'utilisateur demande les resultats pour toutes les hypothèses, l'adaptateur
                //correspondant doit être capable de remplir les resultats pour toutes les hypothèses
                //-----------------------------------
                //chaque adaptateur doit pouvoir remplir le dialogue pour les differentes demandes
                //de représentations comprises dans le fichier XML par defaut

                //type est le nom de la classe adaptateur
                //typeForm est le type de représentation graphique (avec ou sans cadre de dialogue)
                //styleTitleForm est le style du titre de la représentation graphique
                //typeSelection est les types des données demandées par l'utilisateur
                adaptatorType = Type.GetType("Smic.GraphAdaptators.GraphAdaptator" + type);
                // The adaptor class name is built from the "type" element. Type.GetType with a
                // bare name searches only the calling assembly and mscorlib, so an unresolved name
                // returns null and triggers this message.
                if (adaptatorType == null)
                {
                    MessageBox.Show(type + " : " + XmlLabelHandler.GetMsg("DialogGenerateReport.Error.Link"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (currentDataType == "Expert")
                    this.PasteDataInWordReport(_project.GraphAdaptatorGetByType(adaptatorType), styleTitleForm, wordEditor, typeSelection);
                else if (currentDataType == "Group")
                    this.PasteDataGroup(_project.GraphAdaptatorGetByType(adaptatorType), styleTitleForm, wordEditor, typeSelection);
                else if (currentDataType == "All")
                    this.PasteDataAllExperts(_project.GraphAdaptatorGetByType(adaptatorType), styleTitleForm, wordEditor, typeSelection);
                else if (currentDataType == "CP")
                    this.PasteDataCP(_project.GraphAdaptatorGetByType(adaptatorType), styleTitleForm, wordEditor, typeSelection);
            }
        }

        /// <summary>
        /// Méthode chargée d'éditer les données du rapport qui correspondent au cas de figure
        /// ou l'utilisateur demande un rapport portant sur plusieurs experts ou groupes d'experts
        /// et sans avoir choisi de résultats par expert ou groupe d'experts
        /// </summary>
        /// <param name="wordEditor">editeur de document Word</param>
        /// <param name="styleTitle">style de titre pour la représentation graphique courante</param>
        /// <param name="adaptator">adaptateur de représentation graphique choisi par l'utilisateur</param>
        /// <param name="typeSelection">typeSelection de représentation graphique demandé
        /// par l'utilisateur (Expert, Group, All, CP)</param>
        private void PasteDataCP(GraphAdaptator adaptator, string styleTitle, DocumentEditor wordEditor, string typeSelection)
        {
            // IndexOf is a substring match, so a typeSelection text lists every data type it
            // applies to.
            if (typeSelection.IndexOf("CP") != -1)
            {
                Type hypDataType = adaptator.GetType().GetInterface("Smic.GraphAdaptators.IHypData", true);
                if (hypDataType != null)
                    this.WriteGroupData1(wordEditor, adaptator, _expertsGroupName, styleTitle, true);
                else if (adaptator.GetType().IsSubclassOf(typeof(GraphAdaptatorPlan)))
                    this.WriteAFCPlans(wordEditor, adaptator, styleTitle);
            }
        }

        /// <summary>
        /// Méthode chargée d'éditer les données du rapport qui correspondent au cas de figure
        /// ou l'utilisateur demande un rapport portant sur tous les experts
        /// </summary>
        /// <param name="wordEditor">editeur de document Word</param>
        /// <param name="styleTitle">style de titre pour la représentation graphique courante</param>
        /// <param name="adaptator">adaptateur de représentation graphique choisi par l'utilisateur</param>
        /// <param name="typeSelection">typeSelection de représentation graphique demandé
        /// par l'utilisateur (Expert, Group, All, CP)</param>
        private void PasteDataAllExperts(GraphAdaptator adaptator, string styleTitle, DocumentEditor wordEditor, string typeSelection)
        {
            // IHypData is tested before IExpertData, so an adaptor that implements both is handled
            // as hypothesis data.
            if (typeSelection.IndexOf("All") != -1)
            {
                Type expertDataType = adaptator.GetType().GetInterface("Smic.GraphAdaptators.IExpertData", true);
                Type hypDataType = adaptator.GetType().GetInterface("Smic.GraphAdaptators.IHypData", true);
                if (hypDataType != null)
                    this.WriteGroupData1(wordEditor, adaptator, "Ensemble des experts", styleTitle, true);
                else if (expertDataType != null)
                    this.WriteGroupData2(wordEditor, adaptator, "Ensemble des experts", styleTitle, TypeSelection.All);
                else if (adaptator.GetType().IsSubclassOf(typeof(GraphAdaptatorPlan)))
                    this.WriteAFCPlans(wordEditor, adaptator, styleTitle);
            }
        }

        /// <summary>
        /// Méthode chargée d'éditer les données du rapport qui correspondent au cas de figure
        /// ou l'utilisateur demande un rapport portant sur plusieurs groupes d'experts
        /// et sans avoir choisi de résultats par groupe d'experts
        /// </summary>
        /// <param name="wordEditor">editeur de document Word</param>
        /// <param name="styleTitle">style de titre pour la représentation graphique courante</param>
        /// <param name="adaptator">adaptateur de représentation graphique choisi par l'utilisateur</param>
        /// <param name="typeSelection">typeSelection de représentation graphique demandé
        /// par l'utilisateur (Expert, Group, All, CP)</param>
        private void PasteDataGroup(GraphAdaptator adaptator, string styleTitle, DocumentEditor wordEditor, string typeSelection)
        {
            if (typeSelection.IndexOf("Group") != -1)
            {
                Type expertDataType = adaptator.GetType().GetInterface("Smic.GraphAdaptators.IExpertData", true);
                Type hypDataType = adaptator.GetType().GetInterface("Smic.GraphAdaptators.IHypData", true);
                if (hypDataType != null)
                    this.WriteGroupData1(wordEditor, adaptator, _expertsGroupName, styleTitle, false);
                else if (expertDataType != null)
                    this.WriteGroupData2(wordEditor, adaptator, _expertsGroupName, styleTitle, TypeSelection.Group);
            }
        }

		/// <summary>
		/// editer les données résultats concernant un groupe d'expert handler pour le IHypData
		/// </summary>
		/// <param name="wordEditor">object d'édition du document Word</param>
		/// <param name="adaptator">adaptateur de representation graphique</param>
		/// <param name="groupName">nom du groupe d'experts</param>
		/// <param name="styleTitle">style du titre</param>
		/// <param name="allExpert">flag tous les experts ou pas</param>
		private void WriteGroupData1(DocumentEditor wordEditor, GraphAdaptator adaptator, string groupName, string styleTitle, bool allExpert)
		{
			((IHypData) adaptator).AllExperts = allExpert;
			((IHypData) adaptator).GroupName = groupName;
			for (int i=0; i<_project.HypothesisList.Count;i++)
			{
				((IHypData) adaptator).HypothesisSelected = _project.HypothesisList.Get(i);
				// These two adaptor types are compared by full type name and plot one hypothesis
				// at a time. Every other IHypData adaptor is sent once for each ordered pair of
				// distinct hypotheses, for example 4 hypotheses give 4 × 3 = 12 outputs.
				if (adaptator.GetType().ToString() != "Smic.GraphAdaptators.GraphAdaptatorHistoBrutProbaSimple" 
					&& adaptator.GetType().ToString() != "Smic.GraphAdaptators.GraphAdaptatorRawProbabilitiesCurve")
				{
					for (int j=0; j<_project.HypothesisList.Count;j++)
					{
						((IHypRefData) adaptator).HypothesisRef = _project.HypothesisList.Get(j);
						// A hypothesis is never paired with itself as its own reference.
						if (i!=j) 
							adaptator.SendToWord(wordEditor, styleTitle);
					}
				}
				else
					adaptator.SendToWord(wordEditor, styleTitle);
			}	
		}

		/// <summary>
		/// editer les données résultats concernant un groupe d'expert handler pour IExpertData
		/// </summary>
		/// <param name="wordEditor">object d'édition du document Word</param>
		/// <param name="adaptator">adaptateur de representation graphique</param>
		/// <param name="groupName">nom du groupe d'experts</param>
		/// <param name="styleTitle">style du titre</param>
		/// <param name="typeSelection">type de selection</param>
		private void WriteGroupData2(DocumentEditor wordEditor, GraphAdaptator adaptator, string groupName, string styleTitle, TypeSelection typeSelection)
		{
			((IExpertData) adaptator).TypeSel = typeSelection;
			((IExpertData) adaptator).GroupName = groupName;
			adaptator.SendToWord(wordEditor, styleTitle);	
		}

		/// <summary>
		/// ecriture des plans factoriels dans le rapport
		/// </summary>
		/// <param name="wordEditor">object d'édition du document Word</param>
		/// <param name="adaptator">adaptateur de representation graphique</param>
		/// <param name="styleTitle">style du titre</param>
		private void WriteAFCPlans(DocumentEditor wordEditor, GraphAdaptator adaptator, string styleTitle)
		{
			Hashtable map;
			map = FillMapExperts();
			((GraphAdaptatorPlanAFC)adaptator).TypeSel = TypeSelection.Expert;
			((GraphAdaptatorPlanAFC)adaptator).Map = map;
			((GraphAdaptatorPlanAFC)adaptator).SendToWord(wordEditor, "Lips Heading 5");

			map = FillMapGroups();
			((GraphAdaptatorPlanAFC)adaptator).TypeSel = TypeSelection.Group;
			((GraphAdaptatorPlanAFC)adaptator).Map = map;
			((GraphAdaptatorPlanAFC)adaptator).SendToWord(wordEditor, "Lips Heading 5");
		}


		///<summary> 
		///Méthode chargée d'éditer les données du rapport qui correspondent au cas de figure
		///ou l'utilisateur demande un rapport portant sur un seul experts
		///</summary>
		///<param name="wordEditor">editeur de document Word</param>
		///<param name="styleTitle">style de titre pour la représentation graphique courante</param>
		///<param name="typeSelection">typeSelection de représentation graphique demandé
		/// par l'utilisateur (Expert, Group, All, CP)</param>
		private void PasteDataInWordReport(GraphAdaptator adaptator, string styleTitle, DocumentEditor wordEditor, string typeSelection)
		{
			if (typeSelection.IndexOf("Expert") != -1)
			{
				// Keeps the adaptor from showing its form while it writes to Word.
				adaptator.ShowFormGraph = false;
				// Si PasteDataInWordReport écrit un tableau de probabilités unident ou bident
				// alors on remplit l'index des experts
				string adaptatorType = adaptator.GetType().ToString();
				// Only these three grid types take the expert through IIdExpert. Any other adaptor
				// reaching this point is cast to IExpertData, so it must implement that interface.
				if (adaptatorType == "Smic.GraphAdaptators.GraphAdaptatorDataGridProbaVector" ||
									adaptatorType == "Smic.GraphAdaptators.GraphAdaptatorDataGridMatrixP" ||
									adaptatorType == "Smic.GraphAdaptators.GraphAdaptatorDataGridMatrixPb")
					((IIdExpert) adaptator).IdExpert = _idExpert;
				else
				{
					((IExpertData) adaptator).TypeSel = TypeSelection.Expert;
					((IExpertData) adaptator).IdExpert = _idExpert;
				}
				adaptator.SendToWord(wordEditor, styleTitle);
			}
		}

		#endregion

        #region private Method : void GenerateWordReport()

        /// <summary>
        /// methode de generation automatique du rapport word 
        /// </summary>
        private void GenerateWordReport()
        {
            bool openWord;
            // Printing never opens Word for reading, whatever the open box says.
            if (this._printFlag)
                openWord = false;
            else
                openWord = checkBoxCloseWord.Checked;
			
           
            // The report is written on its own thread: an error there is shown here, since no
            // caller can catch it.
            try
            {
                DocumentEditor wordEditor = _project.CreateWordDocument(openWord);

                this.WriteTitle(wordEditor);
                this.WriteFirstPage(wordEditor);
                this.WriteTOC(wordEditor);
                this.WriteUsers(wordEditor);
                this.WriteData(wordEditor);
                this.WriteSynthese(wordEditor);
                // The table is refreshed after all headings are written so its entries cover the full
                // document.
                wordEditor.UpdateTOC();
                wordEditor.SaveAs(_filename);

                // Printing happens after the save, so the printed report matches the saved file.
                if (_printFlag)
                     wordEditor.Print();
                MessageBox.Show(XmlLabelHandler.GetMsg("DialogGenerateReport.Success.Label"),
                               XmlLabelHandler.GetMsg("DialogGenerateReport.Success.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception generalException)
            {
                MessageBox.Show(XmlLabelHandler.GetMsg("Error.Word") + "\r\n" + generalException.Message,
                    XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Events


        private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (IsValidSelection())
			{
				Cursor = Cursors.WaitCursor;
				try
				{
					// Recherche du fichier ou doit etre editer le rapport
					_filename = FileSave(XmlLabelHandler.GetMsg("DialogGenerateReport.FileName") + " - " + _project.ProjectName + ".doc");
					// A null name means the save dialog was cancelled, and nothing is generated.
					if (_filename == null)
					{
						Cursor = Cursors.Default;
						return;
					}

					// Memorisation des choix de l'utilisateur
					GetCheckedData( checkedListBoxData );
					GetCheckedData( checkedListBoxUser );
					GetCheckedData( checkedListBoxResult );

					// Creation d'un thread pour la creation effective du document Word
					Thread wordThread = new Thread(new ThreadStart(GenerateWordReport));
					wordThread.Start();
				}
				catch(Exception generalException)
				{
					MessageBox.Show(XmlLabelHandler.GetMsg("Error.Word") + "\r\n" + generalException.Message,
						XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				Cursor = Cursors.Default;
				
				
				DialogResult = DialogResult.OK;
				Close();
			}
			else
				MessageBox.Show(XmlLabelHandler.GetMsg("DialogGenerateReport.Error.Selection"), 
					XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);

		}
		
		/// <summary>
		/// gestion du bouton du bas Annuler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Displays the graph adaptator configuration dialog box,
		/// particularly for the GraphAdaptatorDataGrid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonConfMatrix_Click(object sender, System.EventArgs e)
		{
			DialogConfiguration dialog = new DialogConfiguration(_project, typeof(GraphAdaptatorDataGrid));
			dialog.ShowDialog();
		}
		
		/// <summary>
		/// Displays the graph adaptator configuration dialog box,
		/// particularly for the GraphAdaptatorPlan
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonConfPlan_Click(object sender, System.EventArgs e)
		{
			DialogConfiguration dialog = new DialogConfiguration(_project, typeof(GraphAdaptatorPlan));
			dialog.ShowDialog();
		}
		
		/// <summary>
		/// Displays the graph adaptator configuration dialog box,
		/// particularly for the GraphAdaptatorHisto
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonConfHisto_Click(object sender, System.EventArgs e)
		{
			DialogConfiguration dialog = new DialogConfiguration(_project, typeof(GraphAdaptatorHisto));
			dialog.ShowDialog();
		}

		/// <summary>
		/// selectionner l'ensemble des données à editer ou les deselectionner
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBoxEverything_CheckedChanged( object sender, System.EventArgs e )
		{
			CheckSelection( this.checkedListBoxData, this.checkBoxData, checkBoxEverything.Checked );
			CheckSelection( this.checkedListBoxUser, this.checkBoxUser, checkBoxEverything.Checked );
			CheckSelection( this.checkedListBoxResult, this.checkBoxResult, checkBoxEverything.Checked );
		}

		/// <summary>
		/// selectionner les données à editer ou les deselectionner
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBoxData_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckedListBoxSelection(checkedListBoxData, checkBoxData.Checked);
		}

		/// <summary>
		/// selectionner les données relatives à la participation à editer ou les deselectionner
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBoxUser_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckedListBoxSelection(checkedListBoxUser, checkBoxUser.Checked);
		}

		/// <summary>
		/// selectionner les résultats à editer ou les deselectionner
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBoxResult_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckedListBoxSelection(checkedListBoxResult, checkBoxResult.Checked);
		}

        #endregion

        #region private Method : buttonConfCurves_Click

        /// <summary>
        /// affiche la boite de dialogue de configuration pour 
        /// les courbes
        /// </summary>
        private void buttonConfCurves_Click(object sender, EventArgs e)
        {
            // Curve settings cover only the shared font of GraphAdaptatorCurves.
            GraphAdaptatorCurves.Font = _project.FontSelection(GraphAdaptatorCurves.Font);
        }

		#endregion

		#region private Method : checkBoxResultExpertDetail_CheckedChanged(...)

		private void checkBoxResultExpertDetail_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBoxResultExpertDetail.Checked)
			{
				// The added grid items start with the same checked state as the complete-report
				// box.
				if (checkBoxEverything.Checked)
				{
					checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridProbaVector.Title"), true);
					checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridMatrixP.Title"), true);
					checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridMatrixPb.Title"), true);
				}
				else
				{
					checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridProbaVector.Title"), false);
					checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridMatrixP.Title"), false);
					checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Smic.GraphAdaptatorDataGridMatrixPb.Title"), false);
				}
			}
			else
			{
				// Items are removed from the highest index down so each removal leaves the lower
				// indices unchanged. This relies on the three per-expert grid items sitting at 5,
				// 6 and 7, after the five fixed items added by InitDataListToCheck.
				checkedListBoxData.Items.RemoveAt(7);
				checkedListBoxData.Items.RemoveAt(6);
				checkedListBoxData.Items.RemoveAt(5);
			}
		}

		#endregion

	}
}
