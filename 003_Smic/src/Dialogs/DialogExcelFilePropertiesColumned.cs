/*
 * Shows one editable row per grid column added through ItemAdd: a check box, a column-letter box
 * and two row spinners. These controls are kept in four parallel lists indexed alike. Callers add
 * every item first, then set and read each one by its index. The Set/Get pairs convert between the
 * 0-based values used in code and what the user sees: letters for columns and 1-based numbers for
 * rows.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ExcelDocumentEditor;

namespace Smic.Dialogs
{
	/// <summary>
	/// Where each column of a grid is read in an Excel sheet: whether it is read, its Excel
	/// column (First, 0-based), its first row (Second) and its last row (Third), rows 0-based and
	/// shown 1-based.
	/// </summary>
	public class DialogExcelFilePropertiesColumned : Form
	{
		/// <summary>
		/// The four lists always have the same length and share indices, because ItemAdd appends to
		/// all of them together. An index out of range throws from ArrayList.
		/// </summary>
		private ArrayList _checks = new ArrayList(), _columns = new ArrayList(), _firstRows = new ArrayList(), _lastRows = new ArrayList();
		private Label labelFilename;
		private Panel panelItems;

		public DialogExcelFilePropertiesColumned()
		{
			this.labelFilename = new Label();
			this.labelFilename.Dock = DockStyle.Top;
			this.panelItems = new Panel();
			this.panelItems.Dock = DockStyle.Fill;
			this.panelItems.AutoScroll = true;
			Panel panelButtons = new Panel();
			panelButtons.Dock = DockStyle.Bottom;
			panelButtons.Height = 36;
			Button buttonOK = new Button();
			buttonOK.Location = new System.Drawing.Point(184, 6);
			buttonOK.Text = XmlLabelHandler.GetMsg("OK");
			buttonOK.DialogResult = DialogResult.OK;
			Button buttonCancel = new Button();
			buttonCancel.Location = new System.Drawing.Point(268, 6);
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			panelButtons.Controls.Add(buttonOK);
			panelButtons.Controls.Add(buttonCancel);
			this.Controls.Add(this.panelItems);
			this.Controls.Add(this.labelFilename);
			this.Controls.Add(panelButtons);
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.ClientSize = new System.Drawing.Size(352, 300);
			this.Text = XmlLabelHandler.GetMsg("ExcelFiles");
		}

		public void ItemAdd(string name)
		{
			// Each row sits 26 pixels below the previous one, starting at 4; the third item (index
			// 2) lands at y = 56.
			int y = 4 + 26 * _checks.Count;
			CheckBox check = new CheckBox();
			check.Location = new System.Drawing.Point(8, y);
			check.Size = new System.Drawing.Size(150, 20);
			check.Text = name;
			TextBox column = new TextBox();
			column.Location = new System.Drawing.Point(160, y);
			column.Size = new System.Drawing.Size(40, 20);
			NumericUpDown firstRow = NewRow(208, y), lastRow = NewRow(276, y);
			panelItems.Controls.AddRange(new Control[] { check, column, firstRow, lastRow });
			_checks.Add(check);
			_columns.Add(column);
			_firstRows.Add(firstRow);
			_lastRows.Add(lastRow);
		}

		private NumericUpDown NewRow(int x, int y)
		{
			NumericUpDown row = new NumericUpDown();
			row.Location = new System.Drawing.Point(x, y);
			row.Size = new System.Drawing.Size(60, 20);
			// Shown rows run from 1 to 65536, so stored rows run from 0 to 65535. Setting a value
			// outside that range makes NumericUpDown throw.
			row.Minimum = 1;
			row.Maximum = 65536;
			return row;
		}

		public string Filename
		{
			set { labelFilename.Text = value; }
		}

		public void EnabledSet(int index, bool enabled)
		{
			((CheckBox)_checks[index]).Enabled = enabled;
		}

		public void CheckedSet(int index, bool value)
		{
			((CheckBox)_checks[index]).Checked = value;
		}

		public bool CheckedGet(int index)
		{
			return ((CheckBox)_checks[index]).Checked;
		}

		public void FirstSet(int index, int column)
		{
			((TextBox)_columns[index]).Text = DocumentEditor.IntToExcelColumn(column);
		}

		public int FirstGet(int index)
		{
			return DocumentEditor.ExcelColumnToInt(((TextBox)_columns[index]).Text);
		}

		/// <summary>
		/// Stored row 0 shows as 1 and SecondGet subtracts 1 again, so a stored 9 reads back as 9.
		/// ThirdSet and ThirdGet do the same for the last row.
		/// </summary>
		public void SecondSet(int index, int row)
		{
			((NumericUpDown)_firstRows[index]).Value = row + 1;
		}

		public int SecondGet(int index)
		{
			return (int)((NumericUpDown)_firstRows[index]).Value - 1;
		}

		public void ThirdSet(int index, int row)
		{
			((NumericUpDown)_lastRows[index]).Value = row + 1;
		}

		public int ThirdGet(int index)
		{
			return (int)((NumericUpDown)_lastRows[index]).Value - 1;
		}
	}
}
