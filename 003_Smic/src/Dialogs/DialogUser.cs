/*
 * Extends the element dialog with six text fields for a participant. CommonTasks inserts them
 * under the name group and pushes the description box, the buttons and the form height down.
 * ApplyChanges either appends a new User built from all fields to UserList or overwrites each
 * field of the edited user. Registering the user-list adaptator type makes that list refresh after
 * OK.
 */
using System;
using System.Windows.Forms;
using Smic.Elements;

namespace Smic.Dialogs
{
	/// <summary>
	/// Adds a participant of the workgroup to the project, or modifies one.
	/// </summary>
	public class DialogUser : DialogElement
	{
		private TextBox textBoxRole, textBoxProfession, textBoxCompany, textBoxAdress, textBoxPhone, textBoxEMail;

		public DialogUser(Project project) : base(project, XmlLabelHandler.GetMsg("UsersData"))
		{
		}

		public DialogUser(Project project, User user) : base(project, XmlLabelHandler.GetMsg("UsersData"), user)
		{
		}

		/// <summary>
		/// The participant's fields go between the names and the description.
		/// </summary>
		protected override void CommonTasks()
		{
			// _element is null when adding, so every field then starts empty; a non-null element
			// is cast to User.
			User user = (User)_element;
			// Fields start at y = 120, where the base layout had the description box. Six rows of
			// 26 pixels end at y = 276, the description box's new top.
			int y = 120;
			textBoxRole = AddField("User.Role", user == null ? "" : user.Role, ref y);
			textBoxProfession = AddField("User.Profession", user == null ? "" : user.Profession, ref y);
			textBoxCompany = AddField("User.Company", user == null ? "" : user.Company, ref y);
			textBoxAdress = AddField("User.Adress", user == null ? "" : user.Adress, ref y);
			textBoxPhone = AddField("User.Phone", user == null ? "" : user.Telephone, ref y);
			textBoxEMail = AddField("User.EMail", user == null ? "" : user.EMail, ref y);
			groupBoxDescription.Top = y;
			groupBoxDescription.Text = XmlLabelHandler.GetMsg("User.Description");
			// With the base description height of 88, the buttons move to 276 + 88 + 8 = 372 and
			// the client height becomes 372 + 45 = 417.
			y += groupBoxDescription.Height + 8;
			buttonOK.Top = buttonCancel.Top = buttonPrint.Top = buttonExportWord.Top = y;
			this.ClientSize = new System.Drawing.Size(312, y + 45);
			_dependance.Add(typeof(global::Smic.GraphAdaptators.GraphAdaptatorUserList));
			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("UsersData"));
		}

		/// <summary>
		/// Adds a label and a text box at y and advances y by 26 through the ref parameter, so
		/// consecutive calls stack rows.
		/// </summary>
		private TextBox AddField(string key, string text, ref int y)
		{
			Label label = new Label();
			label.Location = new System.Drawing.Point(16, y + 3);
			label.Size = new System.Drawing.Size(80, 16);
			label.Text = XmlLabelHandler.GetMsg(key) + " :";
			TextBox textBox = new TextBox();
			textBox.Location = new System.Drawing.Point(96, y);
			textBox.Size = new System.Drawing.Size(200, 20);
			textBox.Text = text;
			this.Controls.Add(label);
			this.Controls.Add(textBox);
			y += 26;
			return textBox;
		}

		protected override bool ApplyChanges()
		{
			User user = (User)_element;
			if (user == null)
			{
				_project.UserList.Add(new User(textBoxShortLabel.Text, textBoxLongLabel.Text, textBoxEMail.Text, textBoxPhone.Text,
					textBoxAdress.Text, textBoxCompany.Text, textBoxProfession.Text, textBoxRole.Text, textBoxDescription.Text));
				return true;
			}
			user.ShortLabel = textBoxShortLabel.Text;
			user.LongLabel = textBoxLongLabel.Text;
			user.Description = textBoxDescription.Text;
			user.Role = textBoxRole.Text;
			user.Profession = textBoxProfession.Text;
			user.Company = textBoxCompany.Text;
			user.Adress = textBoxAdress.Text;
			user.Telephone = textBoxPhone.Text;
			user.EMail = textBoxEMail.Text;
			return true;
		}
	}
}
