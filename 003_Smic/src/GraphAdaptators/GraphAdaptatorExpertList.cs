/*
 * Defines list adaptors whose column set is shown with a leading "Num" column and whose visibility
 * is tracked per column label. It also defines the expert list adaptor on top of them. That
 * adaptor creates its list form once, connects the form's add, modify, move, remove and
 * Excel-import callbacks to ExpertList operations, and refreshes the form with the current
 * experts. After an expert is added through the dialog or imported, UpdateAfterExpAdd grows every
 * expert's probability vector and both matrices to the current hypothesis count.
 */
using System;
using System.Collections;
using Smic.Elements;
using Smic.ElementLists;
using Smic.FormGraphs;
using Smic.Dialogs;
using System.Windows.Forms;
using System.Drawing;
using Smic.Matrix;

namespace Smic.GraphAdaptators
{
	public abstract class GraphAdaptatorListSimple : GraphAdaptator
	{
		protected string[] _column;

		public GraphAdaptatorListSimple(Project project) : base(project)
		{						
		}	

		/// <summary>
		/// Builds a new array on every read, with the "Num" label at index 0 followed by _column.
		/// Ten columns give eleven entries.
		/// </summary>
		public string[] ColumnList
		{
			get
			{				
				string[] col = new string[_column.Length+1];
				col[0] = XmlLabelHandler.GetMsg("Num");
				_column.CopyTo(col, 1);
				return col;
			}
		}  
	}
	

	/// <summary>
	/// class GraphAdaptatorListAdvanced - 
	/// </summary>

	public abstract class GraphAdaptatorListAdvanced : GraphAdaptatorListSimple
	{
		/// <summary>
		/// Maps a column label to a flag; because labels come from XmlLabelHandler, the keys depend
		/// on the loaded language.
		/// </summary>
		protected Hashtable _visibleColumns = new Hashtable();
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="project"></param>
		public GraphAdaptatorListAdvanced(Project project) : base(project)
		{						
			// The "Num" column starts visible for every advanced list.
			_visibleColumns[XmlLabelHandler.GetMsg("Num")] = true;
		}	
	
		public Hashtable VisibleColumns
		{
			get
			{
				return _visibleColumns;
			}
			set
			{
				_visibleColumns = value;
			}
		}
	}
	
	public class GraphAdaptatorExpertList : GraphAdaptatorListAdvanced
	{
		public GraphAdaptatorExpertList(Project project) : base(project)
		{									
			// The column order matches the field order that FromExcel reads, for example index 2
			// for the group and index 9 for the weight.
			_column = new string[10];

			_column[0] = XmlLabelHandler.GetMsg("Expert.LongLabel");
			_column[1] = XmlLabelHandler.GetMsg("Expert.ShortLabel");
			_column[2] = XmlLabelHandler.GetMsg("Expert.Group");
			_column[3] = XmlLabelHandler.GetMsg("Expert.Profession");
			_column[4] = XmlLabelHandler.GetMsg("Expert.Company");
			_column[5] = XmlLabelHandler.GetMsg("Expert.Adress");																											
			_column[6] = XmlLabelHandler.GetMsg("Expert.Phone");									
			_column[7] = XmlLabelHandler.GetMsg("Expert.EMail");									
			_column[8] = XmlLabelHandler.GetMsg("Expert.Description");									
			_column[9] = XmlLabelHandler.GetMsg("Expert.Weight");	

			// Long label, short label, group and weight start visible; the other columns start
			// hidden.
			_visibleColumns[_column[0]] = true;
			_visibleColumns[_column[1]] = true;
			_visibleColumns[_column[2]] = true;
			_visibleColumns[_column[3]] = false;
			_visibleColumns[_column[4]] = false;
			_visibleColumns[_column[5]] = false;
			_visibleColumns[_column[6]] = false;
			_visibleColumns[_column[7]] = false;
			_visibleColumns[_column[8]] = false;
			_visibleColumns[_column[9]] = true;	
		}

		public override FormGraph FormGraphObject()
		{
			// The form is built only once and reused on later calls, so the callbacks below are
			// attached only once.
			if(_formGraph != null)
				return _formGraph;
			else
			{
				FormGraphListAdvanced formGraph = new FormGraphListAdvanced(_project, this);
				formGraph.Icon = ((Smic) _project.ParentForm).ResultListIcon;
				formGraph.ItemMoveDelegate = new FormGraphListAdvanced.ItemMove(ItemMove);
				formGraph.ItemRemoveDelegate = new FormGraphListAdvanced.ItemRemove(ItemRemove);
				formGraph.ItemModifyDelegate = new FormGraphListAdvanced.ItemModify(ItemModify);
				formGraph.ItemAddDelegate = new FormGraphListAdvanced.ItemAdd(ItemAdd);
				formGraph.PropertyDelegate = new DialogChooseItems.Property(_project.PropertyAdvanced);
				formGraph.ToWordDelegate = new FormGraphList.ToWord(_project.CreateWordDocument);
				formGraph.FromExcelDelegate = new FormGraphListAdvanced.FromExcel(FromExcel);
				formGraph.Text = XmlLabelHandler.GetMsg("ExpertList");	
				// Registers this adaptor with the project's observers, keyed by its runtime type.
				_project.ObservedObjectAdd(GetType(), this);				
				// The form becomes an MDI child only when a parent form exists and showing is
				// enabled.
				if((_project.ParentForm != null) && (_showFormGraph == true))
					formGraph.MdiParent = _project.ParentForm;
				_formGraph = formGraph;
				return _formGraph;
			}
		}

		/// <summary>
		/// UpdateAfterExpAdd
		/// </summary>
		public void UpdateAfterExpAdd()
		{
			// The height of the probability vector is the reference size for all three structures.
			// If the vector is null, expSize equals size, so the matrices are created fresh but
			// never grown. With three hypotheses and a vector of height 2, one row is added to the
			// vector, and one row and one column to each matrix. Nothing ever shrinks, because the
			// loops do not run when size is not larger than expSize.
			int size = _project.HypothesisList.Count;
			int expSize = 0;
			foreach (Expert e in _project.ExpertList)
			{
				expSize = (e.ProbaVector != null) ? e.ProbaVector.Height : size;
				if (e.ProbaVector == null)
					e.ProbaVector = new VectorProbabilities(_project, size);
				else
				{
					for (int i = 0; i < size - expSize; i++)
					{
						e.ProbaVector.addRow();
					}
				}

				if (e.MatrixP == null)
					e.MatrixP = new MatrixProbabilities(_project, size, size);				
				else
				{
					for (int i = 0; i < size - expSize; i++)
					{
						e.MatrixP.addRow();
						e.MatrixP.addCol();
					}
				}

				if (e.MatrixPb == null)
					e.MatrixPb = new MatrixProbabilities(_project, size, size);		
				else
				{
					for (int i = 0; i < size - expSize; i++)
					{
						e.MatrixPb.addRow();
						e.MatrixPb.addCol();
					}
				}			
			}
		}

		/// <summary>
		/// Template method for use FormGraph Methodes : callback to add item
		/// </summary>
		/// <returns></returns>
		private bool ItemAdd()
		{							
			DialogExpert dialog = new DialogExpert(_project);
			// The dialog is published on the project, where the probability vector grid reads
			// NewExpertProbaVector during the add.
			_project.DlgExpert = dialog;
			// The static IsModal flag is set while the dialog is open and cleared on both the OK
			// and the cancel path.
			GraphAdaptatorDataGrid.IsModal = true;
			if(dialog.ShowDialog() == DialogResult.OK)
			{
				// reset a new computed matrix to UI.
				ComputeAndDrawGraph();	
				GraphAdaptatorDataGrid.IsModal = false;
				UpdateAfterExpAdd();
				return true;	
			}				
			else
			{
				GraphAdaptatorDataGrid.IsModal = false;
				return false;
			}	
		}
        
		/// <summary>
		/// Template method for use FormGraph Methodes : callback to modify item
		/// </summary>
		/// <param name="idx"></param>
		/// <returns></returns>
		private bool ItemModify(int idx)
		{	
			// Opens the dialog on the expert at idx, which is expected to be a valid index into
			// ExpertList.
			DialogExpert dialog = new DialogExpert(_project, _project.ExpertList.Get(idx));
			_project.DlgExpert = dialog;
			
			GraphAdaptatorDataGrid.IsModal = true;
			if(dialog.ShowDialog() == DialogResult.OK)
			{
				GraphAdaptatorDataGrid.IsModal = false;
				return true;	
			}				
			else
			{
				GraphAdaptatorDataGrid.IsModal = false;
				return false;
			}	
		}

		/// <summary>
		/// Template method for use FormGraph Methodes : callback to move items
		/// </summary>
		/// <param name="from"></param>
		/// <param name="to"></param>
		private void ItemMove(int from, int to)
		{
			// Swaps the two experts instead of shifting the ones between them. Moving 0 to 2 in
			// [A, B, C] gives [C, B, A].
			Element fromItem = _project.ExpertList[from];
			Element toItem = _project.ExpertList[to];
			Element s = toItem;
			_project.ExpertList[to] = fromItem;
			_project.ExpertList[from] = s;
		}

		/// <summary>
		/// Template method for use FormGraph Methodes : callback to remove items
		/// </summary>
		/// <param name="indexList">list of indexs to remove, in this case, df items</param>
		private void ItemRemove(System.Collections.IList indexList)
		{
			_project.ExpertList.RemoveExpertsByIndex(indexList);
		}

		/// <summary>
		/// From excel 
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private bool FromExcel(string[] data)
		{
			try
			{								
				// The fields are read in _column order. A short row, or a weight field that
				// Int32.Parse cannot read, lands in the catch and returns false.
				string groupName = data[2];
							
				Expert expert = new Expert(_project, data[1], data[0], data[7], data[6], data[5], data[4], data[3], data[8], data[2], Int32.Parse(data[9]));
				// The new expert is added to the expert list, to its group through
				// AddExpertToGroup, and to the all-experts group.
				_project.ExpertList.Add(expert);
				_project.AddExpertToGroup(expert);
				_project.AllExpertsGroup.Add(expert);
			}
			catch
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("WeightString"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			// Only reached after a successful import, so every expert gets vectors and matrices of
			// the current hypothesis size.
			UpdateAfterExpAdd();//patch oblig>
			return true;
		}
		
		/// <summary>
		/// implement a template method call from ComputeAndDrawGraph() parent prototype 
		/// </summary>
		protected override void ComputeAndDrawGraph()
		{			
			FormGraphListAdvanced formGraph = (FormGraphListAdvanced) FormGraphObject();
			formGraph.Columns = _column;
			// The form receives the current ExpertList as an ArrayList on every redraw and
			// rebuilds its rows from it in UpdateData.
			formGraph.Data = _project.ExpertList.ToArrayList();
			formGraph.UpdateData();
			if((_showFormGraph == true))
				formGraph.Show();
			InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("Smic.ToolTip.ExpertList"));
		}
	}
}
