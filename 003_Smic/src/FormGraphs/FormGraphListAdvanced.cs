/*
 * Adds editing buttons to the list window and hands every change to callbacks set from outside:
 * add, modify, remove, move, properties and Excel import. Each successful edit goes through
 * Changed, which marks the project as changed and asks the adaptator to refresh its view. Each
 * delegate has to be set before its button is used, since the handlers call them directly.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Smic.Dialogs;
using Smic.GraphAdaptators;

namespace Smic.FormGraphs
{
	/// <summary>
	/// A list window whose items are added, modified (double-click), removed, moved and imported
	/// from Excel through the adaptator's delegates.
	/// </summary>
	public class FormGraphListAdvanced : FormGraphList
	{
		public delegate bool ItemAdd();
		public delegate bool ItemModify(int index);
		public delegate void ItemMove(int from, int to);
		public delegate void ItemRemove(IList indexList);
		public delegate bool FromExcel(string[] data);

		private ItemAdd _itemAddDelegate;
		private ItemModify _itemModifyDelegate;
		private ItemMove _itemMoveDelegate;
		private ItemRemove _itemRemoveDelegate;
		private FromExcel _fromExcelDelegate;
		private DialogChooseItems.Property _propertyDelegate;

		public FormGraphListAdvanced(Project project, GraphAdaptator adaptator) : base(project, adaptator)
		{
			AddButton(XmlLabelHandler.GetMsg("FormGraphListAdvanced.Add"), new EventHandler(this.buttonAdd_Click));
			AddButton(XmlLabelHandler.GetMsg("FormGraphListAdvanced.Modify"), new EventHandler(this.buttonModify_Click));
			AddButton(XmlLabelHandler.GetMsg("FormGraphListAdvanced.Remove"), new EventHandler(this.buttonRemove_Click));
			AddButton(XmlLabelHandler.GetMsg("FormGraphListAdvanced.Up"), new EventHandler(this.buttonUp_Click));
			AddButton(XmlLabelHandler.GetMsg("FormGraphListAdvanced.Down"), new EventHandler(this.buttonDown_Click));
			AddButton(XmlLabelHandler.GetMsg("ToolTip.Property"), new EventHandler(this.buttonProperty_Click));
			AddButton(XmlLabelHandler.GetMsg("FormGraphListAdvanced.FromExcel"), new EventHandler(this.buttonFromExcel_Click));
			// Double-clicking a row runs the Modify handler, so it acts only when exactly one row
			// is selected.
			this.listView.DoubleClick += new EventHandler(this.buttonModify_Click);
		}

		#region Delegates
		public ItemAdd ItemAddDelegate
		{
			set { _itemAddDelegate = value; }
		}

		public ItemModify ItemModifyDelegate
		{
			set { _itemModifyDelegate = value; }
		}

		public ItemMove ItemMoveDelegate
		{
			set { _itemMoveDelegate = value; }
		}

		public ItemRemove ItemRemoveDelegate
		{
			set { _itemRemoveDelegate = value; }
		}

		public FromExcel FromExcelDelegate
		{
			set { _fromExcelDelegate = value; }
		}

		public DialogChooseItems.Property PropertyDelegate
		{
			set { _propertyDelegate = value; }
		}
		#endregion

		#region Events
		private void Changed()
		{
			Project.HasChanged = true;
			this.GraphAdaptator.UpdateData();
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			if (_itemAddDelegate())
				Changed();
		}

		private void buttonModify_Click(object sender, EventArgs e)
		{
			// Modifies only a single selection; a false return from the delegate skips marking and
			// refreshing.
			if (listView.SelectedIndices.Count == 1 && _itemModifyDelegate(listView.SelectedIndices[0]))
				Changed();
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			// Indices are copied into an ArrayList so the delegate gets a plain IList rather than
			// the ListView's selection collection. An empty selection does nothing.
			ArrayList indexList = new ArrayList();
			foreach (int index in listView.SelectedIndices)
				indexList.Add(index);
			if (indexList.Count == 0)
				return;
			_itemRemoveDelegate(indexList);
			Changed();
		}

		private void Move(int step)
		{
			if (listView.SelectedIndices.Count != 1)
				return;
			// Up passes step -1 and Down +1. From row 0 upward, or from the last row downward, to
			// falls outside the list and nothing happens.
			int from = listView.SelectedIndices[0], to = from + step;
			if (to < 0 || to >= listView.Items.Count)
				return;
			_itemMoveDelegate(from, to);
			Changed();
			// Selects the row at the moved item's new index after the refresh, so another Up or
			// Down press continues with the same item.
			listView.Items[to].Selected = true;
		}

		private void buttonUp_Click(object sender, EventArgs e)
		{
			Move(-1);
		}

		private void buttonDown_Click(object sender, EventArgs e)
		{
			Move(1);
		}

		private void buttonProperty_Click(object sender, EventArgs e)
		{
			// A property change only refreshes the view; unlike Changed, it does not mark the
			// project changed.
			if (_propertyDelegate(this.GraphAdaptator))
				this.GraphAdaptator.UpdateData();
		}

		/// <summary>
		/// Each row of the sheet's data zone is one item, its cells in the order of the columns;
		/// a first row holding the first column's title is skipped.
		/// </summary>
		private void buttonFromExcel_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = XmlLabelHandler.GetMsg("ExcelFiles") + " (*.xls)|*.xls";
			if (dialog.ShowDialog() != DialogResult.OK)
				return;
			ExcelDocumentEditor.DocumentEditor excel = new ExcelDocumentEditor.DocumentEditor();
			try
			{
				excel.Open(false, dialog.FileName);
				System.Drawing.Rectangle zone = excel.GetPossibleRectangle();
				// The zone's right and bottom are passed plus one as end bounds. The table is
				// indexed [column, row], so GetLength(0) gives cells per item and GetLength(1)
				// gives the row count.
				object[,] table = excel.ImportFromExcel(zone.X, zone.Y, zone.Right + 1, zone.Bottom + 1);
				string[] columns = ((GraphAdaptatorListSimple)this.GraphAdaptator).ColumnList;
				for (int row = 0; table != null && row < table.GetLength(1); row++)
				{
					string[] data = new string[table.GetLength(0)];
					for (int col = 0; col < data.Length; col++)
						data[col] = Convert.ToString(table[col, row]);
					// The header test compares the first cell of row 0 with columns[1], the
					// adaptator's second column name, not columns[0].
					if (row == 0 && data[0] == columns[1])
						continue;
					// Import stops at the first row the delegate refuses; rows already accepted
					// stay added.
					if (!_fromExcelDelegate(data))
						break;
				}
			}
			catch (Exception ex)
			{
				// A failure while opening or reading is reported in a message box. The workbook is
				// still closed and the view refreshed afterwards.
				MessageBox.Show(ex.Message, XmlLabelHandler.GetMsg("ErreurExcel"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			excel.Close();
			Changed();
		}
		#endregion
	}
}
