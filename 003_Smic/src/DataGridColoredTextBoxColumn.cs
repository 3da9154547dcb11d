/*
 * Text column for a Windows Forms DataGrid that paints its own cells. It picks a background from
 * the column settings, the cell text and the attached adaptor's type. It then draws the text of
 * the grid cell one column to the right of its index, in the header font. Edit decides per row
 * whether the editor opens read-only, using the adaptor type and the global probability mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Smic.GraphAdaptators;

namespace Smic
{
	/// <summary>
	/// Summary description for DataGridColoredTextBoxColumn.
	/// </summary>
	public class DataGridColoredTextBoxColumn : DataGridTextBoxColumn
	{

		protected DataGrid _grid;
		protected int _columnIndex;
		/// <summary>
		/// Rows at or past this index get _color, even when the column as a whole is not colored.
		/// </summary>
		protected int _numRowBeginColored;
		protected Color _color;
		protected bool _columnColored;

		protected GraphAdaptator _adaptator;
		/// <summary>
		/// Set through NbRows and NbCols; Paint reads them only to find the last row and last
		/// column of the normalized elasticity grid.
		/// </summary>
		private int _nbRows;
		private int _nbCols;
		protected HorizontalAlignment _cellsAlignment = HorizontalAlignment.Left;
		
		#region constructorsAndPaint
		public DataGridColoredTextBoxColumn(PropertyDescriptor pd, DataGrid grid, int columnIndex, int numRowBeginColored, bool columnColored, Color color) : base(pd)
		{
			_grid = grid;
			_columnIndex = columnIndex;
			_numRowBeginColored=numRowBeginColored;
			_color = color;
			_columnColored = columnColored;
		}

		public DataGridColoredTextBoxColumn(PropertyDescriptor pd, DataGrid grid, GraphAdaptator adaptator, int columnIndex, int numRowBeginColored, bool columnColored, Color color) : base(pd)
		{
			_grid = grid;
			_columnIndex = columnIndex;
			_numRowBeginColored=numRowBeginColored;
			_color = color;
			_columnColored = columnColored;
			_adaptator = adaptator;
		}
		


		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			try
			{
				// A column index of -1, or a cell whose text contains an underscore, is painted in
				// the control color, ahead of the colored range.
				if (_columnIndex == -1 || _grid[rowNum, _columnIndex+1].ToString().IndexOf("_")>-1)
				{
					backBrush = new SolidBrush(SystemColors.Control);
				}
				else if (_columnColored || _numRowBeginColored <= rowNum)
				{
					backBrush = new SolidBrush(_color);
				}
			}
			catch (Exception ex) 
			{
				// Failures while reading the cell are only written to the console; the finally
				// block still paints, using whichever brush had been chosen by then.
				Console.WriteLine(ex.ToString());
			}
			finally
			{
				if (_adaptator != null)
				{
					// Adaptor kinds are matched by full type name; for the two matrix-P grids the
					// diagonal cell (row equal to column index) is greyed.
					if (_adaptator.GetType().ToString()=="Smic.GraphAdaptators.GraphAdaptatorDataGridMatrixP" || _adaptator.GetType().ToString() =="Smic.GraphAdaptators.GraphAdaptatorDataGridMatrixPb")
					{
						if (rowNum==_columnIndex)
							backBrush = new SolidBrush(SystemColors.Control);
					}
					if (_adaptator.GetType().ToString()=="Smic.GraphAdaptators.GraphAdaptatorDataGridElasticityNormalized")
					{
						// Marks the last row and last column; NbRows and NbCols start at 0, so
						// they must be set beforehand for this to work.
						if (rowNum==_nbRows-1 || _columnIndex==_nbCols-1)
							backBrush = new SolidBrush(Color.LightSkyBlue);
					}
				}
				g.FillRectangle(backBrush, bounds);
				// Right alignment shifts the text by the free width less one pixel, so an 80-pixel
				// cell with 30-pixel text moves 49; centering moves half the free width, 25.
				if (_cellsAlignment == HorizontalAlignment.Right)
					bounds.Offset(bounds.Width - (int)g.MeasureString(_grid[rowNum, _columnIndex+1].ToString(), _grid.HeaderFont).Width -1,0);
				if (_cellsAlignment == HorizontalAlignment.Center)
					bounds.Offset((bounds.Width -(int) g.MeasureString(_grid[rowNum, _columnIndex+1].ToString(), _grid.HeaderFont).Width )/2,0);
				// The text comes from the grid at column _columnIndex + 1, not from the source
				// passed in.
				g.DrawString(_grid[rowNum, _columnIndex+1].ToString(), _grid.HeaderFont, foreBrush, bounds);
			}	
		} // End of Paint
		
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible) 
		{
			// Without an adaptor the cell is always editable; the readOnly argument is never
			// passed on.
			if (_adaptator != null)
				{
					// When the global probability mode is off, every cell with an adaptor opens
					// read-only.
					if (!GraphAdaptatorDataGrid.ModeProba)
					{
						base.Edit(source, rowNum, bounds, true, instantText, cellIsVisible);
						return;
					}
					if (_adaptator.GetType().ToString()=="Smic.GraphAdaptators.GraphAdaptatorDataGridMatrixP" || _adaptator.GetType().ToString() =="Smic.GraphAdaptators.GraphAdaptatorDataGridMatrixPb")
					{
						// Diagonal cells of the matrix-P grids stay read-only, matching their grey
						// paint.
						if (rowNum==_columnIndex)
						{
							base.Edit(source, rowNum, bounds, true, instantText, cellIsVisible);
							return;
						}
					}
				}
			base.Edit(source, rowNum, bounds, false, instantText, cellIsVisible);
		} // End of Edit
		#endregion
		
		#region Properties
		/// <summary>
		/// Only Paint uses it, to place the cell text; header alignment is set separately.
		/// </summary>
		public HorizontalAlignment CellsAlignment
		{
			get
			{
				return _cellsAlignment;
			}
			set
			{
				_cellsAlignment = value;
			}
		}
		
		/// <summary>
		/// Forwards to the base column's Alignment property.
		/// </summary>
		public HorizontalAlignment HeaderAlignment
		{
			get
			{
				return this.Alignment;
			}
			set
			{
				this.Alignment = value;
			}
		}


		public int NbRows 
		{
			get
			{
				return _nbRows;
			}
			set
			{
				_nbRows = value;
			}
		}

		public int NbCols
		{
			get
			{
				return _nbCols;
			}
			set
			{
				_nbCols = value;
			}
		}
		#endregion
	}
}
