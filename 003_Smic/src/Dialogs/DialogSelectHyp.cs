/*
 * Lets the user pick one hypothesis to evaluate, optionally a different reference hypothesis, and
 * either all experts or one named group of experts, with an optional font choice. Both public
 * constructors build the controls, store the project and run CommonTasks, which fills the
 * hypothesis lists and the group combo from the project. ApplyChanges turns each checked row index
 * back into a hypothesis through HypothesisList.Get and looks the group up by its label; callers
 * then read the results through the read-only properties. ExpertSelection and FontSelection hide
 * optional parts, and the Load handler compacts the layout around them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Smic.Dialogs
{
	/// <summary>
	/// Dialog box that contains controls to select an hypothesis and some experts to see evaluation results.
	/// </summary>
	public class DialogSelectHyp : global::Smic.Dialogs.DialogChooseItems
	{
		private System.Windows.Forms.RadioButton radioButtonAllExperts;
		private System.Windows.Forms.RadioButton radioButtonGroup;
		private System.Windows.Forms.ComboBox comboBoxGroup;
		private System.Windows.Forms.GroupBox groupBoxExpert;
		/// <summary>
		/// Hypothesis selected in the dialog.
		/// </summary>
		private global::Smic.Elements.Hypothesis _hypothesisSelected;
		/// <summary>
		/// Hypothesis used as reference for the comparison.
		/// </summary>
		private global::Smic.Elements.Hypothesis _hypothesisRef=null;
		/// <summary>
		/// Group of expert selected in the dialog.
		/// </summary>
		private global::Smic.ElementLists.GroupExperts _groupSelected;
		/// <summary>
		/// Label that contains the text "Select the hypothesis you want to see"
		/// </summary>
		private System.Windows.Forms.Label labelHyp;
		/// <summary>
		/// Hidden unless the dialog is built with hypRef true; ApplyChanges tests its visibility to
		/// decide whether a reference hypothesis is required.
		/// </summary>
		private System.Windows.Forms.CheckedListBox checkedListBoxHypRef;
		private System.Windows.Forms.Label labelHypRef;
		/// <summary>
		/// Project owner of the dialog box.
		/// </summary>
		private Project _project;
		/// <summary>
		/// The font used to export the tree
		/// </summary>
		private Font _font;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		

		/// <summary>
		/// Private constructor, never used
		/// </summary>
		private DialogSelectHyp() : base()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="project">Project that owns the dialog box</param>
		public DialogSelectHyp(Project project) : base()
		{
			InitializeComponent();
			_project = project;
			// Same as the two-argument constructor with hypRef false: no reference list is shown.
			CommonTasks(false); //common operations are done in another method

		}

		public DialogSelectHyp(Project project,bool hypRef) : base()
		{
			InitializeComponent();
			_project = project;
			CommonTasks(hypRef); //common operations are done in another method
		}

		/// <summary>
		/// Method that contains all the operations required for both constructors that are done on every instance created.
		/// </summary>
		private void CommonTasks(bool hypRef)
		{
			GetLabels();
			this.MultiSelection=false; //only one item can be checked
			this.EmptySelection=false; //cannot be empty
			if (hypRef)
			{
				FillHypothesisCheckedListBox(this.checkedListBoxHypRef);
				this.labelHypRef.Visible=true;
				this.checkedListBoxHypRef.Visible=true;
				
			}
			else
			{
				// With the reference list hidden, the main list is stretched to where that list
				// ends; with the designer sizes, 200 + 168 = 368 for its right edge minus 8 for
				// the left gives a width of 360.
				this.checkedListBox.Width = this.checkedListBoxHypRef.Right - this.checkedListBox.Left;
				this.labelHyp.Width = this.checkedListBox.Width;
			}
			// Rows are added in HypothesisList order, which lets ApplyChanges map a checked index
			// straight back through HypothesisList.Get.
			FillHypothesisCheckedListBox(this.checkedListBox); //filling list box with hypotheses
			FillGroupComboBox(); //filling combo box with group of experts
			// With no groups, nothing is selected and the group option is disabled, leaving all
			// experts as the only choice.
			if (this.comboBoxGroup.Items.Count !=0) this.comboBoxGroup.SelectedIndex = 0;  //selecting first group of experts
			this.radioButtonGroup.Enabled= !(this.comboBoxGroup.Items.Count ==0);
			this.comboBoxGroup.Text = "Groupe d'experts";
			checkedListBox.HorizontalScrollbar=false;
			this.Text = XmlLabelHandler.GetMsg("Smic.SelectHyp");
		}

		/// <summary>
		/// Get all labels require for the dialog box
		/// </summary>
		private void GetLabels()
		{
			this.Text = XmlLabelHandler.GetMsg("Smic.SelectHyp");
			this.buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			this.labelHyp.Text = XmlLabelHandler.GetMsg("Smic.SelectHyp.Hyp");
			this.labelHypRef.Text = XmlLabelHandler.GetMsg("Smic.SelectHyp.HypRef");
			this.groupBoxExpert.Text = XmlLabelHandler.GetMsg("Smic.SelectHyp.SelectExpert");
			this.checkedListBox.Text=XmlLabelHandler.GetMsg("Smic.SelectHyp.Eval1");
			this.checkedListBoxHypRef.Text=XmlLabelHandler.GetMsg("Smic.SelectHyp.Eval1");
			this.radioButtonAllExperts.Text=XmlLabelHandler.GetMsg("Smic.SelectHyp.Eval1");
			this.radioButtonGroup.Text=XmlLabelHandler.GetMsg("Smic.SelectHyp.Eval2");
		}
		/// <summary>
		/// Clean up of used resources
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
		/// Fill the checked list box with the hypotheses labels
		/// </summary>
		private void FillHypothesisCheckedListBox(CheckedListBox checkedListBox)
		{
			foreach (global::Smic.Elements.Hypothesis h in _project.HypothesisList)
				checkedListBox.Items.Add(h.ShortLabel);
		}

		/// <summary>
		/// Fill the combo box with all the existing groups of experts 
		/// </summary>
		private void FillGroupComboBox()
		{
			// Groups are listed in the hashtable's key order, and ApplyChanges uses the chosen
			// label as the key to fetch the group back.
			foreach (string groupLabel in _project.GroupExpertsHashTable.Keys)
				comboBoxGroup.Items.Add(groupLabel);
		}
		
		protected override bool ApplyChanges()
		{ 
			// Because && binds tighter than ||, this fails when the reference list is shown
			// without exactly one check, or when the main list does not have exactly one check.
			if (checkedListBoxHypRef.Visible && checkedListBoxHypRef.CheckedItems.Count!=1 || checkedListBox.CheckedItems.Count!=1) //if there is no selection, an error is printed
			{
				System.Windows.Forms.MessageBox.Show(XmlLabelHandler.GetMsg("Error.NeedSelection"),XmlLabelHandler.GetMsg("Error"));
				return false;
			}
			else
			{
				this._hypothesisSelected =_project.HypothesisList.Get(checkedListBox.CheckedIndices[0]); 
				if (checkedListBoxHypRef.Visible)
				{
					// Both lists hold the same hypotheses in the same order, so equal indices mean
					// the same hypothesis was picked twice, which is refused.
					if (checkedListBox.CheckedIndices[0]==checkedListBoxHypRef.CheckedIndices[0])
					{
						System.Windows.Forms.MessageBox.Show(XmlLabelHandler.GetMsg("MessageBox.HypProblem"));
						return false;
					}
					_hypothesisRef = _project.HypothesisList.Get(checkedListBoxHypRef.CheckedIndices[0]);
				}
				// The group is only set when the group option is chosen; with all experts it stays
				// as it was, null on a fresh dialog.
				if (!radioButtonAllExperts.Checked)
					_groupSelected= (global::Smic.ElementLists.GroupExperts) _project.GroupExpertsHashTable[comboBoxGroup.Text]; //selected group of experts
				return true;
			 }							
		}

		/// <summary>
		/// Clearing every check on mouse down, before CheckOnClick checks the clicked row, keeps at
		/// most one reference hypothesis checked.
		/// </summary>
		private void checkedListBoxHypRef_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!MultiSelection)
			{
				// A copy is walked, as Mono's live index list may not change while it is enumerated.
				foreach (int i in new ArrayList(checkedListBoxHypRef.CheckedIndices))
					checkedListBoxHypRef.SetItemChecked(i,false);
			}
		}

		private void radioButtonGroup_CheckedChanged(object sender, System.EventArgs e)
		{
			comboBoxGroup.Enabled= radioButtonGroup.Checked;
		}

		private void DialogSelectHyp_Load(object sender, System.EventArgs e)
		{
			int delta;
			// Each branch reclaims the space of hidden controls; for example, with everything
			// optional hidden the designer positions give delta = 336 - 192 = 144 pixels removed
			// from the form and its minimum height.
			if (!buttonFontSelection.Visible && !buttonReset.Visible && !groupBoxExpert.Visible)
			{
				delta=buttonOK.Top-groupBoxExpert.Top;
				this.MinimumSize= new Size(this.MinimumSize.Width,this.MinimumSize.Height-delta);
				this.Height-=delta;
				groupBoxChoose.Height=this.Height-buttonOK.Height-63;
			}
			else if (!buttonFontSelection.Visible && !buttonReset.Visible)
			{
				// With the designer positions, delta = 336 - 304 = 32, the height of the font and
				// reset button row; the expert box is then shifted by the same amount.
				delta=buttonOK.Top-buttonFontSelection.Top;
				this.MinimumSize= new Size(this.MinimumSize.Width,this.MinimumSize.Height-delta);
				this.Height-=delta;
				groupBoxExpert.Top+=delta;
			}
			else if (!buttonFontSelection.Visible)
			{
				// Only the font button is hidden, so the reset button is stretched left to cover
				// both slots.
				buttonReset.Width=buttonReset.Right-buttonFontSelection.Left;
				buttonReset.Left=buttonFontSelection.Left;
			}
			else if (!buttonReset.Visible)
				buttonFontSelection.Width=buttonReset.Right-buttonFontSelection.Left;
		}
		private void buttonFontSelection_Click(object sender, System.EventArgs e)
		{
			Font _newfont;
			// A null result keeps the previous font, so FontSelected stays null until a font is
			// actually chosen.
			if ((_newfont = _project.FontSelection(_font)) !=null)
				_font=_newfont;
		}

		/// <summary>
		/// These are filled by a successful ApplyChanges; HypothesisRef stays null when no
		/// reference list was shown, and GroupSelected stays null when all experts were chosen.
		/// </summary>
		public global::Smic.Elements.Hypothesis HypothesisSelected {get{return _hypothesisSelected;}}
		public global::Smic.Elements.Hypothesis HypothesisRef {get{return _hypothesisRef;}}
		public global::Smic.ElementLists.GroupExperts GroupSelected {get{return _groupSelected;}}
		/// <summary>
		/// Indicates wheter all experts or a group of expert is selected
		/// </summary>
		public bool AllExperts {get {return radioButtonAllExperts.Checked;}}
		/// <summary>
		/// Sets if the expert selection must be visible or not
		/// </summary>
		public bool ExpertSelection
		{
			// The Load handler reads this visibility to resize the form, so set it before the
			// dialog is shown.
			set 
			{ 
				if (!value) 
				{
					groupBoxExpert.Visible=false;
				}
				else {groupBoxExpert.Visible=true;}
				 
			}
		}
		/// <summary>
		/// Sets if the font selection must be visible or not
		/// </summary>
		public bool FontSelection
		{
			// The Load handler reads this visibility too, to shrink the form or widen the reset
			// button, so set it before showing the dialog.
			set 
			{ 
				if (!value) 
				{
					buttonFontSelection.Visible=false;
				}
				else {buttonFontSelection.Visible=true;}
				
			}
		}
		/// <summary>
		/// Gets the font
		/// </summary>
		public Font FontSelected {get{return _font;}}
		#region "Visual Studio .NET Controls Initialization"
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogSelectHyp));
			this.radioButtonAllExperts = new System.Windows.Forms.RadioButton();
			this.radioButtonGroup = new System.Windows.Forms.RadioButton();
			this.comboBoxGroup = new System.Windows.Forms.ComboBox();
			this.checkedListBoxHypRef = new System.Windows.Forms.CheckedListBox();
			this.labelHyp = new System.Windows.Forms.Label();
			this.labelHypRef = new System.Windows.Forms.Label();
			this.groupBoxExpert = new System.Windows.Forms.GroupBox();
			this.groupBoxChoose.SuspendLayout();
			this.groupBoxExpert.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonFontSelection
			// 
			this.buttonFontSelection.Location = new System.Drawing.Point(120, 304);
			this.buttonFontSelection.Name = "buttonFontSelection";
			this.buttonFontSelection.Size = new System.Drawing.Size(144, 24);
			this.buttonFontSelection.TabIndex = 2;
			this.buttonFontSelection.Click += new System.EventHandler(this.buttonFontSelection_Click);
				
			// 
			// groupBoxChoose
			// 
			this.groupBoxChoose.Controls.Add(this.labelHyp);
			this.groupBoxChoose.Controls.Add(this.checkedListBoxHypRef);
			this.groupBoxChoose.Controls.Add(this.labelHypRef);
			this.groupBoxChoose.Name = "groupBoxChoose";
			this.groupBoxChoose.Size = new System.Drawing.Size(376, 184);
			this.groupBoxChoose.TabIndex = 0;
			this.groupBoxChoose.Controls.SetChildIndex(this.checkBoxSelectAll, 0);
			this.groupBoxChoose.Controls.SetChildIndex(this.labelHypRef, 0);
			this.groupBoxChoose.Controls.SetChildIndex(this.checkedListBoxHypRef, 0);
			this.groupBoxChoose.Controls.SetChildIndex(this.labelHyp, 0);
			this.groupBoxChoose.Controls.SetChildIndex(this.checkedListBox, 0);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(232, 336);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 5;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(312, 336);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 4;
			// 
			// buttonReset
			// 
			this.buttonReset.Location = new System.Drawing.Point(272, 304);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.TabIndex = 3;
			// 
			// checkedListBox
			// 
			this.checkedListBox.Location = new System.Drawing.Point(8, 48);
			this.checkedListBox.MultiColumn = false;
			this.checkedListBox.Name = "checkedListBox";
			this.checkedListBox.Size = new System.Drawing.Size(168, 124);
			// 
			// checkBoxSelectAll
			// 
			this.checkBoxSelectAll.Name = "checkBoxSelectAll";
			//
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 350);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(392, 16);
			// 
			// radioButtonAllExperts
			// 
			this.radioButtonAllExperts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonAllExperts.Checked = true;
			this.radioButtonAllExperts.Location = new System.Drawing.Point(16, 16);
			this.radioButtonAllExperts.Name = "radioButtonAllExperts";
			this.radioButtonAllExperts.Size = new System.Drawing.Size(344, 24);
			this.radioButtonAllExperts.TabIndex = 0;
			this.radioButtonAllExperts.TabStop = true;
			this.radioButtonAllExperts.Text = "Evaluation sur l\'ensemble des experts";
			// 
			// radioButtonGroup
			// 
			this.radioButtonGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonGroup.Location = new System.Drawing.Point(16, 40);
			this.radioButtonGroup.Name = "radioButtonGroup";
			this.radioButtonGroup.Size = new System.Drawing.Size(344, 24);
			this.radioButtonGroup.TabIndex = 1;
			this.radioButtonGroup.Text = "Evaluation sur un groupe en particulier";
			this.radioButtonGroup.CheckedChanged += new System.EventHandler(this.radioButtonGroup_CheckedChanged);
			// 
			// comboBoxGroup
			// 
			this.comboBoxGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGroup.Enabled = false;
			this.comboBoxGroup.Location = new System.Drawing.Point(112, 64);
			this.comboBoxGroup.Name = "comboBoxGroup";
			this.comboBoxGroup.Size = new System.Drawing.Size(144, 21);
			this.comboBoxGroup.TabIndex = 2;
			// 
			// checkedListBoxHypRef
			// 
			this.checkedListBoxHypRef.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.checkedListBoxHypRef.CheckOnClick = true;
			this.checkedListBoxHypRef.HorizontalScrollbar = true;
			this.checkedListBoxHypRef.Location = new System.Drawing.Point(200, 48);
			this.checkedListBoxHypRef.Name = "checkedListBoxHypRef";
			this.checkedListBoxHypRef.Size = new System.Drawing.Size(168, 124);
			this.checkedListBoxHypRef.TabIndex = 1;
			this.checkedListBoxHypRef.Visible = false;
			this.checkedListBoxHypRef.MouseDown += new System.Windows.Forms.MouseEventHandler(this.checkedListBoxHypRef_MouseDown);
			// 
			// labelHyp
			// 
			this.labelHyp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelHyp.Location = new System.Drawing.Point(8, 24);
			this.labelHyp.Name = "labelHyp";
			this.labelHyp.Size = new System.Drawing.Size(176, 23);
			this.labelHyp.TabIndex = 0;
			this.labelHyp.Text = "Hypothèse à évaluer :";
			// 
			// labelHypRef
			// 
			this.labelHypRef.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelHypRef.Location = new System.Drawing.Point(200, 24);
			this.labelHypRef.Name = "labelHypRef";
			this.labelHypRef.Size = new System.Drawing.Size(168, 24);
			this.labelHypRef.TabIndex = 13;
			this.labelHypRef.Text = "Hypothèse de référence :";
			this.labelHypRef.Visible = false;
			// 
			// groupBoxExpert
			// 
			this.groupBoxExpert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxExpert.Controls.Add(this.radioButtonGroup);
			this.groupBoxExpert.Controls.Add(this.comboBoxGroup);
			this.groupBoxExpert.Controls.Add(this.radioButtonAllExperts);
			this.groupBoxExpert.Location = new System.Drawing.Point(8, 192);
			this.groupBoxExpert.Name = "groupBoxExpert";
			this.groupBoxExpert.Size = new System.Drawing.Size(376, 96);
			this.groupBoxExpert.TabIndex = 1;
			this.groupBoxExpert.TabStop = false;
			this.groupBoxExpert.Text = "Choix des experts";
			// 
			// DialogSelectHyp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 366);
			this.Controls.Add(this.groupBoxExpert);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(400, 800);
			this.MinimumSize = new System.Drawing.Size(400, 384);
			this.Name = "DialogSelectHyp";
			this.Text = "Sélection d\'une hypothèse";
			this.Load += new System.EventHandler(this.DialogSelectHyp_Load);
			this.Controls.SetChildIndex(this.groupBoxExpert, 0);
			this.Controls.SetChildIndex(this.groupBoxChoose, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.buttonFontSelection, 0);
			this.Controls.SetChildIndex(this.buttonReset, 0);
			this.groupBoxChoose.ResumeLayout(false);
			this.groupBoxExpert.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
