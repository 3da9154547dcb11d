/*
 * Shows eigenvalues as a three-column read-only grid: the value, its percentage of the total
 * (inertia) and the running percentage. EigenValues must be set before drawing. CreateMatrix sorts
 * the values in descending order, rounds each to two decimals, and then fills the percentage and
 * cumulative columns. The whole-grid legend is switched off only for the duration of the draw.
 */
using System;
using System.Collections;
using Smic.FormGraphs;
using Smic.Elements;
using Smic.ElementLists;
using Smic.Matrix;

namespace Smic.GraphAdaptators
{
	/// <summary>
	/// Summary description for GraphAdaptatorDataGridVPInertie.
	/// </summary>
	public class GraphAdaptatorDataGridVPInertie : GraphAdaptatorDataGrid
	{
		/// <summary>
		/// Set through EigenValues; SortEigenValues overwrites the entries of this vector and then
		/// replaces the field with the sorted copy.
		/// </summary>
		private VectorDefault _eigenValues;
		public GraphAdaptatorDataGridVPInertie(Project project) : base(project)
		{
			_formTitle = XmlLabelHandler.GetMsg("GraphAdaptatorDataGridAFCInertie.Title");
			ReadOnly = true;
		}

		protected override void ComputeAndDrawGraph(FormGraph formGraph)
		{
			MatrixDefault result = CreateMatrix();
			ArrayList colsNameList = new ArrayList();
			ArrayList rowsNameList = new ArrayList();
			// Row labels are numbered from 1, so the first row is the VP label followed by 1.
			for (int i = 0; i < _eigenValues.Height; i++)
				rowsNameList.Add(XmlLabelHandler.GetMsg("GraphAdaptatorDataGridAFCInertie.VP") + " " + (i + 1));
			colsNameList.Add(XmlLabelHandler.GetMsg("GraphAdaptatorDataGridAFCInertie.VP"));
			colsNameList.Add(XmlLabelHandler.GetMsg("GraphAdaptatorDataGridAFCInertie.Inertie"));
			colsNameList.Add(XmlLabelHandler.GetMsg("GraphAdaptatorDataGridAFCInertie.Sum"));
			// LegendVisible is static and shared by all data grids, so it is restored right after
			// drawing.
			GraphAdaptatorDataGrid.LegendVisible = false;//virer la légende entière....
			((FormGraphDataGrid) formGraph).DrawGraph(result,rowsNameList,colsNameList);
			GraphAdaptatorDataGrid.LegendVisible = true; ///give back  to it's default value
		}	


		private MatrixDefault CreateMatrix()
		{
			// The height is read before sorting; the sorted vector keeps the same height, so the
			// sizes still agree.
			MatrixDefault result = new MatrixDefault(_eigenValues.Height,3);
            _eigenValues = SortEigenValues();
			double totalValue = 0;
			int i;
			for (i=0; i < _eigenValues.Height; i++)
			{
				result[i,0] = (float) Math.Round(_eigenValues[i], 2);
				totalValue += _eigenValues[i];			
			}
			for (i = 0; i < _eigenValues.Height; i++)		
				result[i,1] = (float) Math.Round(ComputeInertie(_eigenValues[i], totalValue), 2);
			for (i =0; i < _eigenValues.Height; i++) 
				result[i,2] = (float) Math.Round(ComputeCumul(result, i), 2);
			return result;
		}

		private float ComputeCumul(MatrixDefault result, int j)
		{
			float cumul = 0;
			for (int i = 0; i <= j; i++)
				cumul += result[i,1];
			// Caps the running total at 100, in case the rounded percentages add up to slightly
			// more.
			return Math.Min(100, cumul);
		}

		/// <summary>
		/// A selection sort in descending order. The value -5000 serves both as the "no maximum
		/// yet" marker and as the mark written over each value once it has been taken. For example,
		/// [1, 3, 2] gives 3, 2, 1.
		/// </summary>
		private VectorDefault SortEigenValues()
		{
			VectorDefault result = new VectorDefault(_eigenValues.Height);
			double max = -5000;
			int idMax = 0;
			/// works not in general but étudiants need
			for (int j=0; j < _eigenValues.Height; j++)
			{
				for (int i = 0; i < _eigenValues.Height; i++)
				{
					if (max == -5000)
					{
						max = _eigenValues[i];
						idMax = i;
					}					
					if (max < _eigenValues[i])
					{
						max = _eigenValues[i];
						idMax = i;
					}
				}
				result[j] = _eigenValues[idMax];
				max = -5000;
				_eigenValues[idMax] = -5000;
			}	
			return result;
		}

		/// <summary>
		/// Returns the largest element as a float, or -5000 for an empty array.
		/// </summary>
		private float GetMax(double[] vector)
		{
			float max = -5000;
			for (int i = 0; i < vector.Length; i++)
			{
				if (max < vector[i])
					max = (float) vector[i];
			}
			return max;
		}

		private float ComputeInertie(double eigenValue, double totalValue)
		{
			// This is double division, so a zero total gives infinity or NaN.
			return (float) (eigenValue / totalValue * 100);
		}

		public VectorDefault EigenValues
		{
			get
			{
				return _eigenValues;
			}
			set
			{
				_eigenValues = value;
			}
		}
	}
}
