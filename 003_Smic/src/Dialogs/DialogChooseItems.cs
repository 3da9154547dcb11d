/*
 * Shows a checked list whose items and starting check states come from a Hashtable that maps each
 * label to a bool, and writes the states back into that same table on OK. Each constructor picks
 * the item source (project experts by short label, project scenarios by name, or a given string
 * array), runs CommonTasks and then the matching UpdateData overload. Callers can set
 * MultiSelection and EmptySelection so that the mouse handler keeps at most one item checked, and
 * afterwards read ItemChecked or NameChecked. The Reset and font buttons start hidden, and the
 * Load handler rearranges the layout around whichever ones stay hidden.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Smic.Elements;
using Smic.GraphAdaptators;

namespace Smic.Dialogs
{
	public class DialogChooseItems : CopyrightedForm
	{
        protected Button buttonFontSelection;
        protected GroupBox groupBoxChoose;
        protected Button buttonOK;
		protected Button buttonCancel;
		protected Button buttonReset;
        protected CheckedListBox checkedListBox;
		protected CheckBox checkBoxSelectAll;

		private Project _project;
		private GraphAdaptator _adaptator;
		/// <summary>
		/// The dialog calls this with its adaptator, and the font handlers test the bool it
		/// returns.
		/// </summary>
		public delegate bool Property(GraphAdaptator adaptator);
		private Property _propertyFontDelegate;
		private bool _multiSelection = true;
		private bool _emptySelection = true;
		private string[] _itemList = null;
        /// <summary>
        /// Keys are item labels and values must be boxed bools. ApplyChanges writes into this same
        /// instance, so the caller sees the results in its own table.
        /// </summary>
        protected Hashtable _map = new Hashtable();
		private Font _saveFont = null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// For subclasses: gives an empty map and no project, and fills no items.
		/// </summary>
		protected DialogChooseItems()
		{
			CommonTasks(new Hashtable(), null, null);
		}
		/// <summary>
		/// When isScenario is false, UpdateData(bool) adds nothing and the list stays empty.
		/// </summary>
		public DialogChooseItems(Project project, Hashtable map, bool isScenario)
		{            
			_project = project;
			CommonTasks(map, null, null);
			UpdateData(isScenario);
		}
		public DialogChooseItems(Project project, Hashtable map)
		{
			_project = project;
			CommonTasks(map, null, null);
			UpdateData();
		}
		public DialogChooseItems(Hashtable map, Property propertyFontDelegate, GraphAdaptator adaptator)
		{
			CommonTasks(map, propertyFontDelegate, adaptator);
			UpdateData();
		}
		public DialogChooseItems(Hashtable map, string[] itemList, Property propertyFontDelegate, GraphAdaptator adaptator)
		{
			CommonTasks(map, propertyFontDelegate, adaptator);
			_itemList = itemList;
			UpdateData(_itemList);
		}

		/// <summary>
		/// InitializeComponent must run first, because the caption assignments below use the
		/// controls it creates.
		/// </summary>
		private void CommonTasks(Hashtable map, Property propertyFontDelegate, GraphAdaptator adaptator)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
	
			_map = map;
			_adaptator = adaptator;
			_propertyFontDelegate = propertyFontDelegate;
			
            buttonOK.Text = XmlLabelHandler.GetMsg("OK");
            this.Text = XmlLabelHandler.GetMsg("DialogChooseItems");
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			groupBoxChoose.Text = XmlLabelHandler.GetMsg("DialogChooseItems.GroupBoxChooseTitle");
			buttonFontSelection.Text = XmlLabelHandler.GetMsg("DialogChooseItems.FontSelection");
			checkBoxSelectAll.Text = XmlLabelHandler.GetMsg("SelectAll");
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			this.Text = XmlLabelHandler.GetMsg("ToolTip.ElementSelection");
		}

		/// <summary>
		/// Clean up any resources being used.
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
			base.Dispose(disposing);
		}

		public void SetVisibleCheckBoxSelectAll()
		{
			checkBoxSelectAll.Visible = true;
		}

		public int NbChecked
		{
			get{ return checkedListBox.CheckedIndices.Count; }
		}
		
		public bool ButtonReset
		{
			set{ buttonReset.Visible = value; }
		}
		public bool ButtonFont
		{
			set{ buttonFontSelection.Visible = value; }
		}
		public bool MultiSelection
		{
			get{ return _multiSelection; }
			set{ _multiSelection = value; }
		}
		public Hashtable Map
		{
			get{ return _map; }
			set{ _map = value; }
		}
		public bool EmptySelection
		{	 
			get{ return _emptySelection; }
			set{ _emptySelection = value; }
		}
		/// <summary>
		/// Gives -1 whenever EmptySelection is true, even if an item is checked. Otherwise it gives
		/// the first checked index: with items 2 and 5 checked, the result is 2.
		/// </summary>
		public int ItemChecked
		{
			get
			{
				if(!_emptySelection && checkedListBox.CheckedIndices.Count > 0)
					return checkedListBox.CheckedIndices[0];
				else
					return -1;
			}
		}
		/// <summary>
		/// Like ItemChecked, but gives the item text, and "*error*" wherever ItemChecked would give
		/// -1.
		/// </summary>
		public string NameChecked
		{
			get
			{
				if(!_emptySelection && checkedListBox.CheckedIndices.Count > 0)
					return (string)checkedListBox.CheckedItems[0];
				else
					return "*error*";
			}
		}


		/// <summary>
		/// A map value that is not a bool raises InvalidCastException. The message then names the
		/// expected key and value types, and any items added before the failure stay in the list.
		/// </summary>
		private void UpdateData()
		{
			try
			{
				checkedListBox.Items.Clear();
				foreach(Expert e in _project.ExpertList)
					checkedListBox.Items.Add(e.ShortLabel, (bool)_map[e.ShortLabel]);
			}
			catch(System.InvalidCastException)
			{
                MessageBox.Show(XmlLabelHandler.GetMsg("MessageBox.HashText") + " [clé = string] [valeur = bool]", XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		private void UpdateData(bool isScenario)
		{
			if(isScenario)
			{
				try
				{
					checkedListBox.Items.Clear();
					foreach(Scenario s in _project.ScenarioList)
						checkedListBox.Items.Add(s.NameScenario(), (bool)_map[s.NameScenario()]); 
				}
				catch(System.InvalidCastException)
				{
                    MessageBox.Show(XmlLabelHandler.GetMsg("MessageBox.HashText") + " [clé = string] [valeur = bool] !", XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void UpdateData(string[] itemList)
		{
			// Turning sorting off keeps the items in array order. ApplyChanges looks up by text,
			// so the order does not affect the write-back.
			checkedListBox.Sorted = false;
			try
			{
				checkedListBox.Items.Clear();
				foreach(string s in itemList)
					checkedListBox.Items.Add(s, (bool)_map[s]);
			}
			catch(System.InvalidCastException)
			{
                MessageBox.Show(XmlLabelHandler.GetMsg("MessageBox.HashText") + " [clé = string] [valeur = bool] !", XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);	
			}
		}

		/// <summary>
		/// Requires at least one checked item, whatever EmptySelection says. Every item's state is
		/// written, so items left unchecked become false in the map.
		/// </summary>
		protected virtual bool ApplyChanges()
		{
			if(checkedListBox.CheckedItems.Count == 0)
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("Error.NeedSelection"), XmlLabelHandler.GetMsg("Error"));
				return false;
			}
			for(int i = checkedListBox.Items.Count - 1; i >= 0; i--)
				_map[(string)checkedListBox.Items[i]] = checkedListBox.GetItemChecked(i);
			return true;
		}

		private void buttonFont_Click(object sender, System.EventArgs e)
		{
			// The adaptator is refreshed only when the delegate returns true.
			if(_propertyFontDelegate != null && _propertyFontDelegate(_adaptator))
				_adaptator.UpdateData();
		}

        private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Puts back the font saved by the font button, but only if that button was pressed at
			// least once.
			if(_saveFont != null)
				_adaptator.Font = _saveFont;
			DialogResult = DialogResult.Cancel;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if(ApplyChanges())
				DialogResult = System.Windows.Forms.DialogResult.OK; 
			else
			{}
		}

		private void buttonReset_Click(object sender, System.EventArgs e)
		{
			checkedListBox.Enabled = true;
			if(_itemList!=null) UpdateData(_itemList);
			else UpdateData();
		}

		private void buttonFontSelection_Click(object sender, System.EventArgs e)
		{
			// The font is recorded before the delegate can change it, so that Cancel can restore
			// it. The delegate's result is not used here.
			_saveFont = _adaptator.Font;
			if(_propertyFontDelegate != null && _propertyFontDelegate(_adaptator))
			{}
		}

			/// <summary>
			/// With both buttons hidden, tmp is 400 - 368 = 32. The form and its minimum height
			/// lose 32 pixels, the bottom-anchored buttons move up with them, and the group box
			/// gets the 32 back so it reaches into the freed row. With one button hidden, the other
			/// widens to span from x 8 to 264.
			/// </summary>
			private void DialogChooseItems_Load(object sender, System.EventArgs e)
		{
			if(!buttonFontSelection.Visible && !buttonReset.Visible)
			{
				int tmp = buttonOK.Top - buttonFontSelection.Top;
				MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height - tmp);
				Height -= tmp;
				groupBoxChoose.Height += tmp;
			}
			else if(!buttonFontSelection.Visible)
			{
				buttonReset.Width = buttonReset.Right - buttonFontSelection.Left;
				buttonReset.Left = buttonFontSelection.Left;
			}
			else if(!buttonReset.Visible)
				buttonFontSelection.Width = buttonReset.Right - buttonFontSelection.Left;
		}

		/// <summary>
		/// MouseDown fires before CheckOnClick toggles the clicked item, so clearing here decides
		/// what the click leaves checked.
		/// </summary>
		private void checkedListBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(_multiSelection)
				return;
			if(_emptySelection)
			{
				int mouseIndex = checkedListBox.IndexFromPoint(e.X, e.Y);
				// The item under the cursor is skipped so the coming click can toggle it off. A copy
				// is walked, as Mono's live index list may not change while it is enumerated.
				foreach(int item in new ArrayList(checkedListBox.CheckedIndices))
					if(mouseIndex != item)
						checkedListBox.SetItemChecked(item, false);
			}
			else
			{
				// Here the clicked item is cleared too, so the following click checks it again.
				// Clicking a checked item leaves it checked, and one item stays checked once any
				// has been.
				foreach(int item in new ArrayList(checkedListBox.CheckedIndices))
					checkedListBox.SetItemChecked(item, false);
			}
		}


        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogChooseItems));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxChoose = new System.Windows.Forms.GroupBox();
            this.checkedListBox = new System.Windows.Forms.CheckedListBox();
            this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
            this.buttonFontSelection = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.groupBoxChoose.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(0, 430);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(272, 16);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(104, 400);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(72, 24);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(192, 400);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(72, 24);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBoxChoose
            // 
            this.groupBoxChoose.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxChoose.Controls.Add(this.checkedListBox);
            this.groupBoxChoose.Controls.Add(this.checkBoxSelectAll);
            this.groupBoxChoose.Location = new System.Drawing.Point(8, 8);
            this.groupBoxChoose.Name = "groupBoxChoose";
            this.groupBoxChoose.Size = new System.Drawing.Size(256, 352);
            this.groupBoxChoose.TabIndex = 8;
            this.groupBoxChoose.TabStop = false;
            this.groupBoxChoose.Text = "Sélection";
            // 
            // checkedListBox
            // 
            this.checkedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBox.CheckOnClick = true;
            this.checkedListBox.HorizontalScrollbar = true;
            this.checkedListBox.Location = new System.Drawing.Point(8, 16);
            this.checkedListBox.MultiColumn = true;
            this.checkedListBox.Name = "checkedListBox";
            this.checkedListBox.Size = new System.Drawing.Size(240, 304);
            this.checkedListBox.TabIndex = 0;
            this.checkedListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.checkedListBox_MouseDown);
            // 
            // checkBoxSelectAll
            // 
            this.checkBoxSelectAll.Location = new System.Drawing.Point(8, 320);
            this.checkBoxSelectAll.Name = "checkBoxSelectAll";
            this.checkBoxSelectAll.Size = new System.Drawing.Size(128, 24);
            this.checkBoxSelectAll.TabIndex = 1;
            this.checkBoxSelectAll.Text = "Tout sélectionner";
            this.checkBoxSelectAll.Visible = false;
            this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
            // 
            // buttonFontSelection
            // 
            this.buttonFontSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFontSelection.Location = new System.Drawing.Point(8, 368);
            this.buttonFontSelection.Name = "buttonFontSelection";
            this.buttonFontSelection.Size = new System.Drawing.Size(128, 24);
            this.buttonFontSelection.TabIndex = 9;
            this.buttonFontSelection.Text = "Choix de la police";
            this.buttonFontSelection.Visible = false;
            this.buttonFontSelection.Click += new System.EventHandler(this.buttonFontSelection_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReset.Location = new System.Drawing.Point(152, 368);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(112, 24);
            this.buttonReset.TabIndex = 10;
            this.buttonReset.Text = "Réinitialiser";
            this.buttonReset.Visible = false;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // DialogChooseItems
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(272, 446);
            this.Controls.Add(this.buttonFontSelection);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.groupBoxChoose);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(280, 432);
            this.Name = "DialogChooseItems";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sélection des éléments à afficher2";
            this.Load += new System.EventHandler(this.DialogChooseItems_Load);
            this.Controls.SetChildIndex(this.labelCopyright, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.groupBoxChoose, 0);
            this.Controls.SetChildIndex(this.buttonReset, 0);
            this.Controls.SetChildIndex(this.buttonFontSelection, 0);
            this.groupBoxChoose.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary>
		/// Sets every item to the box's state, so unchecking the box clears them all. No mouse
		/// event is involved, so the single-selection rule in the mouse handler does not apply
		/// here.
		/// </summary>
		private void checkBoxSelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			for(int i=0;i<checkedListBox.Items.Count;i++)
				checkedListBox.SetItemChecked(i,checkBoxSelectAll.Checked);
		}
	}
}
