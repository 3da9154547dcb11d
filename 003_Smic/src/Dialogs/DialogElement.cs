/*
 * Provides the shared add/modify form for project elements. The constructors build the controls,
 * translate the captions, call the subclass hook CommonTasks, then copy an existing element's
 * labels and description into the text boxes. On OK, IsValidData and then ApplyChanges must both
 * return true. Only then is the project marked changed and UpdateData called with the adaptator
 * types gathered in _dependance. Word export and printing render the existing element into a
 * document created by the project.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Smic.Elements;

namespace Smic.Dialogs
{
	/// <summary>
	/// Base of the dialogs that add or modify an element: short and long label, description, OK
	/// and Cancel, and the element sent to Word or to the printer. Subclasses build their own
	/// controls in CommonTasks and write the element in ApplyChanges.
	/// </summary>
	public class DialogElement : CopyrightedForm
	{
		protected Project _project;
		/// <summary>
		/// The element modified, null when one is added.
		/// </summary>
		protected Element _element;
		/// <summary>
		/// Types of the graph adaptators refreshed once the changes are applied.
		/// </summary>
		protected ArrayList _dependance = new ArrayList();

		protected Button buttonOK;
		protected Button buttonCancel;
		protected Button buttonPrint;
		protected Button buttonExportWord;
		protected GroupBox groupBoxName;
		protected GroupBox groupBoxDescription;
		protected TextBox textBoxShortLabel;
		protected TextBox textBoxLongLabel;
		protected TextBox textBoxDescription;
		protected Label labelShortLabel;
		protected Label labelLongLabel;
		protected ToolTip toolTip;

		#region Constructors
		public DialogElement()
		{
			InitializeComponent();
		}

		public DialogElement(Project project, string title) : this(project, title, null)
		{
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so every control exists before the
		/// captions, the hook and the field values are set.
		/// </summary>
		public DialogElement(Project project, string title, Element element) : this()
		{
			_project = project;
			_element = element;
			this.Text = title;
			groupBoxName.Text = title;
			groupBoxDescription.Text = XmlLabelHandler.GetMsg("Element.Description");
			labelShortLabel.Text = XmlLabelHandler.GetMsg("Element.ShortLabel") + " :";
			labelLongLabel.Text = XmlLabelHandler.GetMsg("Element.LongLabel") + " :";
			buttonOK.Text = XmlLabelHandler.GetMsg("OK");
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");

			CommonTasks();

			// InitializeComponent stores message keys as tool tips; here each key is replaced by
			// its translated text.
			toolTip.SetToolTip(buttonExportWord, XmlLabelHandler.GetMsg(toolTip.GetToolTip(buttonExportWord)));
			toolTip.SetToolTip(buttonPrint, XmlLabelHandler.GetMsg(toolTip.GetToolTip(buttonPrint)));
			// Only an existing element can be sent to Word or printed.
			buttonExportWord.Enabled = buttonPrint.Enabled = _element != null;
			if (_element != null)
			{
				textBoxShortLabel.Text = _element.ShortLabel;
				textBoxLongLabel.Text = _element.LongLabel;
				textBoxDescription.Text = _element.Description;
			}
		}
		#endregion

		#region Template methods
		/// <summary>
		/// Runs once the project and the element are set, before the fields are filled.
		/// </summary>
		protected virtual void CommonTasks()
		{
		}

		protected virtual bool IsValidData()
		{
			return true;
		}

		protected virtual bool ApplyChanges()
		{
			return true;
		}
		#endregion

		#region Events
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Order matters: ApplyChanges is skipped when IsValidData fails. If either returns
			// false, nothing is marked changed or refreshed and the dialog stays open.
			if (!IsValidData() || !ApplyChanges())
				return;
			Project.HasChanged = true;
			_project.UpdateData(_dependance);
			this.DialogResult = DialogResult.OK;
			// Setting DialogResult closes a modal dialog by itself, while a modeless one has to be
			// closed explicitly.
			if (!this.Modal)
				this.Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			if (!this.Modal)
				this.Close();
		}

		private void buttonExportWord_Click(object sender, EventArgs e)
		{
			_element.ToWordDetailed(_project.CreateWordDocument(true), "Lips Heading 1", "Lips Block Text", true);
		}

		private void buttonPrint_Click(object sender, EventArgs e)
		{
			// Creates the document with false, where the Word export passes true, then closes it
			// without saving once it is printed.
			WordDocumentEditor.DocumentEditor wordEditor = _project.CreateWordDocument(false);
			_element.ToWordDetailed(wordEditor, "Lips Heading 1", "Lips Block Text", true);
			wordEditor.Print();
			wordEditor.CloseWithoutSaving();
		}
		#endregion

		#region Form Creation
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogElement));
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.buttonPrint = new Button();
			this.buttonExportWord = new Button();
			this.groupBoxName = new GroupBox();
			this.groupBoxDescription = new GroupBox();
			this.textBoxShortLabel = new TextBox();
			this.textBoxLongLabel = new TextBox();
			this.textBoxDescription = new TextBox();
			this.labelShortLabel = new Label();
			this.labelLongLabel = new Label();
			this.toolTip = new ToolTip();
			this.groupBoxName.SuspendLayout();
			this.groupBoxDescription.SuspendLayout();
			this.SuspendLayout();
			this.labelLongLabel.Location = new System.Drawing.Point(8, 24);
			this.labelLongLabel.Size = new System.Drawing.Size(72, 16);
			this.textBoxLongLabel.Location = new System.Drawing.Point(80, 24);
			this.textBoxLongLabel.Size = new System.Drawing.Size(200, 20);
			this.labelShortLabel.Location = new System.Drawing.Point(8, 56);
			this.labelShortLabel.Size = new System.Drawing.Size(72, 16);
			this.textBoxShortLabel.Location = new System.Drawing.Point(80, 56);
			this.textBoxShortLabel.Size = new System.Drawing.Size(100, 20);
			this.groupBoxName.Controls.Add(this.labelLongLabel);
			this.groupBoxName.Controls.Add(this.textBoxLongLabel);
			this.groupBoxName.Controls.Add(this.labelShortLabel);
			this.groupBoxName.Controls.Add(this.textBoxShortLabel);
			this.groupBoxName.Location = new System.Drawing.Point(8, 8);
			this.groupBoxName.Size = new System.Drawing.Size(296, 104);
			this.textBoxDescription.Location = new System.Drawing.Point(8, 16);
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Size = new System.Drawing.Size(280, 64);
			this.groupBoxDescription.Controls.Add(this.textBoxDescription);
			this.groupBoxDescription.Location = new System.Drawing.Point(8, 120);
			this.groupBoxDescription.Size = new System.Drawing.Size(296, 88);
			this.buttonExportWord.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportWord.Image")));
			this.buttonExportWord.Location = new System.Drawing.Point(8, 216);
			this.buttonExportWord.Size = new System.Drawing.Size(24, 24);
			this.toolTip.SetToolTip(this.buttonExportWord, "ToolTip.ToWord");
			this.buttonExportWord.Click += new EventHandler(this.buttonExportWord_Click);
			this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
			this.buttonPrint.Location = new System.Drawing.Point(40, 216);
			this.buttonPrint.Size = new System.Drawing.Size(24, 24);
			this.toolTip.SetToolTip(this.buttonPrint, "ToolTip.Print");
			this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
			this.buttonOK.Location = new System.Drawing.Point(144, 216);
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.Location = new System.Drawing.Point(232, 216);
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(312, 261);
			this.Controls.Add(this.groupBoxName);
			this.Controls.Add(this.groupBoxDescription);
			this.Controls.Add(this.buttonExportWord);
			this.Controls.Add(this.buttonPrint);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "DialogElement";
			this.groupBoxName.ResumeLayout(false);
			this.groupBoxDescription.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
