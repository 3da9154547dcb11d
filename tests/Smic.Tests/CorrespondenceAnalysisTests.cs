/*
 * Tests the correspondence analysis on small tables, checking its eigenvalues and its row and
 * column coordinates, then the maps built on it inside a running Smic window. The map tests build
 * a project with ProjectFileTests helpers, let a GraphAdaptator fill a hidden graph form, and read
 * label positions back from that form's private _labels field; one also sends an eigenvalue grid
 * to Word.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Smic.Elements;
using Smic.GraphAdaptators;
using Smic.Matrix;
using Xunit;

namespace Smic.Tests
{
	public class CorrespondenceAnalysisTests
	{
		/// <summary>
		/// Copies a two-dimensional array into a MatrixDefault, its first dimension giving Height
		/// (rows) and its second Width (columns).
		/// </summary>
		private static MatrixDefault Table(float[,] values)
		{
			MatrixDefault table = new MatrixDefault(values.GetLength(0), values.GetLength(1));
			for (int i = 0; i < table.Height; i++)
				for (int j = 0; j < table.Width; j++)
					table[i, j] = values[i, j];
			return table;
		}

		/// <summary>
		/// Sorts the eigenvalues largest first, so tests check them by rank whatever order
		/// CorrespondenceAnalysis stores them in.
		/// </summary>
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

			// 0.6 squared is 0.36, compared to four decimals; the other value must be zero.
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

			// Only a lower bound is checked for the first value; the proportional rows must leave
			// the other two at zero.
			Assert.True(values[0] > 0.05f, "first " + values[0]);
			Assert.Equal(0f, values[1], 4);
			Assert.Equal(0f, values[2], 4);

			// One expert ticked: a single column, a single eigenvalue, and every point at the origin.
			afc = new CorrespondenceAnalysis(Table(new float[,] { { 0.2f }, { 0.5f }, { 0.3f } }));
			// One column gives exactly one eigenvalue, and every coordinate read is expected to be
			// zero.
			Assert.Equal(1, afc.EigenValues.Height);
			Assert.Equal(0f, afc.MatrixColValues[0, 1], 4);
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 2; j++)
					Assert.Equal(0f, afc.MatrixRowValues[i, j], 4);
		}

		[Fact]
		public void IdenticalExpertsGetTheSameCoordinates()
		{
			// Columns are experts, rows scenarios; experts 1 and 3 give the same probabilities.
			CorrespondenceAnalysis afc = new CorrespondenceAnalysis(Table(new float[,] {
				{ 0.5f, 0.1f, 0.5f }, { 0.2f, 0.6f, 0.2f }, { 0.3f, 0.3f, 0.3f } }));
			MatrixDefault experts = afc.MatrixColValues;

			// Experts 1 and 3 must match to four decimals on both axes, while the NotEqual at two
			// decimals keeps expert 2 visibly apart on the first axis.
			Assert.Equal(experts[0, 0], experts[2, 0], 4);
			Assert.Equal(experts[0, 1], experts[2, 1], 4);
			Assert.NotEqual(experts[0, 0], experts[1, 0], 2);
		}

		/// <summary>
		/// Each expert's point on the map of the most contrasted solutions, by label.
		/// </summary>
		private static Dictionary<string, PointF> ContrastedExpertPoints(string firstGroup, string secondGroup, Action<Project> check)
		{
			// The Smic window is disposed at the end; check runs after all results are computed
			// and before the map is drawn.
			ProgramTests.ProvideDataFiles();
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = ProjectFileTests.TwoHypotheses(window);
				project.ExpertList.Add(ProjectFileTests.CoherentExpert(project, "A", firstGroup, new float[] { 0.3f, 0.2f, 0.1f, 0.4f }));
				project.ExpertList.Add(ProjectFileTests.CoherentExpert(project, "B", secondGroup, new float[] { 0.1f, 0.3f, 0.4f, 0.2f }));
				project.ComputeAllForTest();
				check(project);

				GraphAdaptatorPlanMaxAFC map = (GraphAdaptatorPlanMaxAFC)project.GraphAdaptatorGetByType(typeof(GraphAdaptatorPlanMaxAFC));
				map.ShowFormGraph = false;
				map.TypeSel = TypeSelection.Expert;
				map.Map = new Hashtable { { "Expert A", true }, { "Expert B", true } };
				map.UpdateData();
				// Keeps labels starting with a letter, so the two experts' points can be looked up
				// as A and B.
				return LabelPoints(map).Where(label => char.IsLetter(label.Key[0]))
					.ToDictionary(label => label.Key, label => label.Value);
			}
		}

		private static Dictionary<string, PointF> LabelPoints(GraphAdaptator map)
		{
			// Reads the form's private _labels list by reflection; ToDictionary throws if two
			// labels share a text.
			IEnumerable labels = (IEnumerable)DataEntryTests.Field(map.FormGraph, "_labels");
			return labels.Cast<Graphic2DText>().ToDictionary(label => label.Text, label => label.PointPosition);
		}

		[Fact]
		public void MapWithAHiddenScenarioKeepsEveryOtherPointAndItsEigenvalueGridGoesToWord()
		{
			ProgramTests.ProvideDataFiles();
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = ProjectFileTests.SmallProject(window);
				GraphAdaptatorPlanAFC map = (GraphAdaptatorPlanAFC)project.GraphAdaptatorGetByType(typeof(GraphAdaptatorPlanAFC));
				map.ShowFormGraph = false;
				map.TypeSel = TypeSelection.Expert;
				map.Map = new Hashtable { { "Expert A", true }, { "Expert B", true } };
				map.UpdateData();
				Dictionary<string, PointF> all = LabelPoints(map);
				Hashtable scenarios = new Hashtable();
				// Every scenario is shown except the first one in the list.
				foreach (Scenario scenario in project.ScenarioList)
					scenarios[scenario.NameScenario()] = scenario != project.ScenarioList[0];
				map.UpdateScenarioView(scenarios);
				Dictionary<string, PointF> shown = LabelPoints(map);

				// Hiding one scenario removes only its label and leaves every other point where it
				// was.
				Assert.Equal(all.Count - 1, shown.Count);
				foreach (KeyValuePair<string, PointF> label in shown)
					Assert.Equal(all[label.Key], label.Value);

				// A map of one expert has one eigenvalue, fewer than the hypotheses.
				GraphAdaptatorDataGridVPInertie grid = new GraphAdaptatorDataGridVPInertie(project);
				// The eigenvalue vector is set by hand to a single value before UpdateData, and
				// the grid is then sent to Word.
				grid.ShowFormGraph = false;
				grid.EigenValues = new VectorDefault(1);
				grid.EigenValues[0] = 0.2f;
				grid.UpdateData();
				ResultTests.SendToWord(grid.FormGraph);
			}
		}

		[Fact]
		public void ContrastedSolutionsMapLabelsEachExpertsPointWhateverTheGroupOrder()
		{
			// One group keeps the columns in list order; with two, the group table walks "Academia" first.
			Dictionary<string, PointF> oneGroup = ContrastedExpertPoints("All", "All", project => { });
			Dictionary<string, PointF> twoGroups = ContrastedExpertPoints("Industry", "Academia",
				project => Assert.Equal("Academia", project.GroupExpertsHashTable.Keys.Cast<string>().First()));

			Assert.NotEqual(oneGroup["A"], oneGroup["B"]);
			// Each expert keeps the same coordinates whichever order the group table walks the
			// groups in.
			Assert.Equal(oneGroup["A"], twoGroups["A"]);
			Assert.Equal(oneGroup["B"], twoGroups["B"]);
		}
	}
}
