/*
 * Stores a float matrix as a [row, column] array and provides sizing, arithmetic and XML steps.
 * Height, Width, addRow and addCol all resize through Resize, which copies the overlapping
 * top-left block into a new zero-filled array. delRow and delCol instead copy every line except
 * the removed one. The operators return new matrices and check no sizes. toXml and FillFromXml
 * work as a pair, and FillFromXml needs the matrix already at the saved size.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Smic.Matrix
{
	/// <summary>
	/// A matrix of floats, [row, column], zero-filled when made.
	/// </summary>
	public class MatrixDefault
	{
		protected float[,] _values;

		public MatrixDefault(int height, int width)
		{
			_values = new float[height, width];
		}

		/// <summary>
		/// Setting a new size keeps the values that still fit.
		/// </summary>
		public int Height
		{
			get { return _values.GetLength(0); }
			set { Resize(value, Width); }
		}

		public int Width
		{
			get { return _values.GetLength(1); }
			set { Resize(Height, value); }
		}

		public float this[int row, int col]
		{
			get { return _values[row, col]; }
			set { _values[row, col] = value; }
		}

		private void Resize(int height, int width)
		{
			if (height == Height && width == Width)
				return;
			float[,] values = new float[height, width];
			// For example, shrinking 3x3 to 2x4 copies the top-left 2x3 block, and the new fourth
			// column stays 0.
			for (int i = 0; i < Math.Min(height, Height); i++)
				for (int j = 0; j < Math.Min(width, Width); j++)
					values[i, j] = _values[i, j];
			_values = values;
		}

		/// <summary>
		/// A matrix of ones, not the identity.
		/// </summary>
		public static MatrixDefault UnitMatrix(int height, int width)
		{
			MatrixDefault unit = new MatrixDefault(height, width);
			for (int i = 0; i < height; i++)
				for (int j = 0; j < width; j++)
					unit[i, j] = 1;
			return unit;
		}

		public static MatrixDefault operator *(MatrixDefault a, MatrixDefault b)
		{
			// a.Width must equal b.Height: if b has fewer rows, reading b[k, j] throws, and extra
			// rows of b are left out. For example, [1 2] times [3; 4] gives 11.
			MatrixDefault product = new MatrixDefault(a.Height, b.Width);
			for (int i = 0; i < a.Height; i++)
				for (int j = 0; j < b.Width; j++)
				{
					float sum = 0;
					for (int k = 0; k < a.Width; k++)
						sum += a[i, k] * b[k, j];
					product[i, j] = sum;
				}
			return product;
		}

		public static MatrixDefault operator -(MatrixDefault a, MatrixDefault b)
		{
			// The result takes a's size, so b must be at least that large or indexing it throws.
			MatrixDefault difference = new MatrixDefault(a.Height, a.Width);
			for (int i = 0; i < a.Height; i++)
				for (int j = 0; j < a.Width; j++)
					difference[i, j] = a[i, j] - b[i, j];
			return difference;
		}

		/// <summary>
		/// Transpose.
		/// </summary>
		public static MatrixDefault operator ~(MatrixDefault a)
		{
			MatrixDefault transpose = new MatrixDefault(a.Width, a.Height);
			for (int i = 0; i < a.Height; i++)
				for (int j = 0; j < a.Width; j++)
					transpose[j, i] = a[i, j];
			return transpose;
		}

		/// <summary>
		/// One element root holding one element per value, row after row, written with the
		/// invariant culture.
		/// </summary>
		public string toXml(string root)
		{
			StringBuilder xml = new StringBuilder("<" + root + ">");
			for (int i = 0; i < Height; i++)
				for (int j = 0; j < Width; j++)
					xml.Append("<v>" + _values[i, j].ToString("R", CultureInfo.InvariantCulture) + "</v>");
			return xml.Append("</" + root + ">").ToString();
		}

		/// <summary>
		/// Reads the values that toXml wrote, row after row, into the current size.
		/// </summary>
		public void FillFromXml(string outerXml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(outerXml);
			XmlNodeList values = doc.DocumentElement.ChildNodes;
			// Values fill row after row: with width 3, k = 5 goes to row 1, column 2. Values past
			// Height * Width are ignored, and cells left without a value keep their old content.
			for (int k = 0; k < values.Count && k < Height * Width; k++)
				_values[k / Width, k % Width] = float.Parse(values[k].InnerText, CultureInfo.InvariantCulture);
		}

		public void addRow()
		{
			Resize(Height + 1, Width);
		}

		public void addCol()
		{
			Resize(Height, Width + 1);
		}

		public void delRow(int row)
		{
			// Later rows move up one: for Height 3 and row 1, the new rows are old rows 0 and 2.
			// When row is Height or more, the last row is the one dropped.
			float[,] values = new float[Height - 1, Width];
			for (int i = 0; i < Height - 1; i++)
				for (int j = 0; j < Width; j++)
					values[i, j] = _values[i < row ? i : i + 1, j];
			_values = values;
		}

		public void delCol(int col)
		{
			float[,] values = new float[Height, Width - 1];
			for (int i = 0; i < Height; i++)
				for (int j = 0; j < Width - 1; j++)
					values[i, j] = _values[i, j < col ? j : j + 1];
			_values = values;
		}
	}
}
