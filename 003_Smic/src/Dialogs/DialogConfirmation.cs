/*
 * Builds a fixed-size Yes/No/Cancel dialog around one text label. Each button carries its own
 * DialogResult, so a modal display ends with the result of the button pressed. Escape also gives
 * Cancel.
 */
using System;
using System.Windows.Forms;

namespace Smic.Dialogs
{
	/// <summary>
	/// Asks a question answered by Yes, No or Cancel, read from DialogResult.
	/// </summary>
	public class DialogConfirmation : Form
	{
		private Label labelText;

		public DialogConfirmation(string title, string text)
		{
			this.Text = title;
			this.labelText = new Label();
			this.labelText.Location = new System.Drawing.Point(12, 12);
			this.labelText.Size = new System.Drawing.Size(300, 48);
			this.labelText.Text = text;
			this.Controls.Add(this.labelText);
			AddButton(XmlLabelHandler.GetMsg("Yes"), DialogResult.Yes, 72);
			AddButton(XmlLabelHandler.GetMsg("No"), DialogResult.No, 156);
			this.CancelButton = AddButton(XmlLabelHandler.GetMsg("Cancel"), DialogResult.Cancel, 240);
			this.ClientSize = new System.Drawing.Size(324, 100);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// Places a button at the given x on the shared row y = 68 and returns it, so the caller
		/// can also make it the form's CancelButton. Successive buttons sit 84 pixels apart (72,
		/// 156, 240).
		/// </summary>
		private Button AddButton(string text, DialogResult result, int x)
		{
			Button button = new Button();
			button.Location = new System.Drawing.Point(x, 68);
			button.Text = text;
			button.DialogResult = result;
			this.Controls.Add(button);
			return button;
		}
	}
}
