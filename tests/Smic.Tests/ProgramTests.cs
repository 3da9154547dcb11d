/*
 * Checks the main window's menu texts, how scenarios are built from hypotheses, matrix arithmetic
 * and XML round trips, and label lookup in a hypothesis list. ProvideDataFiles copies the data
 * folder into the program's startup folder, and the tests that create the main window, here and in
 * the other test classes, call it first.
 */
using System.IO;
using System.Windows.Forms;
using Smic.ElementLists;
using Smic.Elements;
using Smic.Matrix;
using Xunit;

namespace Smic.Tests
{
	public class ProgramTests
	{
		/// <summary>
		/// The program reads its data files beside its executable; under the test runner that is
		/// the runner's folder, so the files built beside the tests are copied there.
		/// </summary>
		public static void ProvideDataFiles()
		{
			// CodeBase gives the assembly's location as a URI, which LocalPath turns into a path;
			// each copy overwrites, so repeated calls succeed.
			string source = Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(ProgramTests).Assembly.CodeBase).LocalPath), "XML datas EN");
			string target = Path.Combine(Application.StartupPath, "XML datas EN");
			Directory.CreateDirectory(target);
			foreach (string file in Directory.GetFiles(source))
				File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
		}

		[Fact]
		public void MainWindowTakesItsMenuTextsFromTheMessagesFile()
		{
			ProvideDataFiles();
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Assert.Equal("&File", window.Menu.MenuItems[0].Text);
				Assert.Equal("New...", window.Menu.MenuItems[0].MenuItems[0].Text);
			}
		}

		[Fact]
		public void ThreeHypothesesBuildEightScenarios()
		{
			using (Form parent = new Form())
			{
				Project project = new Project(parent);
				for (int i = 1; i <= 3; i++)
					project.HypothesisList.Add(new Hypothesis("H" + i, "Hypothesis " + i, ""));
				// Scenario k is named by the binary digits of 2^m - 1 - k, with the first
				// hypothesis leftmost: k = 1 gives 6, "110", and k = 7 gives 0, "000".
				project.BuildScenarios();

				Assert.Equal(8, project.ScenarioList.Count);
				Assert.Equal("111", ((Scenario)project.ScenarioList[0]).NameScenario());
				Assert.Equal("110", ((Scenario)project.ScenarioList[1]).NameScenario());
				Assert.Equal("000", ((Scenario)project.ScenarioList[7]).NameScenario());
			}
		}

		[Fact]
		public void MatrixProductTransposeDifferenceAndUnitMatrix()
		{
			MatrixDefault a = new MatrixDefault(2, 3);
			MatrixDefault b = new MatrixDefault(3, 1);
			for (int i = 0; i < 3; i++)
			{
				a[0, i] = i + 1;
				a[1, i] = 2 * i;
				b[i, 0] = 1;
			}
			MatrixDefault product = a * b;
			MatrixDefault transpose = ~a;
			// The rows of a are 1, 2, 3 and 0, 2, 4, and b is a column of ones, so product holds 6
			// and 6; difference[1, 0] = 6 - 1 = 5, and transpose[2, 0] is a[0, 2] = 3.
			MatrixDefault difference = product - MatrixDefault.UnitMatrix(2, 1);

			Assert.Equal(2, product.Height);
			Assert.Equal(1, product.Width);
			Assert.Equal(6f, product[0, 0]);
			Assert.Equal(5f, difference[1, 0]);
			Assert.Equal(3, transpose.Height);
			Assert.Equal(3f, transpose[2, 0]);
		}

		[Fact]
		public void MatrixSurvivesItsXmlAndGrowsAndShrinks()
		{
			MatrixProbabilities matrix = new MatrixProbabilities(null, 2, 2);
			matrix[0, 1] = 0.25f;
			matrix[1, 0] = 0.125f;
			MatrixProbabilities copy = new MatrixProbabilities(null, 2, 2);
			copy.FillFromXml(matrix.toXml("matrixP"));
			Assert.Equal(0.25f, copy[0, 1]);
			Assert.Equal(0.125f, copy[1, 0]);

			copy.addRow();
			copy.addCol();
			Assert.Equal(3, copy.Height);
			Assert.Equal(0.25f, copy[0, 1]);
			Assert.Equal(0f, copy[2, 2]);
			// Deleting row and column 0 drops 0.125 and shifts the rest up and left: the new [0,
			// 0] is the old [1, 1], and the new [1, 1] is the old [2, 2], both 0.
			copy.delRow(0);
			copy.delCol(0);
			Assert.Equal(2, copy.Width);
			Assert.Equal(0f, copy[0, 0]);
			Assert.Equal(0f, copy[1, 1]);
		}

		[Fact]
		public void LabelIndexerFindsShortAndLongLabelsAndAnswersMinusOne()
		{
			HypothesisList list = new HypothesisList();
			list.Add(new Hypothesis("H1", "First", ""));
			list.Add(new Hypothesis("H2", "Second", ""));

			// The string indexer matches either a short or a long label and gives its position, or
			// -1 when neither matches.
			Assert.Equal(1, list["H2"]);
			Assert.Equal(0, list["First"]);
			Assert.Equal(-1, list["H3"]);
		}
	}
}
