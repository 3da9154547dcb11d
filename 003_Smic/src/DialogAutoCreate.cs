/*
 * Lets the user choose or create a named expert group and then generate a chosen number of new
 * experts into it. The constructor fills the group combo box from the project's group table, and
 * the Create and Delete buttons add and remove entries in that same table and combo box. Apply
 * builds the experts, adds each to the passed element list, the selected group and the project's
 * all-experts group, and then asks the project to update the expert-list graphs. Apply, OK and the
 * spinner share the Apply button's enabled state: a successful Apply disables the button, and
 * changing the spinner enables it again.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Smic.Elements;
using Smic.ElementLists;
using Smic.GraphAdaptators;

namespace Smic
{
	public class DialogAutoCreate : CopyrightedForm
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.NumericUpDown numericUpDown;
		private System.Windows.Forms.Button buttonApply;
		private string _shortPrefix;
		private string _longPrefix;
		private Type _type;
		private Project _project;
		private System.Windows.Forms.GroupBox groupBoxGroup;
		private System.Windows.Forms.TextBox textBoxGroup;
		private System.Windows.Forms.Button buttonCreate;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.ComboBox comboBoxGroup;
		private System.Windows.Forms.Label labelGroupSelect;
        private ElementList _list;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Sets only the Cancel caption, so the project, list and group fields stay null; Apply and
		/// the group buttons need the public constructor.
		/// </summary>
		private DialogAutoCreate()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
		}

		public DialogAutoCreate(Project project, ElementList list, Type type, string name, string shortPrefix, string longPrefix)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            this.Text = XmlLabelHandler.GetMsg("DialogAutoCreate");
			// The prompt reads the localized text, a space, the given name and " :".
			label.Text = XmlLabelHandler.GetMsg("DialogAutoCreate.Label") + " " + name + " :";
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			buttonOK.Text = XmlLabelHandler.GetMsg("OK");
			buttonApply.Text = XmlLabelHandler.GetMsg("Apply");
			labelGroupSelect.Text = XmlLabelHandler.GetMsg("Expert.Group");
			groupBoxGroup.Text = XmlLabelHandler.GetMsg("Smic.GroupExpert");
			buttonCreate.Text = XmlLabelHandler.GetMsg("Smic.Create");
			buttonDelete.Text = XmlLabelHandler.GetMsg("FormGraphListAdvanced.Remove");
			_list = list;
			_type = type;			
			_shortPrefix = shortPrefix;
			_longPrefix = longPrefix;
			_project = project;

            //Lien dynamique aide en ligne
            InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Smic.Menu.Data.Experts.Generate"));

			//remplir la comboBox
			comboBoxGroup.Items.Clear();
			// The combo box lists group names in the hashtable's enumeration order, which is
			// neither sorted nor insertion order.
			IDictionaryEnumerator enu = _project.GroupExpertsHashTable.GetEnumerator();
			while(enu.MoveNext())
				comboBoxGroup.Items.Add(enu.Key.ToString());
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
			base.Dispose(disposing);
		}

		/// <summary>
		/// Returns false only when no group is selected, and the Apply and OK handlers then keep
		/// the dialog open.
		/// </summary>
		private bool Apply()
		{
			//faire créer les experts du groupe
			GroupExperts g=null;
			if(comboBoxGroup.Text=="")
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("DialogExpert.ExpertGroupError"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
		        return(false);							
			}
			else
			{
				g=(GroupExperts)_project.GroupExpertsHashTable[comboBoxGroup.Text];
				if (g==null)
					MessageBox.Show(XmlLabelHandler.GetMsg("Error"), XmlLabelHandler.GetMsg("Error"));
			}
			global::Smic.Elements.Expert f;
			// Creates as many experts as the spinner value (0 to 20), numbered from 1 and skipping
			// the numbers already taken. With 3 and group "A" the short labels are exp1(A), exp2(A)
			// and exp3(A); a second apply of 2 on the same group adds exp4(A) and exp5(A).
			int number = 0;
			for(int i = 1; i <= (int)numericUpDown.Value; i++)
			{
				// Because number is not reset between iterations, each search resumes after the
				// previous expert's number instead of rescanning from 1. It stops at the first
				// label for which the list indexer gives -1.
				do
					number++;
				while (_list["exp"+number+"("+g.GroupName+")"] != -1);
				string s = number.ToString();
				f = new global::Smic.Elements.Expert(_project, "exp"+s+"("+g.GroupName+")", XmlLabelHandler.GetMsg("Expert")+" "+s+" ("+g.GroupName+")", g.GroupName, "");
				// Adding to _list before the next search means the label check above sees the
				// experts created in this same batch.
				_list.Add(f);
				g.Add(f);
				_project.AllExpertsGroup.Add(f);
			}
            
			//maj pour les experts
			ArrayList adaptatorTypeExpert = new ArrayList();
			adaptatorTypeExpert.Add(typeof(GraphAdaptatorExpertList));
			// Runs once, after the whole batch has been added, with a single-entry type list
			// naming the expert-list adaptator.
			_project.UpdateData(adaptatorTypeExpert);
			
			return (true);
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		    DialogResult = DialogResult.Cancel;
		}

		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			if(Apply())
				buttonApply.Enabled = false;
		}

		/// <summary>
		/// When Apply is visible, Apply runs only if its button is enabled, which means there is a
		/// change not yet applied. If the button is still enabled afterwards, Apply failed and the
		/// dialog stays open. If OK is pressed again with no spinner change since the last apply,
		/// the dialog closes without creating another batch.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if(buttonApply.Visible)
			{
				if(buttonApply.Enabled)
					buttonApply_Click(sender, e);
				if(buttonApply.Enabled)
					return;
			}
			else
			{
				if(!Apply())
					return;
			}
			Close();
		    DialogResult = DialogResult.OK;
		}

		private void numericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			// Enables Apply again, so the next Apply or OK creates another batch.
			buttonApply.Enabled = true;
		}

		private void comboBoxDomains_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogAutoCreate));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label = new System.Windows.Forms.Label();
            this.numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.buttonApply = new System.Windows.Forms.Button();
            this.groupBoxGroup = new System.Windows.Forms.GroupBox();
            this.textBoxGroup = new System.Windows.Forms.TextBox();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.comboBoxGroup = new System.Windows.Forms.ComboBox();
            this.labelGroupSelect = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
            this.groupBoxGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(0, 167);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(442, 16);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(360, 136);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(72, 24);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(272, 136);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(72, 24);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(16, 8);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(192, 40);
            this.label.TabIndex = 4;
            this.label.Text = "label";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDown
            // 
            this.numericUpDown.Location = new System.Drawing.Point(208, 16);
            this.numericUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.Size = new System.Drawing.Size(56, 20);
            this.numericUpDown.TabIndex = 5;
            this.numericUpDown.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.Location = new System.Drawing.Point(184, 136);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(72, 24);
            this.buttonApply.TabIndex = 10;
            this.buttonApply.Text = "Appliquer";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // groupBoxGroup
            // 
            this.groupBoxGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxGroup.Controls.Add(this.textBoxGroup);
            this.groupBoxGroup.Controls.Add(this.buttonCreate);
            this.groupBoxGroup.Controls.Add(this.buttonDelete);
            this.groupBoxGroup.Controls.Add(this.comboBoxGroup);
            this.groupBoxGroup.Controls.Add(this.labelGroupSelect);
            this.groupBoxGroup.Location = new System.Drawing.Point(8, 40);
            this.groupBoxGroup.Name = "groupBoxGroup";
            this.groupBoxGroup.Size = new System.Drawing.Size(424, 88);
            this.groupBoxGroup.TabIndex = 11;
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
            // labelGroupSelect
            // 
            this.labelGroupSelect.Location = new System.Drawing.Point(8, 24);
            this.labelGroupSelect.Name = "labelGroupSelect";
            this.labelGroupSelect.Size = new System.Drawing.Size(64, 23);
            this.labelGroupSelect.TabIndex = 15;
            this.labelGroupSelect.Text = "Groupe :";
            this.labelGroupSelect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DialogAutoCreate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(442, 183);
            this.Controls.Add(this.groupBoxGroup);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.numericUpDown);
            this.Controls.Add(this.label);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "DialogAutoCreate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DialogAutoCreate";
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.label, 0);
            this.Controls.SetChildIndex(this.numericUpDown, 0);
            this.Controls.SetChildIndex(this.buttonApply, 0);
            this.Controls.SetChildIndex(this.groupBoxGroup, 0);
            this.Controls.SetChildIndex(this.labelCopyright, 0);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
            this.groupBoxGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void buttonCreate_Click(object sender, System.EventArgs e)
		{
			// Rejects an empty name, or one made only of whitespace.
			if((textBoxGroup.Text=="")||(textBoxGroup.Text.Trim()==""))
				MessageBox.Show(XmlLabelHandler.GetMsg("DialogElement.LabelGroupError"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);		
			else if (_project.GroupExpertsHashTable.ContainsKey(textBoxGroup.Text))
				MessageBox.Show(XmlLabelHandler.GetMsg("DialogElement.SameGroupError"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);		
			else if (_project.GroupExpertsHashTable.Count>=12)
				MessageBox.Show(XmlLabelHandler.GetMsg("Info.Group"), XmlLabelHandler.GetMsg("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);		
			else
			{
				GroupExperts g = new GroupExperts(_project, textBoxGroup.Text);
				_project.GroupExpertsHashTable.Add(g.GroupName,g);
				comboBoxGroup.Items.Add(g.GroupName);
				// Clearing the box leaves it ready for the next name. The new group is added to
				// the combo box but is not selected.
				textBoxGroup.Text="";
			}	
		}
		
		/// <summary>
		/// Returns true when no expert in the project's expert list carries this group name,
		/// including for a key that matches no group.
		/// </summary>
		private bool GroupCanBeRemoved(string key)
		{
			foreach(global::Smic.Elements.Expert e in _project.ExpertList)
				if (e.GroupName==key)
					return(false);
			return(true);
		}

		/// <summary>
		/// Removes the group from the combo box and from the project's group table.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			// With nothing selected, key is "" and the removals below find nothing to remove.
			string key = comboBoxGroup.Text;
			if (!GroupCanBeRemoved(key))
				MessageBox.Show(XmlLabelHandler.GetMsg("DialogElement.EmptyGroupError"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);		
			else
			{
				//supprimer le groupe
				comboBoxGroup.Items.Remove(key);
				_project.GroupExpertsHashTable.Remove(key);
				// Clearing the selection makes a later Apply report a missing group instead of
				// using the removed one.
				comboBoxGroup.Text="";
			}
		}
	}
}
