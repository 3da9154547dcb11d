using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using MExcel = Microsoft.Office.Interop.Excel;

namespace ExcelDocumentEditor
{
    /// <summary>
    /// Utils to export to excel
    /// </summary>
    public class DocumentEditor
    {
        // Excel instance
        protected MExcel.Application _excelApp;
        // Excel file instance
        protected MExcel.Workbook _workBook;
        // Filename of this
        protected string _filename;

        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentEditor()
        {
            // Create excel app instance
            _excelApp = new MExcel.Application();
        }

        /// <summary>
        /// Create a new Excel file
        /// </summary>
        /// <param name="visible">Should Excel be visible?</param>
        public void New(bool visible)
        {
            // Set visible property
            _excelApp.Visible = visible;
            // Generate a default file
            _workBook = _excelApp.Workbooks.Add(System.Reflection.Missing.Value);
            // Activate it
            _workBook.Activate();
        }

        /// <summary>
        /// Active the window
        /// </summary>
        public void Show()
        {
            _excelApp.Visible = true;
        }

        /// <summary>
        /// Hide the window
        /// </summary>
        public void Hide()
        {
            _excelApp.Visible = false;
        }

        /// <summary>
        /// Get the possible rectangle, this is the cross of top-left corner,
        /// top-right corner, bottom-left and bottom-right corner.
        /// </summary>
        /// <returns>a rectangle</returns>
        public Rectangle GetPossibleRectangle()
        {
            int patternTopLeftX = -1;
            int patternTopLeftY = -1;
            int patternBottomRightX = -1;
            int patternBottomRightY = -1;

            int height = 128;
            int width = 128;

            // Get top-left corner
            int posX = 0;
            int posY = 0;
            // Each pass walks a diagonal from (posX, posY), stepping column and row together
            // inside the 128x128 area. The first non-null cell found, or the area's edge, stops the
            // outer loop.
            do
            {
                int x = posX, y = posY;
                // The patternTopLeftX == -1 condition ends the walk as soon as a cell has been
                // recorded.
                while (x < height && y < width && patternTopLeftX == -1)
                {
                    if (((MExcel.Range)this[x, y]).Value != null)
                    {
                        patternTopLeftX = x;
                        patternTopLeftY = y;
                    }
                    x++;
                    y++;
                }

                posY++;
            }
            while (patternTopLeftX == -1 && posY < width);

            // Get top-right corner
            posY = 0;
            do
            {
                int x = posX, y = posY;
                // Both loops share patternTopLeftX, so once the first loop has set it, this loop
                // body runs a single pass without testing any cell.
                while (x < height && y < width && patternTopLeftX == -1)
                {
                    if (((MExcel.Range)this[x, y]).Value != null)
                    {
                        patternTopLeftX = x;
                        patternTopLeftY = y;
                    }
                    x++;
                    y++;
                }

                posX++;
            }
            while (patternTopLeftX == -1 && posX < height);

            // Get Top-left Y
            while (patternTopLeftY >= 0
                        && ((MExcel.Range)this[patternTopLeftX, patternTopLeftY]).Value != null)
                // Down the cursor
                patternTopLeftY--;
            patternTopLeftY++;

            // Get Top-left X
            while (patternTopLeftX >= 0
                        && ((MExcel.Range)this[patternTopLeftX, patternTopLeftY]).Value != null)
                // Down the cursor
                patternTopLeftX--;
            patternTopLeftX++;

            if (patternTopLeftY == -1)
                patternTopLeftY = 0;

            if (patternTopLeftX == -1)
                patternTopLeftX = 0;

            // Calculate the X max
            int patternMaxX = Math.Min(patternTopLeftY + width, width);
            int j = patternTopLeftY;
            while (j < patternMaxX && patternBottomRightX == -1)
            {
                if (((MExcel.Range)this[patternTopLeftX, j]).Value == null)
                    patternBottomRightX = j;

                j++;
            }

            // Calculate the Y max
            int patternMaxY = Math.Min(patternTopLeftX + height, height);
            int i = patternTopLeftX;
            while (i < patternMaxY && patternBottomRightY == -1)
            {
                if (((MExcel.Range)this[i, patternTopLeftY]).Value == null)
                    patternBottomRightY = i;

                i++;
            }

            // If no empty cell is found within the cap, the end is the cap.
            if (patternBottomRightY == -1)
                patternBottomRightY = patternMaxY;

            if (patternBottomRightX == -1)
                patternBottomRightX = patternMaxX;

            // The size is the exclusive end minus the start, minus one more.
            return new Rectangle(patternTopLeftX, patternTopLeftY,
                        patternBottomRightY - patternTopLeftX - 1,
                        patternBottomRightX - patternTopLeftY - 1);
        }

        /// <summary>
        /// Open an Excel file with a filename
        /// </summary>
        /// <param name="visible">a boolean, true if you want to view it</param>
        /// <param name="filename">the filename</param>
        public void Open(bool visible, string filename)
        {
            // Set visible property
            _excelApp.Visible = visible;
            // Open the file
            _workBook = _excelApp.Workbooks.Open(filename,
                System.Reflection.Missing.Value,
                false,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value,
                true,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value,
                true,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value);

            // Activate it
            _workBook.Activate();

            // Define the filename
            this.Filename = filename;
        }

        /// <summary>
        /// Save the Excel file as...
        /// </summary>
        public void SaveAs(string fileName)
        {
            try
            {
                // Save the file
                _excelApp.ActiveWorkbook.SaveAs(fileName,
                            MExcel.XlFileFormat.xlWorkbookNormal, "", "",
                            System.Reflection.Missing.Value,
                            false,
                            MExcel.XlSaveAsAccessMode.xlExclusive,
                            true,
                            System.Reflection.Missing.Value,
                            System.Reflection.Missing.Value,
                            System.Reflection.Missing.Value,
                            System.Reflection.Missing.Value);

                this.Filename = fileName;
            }
            catch
            {
                MessageBox.Show("Le fichier Excel n'a pas été sauvegardé.", "Export vers Microsoft (r) Excel",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Close the Excel file
        /// </summary>
        public void Close()
        {
            try
            {
                // Excel quits even when there is no workbook to close or closing it fails.
                _workBook.Close(System.Reflection.Missing.Value,
                        System.Reflection.Missing.Value,
                        System.Reflection.Missing.Value);
            }
            catch
            { }
            finally
            {
                _excelApp.Quit();
            }
        }

        /// <summary>
        /// Export a 2D object array to excel
        /// </summary>
        /// <param name="table"></param>		
        public void ExportToExcel(object[,] table)
        {
            ExportToExcel(table, 0, 0);
        }

        /// <summary>
        /// Export a 2D object array to excel, starting at a specific x,y position.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="whereX"></param>
        /// <param name="whereY"></param>
        public void ExportToExcel(object[,] table, int whereX, int whereY)
        {
            // Get the first sheet
            MExcel.Worksheet sheet = (MExcel.Worksheet)_excelApp.Sheets[1];

            // Gets the limits
            MExcel.Range range = sheet.get_Range(GetExcelCell(whereX, whereY), 
                                        GetExcelCell(table.GetLength(1) + whereX - 1, 
                                        table.GetLength(0) + whereY - 1));

            // Apply the array to the sheet
            range.Value2 = table;

            // Add border
            range.Borders[MExcel.XlBordersIndex.xlEdgeTop].Weight =
                MExcel.XlBorderWeight.xlMedium;
            range.Borders[MExcel.XlBordersIndex.xlEdgeBottom].Weight =
                MExcel.XlBorderWeight.xlMedium;
            range.Borders[MExcel.XlBordersIndex.xlEdgeLeft].Weight =
                MExcel.XlBorderWeight.xlMedium;
            range.Borders[MExcel.XlBordersIndex.xlEdgeRight].Weight =
                MExcel.XlBorderWeight.xlMedium;

            // Add internal borders if needed
            if (table.GetLength(0) > 1)
                range.Borders[MExcel.XlBordersIndex.xlInsideHorizontal].Weight =
                    MExcel.XlBorderWeight.xlThin;

            if (table.GetLength(1) > 1)
                range.Borders[MExcel.XlBordersIndex.xlInsideVertical].Weight =
                    MExcel.XlBorderWeight.xlThin;
        }

        /// <summary>
        /// Export a ListView to excel sheet
        /// </summary>
        /// <param name="listView">A ListView instance to export</param>
        public void ExportToExcel(ListView listView)
        {
            ExportToExcel(listView, 0, 0);
        }

        /// <summary>
        /// Export a listView at (whereX, whereY) in the Excel sheet
        /// </summary>
        /// <param name="listView">A ListView instance to export</param>
        /// <param name="whereX">Start at column index</param>
        /// <param name="whereY">Start at row index</param>
        public void ExportToExcel(ListView listView, int whereX, int whereY)
        {
            // Create a new array and fill it with ListView content
            object[,] table = new object[listView.Items.Count, listView.Columns.Count];

            // Go to column-sided
            for (int i = 0; i < table.GetLength(1); i++)
                // Go to row-sided
                for (int j = 0; j < table.GetLength(0); j++)
                    // Fill the object array
                    table[j, i] = listView.Items[j].SubItems[i].Text;

            // Exports it to Excel
            this.ExportToExcel(table, whereX, whereY + 1);

            // For the columns
            table = new object[1, listView.Columns.Count];

            // Put only columns
            for (int i = 0; i < table.GetLength(1); i++)
                table[0, i] = listView.Columns[i].Text;

            // Exports it to Excel
            this.ExportToExcel(table, whereX, whereY);
        }

        /// <summary>
        /// Export a ListView to Excel with a specific columns selection 
        /// (declared using the column index array) at (whereX, whereY) position
        /// </summary>
        /// <param name="listView">ListView instance</param>
        /// <param name="selectedColumnsByIndex">A column index array</param>
        /// <param name="whereX">Start at column index</param>
        /// <param name="whereY">Start at row index</param>
        public void ExportToExcel(ListView listView, ArrayList selectedColumnsByIndex,
                                int whereX, int whereY)
        {
            // Create a new ListView
            ListView selectedColumnsListView = new ListView();

            // Add clone columns
            foreach (int index in selectedColumnsByIndex)
                selectedColumnsListView.Columns.Add((ColumnHeader)listView.Columns[index].Clone());

            // Foreach rows in listView
            for (int i = 0; i < listView.Items.Count; i++)
                // Foreach selected columns
                for (int j = 0; j < selectedColumnsByIndex.Count; j++)
                {
                    int index = (int)selectedColumnsByIndex[j];

                    // If this is the first column to add
                    if (j == 0)
                        selectedColumnsListView.Items.Add(listView.Items[i].SubItems[index].Text);
                    else
                        selectedColumnsListView.Items[i].SubItems.Add(listView.Items[i].SubItems[index].Text);
                }

            // Export it as matrix
            this.ExportToExcel(selectedColumnsListView, whereX, whereY);
        }

        /// <summary>
        /// Export a analyzed selection from Excel
        /// </summary>
        /// <param name="startX">The top-left position X</param>
        /// <param name="startY">The top-left position Y</param>
        /// <param name="lastX">The bottom-right position X</param>
        /// <param name="lastY">The bottom-right position Y</param>
        /// <returns>An object array at the analyzed zone</returns>
        public object[,] ImportFromExcel(int startX, int startY, int lastX, int lastY)
        {
            // Create an array from the parameters
            object[,] table = new object[lastX - startX, lastY - startY];

            // The content is empty by default
            bool isEmpty = true;

            // Goes from (X) to the last
            for (int j = 0; j < table.GetLength(1); j++)
                // Goes from the first position to the last (from +X)
                for (int i = 0; i < table.GetLength(0); i++)
                {
                    table[i, j] = ((MExcel.Range)this[i + startX, j + startY]).Value;

                    if (table[i, j] != null)
                        isEmpty = false;
                }

            // If it's empty, just icnore it
            if (isEmpty)
                return null;

            return table;
        }

        #region Methods

        /// <summary>
        /// Gets the pointer of all cells
        /// </summary>
        /// <returns></returns>
        public MExcel.Range GetSheetCells()
        {
            return ((MExcel.Worksheet)_excelApp.Sheets[1]).Cells;
        }

        /// <summary>
        /// This function convert a integer to a Excel column
        /// </summary>
        /// <param name="n">the column number</param>
        /// <returns>a string containing the result, this is just a column name</returns>
        public static string IntToExcelColumn(int n)
        {
            string columnName = "";

            if (n == 0)
                return "A";

            // Conversion number to 'A..Z'
            columnName = Convert.ToString(Convert.ToChar(65 + n % 26)) + columnName;
            n /= 26;

            // While the number is inferior to 26
            while (n > 0)
            {
                // Convert it to 'AA...ZZ', then 'AAA...': each further letter counts from 1
                n--;
                columnName = Convert.ToString(Convert.ToChar(65 + n % 26)) + columnName;
                n /= 26;
            }

            return columnName;
        }

        /// <summary>
        /// This function convert a excel column to a integer
        /// </summary>
        /// <param name="col">the column number</param>
        /// <returns>a integer, this is the column index</returns>
        public static int ExcelColumnToInt(string col)
        {
            // Cache it, this is more efficient
            string cachedColumn = col.ToUpper();

            // First part sum
            double sum = 0;
            // Second part
            double product = 0;

            // Each letter is a base-26 digit with A = 1. For example, "AB" is 1*26 + 2 = 28, and
            // subtracting one gives 27, the value IntToExcelColumn maps back to "AB".
            for (int i = 0; i < cachedColumn.Length; i++)
            {
                // Convert column to 'A = 1...Z = 26'
                product = Convert.ToDouble(cachedColumn[i] - 64);

                // Compute the Excel calculation
                sum += Math.Pow(26, cachedColumn.Length - 1 - i) * product;
            }

            // Cast it to Global Array column (the minus is because we start at 0)
            return Convert.ToInt32(sum - 1);
        }

        /// <summary>
        /// This function is to get a excel cell code from a x,y position
        /// </summary>
        /// <param name="x">column position</param>
        /// <param name="y">row position</param>
        /// <returns>Excel cell code</returns>
        public string GetExcelCell(int x, int y)
        {
            // Rows are shown 1-based, so (2, 0) gives "C1".
            return DocumentEditor.IntToExcelColumn(x) + (y + 1).ToString();
        }

        /// <summary>
        /// Uniformize cells width of selected columns
        /// </summary>
        /// <param name="firstX">Z position</param>
        /// <param name="lastX">K position</param>
        public void UniformizeCellsWidth(int firstX, int lastX)
        {
            // Autofit
            _excelApp.Columns.EntireColumn.AutoFit();
            float width = 0;

            // Gets the max
            for (int i = firstX; i < lastX; i++)
            {
                float tempWidth = Convert.ToSingle(((MExcel.Range)this[i, 0]).EntireColumn.ColumnWidth);
                if (tempWidth > width)
                    width = tempWidth;
            }

            // Apply it
            for (int i = firstX; i < lastX; i++)
                ((MExcel.Range)this[i, 0]).EntireColumn.ColumnWidth = width;
        }

        /// <summary>
        /// Adjusts each separatly selected columns
        /// </summary>
        /// <param name="firstX">Z position</param>
        /// <param name="lastX">K position</param>
        public void AdjustsSeparetelyCellsWidth(int firstX, int lastX)
        {
            // Autofit
            _excelApp.Columns.EntireColumn.AutoFit();

            // Autofit each
            for (int i = firstX; i < lastX; i++)
                ((MExcel.Range)this[i, 0]).EntireColumn.AutoFit();
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// The object at the position [i,j]
        /// </summary>
        /// <param name="i">X position</param>
        /// <param name="j">Y position</param>
        /// <returns>The instance object at [i,j] position</returns>
        public object this[int i, int j]
        {
            get
            {
                // Sheets is 1-based, so index 1 is always the first sheet, whichever sheet is
                // active.
                MExcel.Worksheet sheet = (MExcel.Worksheet)_excelApp.Sheets[1];
                // Cells takes (row, column) and is 1-based, so the zero-based column i and row j
                // are swapped and each raised by one. For example, this[2, 0] is cell C1.
                return sheet.Cells[j + 1, i + 1];
            }

            set
            {
                MExcel.Worksheet sheet = (MExcel.Worksheet)_excelApp.Sheets[1];
                // This uses the same mapping as the getter: i is the zero-based column and j is
                // the zero-based row.
                sheet.Cells[j + 1, i + 1] = value;
            }
        }

        /// <summary>
        /// Get/Set the filename
        /// </summary>
        public string Filename
        {
            get
            {
                return _filename;
            }

            set
            {
                _filename = value;
            }
        }

        #endregion Properties
    }
}
