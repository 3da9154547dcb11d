/*
 * Displays string rows in a details ListView under a button bar. Callers set Columns and Data,
 * then UpdateData rebuilds the list. Each row gets a 1-based number column followed by the columns
 * the adaptator marks visible. The Word button writes the ListView itself into a document obtained
 * from ToWordDelegate.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Smic.GraphAdaptators;

namespace Smic.FormGraphs
{
	/// <summary>
	/// A window listing elements: one row per element of Data, under the Columns that the
	/// adaptator's VisibleColumns shows, after the row number.
	/// </summary>
	public class FormGraphList : FormGraph
	{
		public delegate WordDocumentEditor.DocumentEditor ToWord(bool visible);

		protected ListView listView;
		protected FlowLayoutPanel panelButtons;
		private Button buttonToWord;
		private string[] _columns = new string[0];
		private ArrayList _data = new ArrayList();
		private ToWord _toWordDelegate;

		public FormGraphList(Project project, GraphAdaptator adaptator) : base(project, adaptator)
		{
			this.listView = new ListView();
			this.listView.Dock = DockStyle.Fill;
			this.listView.View = View.Details;
			this.listView.FullRowSelect = true;
			this.listView.GridLines = true;
			this.listView.HideSelection = false;
			this.panelButtons = new FlowLayoutPanel();
			this.panelButtons.Dock = DockStyle.Top;
			this.panelButtons.AutoSize = true;
			this.buttonToWord = AddButton(XmlLabelHandler.GetMsg("ToolTip.ToWord"), new EventHandler(this.buttonToWord_Click));
			this.ClientSize = new System.Drawing.Size(560, 300);
			this.Controls.Add(this.listView);
			this.Controls.Add(this.panelButtons);
			// Putting the list at the front of the z-order makes it dock last, so it fills only
			// the space left under the top button bar.
			this.listView.BringToFront();
		}

		protected Button AddButton(string text, EventHandler click)
		{
			return AddButton(panelButtons, text, click);
		}

		/// <summary>
		/// A button sized to its text, added to a window's button bar.
		/// </summary>
		internal static Button AddButton(Control panel, string text, EventHandler click)
		{
			Button button = new Button();
			button.AutoSize = true;
			button.Text = text;
			button.Click += click;
			panel.Controls.Add(button);
			return button;
		}

		public string[] Columns
		{
			set { _columns = value; }
		}

		/// <summary>
		/// One string[] per row, in the order of Columns.
		/// </summary>
		public ArrayList Data
		{
			set { _data = value; }
		}

		public ToWord ToWordDelegate
		{
			set { _toWordDelegate = value; }
		}

		public override void UpdateData()
		{
			// The cast ties this window to a GraphAdaptatorListAdvanced. A column shows only when
			// its name maps to the boolean true, so a missing or non-bool entry hides it.
			Hashtable visible = ((GraphAdaptatorListAdvanced)this.GraphAdaptator).VisibleColumns;
			listView.BeginUpdate();
			listView.Font = this.GraphAdaptator.Font;
			listView.Columns.Clear();
			listView.Items.Clear();
			// The number column is added first and always shown, so item text holds the row number
			// and visible values go into subitems.
			listView.Columns.Add(XmlLabelHandler.GetMsg("Num"), 40, HorizontalAlignment.Left);
			for (int col = 0; col < _columns.Length; col++)
				if (visible[_columns[col]] is bool && (bool)visible[_columns[col]])
					listView.Columns.Add(_columns[col], 120, HorizontalAlignment.Left);
			for (int row = 0; row < _data.Count; row++)
			{
				string[] values = (string[])_data[row];
				ListViewItem item = new ListViewItem((row + 1).ToString());
				// Cells are picked with the same visibility test as the headers, so values line up
				// with their columns. For example, with columns A, B, C and B hidden, the row
				// {"1","2","3"} shows 1 and 3 after its number.
				for (int col = 0; col < _columns.Length; col++)
					if (visible[_columns[col]] is bool && (bool)visible[_columns[col]])
						item.SubItems.Add(values[col]);
				listView.Items.Add(item);
			}
			listView.EndUpdate();
		}

		public override void SendToWord(WordDocumentEditor.DocumentEditor wordEditor)
		{
			wordEditor.WriteListView(listView, null, null);
		}

		private void buttonToWord_Click(object sender, EventArgs e)
		{
			// The delegate supplies the document, created with true, and the list is written into
			// it.
			SendToWord(_toWordDelegate(true));
		}
	}
}
