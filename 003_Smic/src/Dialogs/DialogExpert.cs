/*
 * Edits one expert of a project in a form. CommonTasks fills the controls from the expert being
 * modified, or sets defaults for a new one. ApplyChanges writes them back: it either updates the
 * existing expert and moves it between groups, or appends a new expert, initialises its
 * probability data, adds it to its group and to AllExpertsGroup, and computes its results. The
 * group box creates and deletes entries in the project's GroupExpertsHashTable and keeps the combo
 * box in step with them. The probability buttons pass _idExpert to the matching data-grid
 * adaptator and refresh it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

using Smic.Elements;
using Smic.ElementLists;
using Smic.Matrix;
using Smic.Book;
using Smic.GraphAdaptators;
using SmicQP;

namespace Smic.Dialogs
{
	/// <summary>
	/// Dialog for adding or modifying an expert.
	/// </summary>
	public class DialogExpert : global::Smic.Dialogs.DialogElement
	{

		#region Dialog interface declarations !
		private System.Windows.Forms.GroupBox groupBoxContact;
		private System.Windows.Forms.Label labelAdress;
		private System.Windows.Forms.Label labelPhone;
		private System.Windows.Forms.TextBox textBoxAdress;
		private System.Windows.Forms.TextBox textBoxPhone;
		private System.Windows.Forms.TextBox textBoxMail;
		private System.Windows.Forms.Label labelMail;
		private System.Windows.Forms.TextBox textBoxCompany;
		private System.Windows.Forms.Label labelCompany;
		private System.Windows.Forms.TextBox textBoxProfession;
		private System.Windows.Forms.Label labelProfession;
		private System.Windows.Forms.Label labelWeight;
		private System.Windows.Forms.Label labelGroupSelect;
		private System.Windows.Forms.GroupBox groupBoxWork;
		private System.Windows.Forms.GroupBox groupBoxGroup;
		private System.Windows.Forms.ComboBox comboBoxGroup;
		private System.Windows.Forms.Button buttonCreate;
		private System.Windows.Forms.TextBox textBoxGroup;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.GroupBox groupBoxProbabilities;
		private System.Windows.Forms.Button buttonMatrixPb;
		private System.Windows.Forms.Button buttonMatrixP;
		private System.Windows.Forms.Button buttonProbaVector;
		private System.Windows.Forms.Button buttonDetails;
		private System.Windows.Forms.NumericUpDown numericUpDownExpertWeight;
		/// <summary>
		/// Buffers for a new expert's probability vector and matrices. They are reachable through
		/// the public properties below, and ApplyChanges resets all three to null once the new
		/// expert is added.
		/// </summary>
		private VectorProbabilities _newExpertProbaVector;
		private MatrixProbabilities _newExpertMatrixP;
		private MatrixProbabilities _newExpertMatrixPb;
		/// <summary>
		/// Index of the edited expert in ExpertList. It stays -1 until CommonTasks finds an
		/// existing expert by long label or another caller sets it through IdExpert.
		/// </summary>
		private int _idExpert = -1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		

		#region Constructor

		/// <summary>
		/// Designer constructor.
		/// </summary>
		private DialogExpert()
		{
			// Designer-only constructor: no project is passed, so only the layout, help and Cancel
			// caption are set up.
			this.InitializeComponent();
			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("ExpertsData"));
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
		}

		/// <summary>
		/// Constructor, Adding an expert to the project.
		/// </summary>
		/// <param name="project">Project to which the expert is added.</param>
		public DialogExpert(Project project) : base(project, XmlLabelHandler.GetMsg("Expert"))
		{
			// A new expert has no index yet (_idExpert is -1), so the three buttons that open its
			// probability grids are switched off.
			buttonMatrixP.Enabled = false;
			buttonMatrixPb.Enabled = false;
			buttonProbaVector.Enabled = false;
			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("ExpertsData"));
		}

		/// <summary>
		/// Constructor, Modifying an expert from the project.
		/// </summary>
		/// <param name="project">Project holding the expert.</param>
		/// <param name="expert">Expert which will be changed.</param>
		public DialogExpert(Project project, Expert expert) : base(project, XmlLabelHandler.GetMsg("Expert"), expert)
		{
			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("ExpertsData"));
		}

		#endregion

		#region Common tasks related to constructors

		protected override void CommonTasks()
		{
			// The cast yields null when the dialog adds a new expert, and the null check below
			// relies on that.
			Expert ExpertValue = (Expert) _element;

			this.InitializeComponent();

			groupBoxName.Text = XmlLabelHandler.GetMsg("Expert");
			groupBoxWork.Text = XmlLabelHandler.GetMsg("Expert.ProfessionalData");
			groupBoxContact.Text = XmlLabelHandler.GetMsg("Expert.Contact");
			groupBoxDescription.Text = XmlLabelHandler.GetMsg("Expert.Description");

			labelShortLabel.Text = XmlLabelHandler.GetMsg("Expert.ShortLabel") + " :";
			labelLongLabel.Text = XmlLabelHandler.GetMsg("Expert.LongLabel") + " :";
			labelAdress.Text = XmlLabelHandler.GetMsg("Expert.Adress") + " :";
			labelCompany.Text = XmlLabelHandler.GetMsg("Expert.Company") + " :";
			labelMail.Text = XmlLabelHandler.GetMsg("Expert.EMail") + " :";
			labelPhone.Text = XmlLabelHandler.GetMsg("Expert.Phone") + " :";
			labelProfession.Text = XmlLabelHandler.GetMsg("Expert.Profession") + " :";
			labelWeight.Text = XmlLabelHandler.GetMsg("Expert.Weight") + " :";

			// Default weight for a new expert. An existing expert's weight replaces it below.
			numericUpDownExpertWeight.Value = 1;

			groupBoxProbabilities.Text = XmlLabelHandler.GetMsg("DialogExpert.GroupBoxProbabilities");
			buttonProbaVector.Text = XmlLabelHandler.GetMsg("DialogExpert.GroupBoxProbabilities.ProbaVector");
			buttonMatrixP.Text = XmlLabelHandler.GetMsg("DialogExpert.GroupBoxProbabilities.MatrixP");
			buttonMatrixPb.Text = XmlLabelHandler.GetMsg("DialogExpert.GroupBoxProbabilities.MatrixPb");
			buttonDetails.Text = ">> " + XmlLabelHandler.GetMsg("DetailedCard");
			
			

			//filling group list****************
			comboBoxGroup.Items.Clear();
			// The combo box lists every group key in the project, so the selection validated in
			// IsValidData is always an existing group.
			IDictionaryEnumerator myEnumerator = _project.GroupExpertsHashTable.GetEnumerator();
			while ( myEnumerator.MoveNext() )
				comboBoxGroup.Items.Add(myEnumerator.Key.ToString());

			if (ExpertValue != null)
			{
				// The expert is found again by its long label, and the resulting index is what the
				// probability buttons hand to the grid adaptators.
				_idExpert = _project.ExpertList.GetByLongLabel(ExpertValue.LongLabel);
				buttonMatrixP.Enabled = true;
				buttonMatrixPb.Enabled = true;
				buttonProbaVector.Enabled = true;

				textBoxAdress.Text = ExpertValue.Adress;
				textBoxCompany.Text = ExpertValue.Company;
				textBoxMail.Text = ExpertValue.EMail;
				textBoxPhone.Text = ExpertValue.Telephone;				
				textBoxProfession.Text = ExpertValue.Profession;
				// The stored weight must lie within the control's range of 0 to 10, or setting
				// Value throws ArgumentOutOfRangeException.
				numericUpDownExpertWeight.Value = ExpertValue.Weight;
				if (ExpertValue.GroupName != null)
					comboBoxGroup.Text = ExpertValue.GroupName;
			}

			// This overrides the three assignments above: the grids are only reachable when the
			// project has at least one hypothesis.
			buttonProbaVector.Enabled = buttonMatrixP.Enabled = buttonMatrixPb.Enabled = _project.HypothesisList.Count != 0;

			_dependance.Add( typeof(global::Smic.GraphAdaptators.GraphAdaptatorExpertList) );
			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("ExpertsData"));
			
		}
		#endregion

		#region Clean up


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

		#region IsValidData

		protected override bool IsValidData()
		{
			// One message covers all three failures: no group selected, an empty long label or an
			// empty short label. Labels made only of spaces still pass.
			bool valid = (comboBoxGroup.SelectedIndex != -1) && textBoxLongLabel.Text != "" && textBoxShortLabel.Text != "";
			if(!valid)
				MessageBox.Show( XmlLabelHandler.GetMsg("DialogElement.GroupError"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error );
			return valid;
		}

		#endregion

		#region ApplyChanges

		protected override bool ApplyChanges()
		{
			if ( _element != null ) // Modifying the expert section
			{
				string buffer;
				Expert expert = (Expert) _element;
				// The old group name is kept because GroupName is overwritten below, and
				// DeleteExpertFromGroup must still be told which group the expert leaves.
				buffer = expert.GroupName;
				expert.ShortLabel = textBoxShortLabel.Text;
				expert.LongLabel = textBoxLongLabel.Text;
				expert.EMail = textBoxMail.Text;
				expert.Telephone = textBoxPhone.Text;
				expert.Adress = textBoxAdress.Text;
				expert.Company = textBoxCompany.Text;
				expert.Profession = textBoxProfession.Text;
				expert.Description = textBoxDescription.Text;
				expert.Weight = Convert.ToInt32(numericUpDownExpertWeight.Value);

				// Group membership is only touched when the name actually changed. The expert is
				// then removed from the old group before being added to the new one.
				if ( comboBoxGroup.Text != buffer)
				{
					expert.GroupName = comboBoxGroup.Text;
					_project.DeleteExpertFromGroup(expert, buffer);
					_project.AddExpertToGroup(expert);
				}
			}
			else // Adding an expert
			{
				_project.ExpertList.Add(new Expert(_project, textBoxShortLabel.Text, textBoxLongLabel.Text, textBoxMail.Text,
					textBoxPhone.Text, textBoxAdress.Text, textBoxCompany.Text, textBoxProfession.Text, textBoxDescription.Text, comboBoxGroup.Text, Convert.ToInt32(numericUpDownExpertWeight.Value)) );
				// The new expert is read back at the last index of the list for the steps that
				// follow.
				int lastExpert = _project.ExpertList.Count - 1;

				((Expert) _project.ExpertList[lastExpert]).InitializeProbaData();
				_newExpertProbaVector = null;
				_newExpertMatrixP = null;
				_newExpertMatrixPb = null;
				
				_project.AddExpertToGroup(((Expert) _project.ExpertList[lastExpert]));
				_project.AllExpertsGroup.Add(_project.ExpertList[lastExpert]);

				// Results are computed last, after the expert has its probability data and belongs
				// to its group and to AllExpertsGroup.
				_project.ComputeResultsForExpert(((Expert) _project.ExpertList[lastExpert]));

			}
			return true;
											
		}

		#endregion ApplyChanges

		#region InitializeComponent

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogExpert));
			this.groupBoxContact = new System.Windows.Forms.GroupBox();
			this.textBoxMail = new System.Windows.Forms.TextBox();
			this.labelMail = new System.Windows.Forms.Label();
			this.textBoxPhone = new System.Windows.Forms.TextBox();
			this.textBoxAdress = new System.Windows.Forms.TextBox();
			this.labelPhone = new System.Windows.Forms.Label();
			this.labelAdress = new System.Windows.Forms.Label();
			this.groupBoxWork = new System.Windows.Forms.GroupBox();
			this.textBoxCompany = new System.Windows.Forms.TextBox();
			this.labelCompany = new System.Windows.Forms.Label();
			this.textBoxProfession = new System.Windows.Forms.TextBox();
			this.labelProfession = new System.Windows.Forms.Label();
			this.labelWeight = new System.Windows.Forms.Label();
			this.labelGroupSelect = new System.Windows.Forms.Label();
			this.groupBoxGroup = new System.Windows.Forms.GroupBox();
			this.textBoxGroup = new System.Windows.Forms.TextBox();
			this.buttonCreate = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.comboBoxGroup = new System.Windows.Forms.ComboBox();
			this.groupBoxProbabilities = new System.Windows.Forms.GroupBox();
			this.buttonMatrixPb = new System.Windows.Forms.Button();
			this.buttonMatrixP = new System.Windows.Forms.Button();
			this.buttonProbaVector = new System.Windows.Forms.Button();
			this.buttonDetails = new System.Windows.Forms.Button();
			this.numericUpDownExpertWeight = new System.Windows.Forms.NumericUpDown();
			this.groupBoxName.SuspendLayout();
			this.groupBoxContact.SuspendLayout();
			this.groupBoxWork.SuspendLayout();
			this.groupBoxGroup.SuspendLayout();
			this.groupBoxProbabilities.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExpertWeight)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonExportWord
			// 
			this.buttonExportWord.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportWord.Image")));
			this.buttonExportWord.Location = new System.Drawing.Point(8, 305);
			this.buttonExportWord.Name = "buttonExportWord";
			this.buttonExportWord.TabIndex = 6;
			this.toolTip.SetToolTip(this.buttonExportWord, "ToolTip.ToWord");
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(360, 305);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 10;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(272, 305);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 9;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonPrint
			// 
			this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
			this.buttonPrint.Location = new System.Drawing.Point(40, 305);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.TabIndex = 7;
			this.toolTip.SetToolTip(this.buttonPrint, "ToolTip.Print");
			// 
			// groupBoxDescription
			// 
			this.groupBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.groupBoxDescription.Location = new System.Drawing.Point(8, 520);
			this.groupBoxDescription.Name = "groupBoxDescription";
			this.groupBoxDescription.Size = new System.Drawing.Size(424, 80);
			this.groupBoxDescription.TabIndex = 5;
			this.groupBoxDescription.Text = "buttonMatrixPb";
			this.groupBoxDescription.Visible = false;
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.MaxLength = 512;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new System.Drawing.Size(408, 56);
			// 
			// groupBoxName
			// 
			this.groupBoxName.Controls.Add(this.numericUpDownExpertWeight);
			this.groupBoxName.Controls.Add(this.labelWeight);
			this.groupBoxName.Name = "groupBoxName";
			this.groupBoxName.Size = new System.Drawing.Size(424, 88);
			this.groupBoxName.Controls.SetChildIndex(this.labelWeight, 0);
			this.groupBoxName.Controls.SetChildIndex(this.labelShortLabel, 0);
			this.groupBoxName.Controls.SetChildIndex(this.labelLongLabel, 0);
			this.groupBoxName.Controls.SetChildIndex(this.textBoxShortLabel, 0);
			this.groupBoxName.Controls.SetChildIndex(this.numericUpDownExpertWeight, 0);
			this.groupBoxName.Controls.SetChildIndex(this.textBoxLongLabel, 0);
			// 
			// textBoxLongLabel
			// 
			this.textBoxLongLabel.Name = "textBoxLongLabel";
			this.textBoxLongLabel.Size = new System.Drawing.Size(328, 20);
			// 
			// textBoxShortLabel
			// 
			this.textBoxShortLabel.Name = "textBoxShortLabel";
			// 
			// labelLongLabel
			// 
			this.labelLongLabel.Name = "labelLongLabel";
			// 
			// labelShortLabel
			// 
			this.labelShortLabel.Name = "labelShortLabel";
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 334);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(440, 16);
			// 
			// groupBoxContact
			// 
			this.groupBoxContact.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.groupBoxContact.Controls.Add(this.textBoxMail);
			this.groupBoxContact.Controls.Add(this.labelMail);
			this.groupBoxContact.Controls.Add(this.textBoxPhone);
			this.groupBoxContact.Controls.Add(this.textBoxAdress);
			this.groupBoxContact.Controls.Add(this.labelPhone);
			this.groupBoxContact.Controls.Add(this.labelAdress);
			this.groupBoxContact.Location = new System.Drawing.Point(8, 392);
			this.groupBoxContact.Name = "groupBoxContact";
			this.groupBoxContact.Size = new System.Drawing.Size(424, 120);
			this.groupBoxContact.TabIndex = 4;
			this.groupBoxContact.TabStop = false;
			this.groupBoxContact.Text = "Contact";
			this.groupBoxContact.Visible = false;
			// 
			// textBoxMail
			// 
			this.textBoxMail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxMail.Location = new System.Drawing.Point(80, 88);
			this.textBoxMail.Name = "textBoxMail";
			this.textBoxMail.Size = new System.Drawing.Size(328, 20);
			this.textBoxMail.TabIndex = 2;
			this.textBoxMail.Text = "";
			// 
			// labelMail
			// 
			this.labelMail.Location = new System.Drawing.Point(8, 88);
			this.labelMail.Name = "labelMail";
			this.labelMail.TabIndex = 4;
			this.labelMail.Text = "E-Mail :";
			this.labelMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxPhone
			// 
			this.textBoxPhone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxPhone.Location = new System.Drawing.Point(80, 56);
			this.textBoxPhone.Name = "textBoxPhone";
			this.textBoxPhone.Size = new System.Drawing.Size(328, 20);
			this.textBoxPhone.TabIndex = 1;
			this.textBoxPhone.Text = "";
			// 
			// textBoxAdress
			// 
			this.textBoxAdress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxAdress.Location = new System.Drawing.Point(80, 24);
			this.textBoxAdress.Name = "textBoxAdress";
			this.textBoxAdress.Size = new System.Drawing.Size(328, 20);
			this.textBoxAdress.TabIndex = 0;
			this.textBoxAdress.Text = "";
			// 
			// labelPhone
			// 
			this.labelPhone.Location = new System.Drawing.Point(8, 56);
			this.labelPhone.Name = "labelPhone";
			this.labelPhone.TabIndex = 1;
			this.labelPhone.Text = "Téléphone :";
			this.labelPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAdress
			// 
			this.labelAdress.Location = new System.Drawing.Point(8, 24);
			this.labelAdress.Name = "labelAdress";
			this.labelAdress.TabIndex = 0;
			this.labelAdress.Text = "Adresse :";
			this.labelAdress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBoxWork
			// 
			this.groupBoxWork.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.groupBoxWork.Controls.Add(this.textBoxCompany);
			this.groupBoxWork.Controls.Add(this.labelCompany);
			this.groupBoxWork.Controls.Add(this.textBoxProfession);
			this.groupBoxWork.Controls.Add(this.labelProfession);
			this.groupBoxWork.Location = new System.Drawing.Point(8, 296);
			this.groupBoxWork.Name = "groupBoxWork";
			this.groupBoxWork.Size = new System.Drawing.Size(424, 88);
			this.groupBoxWork.TabIndex = 3;
			this.groupBoxWork.TabStop = false;
			this.groupBoxWork.Text = "Données professionnelles";
			this.groupBoxWork.Visible = false;
			// 
			// textBoxCompany
			// 
			this.textBoxCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxCompany.Location = new System.Drawing.Point(80, 56);
			this.textBoxCompany.Name = "textBoxCompany";
			this.textBoxCompany.Size = new System.Drawing.Size(328, 20);
			this.textBoxCompany.TabIndex = 1;
			this.textBoxCompany.Text = "";
			// 
			// labelCompany
			// 
			this.labelCompany.Location = new System.Drawing.Point(8, 56);
			this.labelCompany.Name = "labelCompany";
			this.labelCompany.TabIndex = 10;
			this.labelCompany.Text = "Société :";
			this.labelCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxProfession
			// 
			this.textBoxProfession.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxProfession.Location = new System.Drawing.Point(80, 24);
			this.textBoxProfession.Name = "textBoxProfession";
			this.textBoxProfession.Size = new System.Drawing.Size(328, 20);
			this.textBoxProfession.TabIndex = 0;
			this.textBoxProfession.Text = "";
			// 
			// labelProfession
			// 
			this.labelProfession.Location = new System.Drawing.Point(8, 24);
			this.labelProfession.Name = "labelProfession";
			this.labelProfession.TabIndex = 7;
			this.labelProfession.Text = "Profession :";
			this.labelProfession.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelWeight
			// 
			this.labelWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelWeight.Location = new System.Drawing.Point(248, 56);
			this.labelWeight.Name = "labelWeight";
			this.labelWeight.Size = new System.Drawing.Size(104, 24);
			this.labelWeight.TabIndex = 11;
			this.labelWeight.Text = "Poids :";
			this.labelWeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelGroupSelect
			// 
			this.labelGroupSelect.Location = new System.Drawing.Point(8, 24);
			this.labelGroupSelect.Name = "labelGroupSelect";
			this.labelGroupSelect.Size = new System.Drawing.Size(64, 23);
			this.labelGroupSelect.TabIndex = 15;
			this.labelGroupSelect.Text = "Groupe :";
			this.labelGroupSelect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBoxGroup
			// 
			this.groupBoxGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.groupBoxGroup.Controls.Add(this.textBoxGroup);
			this.groupBoxGroup.Controls.Add(this.buttonCreate);
			this.groupBoxGroup.Controls.Add(this.buttonDelete);
			this.groupBoxGroup.Controls.Add(this.comboBoxGroup);
			this.groupBoxGroup.Controls.Add(this.labelGroupSelect);
			this.groupBoxGroup.Location = new System.Drawing.Point(8, 104);
			this.groupBoxGroup.Name = "groupBoxGroup";
			this.groupBoxGroup.Size = new System.Drawing.Size(424, 88);
			this.groupBoxGroup.TabIndex = 1;
			this.groupBoxGroup.TabStop = false;
			this.groupBoxGroup.Text = "Groupe de l\'expert";
			// 
			// textBoxGroup
			// 
			this.textBoxGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxGroup.Location = new System.Drawing.Point(248, 24);
			this.textBoxGroup.Name = "textBoxGroup";
			this.textBoxGroup.Size = new System.Drawing.Size(160, 20);
			this.textBoxGroup.TabIndex = 1;
			this.textBoxGroup.Text = "";
			// 
			// buttonCreate
			// 
			this.buttonCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCreate.Location = new System.Drawing.Point(248, 56);
			this.buttonCreate.Name = "buttonCreate";
			this.buttonCreate.Size = new System.Drawing.Size(160, 24);
			this.buttonCreate.TabIndex = 3;
			this.buttonCreate.Text = "Créer";
			this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(80, 56);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(160, 24);
			this.buttonDelete.TabIndex = 2;
			this.buttonDelete.Text = "Supprimer";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// comboBoxGroup
			// 
			this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGroup.Location = new System.Drawing.Point(80, 24);
			this.comboBoxGroup.Name = "comboBoxGroup";
			this.comboBoxGroup.Size = new System.Drawing.Size(160, 21);
			this.comboBoxGroup.TabIndex = 0;
			// 
			// groupBoxProbabilities
			// 
			this.groupBoxProbabilities.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.groupBoxProbabilities.Controls.Add(this.buttonMatrixPb);
			this.groupBoxProbabilities.Controls.Add(this.buttonMatrixP);
			this.groupBoxProbabilities.Controls.Add(this.buttonProbaVector);
			this.groupBoxProbabilities.Location = new System.Drawing.Point(8, 200);
			this.groupBoxProbabilities.Name = "groupBoxProbabilities";
			this.groupBoxProbabilities.Size = new System.Drawing.Size(424, 64);
			this.groupBoxProbabilities.TabIndex = 2;
			this.groupBoxProbabilities.TabStop = false;
			this.groupBoxProbabilities.Text = "groupBoxProbabilities";
			// 
			// buttonMatrixPb
			// 
			this.buttonMatrixPb.Location = new System.Drawing.Point(288, 24);
			this.buttonMatrixPb.Name = "buttonMatrixPb";
			this.buttonMatrixPb.Size = new System.Drawing.Size(120, 24);
			this.buttonMatrixPb.TabIndex = 13;
			this.buttonMatrixPb.Text = "buttonMatrixPb";
			this.buttonMatrixPb.Click += new System.EventHandler(this.buttonMatrixPb_Click);
			// 
			// buttonMatrixP
			// 
			this.buttonMatrixP.Location = new System.Drawing.Point(152, 24);
			this.buttonMatrixP.Name = "buttonMatrixP";
			this.buttonMatrixP.Size = new System.Drawing.Size(120, 24);
			this.buttonMatrixP.TabIndex = 12;
			this.buttonMatrixP.Text = "buttonMatrixP";
			this.buttonMatrixP.Click += new System.EventHandler(this.buttonMatrixP_Click);
			// 
			// buttonProbaVector
			// 
			this.buttonProbaVector.Location = new System.Drawing.Point(16, 24);
			this.buttonProbaVector.Name = "buttonProbaVector";
			this.buttonProbaVector.Size = new System.Drawing.Size(120, 24);
			this.buttonProbaVector.TabIndex = 11;
			this.buttonProbaVector.Text = "buttonProbaVector";
			this.buttonProbaVector.Click += new System.EventHandler(this.buttonProbaVector_Click);
			// 
			// buttonDetails
			// 
			this.buttonDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonDetails.Location = new System.Drawing.Point(312, 264);
			this.buttonDetails.Name = "buttonDetails";
			this.buttonDetails.Size = new System.Drawing.Size(120, 24);
			this.buttonDetails.TabIndex = 8;
			this.buttonDetails.Text = ">> Fiche détaillée";
			this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
			// 
			// numericUpDownExpertWeight
			// 
			this.numericUpDownExpertWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDownExpertWeight.Location = new System.Drawing.Point(352, 56);
			this.numericUpDownExpertWeight.Maximum = new System.Decimal(new int[] {
																					  10,
																					  0,
																					  0,
																					  0});
			this.numericUpDownExpertWeight.Name = "numericUpDownExpertWeight";
			this.numericUpDownExpertWeight.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownExpertWeight.TabIndex = 2;
			// 
			// DialogExpert
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(440, 350);
			this.Controls.Add(this.buttonDetails);
			this.Controls.Add(this.groupBoxProbabilities);
			this.Controls.Add(this.groupBoxGroup);
			this.Controls.Add(this.groupBoxWork);
			this.Controls.Add(this.groupBoxContact);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(448, 344);
			this.Name = "DialogExpert";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DialogExpert_Closing);
			this.Controls.SetChildIndex(this.groupBoxContact, 0);
			this.Controls.SetChildIndex(this.groupBoxWork, 0);
			this.Controls.SetChildIndex(this.groupBoxGroup, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.groupBoxName, 0);
			this.Controls.SetChildIndex(this.groupBoxDescription, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.buttonExportWord, 0);
			this.Controls.SetChildIndex(this.buttonPrint, 0);
			this.Controls.SetChildIndex(this.groupBoxProbabilities, 0);
			this.Controls.SetChildIndex(this.buttonDetails, 0);
			this.groupBoxName.ResumeLayout(false);
			this.groupBoxContact.ResumeLayout(false);
			this.groupBoxWork.ResumeLayout(false);
			this.groupBoxGroup.ResumeLayout(false);
			this.groupBoxProbabilities.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExpertWeight)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Experts matrix/vector

		/// <summary>
		/// Returns true as soon as any entry is non-zero; null or all zeros gives false. For
		/// example, entries 0, 0, 0.3 return true at i = 2.
		/// </summary>
		private bool IsFilledVector(VectorProbabilities vectorProba)
		{
			if(vectorProba != null)
			{
				for(int i = 0; i < vectorProba.Height; i++)
					if(vectorProba[i] != 0)
						return true;
			}
			return false;
		}

		/// <summary>
		/// Scans column by column and stops at the first non-zero cell. A null or all-zero matrix
		/// gives false.
		/// </summary>
		private bool IsFilledMatrix(MatrixProbabilities matrixProba)
		{
			if(matrixProba != null)
			{
				for(int col = 0; col < matrixProba.Width; col++)
				{
					for(int row = 0; row < matrixProba.Height; row++)
						if(matrixProba[col,row] != 0)
							return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Points the shared probability-vector grid at this expert and reloads it. The matrix
		/// handlers below follow the same pattern for P and Pb.
		/// </summary>
		private void buttonProbaVector_Click(object sender, System.EventArgs e)
		{
			GraphAdaptatorDataGridProbaVector dataGridProbaVector =
				(GraphAdaptatorDataGridProbaVector) _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridProbaVector));
			dataGridProbaVector.IdExpert = _idExpert;
			dataGridProbaVector.UpdateData();
		}

		private void buttonMatrixP_Click(object sender, System.EventArgs e)
		{
			GraphAdaptatorDataGridMatrixP dataGridMatrixP =
				(GraphAdaptatorDataGridMatrixP) _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridMatrixP));
			dataGridMatrixP.IdExpert = _idExpert;
			dataGridMatrixP.UpdateData();
		}

		private void buttonMatrixPb_Click(object sender, System.EventArgs e)
		{
			GraphAdaptatorDataGridMatrixPb dataGridMatrixPb =
				(GraphAdaptatorDataGridMatrixPb) _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridMatrixPb));
			dataGridMatrixPb.IdExpert = _idExpert;
			dataGridMatrixPb.UpdateData();
		}
		#endregion Experts matrix/vector

		#region Managing Group list

		private void buttonCreate_Click(object sender, System.EventArgs e)
		{
			// The project is capped at 12 expert groups.
			if(_project.GroupExpertsHashTable.Count >= 12)
			{
				MessageBox.Show( XmlLabelHandler.GetMsg("Info.Group"), XmlLabelHandler.GetMsg("Information"),
					MessageBoxButtons.OK, MessageBoxIcon.Information );
				return;
			}

			// Blank and whitespace-only names are rejected. An accepted name is stored as typed,
			// untrimmed, so " A" and "A" are different keys.
			if( textBoxGroup.Text == "" || textBoxGroup.Text.Trim() == "" )
			{
				MessageBox.Show( XmlLabelHandler.GetMsg("DialogElement.LabelGroupError"), XmlLabelHandler.GetMsg("Error"),
					MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}

			if(_project.GroupExpertsHashTable.ContainsKey(textBoxGroup.Text))
			{
				MessageBox.Show( XmlLabelHandler.GetMsg("DialogElement.SameGroupError"), XmlLabelHandler.GetMsg("Error"),
					MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}

			GroupExperts Group = new GroupExperts(_project, textBoxGroup.Text);
			_project.GroupExpertsHashTable.Add(Group.GroupName,Group);

			// The combo box gets the same key as the hashtable, so later lookups by combo text
			// match.
			comboBoxGroup.Items.Add(Group.GroupName);
			textBoxGroup.Text = "";
		}

		/// <summary>
		/// Scans every expert in the project: a group is removable only if no expert names it,
		/// whether or not that expert was added through this dialog.
		/// </summary>
		private bool GroupCanBeRemoved(string key)
		{
			foreach(Expert expert in _project.ExpertList)
				if(expert.GroupName == key)
					return false;

			return true;
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			// The group to delete is the one currently shown in the combo box.
			string key = comboBoxGroup.Text;
			
			if(GroupCanBeRemoved(key) == false)
			{
				MessageBox.Show( XmlLabelHandler.GetMsg("DialogElement.EmptyGroupError"), XmlLabelHandler.GetMsg("Error"),
					MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}
			else
				comboBoxGroup.Items.Remove(key);
			// Reached only when no expert uses the group, so the combo item and the hashtable
			// entry are removed together.
			_project.GroupExpertsHashTable.Remove(key);

			comboBoxGroup.Text = "";
		}
		#endregion Managing Group list

		#region Expert details
		private void buttonDetails_Click(object sender, System.EventArgs e)
		{
			if(!groupBoxDescription.Visible)
			{
				buttonDetails.Text = "<< " + XmlLabelHandler.GetMsg("SimpleCard");
				// The height change is the distance between the bottoms of the description box and
				// the probabilities box. With the designer layout that is 600 - 264 = 336 pixels.
				// The same amount is removed when collapsing, so the toggle returns the form to
				// its earlier height.
				this.Height = this.Height + (groupBoxDescription.Bottom - groupBoxProbabilities.Bottom);
			}
			else
			{
				buttonDetails.Text = ">> " + XmlLabelHandler.GetMsg("DetailedCard");
				this.Height = this.Height - (groupBoxDescription.Bottom - groupBoxProbabilities.Bottom);
			}
			// Visibility is flipped only after the height and caption have been chosen from the
			// old state.
			groupBoxWork.Visible = groupBoxContact.Visible = groupBoxDescription.Visible = !groupBoxDescription.Visible;
		#endregion Expert details

		}

		private void DialogExpert_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Clears the project's reference to this dialog when it closes.
			_project.DlgExpert = null;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The results menu is only ever enabled here, never disabled. This requires the
			// project's parent form to be the Smic main form.
			if(_project.ExpertList.IsValidForResults())
				((Smic)_project.ParentForm).MenuResults.Enabled = true;
		}

		#region Matrix/vector for new Experts

		/// <summary>
		/// Lets other code set the expert index used by the probability grid buttons.
		/// </summary>
		public int IdExpert
		{
			set
			{
				_idExpert = value;
			}

			get
			{
				return _idExpert;
			}
		}

		public VectorProbabilities NewExpertProbaVector
		{
			set
			{
				_newExpertProbaVector = value;
			}

			get
			{
				return _newExpertProbaVector;
			}
		}

		public MatrixProbabilities NewExpertMatrixP
		{
			set
			{
				_newExpertMatrixP = value;
			}

			get
			{
				return _newExpertMatrixP;
			}
		}

		public MatrixProbabilities NewExpertMatrixPb
		{
			set
			{
				_newExpertMatrixPb = value;
			}

			get
			{
				return _newExpertMatrixPb;
			}
		}
		#endregion

		/// <summary>
		/// Exposes the group combo box to other code.
		/// </summary>
		public ComboBox ComboBoxGroup
		{
			get
			{
				return comboBoxGroup;
			}
		}
	}
}
