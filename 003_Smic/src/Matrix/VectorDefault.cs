namespace Smic.Matrix
{
	/// <summary>
	/// A column vector: an n x 1 matrix.
	/// </summary>
	public class VectorDefault : MatrixDefault
	{
		public VectorDefault(int n) : base(n, 1)
		{
		}

		public float this[int i]
		{
			get { return this[i, 0]; }
			set { this[i, 0] = value; }
		}
	}
}
