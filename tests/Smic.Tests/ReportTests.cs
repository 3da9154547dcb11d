using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Smic.Dialogs;
using Xunit;

namespace Smic.Tests
{
	public class ReportTests
	{
		[Fact]
		public void ReportOfASmallProjectHoldsItsNameLabelsAndEveryResult()
		{
			ProgramTests.ProvideDataFiles();
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".doc");
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = ProjectFileTests.SmallProject(window);
				DialogGenerateReport dialog = new DialogGenerateReport(project, false);
				((CheckBox)DataEntryTests.Field(dialog, "checkBoxResultExpertDetail")).Checked = true;
				typeof(DialogGenerateReport).GetField("_filename", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(dialog, file);
				foreach (string list in new string[] { "checkedListBoxData", "checkedListBoxUser", "checkedListBoxResult" })
					DataEntryTests.Call(dialog, "GetCheckedData", DataEntryTests.Field(dialog, list));
				string message = DataEntryTests.CloseMessageBoxes(() => DataEntryTests.Call(dialog, "GenerateWordReport"));
				string[] lines = File.ReadAllLines(file);
				File.Delete(file);

				Assert.Equal(XmlLabelHandler.GetMsg("DialogGenerateReport.Success.Title"), message);
				Assert.Contains("[header] Smic - Demo", lines);
				Assert.Contains("[Titre Page de Garde] Demo", lines);
				Assert.Contains("[Lips Block Text] * Rain (H1)", lines);
				Assert.Contains("[Lips Heading 3] Wind (H2)", lines);
				Assert.Contains("[Lips Heading 3] A (Expert A)", lines);
				Assert.Contains("[Lips Heading 3] B (Expert B)", lines);
				Assert.Contains("[Lips Heading 4] Raw results", lines);
				// Each expert: 3 input grids and 13 net results; all experts: raw histograms and
				// curves per hypothesis (2 + 2) and per ordered pair (4 x 2), 13 net results and the
				// two maps, each for experts and for groups.
				Assert.Equal(2 * (3 + 13) + (4 + 8) + 13 + 4, lines.Count(line => line.StartsWith("[Lips Heading 5] ") && line.Length > 17));

				// An expert who has no probabilities yet, alone in his group, has no results to report.
				ProjectFileTests.AddIncompleteExpert(project);
				Assert.Equal(XmlLabelHandler.GetMsg("DialogGenerateReport.Success.Title"), DataEntryTests.CloseMessageBoxes(() => DataEntryTests.Call(dialog, "GenerateWordReport")));
				Assert.DoesNotContain("[Lips Heading 3] C (Expert C)", File.ReadAllLines(file));
				File.Delete(file);
			}
		}
	}
}
