/*
 * Shows the project's participants in an advanced list window and turns the window's edits into
 * changes to _project.UserList. FormGraphObject builds the window only once and caches it in
 * _formGraph, hooking the add, modify, move, remove and Excel import delegates to this class's
 * methods. ComputeAndDrawGraph goes through FormGraphObject, then gives the window the nine column
 * titles and the list's rows, and shows it when _showFormGraph is set.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Smic.Elements;
using Smic.FormGraphs;

namespace Smic.GraphAdaptators
{
	/// <summary>
	/// The list of the workgroup's participants.
	/// </summary>
	public class GraphAdaptatorUserList : GraphAdaptatorListAdvanced
	{
		public GraphAdaptatorUserList(Project project) : base(project)
		{
			// The order of User.ToArray.
			_column = new string[9];
			_column[0] = XmlLabelHandler.GetMsg("Element.LongLabel");
			_column[1] = XmlLabelHandler.GetMsg("Element.ShortLabel");
			_column[2] = XmlLabelHandler.GetMsg("User.Role");
			_column[3] = XmlLabelHandler.GetMsg("User.Profession");
			_column[4] = XmlLabelHandler.GetMsg("User.Company");
			_column[5] = XmlLabelHandler.GetMsg("User.Adress");
			_column[6] = XmlLabelHandler.GetMsg("User.Phone");
			_column[7] = XmlLabelHandler.GetMsg("User.EMail");
			_column[8] = XmlLabelHandler.GetMsg("User.Description");
			// The first three columns, the two labels and the role, start marked visible, and the
			// other six start marked hidden.
			for (int i = 0; i < _column.Length; i++)
				_visibleColumns[_column[i]] = i < 3;
		}

		public override FormGraph FormGraphObject()
		{
			if (_formGraph != null)
				return _formGraph;

			FormGraphListAdvanced fga = new FormGraphListAdvanced(_project, this);
			fga.Icon = ((Smic)_project.ParentForm).UserListIcon;
			fga.ItemMoveDelegate = new FormGraphListAdvanced.ItemMove(ItemMove);
			fga.ItemRemoveDelegate = new FormGraphListAdvanced.ItemRemove(ItemRemove);
			fga.ItemModifyDelegate = new FormGraphListAdvanced.ItemModify(ItemModify);
			fga.ItemAddDelegate = new FormGraphListAdvanced.ItemAdd(ItemAdd);
			fga.PropertyDelegate = new Dialogs.DialogChooseItems.Property(_project.PropertyAdvanced);
			fga.ToWordDelegate = new FormGraphList.ToWord(_project.CreateWordDocument);
			fga.FromExcelDelegate = new FormGraphListAdvanced.FromExcel(FromExcel);
			fga.Text = XmlLabelHandler.GetMsg("UserList");

			_project.ObservedObjectAdd(GetType(), this);
			if (_project.ParentForm != null && _showFormGraph)
				fga.MdiParent = _project.ParentForm;
			_formGraph = fga;
			InterfaceHelp.DynamicHelp(_formGraph, XmlLabelHandler.GetMsg("UsersData"));
			return _formGraph;
		}

		private bool ItemAdd()
		{
			return new Dialogs.DialogUser(_project).ShowDialog() == DialogResult.OK;
		}

		private bool ItemModify(int idx)
		{
			// idx indexes UserList directly, which matches the grid because ComputeAndDrawGraph
			// fills the grid from that list in its own order.
			return new Dialogs.DialogUser(_project, _project.UserList.Get(idx)).ShowDialog() == DialogResult.OK;
		}

		/// <summary>
		/// Swaps the two participants.
		/// </summary>
		private void ItemMove(int from, int to)
		{
			// This is a swap, not an insert: moving 0 to 2 in [A, B, C] gives [C, B, A].
			Element temp = _project.UserList[to];
			_project.UserList[to] = _project.UserList[from];
			_project.UserList[from] = temp;
		}

		private void ItemRemove(IList indexList)
		{
			_project.UserList.RemoveElementsByIndex(indexList);
		}

		/// <summary>
		/// data holds one Excel row in the order of the columns.
		/// </summary>
		private bool FromExcel(string[] data)
		{
			// A short row is padded with empty strings, so a row of 3 cells leaves row[3] to
			// row[8] as "". Cells past the ninth are dropped.
			string[] row = new string[9];
			for (int i = 0; i < row.Length; i++)
				row[i] = i < data.Length ? data[i] : "";
			// The constructor takes the short label (row[1]) first and the long label (row[0])
			// second, then columns 7 down to 2 in reverse, then column 8.
			_project.UserList.Add(new User(row[1], row[0], row[7], row[6], row[5], row[4], row[3], row[2], row[8]));
			return true;
		}

		protected override void ComputeAndDrawGraph()
		{
			FormGraphListAdvanced fga = (FormGraphListAdvanced)FormGraphObject();
			fga.Columns = _column;
			fga.Data = _project.UserList.ToArrayList();
			fga.UpdateData();
			if (_showFormGraph)
				fga.Show();
		}
	}
}
