/*
 * Runs a correspondence analysis on a table and produces two-dimensional coordinates for its rows
 * and columns. The constructor stores the table, sizes the result holders and calls Analyse.
 * Analyse first shifts a table with negatives so that no cell is below zero. It then builds the
 * row and column weight diagonals Di and Dj and the frequency matrix P, forms Z and the symmetric
 * matrix H, and decomposes H. The two largest eigenvalues and their eigenvectors give row
 * coordinates (Height x 2) and column coordinates (Width x 2), which the properties expose along
 * with every eigenvalue.
 */
using System;
using System.Windows.Forms;
using Smic.Matrix;
using Smic;

namespace Smic
{
	/// <summary>
	/// Summary description for CorrespondenceAnalysis.
	/// </summary>
	public class CorrespondenceAnalysis
	{
		private MatrixDefault _matrixAnalysed;			/** Variable corresponding to Matrix where we'll apply C.A. - Category x Model **/
		/// <summary>
		/// Column coordinates, one row per table column and two columns for the two kept axes;
		/// ComputeColAxis replaces this matrix.
		/// </summary>
		private MatrixDefault _colValues;						
		/// <summary>
		/// Row coordinates, one row per table row and two columns; ComputeRowAxis replaces this
		/// matrix.
		/// </summary>
		private MatrixDefault _rowValues;
		/// <summary>
		/// Every eigenvalue of H, copied from the diagonal of the eigenvalue matrix, not only the
		/// two used for the axes.
		/// </summary>
		private VectorDefault _eigenValues;
		
		private int _nbRows;
		private int _nbCols;

		#region Constructors
		
		public CorrespondenceAnalysis(MatrixDefault matrixAnalysed)
		{
			_matrixAnalysed = matrixAnalysed;
			_colValues = new MatrixDefault(_matrixAnalysed.Width,2);
			_rowValues = new MatrixDefault(_matrixAnalysed.Height,2);
			
			_nbRows = matrixAnalysed.Height;
			_nbCols = matrixAnalysed.Width;
			// The analysis runs at construction, so the result properties are filled as soon as
			// the object exists.
			Analyse();
		}
		#endregion
		public void Analyse()
		{
			// Normalize the initial datas
			/* Process: IF the matrice contains negative values we convert them to positive 
			 * by taking off the minimum */
			if (ContainsNegative())
				ConvertToPositive(GetMin());	
			
			MatrixDefault matrixS = new MatrixDefault(_matrixAnalysed.Height, _matrixAnalysed.Height);
			
			// Dj (Width x Width) holds column marginal / total on its diagonal and Di (Height x
			// Height) holds row marginal / total; for the table [[1,3],[2,4]], total 10, Di =
			// diag(0.4, 0.6) and Dj = diag(0.3, 0.7).
			MatrixDefault matrixDj = ComputeDiagMatrixDj();
			MatrixDefault matrixDi = ComputeDiagMatrixDi();
			
			// The row marginals add up to the sum of every cell, so P is each cell over the grand
			// total: 0.1, 0.3, 0.2, 0.4 for the example table.
			float totalValues = ComputeTotalValues(ComputeMarginalsI());
			MatrixDefault matrixP = ComputeDiagMatrixP(totalValues);
			
			// Z entries are p_ij / (r_i c_j) minus the matching entry of MatrixDefault.UnitMatrix;
			// for cell (0,0) of the example, 0.1 / (0.4 * 0.3) ≈ 0.833.
			MatrixDefault matrixZ = ComputeZMatrix(matrixDi, matrixDj, matrixP);
			
			// H = sqrt(Dj) Z' Di Z sqrt(Dj) is Width x Width and symmetric, the form
			// SymmetricMatrixSVD is given; it takes the place of the Height x Height matrix
			// allocated above.
			matrixS = ComputeHMatrix(matrixDi, matrixZ, matrixDj);

			SymmetricMatrixSVD svd = new SymmetricMatrixSVD(matrixS);
			
			MatrixDefault matrixEigenVectors = MatricialAnalysisTools.GetEigenVectors(svd.Eigenvectors);
			MatrixDefault matrixEigenValuesDiag = MatricialAnalysisTools.GetDiagMatrix(svd.Eigenvalues);
			
			_eigenValues = new VectorDefault(matrixEigenValuesDiag.Height);
			for (int i = 0; i < matrixEigenValuesDiag.Height; i++)
			{
				_eigenValues[i] = matrixEigenValuesDiag[i,i];
			}

			// Only the two largest eigenvalues drive the axes; their positions in the eigenvalue
			// diagonal pick the matching eigenvector columns.
			double maxEigenValue = MatricialAnalysisTools.GetMaxEigenValues(svd.Eigenvalues);
			double secondMaxEigenValue = MatricialAnalysisTools.GetSecondMaxEigenValues(svd.Eigenvalues, maxEigenValue);
			MatrixDefault matrixReducedDiagMatrix = MatricialAnalysisTools.GetReduceDiagMatrix(maxEigenValue, secondMaxEigenValue);

			// The positions are found by searching for the values cast to float, so the match is
			// made in single precision.
			int posOfMaxEigenValue = MatricialAnalysisTools.GetPosValue( matrixEigenValuesDiag, (float)maxEigenValue);
			int posOfSecondMaxEigenValue = MatricialAnalysisTools.GetPosValue(matrixEigenValuesDiag, (float)secondMaxEigenValue);
			MatrixDefault matrixReducedPassageMatrix = MatricialAnalysisTools.GetReducePassageMatrix(matrixEigenVectors, posOfMaxEigenValue, posOfSecondMaxEigenValue);

			/** We compute "projection" of Raw and Col values onto our two co-ordinates **/

			ComputeRowAxis(matrixZ, matrixDj, matrixReducedPassageMatrix);
			// Columns are placed after rows, using the same reduced passage matrix plus the square
			// roots of the two kept eigenvalues.
			ComputeColAxis(matrixDj,matrixReducedPassageMatrix, matrixReducedDiagMatrix);

		}

			/********************************
			 * INITIAL DATAS NORMALIZATION **
			 ********************************/

			// Process: if the matrix contains negative values
		#region NormalATASNormalization
		private float GetMin()
		{
			// Starts at 0, so the result is the most negative cell, or 0 when no cell is negative;
			// Analyse calls it only after ContainsNegative has found one.
			float minNeg=0;
			for (int i=0;i<_matrixAnalysed.Height;i++)
			{
				for (int j=0;j<_matrixAnalysed.Width;j++)
				{
					if (_matrixAnalysed[i,j] < minNeg)
						minNeg = _matrixAnalysed[i,j];
				}
			}
			return minNeg;
		}
		// returns yes if the matrix contains negative values
		private bool ContainsNegative()
		{
			// Returns as soon as the first negative cell is found.
			for(int i=0;i<_matrixAnalysed.Height;i++)
			{
				for (int j=0;j<_matrixAnalysed.Width;j++)
					if (_matrixAnalysed[i,j] < 0)
						return true;
			}
			return false;
		}
		// Transforms the inital datas to a positive form
		private void ConvertToPositive(float minNeg)
		{
			// Subtracting the non-positive minimum raises every cell by its absolute value, so the
			// smallest cell becomes 0: with a minimum of -3, cells -3 and 2 become 0 and 5. The
			// shift is written into _matrixAnalysed itself.
			for(int i=0;i<_matrixAnalysed.Height;i++)
			{
				for (int j=0;j<_matrixAnalysed.Width;j++)
					_matrixAnalysed[i,j] = _matrixAnalysed[i,j] - minNeg;
			}
		}
		#endregion
		
		/***********************************
		********* C.A. BASIC METHODS ********
		***********************************/
		
			/****************************
			**** Marginal Values **** 
			****************************/
		
			// Compute Marginal rows i - ni
		#region Marginalstuff
		private float ComputeMarginalNi(int i) 
		{
			// Row sum n_i across all columns; ComputeMarginalNj is the matching column sum.
			float marginalValue=0;
			for (int k=0; k < _matrixAnalysed.Width; k++)
				marginalValue += _matrixAnalysed[i,k];

			return marginalValue;
		}
			// Compute Marginal columns j - nj
		private float ComputeMarginalNj(int j)
		{
			float marginalValue=0;
			for (int k = 0; k < _matrixAnalysed.Height; k++)
				marginalValue += _matrixAnalysed[k,j];
			return marginalValue;
		}
		
			// Compute Marginal columns Values
		private float[] ComputeMarginalsJ()
		{
			float[] MarginalNj = new float[_matrixAnalysed.Width];
			for (int j = 0; j < _matrixAnalysed.Width; j++)
			{
				MarginalNj[j] = ComputeMarginalNj(j);
			}
			
			return MarginalNj;
		}
			// Compute Marginal rows Values
		private float[] ComputeMarginalsI()
		{
			// One row sum per row, in row order; Di and the grand total are both built from it.
			float[] MarginalNi = new float[_matrixAnalysed.Height];
			for (int i = 0; i < _matrixAnalysed.Height; i++)
			{
				MarginalNi[i] = ComputeMarginalNi(i);
			}
			
			return MarginalNi;
		}
			// Compute Total 
		private float ComputeTotalValues(float[] marginals) 
		{	
			// Adding either the row or the column marginals gives the grand total of the table.
			float results = 0;
			
			for (int i = 0; i < marginals.Length; i++)
				results += marginals[i];
			return results;
		}
		#endregion

			/***********************
			********* MATRIX ********
			***********************/

			// Compute Diagonal Matrix Di
		#region MatrixComputation
		private MatrixDefault ComputeDiagMatrixDi()
		{
			// Every entry is written: row marginal / total on the diagonal, 0 elsewhere.
			MatrixDefault matrixDi = new MatrixDefault(_matrixAnalysed.Height, _matrixAnalysed.Height);
			float[] MarginalNi = ComputeMarginalsI();
			float totalValues = ComputeTotalValues(MarginalNi);
			
			for(int i = 0; i < _matrixAnalysed.Height; i++) 
			{
				for (int j = 0; j < _matrixAnalysed.Height; j++)
				{
					if (i == j)
						matrixDi[i,j] = MarginalNi[i]/totalValues;
					else
						matrixDi[i,j] = 0;
				}
			}

			return matrixDi;
		}
			// Compute Diagonal Matrix Dj
		private MatrixDefault ComputeDiagMatrixDj()
		{
			// Same construction as Di over columns, with the total taken from the column
			// marginals.
			MatrixDefault matrixDj = new MatrixDefault(_matrixAnalysed.Width, _matrixAnalysed.Width);
			float[] MarginalNj = ComputeMarginalsJ();
			float totalValues = ComputeTotalValues(MarginalNj);
			float temp;
			
			for(int i = 0; i < _matrixAnalysed.Width; i++) 
			{
				for (int j = 0; j < _matrixAnalysed.Width; j++)
				{
					if (i==j)
					{
						temp = MarginalNj[j]/totalValues;
						matrixDj[i,j] = temp;
					}
					else
						matrixDj[i,j] = 0;
				}
			}

			return matrixDj;
		}
			// Compute frequency Matrix P 
		private MatrixDefault ComputeDiagMatrixP(float totalValues)
		{
			// Height x Width relative frequencies; dividing by the grand total makes the entries
			// sum to 1.
			MatrixDefault matrixP = new MatrixDefault(_matrixAnalysed.Height, _matrixAnalysed.Width);
			for(int i = 0; i < _matrixAnalysed.Height; i++) 
			{
				for(int j = 0; j < _matrixAnalysed.Width; j++) 
				{
					matrixP[i,j] = _matrixAnalysed[i,j]/totalValues;
				}
			}

			return matrixP;
		}
			// Compute Inversed Diagonal Matrix 
		private MatrixDefault InvDiagMatrix(MatrixDefault matrixDiag)
		{
			// Inverts each diagonal entry. A zero entry is first set to 0.001 in the argument
			// itself, giving 1000 here, so an empty row or column still yields a finite inverse.
			MatrixDefault invDiagMatrix = new MatrixDefault(matrixDiag.Height,matrixDiag.Height); 
			
			for(int i=0; i < matrixDiag.Height; i++)
			{
				for (int j=0; j < matrixDiag.Height; j++)
				{
					if (i == j) 
					{
						if (matrixDiag[i,j] == 0)
							matrixDiag[i,j] = (float) 0.001;
						invDiagMatrix[i,j] = 1/matrixDiag[i,j];
					}
					else
					{
						invDiagMatrix[i,j] = 0;
					}
				}
			}
			return invDiagMatrix;
		}
			// Compute the square root of the diagonal matrix
		private MatrixDefault SqrtDiagMatrix(MatrixDefault diagMatrix)
		{
			// Square root of each diagonal entry and 0 elsewhere; Math.Sqrt gives NaN for a
			// negative entry.
			MatrixDefault sqrtMatrix = new MatrixDefault(diagMatrix.Height, diagMatrix.Height);
			
			for (int i = 0; i < sqrtMatrix.Height; i++)
			{
				for (int j = 0; j < sqrtMatrix.Height; j++)
					if (i == j)
						sqrtMatrix[i,j] = (float) Math.Sqrt(Convert.ToDouble(diagMatrix[i,j]));
					else
						sqrtMatrix[i,j] = 0;
			}
			return sqrtMatrix;
		}
			
		private MatrixDefault ComputeZMatrix(MatrixDefault matrixDi,MatrixDefault matrixDj, MatrixDefault matrixP)
		{
			// InvDiagMatrix writes 0.001 into zero diagonal entries of its argument, so matrixDi
			// and matrixDj leave this method with those replacements, and ComputeHMatrix and the
			// axis methods see them.
			MatrixDefault invMatrixDi = InvDiagMatrix(matrixDi);
			MatrixDefault invMatrixDj = InvDiagMatrix(matrixDj);
			MatrixDefault matrixZ = new MatrixDefault(_matrixAnalysed.Height, _matrixAnalysed.Width);
			MatrixDefault unitMatrix = MatrixDefault.UnitMatrix(_matrixAnalysed.Height, _matrixAnalysed.Width);
			matrixZ = (invMatrixDi)*matrixP*(invMatrixDj)-unitMatrix;
			
			return matrixZ;
		}
		
		private MatrixDefault ComputeHMatrix(MatrixDefault matrixDi, MatrixDefault matrixZ, MatrixDefault matrixDj)
		{
			MatrixDefault matrixH = new MatrixDefault(_matrixAnalysed.Height, _matrixAnalysed.Width);
			// ~matrixZ is used as Z's transpose (Width x Height), which the product chain needs in
			// order to conform and end Width x Width.
			MatrixDefault ZT = ~matrixZ;
			MatrixDefault sqrtMatrixDj = SqrtDiagMatrix(matrixDj);

			matrixH = sqrtMatrixDj * ZT * matrixDi * matrixZ * sqrtMatrixDj;
			return matrixH;
		}

		/// <summary>
		/// Row coordinates are Z sqrt(Dj) V, with V holding the two chosen eigenvectors as columns,
		/// giving Height x 2.
		/// </summary>
		private void ComputeRowAxis(MatrixDefault matrixZ, MatrixDefault matrixDiagDj, MatrixDefault matrixEigenVectors)
		{
			MatrixDefault sqrtDiagDj = SqrtDiagMatrix(matrixDiagDj);

			_rowValues = matrixZ*sqrtDiagDj*matrixEigenVectors;
			
		}
		private void ComputeColAxis(MatrixDefault matrixDiagDj, MatrixDefault matrixEigenVectors, MatrixDefault matrixDiag)
		{	
			MatrixDefault invMatrixDj = InvDiagMatrix(matrixDiagDj);
			// Square root of the inverted Dj, i.e. 1/sqrt(c_j) on the diagonal; it is then
			// combined with the eigenvectors and the square roots of the two kept eigenvalues to
			// give Width x 2.
			invMatrixDj = SqrtDiagMatrix(invMatrixDj);
			MatrixDefault sqrtMatrixDiag = SqrtDiagMatrix(matrixDiag);

			_colValues = invMatrixDj*matrixEigenVectors*sqrtMatrixDiag;
		}
		#endregion
		
		#region properties
		/// <summary>
		/// Setters replace the stored results; a later Analyse call overwrites them again.
		/// </summary>
		public MatrixDefault MatrixColValues
		{
			get
			{
				return this._colValues;
			}
			set
			{
				_colValues = value;
			}
		}

		public MatrixDefault MatrixRowValues
		{
			get
			{
				return this._rowValues;
			}
			set
			{
				_rowValues = value;
			}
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
		#endregion

	}
}
