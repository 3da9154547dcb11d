namespace Smic.Matrix
{
	/// <summary>
	/// A square matrix of conditional probabilities, the simple probabilities on its diagonal.
	/// </summary>
	public class MatrixProbabilities : MatrixDefault
	{
		protected Project _project;

		public MatrixProbabilities(int n) : base(n, n)
		{
		}

		public MatrixProbabilities(Project project, int n) : base(n, n)
		{
			_project = project;
		}

		public MatrixProbabilities(Project project, int height, int width) : base(height, width)
		{
			_project = project;
		}
	}
}
