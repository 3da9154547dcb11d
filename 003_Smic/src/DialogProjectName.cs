/*
 * Dialog that asks for a project name, prefilled from the given project and written back to it
 * only when OK is pressed with a non-empty name. Callers that pass no project can preset or read
 * the name through InputText instead. However the form closes, the project is told through
 * WndClose with this form's type name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Smic
{
	/// <summary>
	/// Description résumée de DialogProjectName.
	/// </summary>
	public class DialogProjectName : CopyrightedForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.TextBox textBoxProjectName;
		private System.Windows.Forms.Button buttonCancel;
		private Project _project = null;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DialogProjectName(Project project)
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Form
			//
			InitializeComponent();
			this.Text=XmlLabelHandler.GetMsg("DialogProjectName");
			this.buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			this.buttonOK.Text = XmlLabelHandler.GetMsg("OK");
			label1.Text=XmlLabelHandler.GetMsg("DialogProjectName") + " :";
  
			_project = project;
			// A null project is allowed; the text box then starts empty and the caller works
			// through InputText.
			if (_project != null) 
			{
				this.textBoxProjectName.Text=_project.ProjectName;
				InterfaceHelp.DynamicHelp(this,XmlLabelHandler.GetMsg("DialogProjectName"));
			}
			InterfaceHelp.DynamicHelp(this,XmlLabelHandler.GetMsg("Smic.ToolTip.NewH"));
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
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

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Only the exact empty string is refused; the error box leaves the dialog open with no
			// DialogResult set, so the user can correct the name.
			if (this.textBoxProjectName.Text=="")
				MessageBox.Show(XmlLabelHandler.GetMsg("Error.ProjectName"),XmlLabelHandler.GetMsg("Error"),
					MessageBoxButtons.OK, MessageBoxIcon.Hand); 		
			else
			{
				// The project is renamed only here, after the check, so Cancel or closing the
				// window leaves the old name untouched.
				if (_project != null) _project.ProjectName = this.textBoxProjectName.Text;
				this.DialogResult=DialogResult.OK;
				this.Close();				
			}	
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult=DialogResult.Cancel;
			this.Close();						
		}

		private void DialogProjectName_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// This handler is wired to Closing, so it runs on OK, Cancel, Escape and the window's
			// close box alike.
			if (_project != null) _project.WndClose(this.GetType().ToString());
		}

		public string InputText
		{
			get{return textBoxProjectName.Text;}
			set{textBoxProjectName.Text = value;}
		}

		#region "Code généré par le Concepteur Windows Form"

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogProjectName));
			this.textBoxProjectName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 88);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(282, 16);
			// 
			// textBoxProjectName
			// 
			this.textBoxProjectName.Location = new System.Drawing.Point(112, 24);
			this.textBoxProjectName.Name = "textBoxProjectName";
			this.textBoxProjectName.Size = new System.Drawing.Size(160, 20);
			this.textBoxProjectName.TabIndex = 0;
			this.textBoxProjectName.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 48);
			this.label1.TabIndex = 1;
			this.label1.Text = "Nom du projet :";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(112, 56);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(200, 56);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// DialogProjectName
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(282, 104);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxProjectName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogProjectName";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Nom du projet";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DialogProjectName_Closing);
			this.Controls.SetChildIndex(this.textBoxProjectName, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
