/*
 * Backs the editable list of hypotheses with three columns and connects the list form's add,
 * modify, move, remove and Excel-import actions to the project. FormGraphObject builds the form
 * once, wires its delegates, caches it and registers this adaptor with the project;
 * ComputeAndDrawGraph refills the form from HypothesisList. Moving or removing a hypothesis also
 * edits, at the same positions, each expert's probability vector and its MatrixP and MatrixPb.
 * Importing calls UpdateBrutData instead. All three then rebuild scenarios and results.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Smic.Elements;
using Smic.Matrix;
using Smic.FormGraphs;

namespace Smic.GraphAdaptators
{
	/// <summary>
	/// Adaptateur générique pour l'affichage des données dans une
	/// liste.
	/// </summary>
	public class GraphAdaptatorHypothesisList : GraphAdaptatorListAdvanced
	{
		public GraphAdaptatorHypothesisList(Project project): base(project)
		{
			// The localized labels are both the column headers and the keys of _visibleColumns;
			// all three columns start visible.
			_column = new String[3];
			_column[0] = XmlLabelHandler.GetMsg("Element.LongLabel");			
			_column[1] = XmlLabelHandler.GetMsg("Element.ShortLabel");
			_column[2] = XmlLabelHandler.GetMsg("Element.Description");
			_visibleColumns[_column[0]] = true;
			_visibleColumns[_column[1]] = true;
			_visibleColumns[_column[2]] = true;
		}

		#region FormGraphObject
		public override FormGraph FormGraphObject()
		{
			// Built only once; later calls return the cached form with its delegates already set.
			if (_formGraph != null)
				return _formGraph;

			FormGraphListAdvanced fga = new FormGraphListAdvanced(_project, this);
            fga.Icon = ((Smic)_project.ParentForm).ResultListIcon;
			fga.ItemMoveDelegate = new FormGraphListAdvanced.ItemMove(ItemMove);
			fga.ItemRemoveDelegate = new FormGraphListAdvanced.ItemRemove(ItemRemove);
			fga.ItemModifyDelegate = new FormGraphListAdvanced.ItemModify(ItemModify);
			fga.ItemAddDelegate = new FormGraphListAdvanced.ItemAdd(ItemAdd);
			fga.PropertyDelegate = new Dialogs.DialogChooseItems.Property(_project.PropertyAdvanced);
			fga.ToWordDelegate = new FormGraphList.ToWord(_project.CreateWordDocument);
			fga.FromExcelDelegate = new FormGraphListAdvanced.FromExcel(this.FromExcel);

			fga.Text = XmlLabelHandler.GetMsg("HypothesisList");
				
			_project.ObservedObjectAdd(GetType(), this);
			// The form becomes an MDI child only when a parent exists and the form is meant to be
			// shown.
			if (_project.ParentForm != null&&_showFormGraph)
				fga.MdiParent = _project.ParentForm;
			_formGraph = fga;

            InterfaceHelp.DynamicHelp(_formGraph, XmlLabelHandler.GetMsg("Smic.ToolTip.HypothesisList"));
            
            return _formGraph;
		}

		private bool ItemAdd()
		{
			Dialogs.DialogHypothesis dialog = new Dialogs.DialogHypothesis(_project);
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// The list is redrawn here after an accepted dialog; true tells the form that the
				// list changed.
				ComputeAndDrawGraph();
				return true;
			}
			return false;
		}

		private bool ItemModify(int idx)
		{
			Dialogs.DialogHypothesis dialog = new Dialogs.DialogHypothesis(_project, _project.HypothesisList.Get(idx));
			// Returns only whether the dialog was accepted; this method does not redraw.
			if (dialog.ShowDialog() == DialogResult.OK)
				return true;
			return false;
		}

		private  void ItemMove(int from, int to) 
		{
			Element temp1, temp2;

			// Swaps the two hypotheses in place; when from equals to, nothing changes.
			temp1 = _project.HypothesisList[from];
			temp2 = _project.HypothesisList[to];
            
			Element temp3 = temp2;
			_project.HypothesisList[to] = temp1;
			_project.HypothesisList[from] = temp3;

			// Each expert's estimates follow the hypotheses: the two entries of the vector and the
			// two rows and columns of both conditional matrices are swapped too.
			float value;
			foreach (Expert expert in _project.ExpertList)
			{
				value = expert.ProbaVector[from];
				expert.ProbaVector[from] = expert.ProbaVector[to];
				expert.ProbaVector[to] = value;
				foreach (MatrixProbabilities matrix in new MatrixProbabilities[] { expert.MatrixP, expert.MatrixPb })
				{
					// Swapping entries along the first index and then along the second moves both
					// the row and the column of each hypothesis.
					for (int k = 0; k < matrix.Width; k++)
					{
						value = matrix[from, k];
						matrix[from, k] = matrix[to, k];
						matrix[to, k] = value;
					}
					for (int k = 0; k < matrix.Height; k++)
					{
						value = matrix[k, from];
						matrix[k, from] = matrix[k, to];
						matrix[k, to] = value;
					}
				}
			}
			// Rebuilt after the swap so scenarios and results use the new order.
			_project.BuildScenarios();
			_project.ComputeResults();
        }

		private void ItemRemove(IList indexList)
		{
			// The hypotheses are removed first. Then each index is deleted from every expert's
			// vector and, as both column and row, from each matrix. Experts without a vector or
			// matrix yet are skipped for that part.
			_project.HypothesisList.RemoveElementsByIndex(indexList);

			foreach (int idx in indexList)
			{
				foreach (Expert expert in _project.ExpertList)
				{
					if (expert.ProbaVector != null)
						expert.ProbaVector.delRow(idx);
					if (expert.MatrixP != null)
					{
						expert.MatrixP.delCol(idx);
						expert.MatrixP.delRow(idx);
					}
					if (expert.MatrixPb != null)
					{
						expert.MatrixPb.delCol(idx);
						expert.MatrixPb.delRow(idx);
					}
				}
			}

			// Runs once after all deletions rather than once per index.
			_project.BuildScenarios();
			_project.ComputeResults();
		}

		/// <param name="data"></param>
		private bool FromExcel(string[] data)
		{
			// data needs at least three entries; data[1] is passed first and data[0] second to the
			// Hypothesis constructor. The method always returns true.
			_project.HypothesisList.Add(new Hypothesis(data[1], data[0], data[2]));
			// The experts' data, scenarios and results grow as after an add through the dialog.
			_project.UpdateBrutData();
			_project.BuildScenarios();
			_project.ComputeResults();
			return true;
		}
		#endregion

		#region Génération du graphique
		protected override void  ComputeAndDrawGraph()
		{
			FormGraphListAdvanced fga = (FormGraphListAdvanced)FormGraphObject();

			// Columns and data are set again on each draw, so the form follows the current list
			// and headers.
			fga.Columns = _column;
			fga.Data = _project.HypothesisList.ToArrayList();
			fga.UpdateData();

			if (_showFormGraph)
				fga.Show();
		}
		#endregion
	}
}
