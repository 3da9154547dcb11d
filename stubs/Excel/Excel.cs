// Stand-in for Office: a small Microsoft.Office.Interop.Excel, since Excel is not on these machines.
// It holds only the members that ExcelDocumentEditor calls. A workbook keeps one grid of cells;
// SaveAs writes it as tab-separated rows and Workbooks.Open reads such a file back. What a visible
// Excel window would show is written to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
	public enum XlBordersIndex { xlEdgeTop, xlEdgeBottom, xlEdgeLeft, xlEdgeRight, xlInsideHorizontal, xlInsideVertical }
	public enum XlBorderWeight { xlThin, xlMedium }
	public enum XlFileFormat { xlWorkbookNormal }
	public enum XlSaveAsAccessMode { xlExclusive }

	public class Application
	{
		private bool _visible;
		private Workbooks _workbooks;
		internal Workbook _active;

		public Application() { _workbooks = new Workbooks(this); }

		public bool Visible { get { return _visible; } set { _visible = value; } }
		public Workbooks Workbooks { get { return _workbooks; } }
		public Workbook ActiveWorkbook { get { return _active; } }
		public Sheets Sheets { get { return _active.Sheets; } }
		public Range Columns { get { return _active.Sheets.First.Cells; } }
		/// <summary>
		/// In this stub, Quit only forgets the active workbook, whereas Excel's Quit closes the
		/// Excel application.
		/// </summary>
		public void Quit() { _active = null; }
	}

	public class Workbooks
	{
		private Application _app;
		internal Workbooks(Application app) { _app = app; }

		public Workbook Add(object template)
		{
			_app._active = new Workbook(_app);
			return _app._active;
		}

		/// <summary>
		/// Reads only tab-separated text and ignores every argument except filename, unlike Excel,
		/// which opens workbook files.
		/// </summary>
		public Workbook Open(string filename, object updateLinks, object readOnly, object format, object password,
			object writeResPassword, object ignoreReadOnlyRecommended, object origin, object delimiter, object editable,
			object notify, object converter, object addToMru, object local, object corruptLoad)
		{
			if (!File.Exists(filename))
				throw new FileNotFoundException("Excel cannot find the file.", filename);
			Workbook book = new Workbook(_app);
			Worksheet sheet = book.Sheets.First;
			string[] lines = File.ReadAllLines(filename);
			for (int row = 0; row < lines.Length; row++)
			{
				string[] cells = lines[row].Split('\t');
				for (int col = 0; col < cells.Length; col++)
				{
					if (cells[col].Length == 0)
						continue;
					double number;
					if (double.TryParse(cells[col], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
						sheet.Set(row + 1, col + 1, number);
					else
						sheet.Set(row + 1, col + 1, cells[col]);
				}
			}
			_app._active = book;
			return book;
		}
	}

	public class Workbook
	{
		private Sheets _sheets;
		internal Workbook(Application app) { _sheets = new Sheets(new Worksheet(app)); }

		public Sheets Sheets { get { return _sheets; } }
		/// <summary>
		/// Activate and Close do nothing in this stub, whereas Excel activates the workbook or
		/// closes it.
		/// </summary>
		public void Activate() { }
		public void Close(object saveChanges, object filename, object routeWorkbook) { }

		/// <summary>
		/// Writes tab-separated text whatever fileFormat says, whereas Excel writes the requested
		/// format.
		/// </summary>
		public void SaveAs(object filename, object fileFormat, object password, object writeResPassword,
			object readOnlyRecommended, object createBackup, object accessMode, object conflictResolution,
			object addToMru, object textCodepage, object textVisualLayout, object local)
		{
			Worksheet sheet = _sheets.First;
			StringBuilder text = new StringBuilder();
			for (int row = 1; row <= sheet.LastRow; row++)
			{
				for (int col = 1; col <= sheet.LastColumn; col++)
				{
					if (col > 1)
						text.Append('\t');
					object value = sheet.Get(row, col);
					if (value != null)
						text.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
				}
				text.Append(Environment.NewLine);
			}
			File.WriteAllText((string)filename, text.ToString());
		}
	}

	public class Sheets
	{
		internal Worksheet First;
		internal Sheets(Worksheet first) { First = first; }

		// Sheets are 1-based; the stand-in has one sheet.
		public object this[object index]
		{
			get
			{
				// Any index other than 1, including a sheet name, throws here, while Excel accepts
				// any existing sheet's number or name.
				if (Convert.ToInt32(index) != 1)
					throw new ArgumentOutOfRangeException("index");
				return First;
			}
		}
	}

	public class Worksheet
	{
		private Application _app;
		private Dictionary<long, object> _cells = new Dictionary<long, object>();
		private Dictionary<int, double> _widths = new Dictionary<int, double>();
		internal int LastRow, LastColumn;

		internal Worksheet(Application app) { _app = app; }

		public Range Cells { get { return new Range(this, 1, 1, 1048576, 16384); } }

		public Range get_Range(object cell1, object cell2)
		{
			int row1, col1, row2, col2;
			ParseCell((string)cell1, out row1, out col1);
			ParseCell((string)cell2, out row2, out col2);
			return new Range(this, Math.Min(row1, row2), Math.Min(col1, col2), Math.Max(row1, row2), Math.Max(col1, col2));
		}

		// "B3" gives row 3, column 2.
		private static void ParseCell(string cell, out int row, out int col)
		{
			int i = 0;
			col = 0;
			while (i < cell.Length && char.IsLetter(cell[i]))
				col = col * 26 + (char.ToUpper(cell[i++]) - 'A' + 1);
			row = int.Parse(cell.Substring(i), CultureInfo.InvariantCulture);
		}

		internal object Get(int row, int col)
		{
			object value;
			_cells.TryGetValue(((long)row << 20) + col, out value);
			return value;
		}

		internal void Set(int row, int col, object value)
		{
			if (value is Range)
				value = ((Range)value).Value;
			// An empty text leaves the cell empty, as in Excel.
			if (value == null || value as string == "")
			{
				_cells.Remove(((long)row << 20) + col);
				return;
			}
			_cells[((long)row << 20) + col] = value;
			LastRow = Math.Max(LastRow, row);
			LastColumn = Math.Max(LastColumn, col);
			if (_app.Visible)
				Console.WriteLine("Excel R{0}C{1}: {2}", row, col, Convert.ToString(value, CultureInfo.InvariantCulture));
		}

		internal double GetWidth(int col)
		{
			double width;
			return _widths.TryGetValue(col, out width) ? width : 8.43;
		}

		internal void SetWidth(int col, double width) { _widths[col] = width; }
	}

	public class Range
	{
		private Worksheet _sheet;
		private int _row1, _col1, _row2, _col2;

		internal Range(Worksheet sheet, int row1, int col1, int row2, int col2)
		{
			_sheet = sheet;
			_row1 = row1; _col1 = col1; _row2 = row2; _col2 = col2;
		}

		// Row and column are 1-based and relative to the range's first cell.
		public object this[object row, object col]
		{
			get
			{
				int r = _row1 + Convert.ToInt32(row) - 1, c = _col1 + Convert.ToInt32(col) - 1;
				return new Range(_sheet, r, c, r, c);
			}
			set { _sheet.Set(_row1 + Convert.ToInt32(row) - 1, _col1 + Convert.ToInt32(col) - 1, value); }
		}

		public object Value { get { return _sheet.Get(_row1, _col1); } }

		public object Value2
		{
			set
			{
				object[,] table = value as object[,];
				for (int r = _row1; r <= _row2; r++)
					for (int c = _col1; c <= _col2; c++)
						_sheet.Set(r, c, table == null ? value
							: r - _row1 < table.GetLength(0) && c - _col1 < table.GetLength(1) ? table[r - _row1, c - _col1] : null);
			}
		}

		public Borders Borders { get { return new Borders(); } }

		public Range EntireColumn { get { return new Range(_sheet, 1, _col1, 1048576, _col2); } }

		public object ColumnWidth
		{
			get { return _sheet.GetWidth(_col1); }
			set
			{
				// Only columns up to the last filled one get the width, whereas Excel sets every
				// column of the range.
				for (int c = _col1; c <= Math.Min(_col2, _sheet.LastColumn); c++)
					_sheet.SetWidth(c, Convert.ToDouble(value));
			}
		}

		// Fits each column to its longest text, counted in characters.
		public void AutoFit()
		{
			for (int c = _col1; c <= Math.Min(_col2, _sheet.LastColumn); c++)
			{
				double width = 0;
				for (int r = 1; r <= _sheet.LastRow; r++)
				{
					object value = _sheet.Get(r, c);
					if (value != null)
						width = Math.Max(width, Convert.ToString(value, CultureInfo.InvariantCulture).Length + 1);
				}
				_sheet.SetWidth(c, width);
			}
		}
	}

	public class Borders
	{
		/// <summary>
		/// Each call returns a new Border whose Weight is only stored, whereas Excel draws the
		/// border.
		/// </summary>
		public Border this[XlBordersIndex index] { get { return new Border(); } }
	}

	public class Border
	{
		public object Weight { get; set; }
	}
}
