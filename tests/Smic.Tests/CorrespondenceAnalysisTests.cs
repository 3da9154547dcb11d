using System;
using Smic.Matrix;
using Xunit;

namespace Smic.Tests
{
	public class CorrespondenceAnalysisTests
	{
		private static MatrixDefault Table(float[,] values)
		{
			MatrixDefault table = new MatrixDefault(values.GetLength(0), values.GetLength(1));
			for (int i = 0; i < table.Height; i++)
				for (int j = 0; j < table.Width; j++)
					table[i, j] = values[i, j];
			return table;
		}

		private static float[] SortedEigenValues(CorrespondenceAnalysis afc)
		{
			float[] values = new float[afc.EigenValues.Height];
			for (int i = 0; i < values.Length; i++)
				values[i] = afc.EigenValues[i];
			Array.Sort(values);
			Array.Reverse(values);
			return values;
		}

		[Fact]
		public void TwoByTwoTableHasItsSquaredCorrelationAsEigenvalue()
		{
			// Masses of one half everywhere and a correlation of 0.6 between rows and columns.
			CorrespondenceAnalysis afc = new CorrespondenceAnalysis(Table(new float[,] { { 0.4f, 0.1f }, { 0.1f, 0.4f } }));
			float[] values = SortedEigenValues(afc);

			Assert.Equal(0.36f, values[0], 4);
			Assert.Equal(0f, values[1], 4);
		}

		[Fact]
		public void TableWithTwoRowProfilesHasOneNonTrivialAxis()
		{
			// The second row is twice the first, so only two profiles remain.
			CorrespondenceAnalysis afc = new CorrespondenceAnalysis(Table(new float[,] {
				{ 0.1f, 0.2f, 0.3f }, { 0.2f, 0.4f, 0.6f }, { 0.5f, 0.1f, 0.1f } }));
			float[] values = SortedEigenValues(afc);

			Assert.True(values[0] > 0.05f, "first " + values[0]);
			Assert.Equal(0f, values[1], 4);
			Assert.Equal(0f, values[2], 4);
		}

		[Fact]
		public void IdenticalExpertsGetTheSameCoordinates()
		{
			// Columns are experts, rows scenarios; experts 1 and 3 give the same probabilities.
			CorrespondenceAnalysis afc = new CorrespondenceAnalysis(Table(new float[,] {
				{ 0.5f, 0.1f, 0.5f }, { 0.2f, 0.6f, 0.2f }, { 0.3f, 0.3f, 0.3f } }));
			MatrixDefault experts = afc.MatrixColValues;

			Assert.Equal(experts[0, 0], experts[2, 0], 4);
			Assert.Equal(experts[0, 1], experts[2, 1], 4);
			Assert.NotEqual(experts[0, 0], experts[1, 0], 2);
		}
	}
}
