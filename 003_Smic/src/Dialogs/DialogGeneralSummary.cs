/*
 * Lets the user edit the project's abstract in a resizable multiline box. OK writes the text back
 * only when it differs from the project's, and both buttons close the form.
 */
using System;
using System.Windows.Forms;

namespace Smic.Dialogs
{
	/// <summary>
	/// Edits the project's general summary (its abstract).
	/// </summary>
	public class DialogGeneralSummary : CopyrightedForm
	{
		private Project _project;
		private TextBox textBoxAbstract;

		public DialogGeneralSummary(Project project)
		{
			_project = project;
			this.ClientSize = new System.Drawing.Size(440, 280);
			this.textBoxAbstract = new TextBox();
			this.textBoxAbstract.Location = new System.Drawing.Point(8, 8);
			this.textBoxAbstract.Size = new System.Drawing.Size(424, 216);
			this.textBoxAbstract.Multiline = true;
			this.textBoxAbstract.ScrollBars = ScrollBars.Vertical;
			// Anchored on all four sides so the box grows with the form, while the bottom-right
			// anchored buttons stay in the corner.
			this.textBoxAbstract.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.textBoxAbstract.Text = project.Abstract;
			Button buttonOK = new Button();
			buttonOK.Location = new System.Drawing.Point(272, 232);
			buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonOK.Text = XmlLabelHandler.GetMsg("OK");
			buttonOK.Click += new EventHandler(this.buttonOK_Click);
			Button buttonCancel = new Button();
			buttonCancel.Location = new System.Drawing.Point(356, 232);
			buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			this.Controls.Add(this.textBoxAbstract);
			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonCancel);
			// Reuses the menu caption as the window title, removing the '&' that marks the menu's
			// access key.
			this.Text = XmlLabelHandler.GetMsg("Smic.Menu.Workgroup.Abstract").Replace("&", "");
			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("UsersData"));
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The comparison avoids assigning Abstract when the text is unchanged.
			if (_project.Abstract != textBoxAbstract.Text)
				_project.Abstract = textBoxAbstract.Text;
			this.Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
