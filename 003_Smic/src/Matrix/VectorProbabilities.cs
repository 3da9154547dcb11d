using System;
using SmicQP;

namespace Smic.Matrix
{
	/// <summary>
	/// A vector of probabilities: one per hypothesis, or one per scenario in the order of the
	/// project's scenario list.
	/// </summary>
	public class VectorProbabilities : VectorDefault
	{
		protected Project _project;

		public VectorProbabilities(int n) : base(n)
		{
		}

		public VectorProbabilities(Project project, int n) : base(n)
		{
			_project = project;
		}

		public void Print()
		{
			for (int i = 0; i < Height; i++)
				Console.WriteLine(i + " : " + this[i]);
		}

		/// <summary>
		/// Scenario probabilities as the simplex reads them: 1-based, in the order of the
		/// quadratic program, whose codes Parametres.Ind holds (hypothesis 1 as the leading digit).
		/// In the scenario list a realised hypothesis is a 0 bit, hypothesis 1 the highest.
		/// </summary>
		public float[] ConvertToSimplexTab()
		{
			int m = (int)Math.Round(Math.Log(Height, 2));
			int[] ind = Parametres.GetInstance().Ind;
			float[] tab = new float[Height + 1];
			for (int i = 1; i <= Height; i++)
			{
				int code = ind[i], index = 0;
				for (int bit = 0; bit < m; bit++, code /= 10)
					index |= (1 - code % 10) << bit;
				tab[i] = this[index];
			}
			return tab;
		}
	}
}
