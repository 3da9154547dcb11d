/*
 * Lets the user choose whether the evaluation runs per expert, per expert group or over all
 * experts, and which item it uses. Each radio button sets _typeSelection and calls UpdateData,
 * which refills the inherited checked list from the project and hides or shows the list panel,
 * resizing the dialog. The Load handler checks the expert button, which triggers the first fill.
 * ApplyChanges then copies each item's checked state into the inherited _map, keyed by its label.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Smic.Elements;
using Smic.ElementLists;
using Smic.GraphAdaptators;

namespace Smic.Dialogs
{
	/// <summary>
	///  Dialog for choosing experts or expert groups for the evaluation
	/// </summary>
	public class DialogChooseExpertItems : DialogChooseItems
	{	
		private GroupBox groupBoxTypeSelection;
		private RadioButton radioButtonByExpert;
		private RadioButton radioButtonByGroup;
		private RadioButton radioButtonAll;
		/// <summary>
		/// Height removed when the list panel is hidden for All mode, kept so the minimum height
		/// can grow back by the same amount.
		/// </summary>
		private int _saveDy;
		private Project _project;
		private TypeSelection _typeSelection;
		private ArrayList _elementSelected;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		protected DialogChooseExpertItems()
		{
			InitializeComponent();
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public DialogChooseExpertItems(Project project)
		{
			InitializeComponent();

			_project = project;

			MultiSelection = false;
			EmptySelection = false;

			radioButtonByExpert.Text = XmlLabelHandler.GetMsg("DialogChooseItems.CalculusPerExpert");
			radioButtonByGroup.Text = XmlLabelHandler.GetMsg("DialogChooseItems.CalculusPerGroup");
			radioButtonAll.Text = XmlLabelHandler.GetMsg("DialogChooseItems.CalculusPerAllExperts");
			groupBoxTypeSelection.Text = XmlLabelHandler.GetMsg("Smic.Evaluate");
		}

		/// <summary>
		///  Cleaning ressources
		/// </summary>
		protected override void Dispose( bool disposing )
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
		/// Only hides the button; the Load handler still starts in per-expert mode.
		/// </summary>
		public void DisableRadioButtonAllExperts()
		{
			radioButtonAll.Visible = false;
		}

		public void SetRadioButtonText(string textExpert, string textGroup)
		{
			radioButtonByExpert.Text = textExpert;
			radioButtonByGroup.Text = textGroup;
		}

		private void UpdateData()
		{
			bool lastResult = groupBoxChoose.Visible;
			// The list is cleared in every mode, so in All mode it stays empty.
			checkedListBox.Items.Clear();

			// Visibility
			lastResult = (_typeSelection == TypeSelection.All && lastResult == true) ||
				(_typeSelection != TypeSelection.All && lastResult == false);

			if (_typeSelection == TypeSelection.Expert)
			{
				foreach (Expert exp in _project.ExpertList)
				{
					// Experts are listed by LongLabel only if IsFullExpert; groups are listed by
					// GroupName only if IsValidForResults.
					if (exp.IsFullExpert())
						checkedListBox.Items.Add(exp.LongLabel);

				}
			}
			else if (_typeSelection == TypeSelection.Group)
			{
				foreach (GroupExperts grp in _project.GroupExpertsHashTable.Values)
				{
					if (grp.IsValidForResults())
						checkedListBox.Items.Add(grp.GroupName);

				}
			}

			if (lastResult == true)
			{
				if (groupBoxChoose.Visible == true)
				{
					// With the designer layout (OK at top 416, list panel at 120) the gap is 296
					// pixels, taken from both the minimum and current height. When the panel is
					// shown again, only the minimum height grows back.
					_saveDy = buttonOK.Top - groupBoxChoose.Top;
					MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height - _saveDy);
					Height -= _saveDy;
				}
				else
					MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height + _saveDy);

				groupBoxChoose.Visible = !groupBoxChoose.Visible;
			}
		}

		/// <summary>
		/// Button OK Action
		/// </summary>
		protected override bool ApplyChanges()
		{
			// All mode needs no checked item because its list is empty.
			if (_typeSelection != TypeSelection.All && checkedListBox.CheckedItems.Count < 1)
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("MessageBox.SelectItemList"), XmlLabelHandler.GetMsg("Error"));
				return false;
			}

			// Every listed label is written, unchecked ones as false.
			for (int i = checkedListBox.Items.Count - 1; i >= 0; i--)
				_map[(string)checkedListBox.Items[i]] = checkedListBox.GetItemChecked(i);

			return true;
		}

		private void radioButtonByExpert_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonByExpert.Checked)
			{
				_typeSelection = TypeSelection.Expert;
				UpdateData();
			}
		}

		private void radioButtonByGroup_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonByGroup.Checked)
			{
				_typeSelection = TypeSelection.Group;
				UpdateData();
			}
		}

		private void radioButtonAll_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonAll.Checked)
			{
				_typeSelection = TypeSelection.All;
				UpdateData();
			}
		}

		private void DialogChooseExpertItems_Load(object sender, EventArgs e)
		{
			// Setting this fires radioButtonByExpert_CheckedChanged, which sets the mode and fills
			// the list.
			radioButtonByExpert.Checked = true;
		}

		/// <summary>
		///  Accessor for property TypeSel
		/// </summary>
		public TypeSelection TypeSel
		{
			get	{return _typeSelection;}
		}

		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxTypeSelection = new System.Windows.Forms.GroupBox();
			this.radioButtonAll = new System.Windows.Forms.RadioButton();
			this.radioButtonByGroup = new System.Windows.Forms.RadioButton();
			this.radioButtonByExpert = new System.Windows.Forms.RadioButton();
			this.groupBoxTypeSelection.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonFontSelection
			// 
			this.buttonFontSelection.Location = new System.Drawing.Point(8, 384);
			this.buttonFontSelection.Name = "buttonFontSelection";
			// 
			// groupBoxChoose
			// 
			this.groupBoxChoose.Location = new System.Drawing.Point(8, 120);
			this.groupBoxChoose.Name = "groupBoxChoose";
			this.groupBoxChoose.Size = new System.Drawing.Size(256, 256);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(104, 416);
			this.buttonOK.Name = "buttonOK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(192, 416);
			this.buttonCancel.Name = "buttonCancel";
			// 
			// buttonReset
			// 
			this.buttonReset.Location = new System.Drawing.Point(152, 384);
			this.buttonReset.Name = "buttonReset";
			// 
			// checkedListBox
			// 
			this.checkedListBox.Name = "checkedListBox";
			this.checkedListBox.Size = new System.Drawing.Size(240, 199);
			// 
			// checkBoxSelectAll
			// 
			this.checkBoxSelectAll.Location = new System.Drawing.Point(8, 224);
			this.checkBoxSelectAll.Name = "checkBoxSelectAll";
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 446);
			this.labelCopyright.Name = "labelCopyright";
			// 
			// groupBoxTypeSelection
			// 
			this.groupBoxTypeSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxTypeSelection.Controls.Add(this.radioButtonAll);
			this.groupBoxTypeSelection.Controls.Add(this.radioButtonByGroup);
			this.groupBoxTypeSelection.Controls.Add(this.radioButtonByExpert);
			this.groupBoxTypeSelection.Location = new System.Drawing.Point(8, 8);
			this.groupBoxTypeSelection.Name = "groupBoxTypeSelection";
			this.groupBoxTypeSelection.Size = new System.Drawing.Size(256, 104);
			this.groupBoxTypeSelection.TabIndex = 20;
			this.groupBoxTypeSelection.TabStop = false;
			this.groupBoxTypeSelection.Text = "Evaluation";
			// 
			// radioButtonAll
			// 
			this.radioButtonAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonAll.Location = new System.Drawing.Point(16, 72);
			this.radioButtonAll.Name = "radioButtonAll";
			this.radioButtonAll.Size = new System.Drawing.Size(232, 24);
			this.radioButtonAll.TabIndex = 23;
			this.radioButtonAll.Text = "radioButtonAll";
			this.radioButtonAll.CheckedChanged += new System.EventHandler(this.radioButtonAll_CheckedChanged);
			// 
			// radioButtonByGroup
			// 
			this.radioButtonByGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonByGroup.Location = new System.Drawing.Point(16, 48);
			this.radioButtonByGroup.Name = "radioButtonByGroup";
			this.radioButtonByGroup.Size = new System.Drawing.Size(232, 24);
			this.radioButtonByGroup.TabIndex = 22;
			this.radioButtonByGroup.Text = "radioButtonGroup";
			this.radioButtonByGroup.CheckedChanged += new System.EventHandler(this.radioButtonByGroup_CheckedChanged);
			// 
			// radioButtonByExpert
			// 
			this.radioButtonByExpert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonByExpert.Location = new System.Drawing.Point(16, 24);
			this.radioButtonByExpert.Name = "radioButtonByExpert";
			this.radioButtonByExpert.Size = new System.Drawing.Size(232, 24);
			this.radioButtonByExpert.TabIndex = 21;
			this.radioButtonByExpert.Text = "radioButtonExpert";
			this.radioButtonByExpert.CheckedChanged += new System.EventHandler(this.radioButtonByExpert_CheckedChanged);
			// 
			// DialogChooseExpertItems
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(272, 462);
			this.Controls.Add(this.groupBoxTypeSelection);
			this.MinimumSize = new System.Drawing.Size(280, 440);
			this.Name = "DialogChooseExpertItems";
			this.Load += new System.EventHandler(this.DialogChooseExpertItems_Load);
			this.Controls.SetChildIndex(this.groupBoxChoose, 0);
			this.Controls.SetChildIndex(this.buttonFontSelection, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonReset, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.groupBoxTypeSelection, 0);
			this.groupBoxTypeSelection.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
