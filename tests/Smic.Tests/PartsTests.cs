/*
 * Exercises single parts of the program apart from its windows: the quadratic minimization
 * routines, the Excel and Word document editors and the hot zone list. The minimization test
 * derives P and Pb from a known distribution over eight scenarios and runs Matpi, Aqlpro and Matpr
 * in that order on the shared Parametres instance. It then checks the scenario probabilities and
 * conditionals that come back. The editor tests write to a temporary file named by a new Guid and
 * delete it once it has been read.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HotZones;
using SmicQP;
using Xunit;

// The program keeps shared state (the SmicQP parameters, the open project's flags), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Smic.Tests
{
	public class PartsTests
	{
		[Fact]
		public void QuadraticMinimizationFitsACoherentExpert()
		{
			// Scenario probabilities of 3 hypotheses, indexed by the bits of hypotheses 1, 2, 3.
			float[] joint = { 0.05f, 0.10f, 0.15f, 0.05f, 0.20f, 0.10f, 0.25f, 0.10f };
			Parametres param = Parametres.GetInstance();
			// The hypothesis count is set before Init, and P and Pb are then replaced by 10 by 10
			// arrays filled from index 1, so row and column 0 stay unused.
			param.m = 3;
			param.Init();
			param.P = new float[10, 10];
			param.Pb = new float[10, 10];
			for (int l = 1; l <= 3; l++)
			{
				// pl is the marginal of hypothesis l, summed over the scenarios whose bit l - 1 is
				// set; for l = 1 that is s = 1, 3, 5, 7, giving 0.10 + 0.05 + 0.10 + 0.10 = 0.35.
				float pl = 0;
				for (int s = 0; s < 8; s++)
					if ((s >> (l - 1) & 1) == 1) pl += joint[s];
				for (int i = 1; i <= 3; i++)
				{
					// P[l, i] is the probability of i given l, and Pb[l, i] that of i given not l;
					// for l = 1, i = 2, both = joint[3] + joint[7] = 0.15 and notL = joint[2] +
					// joint[6] = 0.40, so P = 0.15 / 0.35 ≈ 0.43 and Pb = 0.40 / 0.65 ≈ 0.62.
					float both = 0, notL = 0;
					for (int s = 0; s < 8; s++)
						if ((s >> (i - 1) & 1) == 1)
						{
							if ((s >> (l - 1) & 1) == 1) both += joint[s]; else notL += joint[s];
						}
					param.P[l, i] = both / pl;
					param.Pb[l, i] = notL / (1 - pl);
				}
				// With i = l, both equals pl and the ratio is 1, so the diagonal is overwritten
				// with the marginal; Pb[l, l] stays 0.
				param.P[l, l] = pl;
			}
			float[,] acont = new float[100, 100];
			float[] pi = new float[100], rq = new float[100];
			// The order matters: Matpi fills acont and pi, Aqlpro takes them and writes rq, and
			// Matpr takes rq to set Pr, Prb and qr.
			SmicQuadraticMinimization.Matpi(param.P, param.Pb, param.q0, acont, param.Acont, pi);
			SmicQuadraticMinimization.Aqlpro(acont, pi, rq);
			SmicQuadraticMinimization.Matpr(param.P, param.Pb, ref param.q0, param.Pr, param.Prb, ref param.qr, rq);

			// Three hypotheses leave the triple joint free, so the fit is checked through the
			// probabilities the scenarios give back.
			Assert.True(param.s < 1e-4, "score " + param.s);
			float sum = 0;
			// rq is read from index 1 to 8, one entry per scenario, and must form a distribution:
			// no entry negative and a total of 1 to three decimals.
			for (int s = 1; s <= 8; s++)
			{
				Assert.True(rq[s] >= 0);
				sum += rq[s];
			}
			Assert.Equal(1f, sum, 3);
			for (int l = 1; l <= 3; l++)
				for (int i = 1; i <= 3; i++)
				{
					Assert.Equal(param.P[l, i], param.Pr[l, i], 0.005f);
					if (l != i)
						Assert.Equal(param.Pb[l, i], param.Prb[l, i], 0.005f);
				}
		}

		[Fact]
		public void ExcelEditorExportsSavesOpensAndImportsATable()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
			ExcelDocumentEditor.DocumentEditor editor = new ExcelDocumentEditor.DocumentEditor();
			editor.New(false);
			editor.ExportToExcel(new object[,] { { "P", "H1", "H2" }, { "H1", 0.25, 0.5 } }, 1, 2);
			editor.SaveAs(file);
			editor.Close();

			ExcelDocumentEditor.DocumentEditor reader = new ExcelDocumentEditor.DocumentEditor();
			reader.Open(false, file);
			Rectangle zone = reader.GetPossibleRectangle();
			// The rectangle's size counts only the value cells, 2 by 1, while its corner is where
			// the table was written, so Right + 1 = 4 and Bottom + 1 = 4 reach far enough to take
			// in the header row and column; the array is indexed column first, as table[2, 0]
			// holding H2 shows.
			object[,] table = reader.ImportFromExcel(zone.X, zone.Y, zone.Right + 1, zone.Bottom + 1);
			reader.Close();
			File.Delete(file);

			Assert.Equal(new Rectangle(1, 2, 2, 1), zone);
			Assert.Equal("H2", table[2, 0]);
			Assert.Equal(0.25, table[1, 1]);
			Assert.Equal(0.5, table[2, 1]);
		}

		[Fact]
		public void ExcelEditorFindsATableThatStartsRightOfItsFirstRow()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
			File.WriteAllLines(file, new string[] { "\tH1\tH2" });
			ExcelDocumentEditor.DocumentEditor reader = new ExcelDocumentEditor.DocumentEditor();
			reader.Open(false, file);
			// The search runs on a worker task bounded by a 30 second Wait, so a search that never
			// ends fails the test instead of holding up the run.
			Rectangle zone = Rectangle.Empty;
			// The search used to walk on forever when no cell lay on or below the diagonal.
			Assert.True(System.Threading.Tasks.Task.Run(() => zone = reader.GetPossibleRectangle()).Wait(TimeSpan.FromSeconds(30)));
			object[,] table = reader.ImportFromExcel(zone.X, zone.Y, zone.Right + 1, zone.Bottom + 1);
			reader.Close();
			File.Delete(file);

			Assert.Equal("H1", table[0, 0]);
			Assert.Equal("H2", table[1, 0]);
		}

		[Fact]
		public void ExcelEditorFailsToOpenAMissingFile()
		{
			ExcelDocumentEditor.DocumentEditor editor = new ExcelDocumentEditor.DocumentEditor();
			Assert.Throws<FileNotFoundException>(() => editor.Open(false, "/nonexistent/missing.xls"));
		}

		[Fact]
		public void WordEditorWritesStyledTextAndATableToTheSavedFile()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".doc");
			WordDocumentEditor.DocumentEditor editor = new WordDocumentEditor.DocumentEditor();
			editor.LoadTemplate("Smic.dot", false);
			editor.SetTextStyle("Lips Heading 1");
			editor.WriteLn("Title");
			editor.SetTextStyle("Lips Block Text");
			editor.SetBulleting(true);
			editor.WriteLn("point");
			editor.SetBulleting(false);
			editor.ExportWordTable(new string[] { "A", "B" }, new string[,] { { "a1" }, { "b1" } }, null, null);
			editor.Paste();
			// A list item may have fewer sub-items than the list has columns.
			ListView list = new ListView();
			list.Columns.Add("Name");
			list.Columns.Add("Mail");
			list.Items.Add("c1");
			editor.WriteListView(list, null, null);
			editor.SetLandscape();
			editor.SetPortrait();
			editor.SaveAs(file);
			editor.CloseWithoutSaving();
			string[] lines = File.ReadAllLines(file);
			File.Delete(file);

			// Each table is followed by an empty paragraph in the current style, Paste shows as
			// [picture], and SetLandscape and SetPortrait each add a section break; the string
			// array is given column first, so a1 sits under A and b1 under B.
			Assert.Equal(new string[] { "[Lips Heading 1] Title", "[Lips Block Text] * point", "| A | B |", "| a1 | b1 |", "[Lips Block Text] ", "[picture]",
				"| Name | Mail |", "| c1 |  |", "[Lips Block Text] ", "[section break]", "[section break]", "[Lips Block Text] " }, lines);
		}

		[Fact]
		public void HotZoneListFindsTheZoneUnderAPoint()
		{
			// x = 10 is the first zone's right edge and the second's left edge, and the expected
			// answer is second; a point past both, at x = 25, gives null.
			HotZoneList zones = new HotZoneList();
			zones.Add(new HotZone(0, 0, 10, 10, "first"));
			zones.Add(new HotZone(10, 0, 10, 10, "second"));

			Assert.Equal("second", zones.GetDataAt(new Point(10, 5)));
			Assert.Null(zones.GetDataAt(25, 5));
		}
	}
}
