/*
 * Finds eigenvalues and eigenvectors by cyclic Jacobi sweeps on a double copy of the matrix, with
 * v starting as the identity. Each sweep zeroes every nonzero upper off-diagonal entry in turn by
 * a rotation applied to columns, then rows, and adds that rotation into v. Sweeps stop when the
 * squares of those entries sum below 1e-22, or after 100 sweeps. Only Height sets the size.
 */
using System;

namespace Smic.Matrix
{
	/// <summary>
	/// Eigenvalues and eigenvectors of a symmetric matrix, by Jacobi rotations. Eigenvector k is
	/// column k of Eigenvectors and goes with Eigenvalues[k].
	/// </summary>
	public class SymmetricMatrixSVD
	{
		private MatrixDefault _eigenvectors;
		private VectorDefault _eigenvalues;

		public SymmetricMatrixSVD(MatrixDefault matrix)
		{
			int n = matrix.Height;
			double[,] a = new double[n, n], v = new double[n, n];
			for (int i = 0; i < n; i++)
			{
				for (int j = 0; j < n; j++)
					a[i, j] = matrix[i, j];
				v[i, i] = 1;
			}
			for (int sweep = 0; sweep < 100; sweep++)
			{
				double off = 0;
				for (int p = 0; p < n; p++)
					for (int q = p + 1; q < n; q++)
						off += a[p, q] * a[p, q];
				if (off < 1e-22)
					break;
				for (int p = 0; p < n; p++)
					for (int q = p + 1; q < n; q++)
					{
						if (a[p, q] == 0)
							continue;
						// The rotation that zeroes a[p, q].
						double theta = (a[q, q] - a[p, p]) / (2 * a[p, q]);
						// t is the smaller-magnitude root of t² + 2θt − 1 = 0, with θ = 0 giving t
						// = 1. For [[2, 1], [1, 2]], this gives c = s ≈ 0.707, the diagonal
						// becomes 1 and 3, and column 0 of v becomes (0.707, −0.707).
						double t = Math.Sign(theta == 0 ? 1 : theta) / (Math.Abs(theta) + Math.Sqrt(theta * theta + 1));
						double c = 1 / Math.Sqrt(t * t + 1), s = t * c;
						for (int k = 0; k < n; k++)
						{
							double akp = a[k, p], akq = a[k, q];
							a[k, p] = c * akp - s * akq;
							a[k, q] = s * akp + c * akq;
						}
						for (int k = 0; k < n; k++)
						{
							double apk = a[p, k], aqk = a[q, k];
							a[p, k] = c * apk - s * aqk;
							a[q, k] = s * apk + c * aqk;
						}
						for (int k = 0; k < n; k++)
						{
							double vkp = v[k, p], vkq = v[k, q];
							v[k, p] = c * vkp - s * vkq;
							v[k, q] = s * vkp + c * vkq;
						}
					}
			}
			_eigenvectors = new MatrixDefault(n, n);
			_eigenvalues = new VectorDefault(n);
			for (int i = 0; i < n; i++)
			{
				// The eigenvalues are left in diagonal order and are not sorted.
				_eigenvalues[i] = (float)a[i, i];
				for (int j = 0; j < n; j++)
					_eigenvectors[i, j] = (float)v[i, j];
			}
		}

		public MatrixDefault Eigenvectors
		{
			get { return _eigenvectors; }
		}

		public VectorDefault Eigenvalues
		{
			get { return _eigenvalues; }
		}
	}
}
