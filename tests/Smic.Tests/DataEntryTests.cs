/*
 * Drives Smic's data entry windows inside a live main window without showing them: tests call
 * private handlers and read private controls by reflection through Call and Field, then check how
 * experts, hypotheses, groups and their probability matrices change. Message boxes raised during
 * an action are closed by a timer in CloseMessageBoxes, whose returned title tells a rejected
 * entry from an accepted one. The Excel test captures the export's console output and rebuilds a
 * tab-separated file from it for the import.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Smic.ElementLists;
using Smic.Elements;
using Smic.FormGraphs;
using Smic.GraphAdaptators;
using Xunit;

namespace Smic.Tests
{
	public class DataEntryTests
	{
		public static object Call(object target, string method, params object[] arguments)
		{
			// Finds a non-public instance method by name; a missing name gives a
			// NullReferenceException, two overloads an AmbiguousMatchException, and an exception
			// inside the method arrives wrapped in a TargetInvocationException.
			return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
		}

		public static object Field(object target, string field)
		{
			// Only fields of the object's own runtime type are found; a private field of a base
			// class is not, and gives a NullReferenceException.
			return target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}

		/// <summary>
		/// Opens an expert's probability grid as the Data menu does, without showing it.
		/// </summary>
		private static FormGraphDataGrid OpenGrid(Project project, Type type, int expert)
		{
			GraphAdaptator grid = project.GraphAdaptatorGetByType(type);
			grid.ShowFormGraph = false;
			((IIdExpert)grid).IdExpert = expert;
			// Runs after IdExpert is set, so the form is filled for the chosen expert.
			grid.UpdateData();
			return (FormGraphDataGrid)grid.FormGraph;
		}

		/// <summary>
		/// Runs an action of the program; a message box it shows is closed, and its title returned.
		/// </summary>
		public static string CloseMessageBoxes(Action action)
		{
			string message = null;
			// A Windows Forms timer ticks on the UI thread, so it fires only while the action runs
			// a message loop, as a modal message box does; the last closed box's title is
			// returned, null when none appeared.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// ToArray copies the open forms first, because closing one changes
				// Application.OpenForms during the loop.
				foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
					if (open.GetType().Name.Contains("MessageBox"))
					{
						message = open.Text;
						open.Close();
					}
			};
			timer.Start();
			action();
			timer.Stop();
			return message;
		}

		/// <summary>
		/// Presses the grid's OK button.
		/// </summary>
		private static string Validate(FormGraphDataGrid form)
		{
			return CloseMessageBoxes(() => Call(form, "buttonValidate_Click", form, EventArgs.Empty));
		}

		[Fact]
		public void AddingHypothesisAndExpertGrowsEveryExpertAndRemovingAHypothesisShrinksThem()
		{
			ProgramTests.ProvideDataFiles();
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = ProjectFileTests.SmallProject(window);
				Expert first = (Expert)project.ExpertList[0];
				// Kept to check that growing the matrices leaves existing entries in place.
				float windGivenRain = first.MatrixP[1, 0];
				GraphAdaptator hypotheses = project.GraphAdaptatorGetByType(typeof(GraphAdaptatorHypothesisList));
				GraphAdaptator experts = project.GraphAdaptatorGetByType(typeof(GraphAdaptatorExpertList));

				// Rows read from Excel by the two list windows.
				Call(hypotheses, "FromExcel", new object[] { new string[] { "Sun", "H3", "" } });
				// Three hypotheses make 2^3 = 8 scenarios, twice the four of two.
				Assert.Equal(3, first.ProbaVector.Height);
				Assert.Equal(8, project.ScenarioList.Count);
				// The row names group West, which did not exist, so a new group holding only this
				// expert is made.
				Assert.True((bool)Call(experts, "FromExcel", new object[] { new string[] { "Carol Hill", "C", "West", "Farmer", "", "", "", "c@example.org", "", "2" } }));

				Assert.Equal(3, project.ExpertList.Count);
				Assert.Single((GroupExperts)project.GroupExpertsHashTable["West"]);
				Assert.Equal(3, project.AllExpertsGroup.Count);
				Assert.Equal("Farmer", ((Expert)project.ExpertList[2]).Profession);
				Assert.Equal("c@example.org", ((Expert)project.ExpertList[2]).EMail);
				Assert.Equal("H3", project.HypothesisList[2].ShortLabel);
				foreach (Expert expert in project.ExpertList)
				{
					Assert.Equal(3, expert.ProbaVector.Height);
					Assert.Equal(3, expert.MatrixP.Height);
					Assert.Equal(3, expert.MatrixPb.Width);
				}
				Assert.Equal(windGivenRain, first.MatrixP[1, 0]);
				// The entry made for the new hypothesis starts at zero.
				Assert.Equal(0f, first.MatrixP[2, 2]);

				// Removing the first hypothesis moves Wind to index 0 and shrinks every matrix
				// back to two rows.
				Call(hypotheses, "ItemRemove", new ArrayList { 0 });

				Assert.Equal(2, project.HypothesisList.Count);
				Assert.Equal("Wind", project.HypothesisList[0].LongLabel);
				Assert.Equal(2, first.ProbaVector.Height);
				Assert.Equal(2, first.MatrixPb.Height);
				Assert.Equal(0.4f, first.ProbaVector[0], 5);
				Assert.Equal(0.4f, first.MatrixP[0, 0], 5);
			}
		}

		[Fact]
		public void MovingAnExpertOrAHypothesisDownSwapsItWithTheNextOneAndTheHypothesisKeepsItsProbabilities()
		{
			ProgramTests.ProvideDataFiles();
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = ProjectFileTests.SmallProject(window);
				Call(project.GraphAdaptatorGetByType(typeof(GraphAdaptatorExpertList)), "ItemMove", 0, 1);

				Assert.Equal("B", project.ExpertList[0].ShortLabel);
				Assert.Equal("A", project.ExpertList[1].ShortLabel);

				Expert expert = (Expert)project.ExpertList[0];
				// Saved before the hypothesis swap, to be found at mirrored positions after it.
				float rain = expert.ProbaVector[0], windGivenRain = expert.MatrixP[1, 0], rainGivenNoWind = expert.MatrixPb[0, 1];
				float scenarioRainOnly = expert.ProbaScenarios[1];
				Call(project.GraphAdaptatorGetByType(typeof(GraphAdaptatorHypothesisList)), "ItemMove", 0, 1);

				Assert.Equal("Rain", project.HypothesisList[1].LongLabel);
				Assert.Equal(rain, expert.ProbaVector[1]);
				Assert.Equal(rain, expert.MatrixP[1, 1]);
				Assert.Equal(windGivenRain, expert.MatrixP[0, 1]);
				// Swapping hypotheses 0 and 1 moves MatrixP [1,0] to [0,1] and MatrixPb [0,1] to
				// [1,0].
				Assert.Equal(rainGivenNoWind, expert.MatrixPb[1, 0]);
				// Scenario "10" (rain, no wind) is now "01".
				Assert.Equal(scenarioRainOnly, expert.ProbaScenarios[2], 3);
			}
		}

		[Fact]
		public void ExpertsAddedThroughTheDialogMakeTheAllExpertsResultsAndTheirGridOpensTheResultsMenu()
		{
			ProgramTests.ProvideDataFiles();
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = ProjectFileTests.TwoHypotheses(window);
				project.BuildScenarios();
				float[] joint = { 0.3f, 0.2f, 0.1f, 0.4f };
				foreach (string name in new string[] { "A", "B", "Spare" })
				{
					// Each pass creates an expert and its group; Spare's group is deleted, while A
					// and B get the probabilities of a model expert built from joint.
					Dialogs.DialogExpert dialog = new Dialogs.DialogExpert(project);
					((TextBox)Field(dialog, "textBoxShortLabel")).Text = name;
					((TextBox)Field(dialog, "textBoxLongLabel")).Text = "Expert " + name;
					((TextBox)Field(dialog, "textBoxGroup")).Text = "Group " + name;
					Call(dialog, "buttonCreate_Click", dialog, EventArgs.Empty);
					((ComboBox)Field(dialog, "comboBoxGroup")).SelectedItem = "Group " + name;
					// A group with no expert can be deleted, and then leaves the project.
					if (name == "Spare")
						Call(dialog, "buttonDelete_Click", dialog, EventArgs.Empty);
					else
					{
						Call(dialog, "ApplyChanges");
						Expert added = (Expert)project.ExpertList[project.ExpertList.Count - 1];
						Expert model = ProjectFileTests.CoherentExpert(project, name, "", joint);
						added.ProbaVector = model.ProbaVector;
						added.MatrixP = model.MatrixP;
						added.MatrixPb = model.MatrixPb;
					}
				}
				Assert.False(project.GroupExpertsHashTable.ContainsKey("Group Spare"));
				project.ComputeResultsForExpert((Expert)project.ExpertList[0]);
				// With results computed for one expert only, the Results menu is still disabled.
				Assert.False(window.MenuResults.Enabled);

				// The second expert's simple probability of rain is typed in its grid.
				((Expert)project.ExpertList[1]).ProbaVector[0] = 0.2f;
				FormGraphDataGrid form = OpenGrid(project, typeof(GraphAdaptatorDataGridProbaVector), 1);
				((DataTable)Field(form, "_dataTable")).Rows[0][1] = 0.5;
				// Null means no message box appeared; the all-experts group of A and B must then
				// reproduce joint within 0.01.
				Assert.Null(Validate(form));

				Assert.True(window.MenuResults.Enabled);
				Assert.Equal(2, project.AllExpertsGroup.Count);
				for (int s = 0; s < 4; s++)
					Assert.Equal(joint[s], project.AllExpertsGroup.ProbaScenarios[s], 0.01f);
			}
		}

		[Fact]
		public void ExpertsGeneratedTwiceForAGroupEachGetANewLabel()
		{
			ProgramTests.ProvideDataFiles();
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = ProjectFileTests.SmallProject(window);
				DialogAutoCreate dialog = new DialogAutoCreate(project, project.ExpertList, typeof(Expert), "experts", "e", "Expert");
				((ComboBox)Field(dialog, "comboBoxGroup")).SelectedItem = "North";
				((NumericUpDown)Field(dialog, "numericUpDown")).Value = 2;
				// Two runs of two experts add four, numbered 1 to 4 after A and B, so North ends
				// with 5 members.
				Call(dialog, "Apply");
				Call(dialog, "Apply");

				Assert.Equal(new string[] { "A", "B", "exp1(North)", "exp2(North)", "exp3(North)", "exp4(North)" },
					project.ExpertList.Cast<Expert>().Select(expert => expert.ShortLabel));
				Assert.Equal(5, ((GroupExperts)project.GroupExpertsHashTable["North"]).Count);
			}
		}

		[Fact]
		public void ProbabilityGridRefusesAValueAboveOneAndStoresAValidOneInTheExpert()
		{
			ProgramTests.ProvideDataFiles();
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = ProjectFileTests.SmallProject(window);
				Expert first = (Expert)project.ExpertList[0];
				FormGraphDataGrid form = OpenGrid(project, typeof(GraphAdaptatorDataGridProbaVector), 0);
				DataTable table = (DataTable)Field(form, "_dataTable");

				// 1.5 makes the OK handler show a box titled with the Error label and leaves the
				// stored 0.5 unchanged.
				table.Rows[0][1] = 1.5;
				Assert.Equal(XmlLabelHandler.GetMsg("Error"), Validate(form));
				Assert.Equal(0.5f, first.ProbaVector[0], 5);

				table.Rows[0][1] = 0.4;
				Assert.Null(Validate(form));
				Assert.Equal(0.4f, first.ProbaVector[0], 5);
				// A valid value is written to ProbaVector and to the diagonal of MatrixP, and the
				// form is hidden.
				Assert.Equal(0.4f, first.MatrixP[0, 0], 5);
				Assert.False(form.Visible);
			}
		}

		[Fact]
		public void ProbabilityGridExportedToExcelImportsBackIntoAnotherExpert()
		{
			ProgramTests.ProvideDataFiles();
			// A Guid name in the temp folder, so no existing file is reused.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = ProjectFileTests.SmallProject(window);
				Expert first = (Expert)project.ExpertList[0], second = (Expert)project.ExpertList[1];

				// The export opens a visible workbook, which the stand-in shows on standard output;
				// its cells are saved as Excel would save them.
				TextWriter output = Console.Out;
				StringWriter shown = new StringWriter();
				// Standard output is redirected only around the export and restored right after.
				Console.SetOut(shown);
				OpenGrid(project, typeof(GraphAdaptatorDataGridProbaVector), 0).ExportToExcel();
				Console.SetOut(output);
				Dictionary<int, Dictionary<int, string>> sheet = new Dictionary<int, Dictionary<int, string>>();
				// Each cell line gives row, column and value; TrimEnd drops a carriage return that
				// . matches when lines end with \r\n.
				foreach (Match cell in Regex.Matches(shown.ToString(), @"Excel R(\d+)C(\d+): (.*)"))
				{
					int row = int.Parse(cell.Groups[1].Value);
					if (!sheet.ContainsKey(row)) sheet[row] = new Dictionary<int, string>();
					sheet[row][int.Parse(cell.Groups[2].Value)] = cell.Groups[3].Value.TrimEnd('\r');
				}
				// Rows 1 to the highest row seen, columns 1 to 4, become tab-separated lines,
				// blank where no cell was shown.
				File.WriteAllLines(file, Enumerable.Range(1, sheet.Keys.Max()).Select(row => string.Join("\t",
					Enumerable.Range(1, 4).Select(col => sheet.ContainsKey(row) && sheet[row].ContainsKey(col) ? sheet[row][col] : ""))));

				// The import reads each checked grid column over the rows its dialog proposes.
				FormGraphDataGrid form = OpenGrid(project, typeof(GraphAdaptatorDataGridProbaVector), 1);
				ExcelDocumentEditor.DocumentEditor excel = new ExcelDocumentEditor.DocumentEditor();
				excel.Open(false, file);
				Rectangle zone = excel.GetPossibleRectangle();
				// The imported block goes to FillVector wrapped in an ArrayList as its single
				// argument.
				Call(form, "FillVector", new ArrayList { excel.ImportFromExcel(zone.X, zone.Y + 1, zone.X + 1, zone.Bottom + 1) });
				excel.Close();
				File.Delete(file);

				// The second expert's vector must equal the first's to three decimals.
				Assert.Equal(first.ProbaVector[0], second.ProbaVector[0], 3);
				Assert.Equal(first.ProbaVector[1], second.ProbaVector[1], 3);
			}
		}
	}
}
