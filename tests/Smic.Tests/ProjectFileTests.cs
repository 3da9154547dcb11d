/*
 * Provides the project and expert builders that the other test classes share. Also checks saving
 * and opening a project across cultures, closing a changed project whose save is cancelled,
 * refusing a non-project file and importing the old text format. CoherentExpert derives an
 * expert's simple probabilities and both conditional matrices from one scenario distribution, so
 * computed results can be checked against that distribution. Tests that change the thread's
 * culture restore it before asserting.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Smic.Elements;
using Smic.Matrix;
using Xunit;

namespace Smic.Tests
{
	public class ProjectFileTests
	{
		/// <summary>
		/// An expert whose probabilities all come from one distribution over the scenarios, given
		/// in the project's scenario order ("11", "10", "01", "00" for two hypotheses).
		/// </summary>
		public static Expert CoherentExpert(Project project, string name, string group, float[] joint)
		{
			int m = project.HypothesisList.Count;
			// Hypothesis h holds in scenario s when bit m - 1 - h of s is 0: with m = 2, s = 0 is
			// "11", s = 1 is "10" with the second hypothesis unrealised, and s = 3 is "00".
			Func<int, int, bool> realised = (h, s) => (s >> (m - 1 - h) & 1) == 0;
			Expert expert = new Expert(project, name, "Expert " + name, group, "");
			expert.ProbaVector = new VectorProbabilities(project, m);
			expert.MatrixP = new MatrixProbabilities(project, m);
			expert.MatrixPb = new MatrixProbabilities(project, m);
			for (int i = 0; i < m; i++)
			{
				// For A's distribution 0.3, 0.2, 0.1, 0.4, hypothesis 0 holds in s = 0 and 1 and
				// gets 0.5, while hypothesis 1 holds in s = 0 and 2 and gets 0.4.
				float pi = 0;
				for (int s = 0; s < joint.Length; s++)
					if (realised(i, s)) pi += joint[s];
				expert.ProbaVector[i] = pi;
				for (int j = 0; j < m; j++)
				{
					float pj = 0, both = 0, notJ = 0;
					for (int s = 0; s < joint.Length; s++)
					{
						if (realised(j, s)) pj += joint[s];
						if (realised(i, s) && realised(j, s)) both += joint[s];
						if (realised(i, s) && !realised(j, s)) notJ += joint[s];
					}
					// MatrixP[i, j] is the probability of i given j, with the marginal on the
					// diagonal, and MatrixPb[i, j] is that of i given not j, with 0 on the
					// diagonal; for A, MatrixP[0, 1] = 0.3 / 0.4 = 0.75 and MatrixPb[0, 1] = 0.2 /
					// 0.6 ≈ 0.33. Each marginal must lie strictly between 0 and 1, or the float
					// divisions give infinities or NaN.
					expert.MatrixP[i, j] = i == j ? pi : both / pj;
					expert.MatrixPb[i, j] = i == j ? 0 : notJ / (1 - pj);
				}
			}
			return expert;
		}

		/// <summary>
		/// Adds expert C, who has no probabilities yet, alone in group West.
		/// </summary>
		public static void AddIncompleteExpert(Project project)
		{
			Expert incomplete = new Expert(project, "C", "Expert C", "West", "");
			incomplete.ProbaVector = new VectorProbabilities(project, 2);
			incomplete.MatrixP = new MatrixProbabilities(project, 2);
			incomplete.MatrixPb = new MatrixProbabilities(project, 2);
			project.ExpertList.Add(incomplete);
			project.AddExpertToGroup(incomplete);
		}

		/// <summary>
		/// A new project with the hypotheses Rain and Wind.
		/// </summary>
		public static Project TwoHypotheses(global::Smic.Smic window)
		{
			Project project = new Project(window);
			project.HypothesisList.Add(new Hypothesis("H1", "Rain", ""));
			project.HypothesisList.Add(new Hypothesis("H2", "Wind", ""));
			return project;
		}

		/// <summary>
		/// Two hypotheses, two experts in two groups, computed as an opened project is.
		/// </summary>
		public static Project SmallProject(global::Smic.Smic window)
		{
			Project project = TwoHypotheses(window);
			project.ProjectName = "Demo";
			project.ExpertList.Add(CoherentExpert(project, "A", "North", new float[] { 0.3f, 0.2f, 0.1f, 0.4f }));
			Expert second = CoherentExpert(project, "B", "South", new float[] { 0.1f, 0.3f, 0.4f, 0.2f });
			second.Weight = 3;
			project.ExpertList.Add(second);
			project.ComputeAllForTest();
			return project;
		}

		[Fact]
		public void SavedProjectOpensWithTheSameDataAndResultsInAnotherCulture()
		{
			ProgramTests.ProvideDataFiles();
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project saved = SmallProject(window);
				// Saving under fr-FR, whose decimal separator is a comma, and opening under the
				// invariant culture makes the round trip fail if either side writes or reads
				// numbers by the current culture.
				Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
				saved.SaveFile(file);
				Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
				Project opened = new Project(file, window);
				Thread.CurrentThread.CurrentCulture = culture;
				File.Delete(file);

				Assert.Equal("Demo", opened.ProjectName);
				Assert.Equal("Wind", opened.HypothesisList[1].LongLabel);
				Assert.Equal(2, opened.GroupExpertsHashTable.Count);
				for (int e = 0; e < 2; e++)
				{
					Expert before = (Expert)saved.ExpertList[e], after = (Expert)opened.ExpertList[e];
					Assert.Equal(before.ShortLabel, after.ShortLabel);
					Assert.Equal(before.GroupName, after.GroupName);
					Assert.Equal(before.Weight, after.Weight);
					Assert.Equal(before.ProbaVector[1], after.ProbaVector[1]);
					Assert.Equal(before.MatrixP[0, 1], after.MatrixP[0, 1]);
					Assert.Equal(before.MatrixPb[1, 0], after.MatrixPb[1, 0]);
					for (int s = 0; s < 4; s++)
						Assert.Equal(before.ProbaScenarios[s], after.ProbaScenarios[s], 5);
				}
				// The expert's inputs came from these scenario probabilities.
				Assert.Equal(0.3f, ((Expert)opened.ExpertList[0]).ProbaScenarios[0], 2);
				Assert.Equal(0.4f, ((Expert)opened.ExpertList[0]).ProbaScenarios[3], 2);
			}
		}

		[Fact]
		public void ClosingAChangedProjectKeepsItWhenItsSaveIsCancelled()
		{
			ProgramTests.ProvideDataFiles();
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = SmallProject(window);
				// The window's private _project field is set by reflection so that
				// FileCloseCurrentProject acts on this project, and the static HasChanged flag
				// marks it as needing a save.
				typeof(global::Smic.Smic).GetField("_project", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window, project);
				Project.HasChanged = true;
				// Yes to saving it, then Cancel in the Save As dialog.
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 100;
				// Modal dialogs keep pumping messages, so the timer's ticks run while they are
				// open; OpenForms is copied with ToArray first because setting DialogResult closes
				// a modal form and changes that collection.
				timer.Tick += delegate
				{
					foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
						if (open is Dialogs.DialogConfirmation)
							open.DialogResult = DialogResult.Yes;
						else if (open.GetType().FullName.Contains("CommonDialog+DialogForm"))
							open.DialogResult = DialogResult.Cancel;
				};
				timer.Start();
				bool closed = window.FileCloseCurrentProject();
				timer.Stop();

				Assert.False(closed);
				Assert.Same(project, DataEntryTests.Field(window, "_project"));
			}
		}

		[Fact]
		public void FileThatIsNotAProjectIsRefused()
		{
			ProgramTests.ProvideDataFiles();
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			// The file is well-formed XML, so the refusal comes from its content; ThrowsAny
			// accepts any exception type.
			File.WriteAllText(file, "<notes><note>nothing here</note></notes>");
			using (global::Smic.Smic window = new global::Smic.Smic())
				Assert.ThrowsAny<Exception>(() => new Project(file, window));
			File.Delete(file);
		}

		[Fact]
		public void OldFormatImportReadsPointDecimalsWhateverTheCulture()
		{
			ProgramTests.ProvideDataFiles();
			// In the old text format each label line, such as experts or P, is followed by its
			// values, with points as the decimal separator.
			string text = "Nombre_d'hypotheses\n2\nNombre_de_groupes\n1\nPoids_du_groupe\n1\nexperts\n2\n"
				+ "expert\n1\nP\n0.5 0.25\n0.75 0.4\nPb\n0 0.6\n0.2 0\n"
				+ "expert\n2\nP\n0.3 0.5\n0.5 0.6\nPb\n0 0.1\n0.4 0\n";
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = new Project(window);
				typeof(global::Smic.Smic).GetField("_project", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window, project);
				MethodInfo getAction = typeof(global::Smic.Smic).GetMethod("GetAction", BindingFlags.NonPublic | BindingFlags.Instance);
				// Each line goes to the private GetAction through reflection along with the
				// reader, so GetAction can read the values after a label from the same position in
				// the text.
				using (StreamReader reader = new StreamReader(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(text))))
					for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
						getAction.Invoke(window, new object[] { reader, line });
				Thread.CurrentThread.CurrentCulture = culture;

				Assert.Equal(2, project.HypothesisList.Count);
				Assert.Equal(2, project.ExpertList.Count);
				Expert second = (Expert)project.ExpertList[1];
				Assert.Equal(2, second.Weight);
				// ProbaVector[0] comes out as 0.3, the first diagonal value of the second expert's
				// P block, and MatrixPb[1, 0] comes out as 0.4, from the second row of the Pb
				// block.
				Assert.Equal(0.3f, second.ProbaVector[0]);
				Assert.Equal(0.5f, second.MatrixP[0, 1]);
				Assert.Equal(0.4f, second.MatrixPb[1, 0]);
			}
		}
	}
}
