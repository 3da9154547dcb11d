/*
 * Shows the startup tip text in a fixed, screen-centred dialog with one Close button.
 */
using System;
using System.Windows.Forms;

namespace Smic.Dialogs
{
	/// <summary>
	/// The tip shown when the program starts.
	/// </summary>
	public class DialogTip : Form
	{
		public DialogTip()
		{
			Label labelTip = new Label();
			labelTip.Location = new System.Drawing.Point(12, 12);
			labelTip.Size = new System.Drawing.Size(336, 80);
			labelTip.Text = XmlLabelHandler.GetMsg("DialogTip.Text");
			Button buttonClose = new Button();
			buttonClose.Location = new System.Drawing.Point(273, 100);
			buttonClose.Text = XmlLabelHandler.GetMsg("Close");
			buttonClose.DialogResult = DialogResult.OK;
			this.Controls.Add(labelTip);
			this.Controls.Add(buttonClose);
			// The same button is both AcceptButton and CancelButton, so Enter and Escape both
			// close the dialog with OK.
			this.AcceptButton = this.CancelButton = buttonClose;
			this.Text = XmlLabelHandler.GetMsg("DialogTip");
			this.ClientSize = new System.Drawing.Size(360, 134);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
		}
	}
}
