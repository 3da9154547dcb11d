namespace Smic.Matrix
{
	/// <summary>
	/// Steps of the correspondence analysis on the eigenvalues and eigenvectors of
	/// SymmetricMatrixSVD.
	/// </summary>
	public class MatricialAnalysisTools
	{
		public static MatrixDefault GetEigenVectors(MatrixDefault eigenvectors)
		{
			MatrixDefault copy = new MatrixDefault(eigenvectors.Height, eigenvectors.Width);
			for (int i = 0; i < eigenvectors.Height; i++)
				for (int j = 0; j < eigenvectors.Width; j++)
					copy[i, j] = eigenvectors[i, j];
			return copy;
		}

		/// <summary>
		/// The eigenvalues on the diagonal of a square matrix.
		/// </summary>
		public static MatrixDefault GetDiagMatrix(VectorDefault eigenvalues)
		{
			MatrixDefault diag = new MatrixDefault(eigenvalues.Height, eigenvalues.Height);
			for (int i = 0; i < eigenvalues.Height; i++)
				diag[i, i] = eigenvalues[i];
			return diag;
		}

		public static double GetMaxEigenValues(VectorDefault eigenvalues)
		{
			double max = eigenvalues[0];
			for (int i = 1; i < eigenvalues.Height; i++)
				if (eigenvalues[i] > max)
					max = eigenvalues[i];
			return max;
		}

		/// <summary>
		/// The largest eigenvalue once the first one equal to max is left out, or 0 when max is
		/// the only one.
		/// </summary>
		public static double GetSecondMaxEigenValues(VectorDefault eigenvalues, double max)
		{
			bool maxSkipped = false;
			double second = double.MinValue;
			for (int i = 0; i < eigenvalues.Height; i++)
			{
				if (!maxSkipped && eigenvalues[i] == max)
					maxSkipped = true;
				else if (eigenvalues[i] > second)
					second = eigenvalues[i];
			}
			return eigenvalues.Height > 1 ? second : 0;
		}

		public static MatrixDefault GetReduceDiagMatrix(double first, double second)
		{
			MatrixDefault diag = new MatrixDefault(2, 2);
			diag[0, 0] = (float)first;
			diag[1, 1] = (float)second;
			return diag;
		}

		/// <summary>
		/// The first i with diag[i, i] equal to value, or -1.
		/// </summary>
		public static int GetPosValue(MatrixDefault diag, float value)
		{
			for (int i = 0; i < diag.Height; i++)
				if (diag[i, i] == value)
					return i;
			return -1;
		}

		/// <summary>
		/// The two eigenvectors of the kept axes, as the two columns of the result; a second axis
		/// that GetPosValue did not find (-1) gives a column of zeros.
		/// </summary>
		public static MatrixDefault GetReducePassageMatrix(MatrixDefault eigenvectors, int first, int second)
		{
			MatrixDefault passage = new MatrixDefault(eigenvectors.Height, 2);
			for (int i = 0; i < eigenvectors.Height; i++)
			{
				passage[i, 0] = eigenvectors[i, first];
				passage[i, 1] = second < 0 ? 0 : eigenvectors[i, second];
			}
			return passage;
		}
	}
}
