/*
 * Checks the result windows and the computed results of experts and groups, built on the small
 * project from ProjectFileTests. Histogram fetches a graph adaptator from the project by type and
 * sets whether it covers all experts or one group. It also sets its hypothesis and, where the type
 * takes one, its reference hypothesis, and only then calls UpdateData. Bars reads a histogram
 * window's bars through private fields. SendToWord draws a window into a Word document that is
 * closed unsaved, so it only checks that drawing completes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Smic.ElementLists;
using Smic.Elements;
using Smic.FormGraphs;
using Smic.GraphAdaptators;
using Smic.Matrix;
using Xunit;

namespace Smic.Tests
{
	public class ResultTests
	{
		/// <summary>
		/// The bars of a histogram window, in their drawing order: text and first value.
		/// </summary>
		private static Tuple<string, float>[] Bars(FormGraph form)
		{
			object histogram = DataEntryTests.Field(form, "_histogram");
			IList bars = (IList)DataEntryTests.Field(histogram, "_lst");
			// Each bar gives its Text property and its indexer at 0; Item is the name C# gives an
			// indexer property.
			return bars.Cast<object>().Select(bar => Tuple.Create(
				(string)bar.GetType().GetProperty("Text").GetValue(bar),
				(float)bar.GetType().GetProperty("Item").GetValue(bar, new object[] { 0 }))).ToArray();
		}

		/// <summary>
		/// Draws a result window into a new Word document, as its Send to Word button does.
		/// </summary>
		public static void SendToWord(FormGraph form)
		{
			WordDocumentEditor.DocumentEditor word = new WordDocumentEditor.DocumentEditor();
			word.LoadTemplate("Smic.dot", false);
			form.SendToWord(word);
			word.CloseWithoutSaving();
		}

		private static GraphAdaptator Histogram(Project project, Type type, int hypothesis, int reference, string group = null)
		{
			GraphAdaptator histogram = project.GraphAdaptatorGetByType(type);
			// A null group selects all experts, and GroupName is set either way; the reference
			// goes only to adaptators that implement IHypRefData.
			histogram.ShowFormGraph = false;
			((IHypData)histogram).AllExperts = group == null;
			((IHypData)histogram).GroupName = group;
			((IHypData)histogram).HypothesisSelected = project.HypothesisList.Get(hypothesis);
			if (histogram is IHypRefData)
				((IHypRefData)histogram).HypothesisRef = project.HypothesisList.Get(reference);
			histogram.UpdateData();
			return histogram;
		}

		[Fact]
		public void RawHistogramsCountTheExpertsAtEachLevelAndSortTheirBars()
		{
			ProgramTests.ProvideDataFiles();
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = ProjectFileTests.SmallProject(window);
				Expert first = (Expert)project.ExpertList[0], second = (Expert)project.ExpertList[1];
				// Level bounds are inclusive: 0.8 is level 4 and 0.6 level 3.
				first.ProbaVector[0] = 0.8f;
				second.ProbaVector[0] = 0.6f;
				// Rain if Wind: the first expert's equals his simple probability (neutral level).
				first.MatrixP[0, 1] = first.ProbaVector[0];
				second.MatrixP[0, 1] = 0.9f;

				GraphAdaptator simple = Histogram(project, typeof(GraphAdaptatorHistoBrutProbaSimple), 0, 0);
				// Bar values are shares of the experts in percent, so with two experts each one
				// adds 50: of the five levels, level 3 and level 4 hold one expert each.
				Assert.Equal(new float[] { 0, 0, 50, 50, 0 }, Bars(simple.FormGraph).Select(bar => bar.Item2));
				GraphAdaptator realised = Histogram(project, typeof(GraphAdaptatorHistoBrutProbaCondR), 0, 1);
				// The conditional histogram has six bars, and both experts land in the last two.
				Assert.Equal(new float[] { 0, 0, 0, 0, 50, 50 }, Bars(realised.FormGraph).Select(bar => bar.Item2));

				// The sort button orders the bars by decreasing value, then by increasing value.
				ToolBarButton sort = (ToolBarButton)DataEntryTests.Field(simple.FormGraph, "toolBarButtonSort");
				// The private click handler is called directly with the sort button, as a click on
				// it would.
				DataEntryTests.Call(simple.FormGraph, "toolBarHisto_ButtonClick", sort, new ToolBarButtonClickEventArgs(sort));
				Tuple<string, float>[] bars = Bars(simple.FormGraph);
				Assert.Equal(new float[] { 50, 50, 0, 0, 0 }, bars.Select(bar => bar.Item2));
				// The two bars of 50 come out with level 3 before level 4, so equal values keep
				// their level order.
				Assert.StartsWith("3 - ", bars[0].Item1);
				Assert.StartsWith("4 - ", bars[1].Item1);
				DataEntryTests.Call(simple.FormGraph, "toolBarHisto_ButtonClick", sort, new ToolBarButtonClickEventArgs(sort));
				Assert.Equal(new float[] { 0, 0, 0, 50, 50 }, Bars(simple.FormGraph).Select(bar => bar.Item2));
			}
		}

		[Fact]
		public void SensitivityHistogramAndElasticityGridDrawAgainAfterAnExpertWhoseDataAreIncomplete()
		{
			ProgramTests.ProvideDataFiles();
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = ProjectFileTests.SmallProject(window);
				// Expert C is built without probabilities, so updating for index 2 first leaves
				// each window as drawn after an incomplete expert; updating for A next must redraw
				// it, as the title and the bar counts show.
				project.ExpertList.Add(new Expert(project, "C", "Expert C", "South", ""));
				GraphAdaptator sensitivity = project.GraphAdaptatorGetByType(typeof(GraphAdaptatorHistoSensibilityAnalysis));
				GraphAdaptator dependence = project.GraphAdaptatorGetByType(typeof(GraphAdaptatorHistoSensibilityAnalysisDep));
				GraphAdaptator elasticity = project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridMatrixElasticity));
				foreach (GraphAdaptator adaptator in new GraphAdaptator[] { sensitivity, dependence, elasticity })
				{
					adaptator.ShowFormGraph = false;
					((IExpertData)adaptator).TypeSel = TypeSelection.Expert;
					foreach (int expert in new int[] { 2, 0 })
					{
						((IExpertData)adaptator).IdExpert = expert;
						adaptator.UpdateData();
					}
					Assert.Contains("(A)", adaptator.FormGraph.Text);
				}

				Assert.Equal(2, Bars(sensitivity.FormGraph).Length);
				Assert.Equal(2, Bars(dependence.FormGraph).Length);
				// The elasticity grid holds a matrix again after A's update.
				Assert.NotNull(DataEntryTests.Field(elasticity.FormGraph, "_matrix"));
			}
		}

		[Fact]
		public void GroupsWithoutACompleteExpertCountNoOneAndLeaveTheOtherResultsWhole()
		{
			ProgramTests.ProvideDataFiles();
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = ProjectFileTests.SmallProject(window);
				// A group whose only expert has no data yet, and ten groups with no expert: thirteen in all.
				ProjectFileTests.AddIncompleteExpert(project);
				for (int g = 1; g <= 10; g++)
					project.GroupExpertsHashTable.Add("Empty " + g, new GroupExperts(project, "Empty " + g));

				// For a group with no expert, each of the three raw histograms still draws its
				// bars, all at 0.
				foreach (Type type in new Type[] { typeof(GraphAdaptatorHistoBrutProbaSimple), typeof(GraphAdaptatorHistoBrutProbaCondR), typeof(GraphAdaptatorHistoBrutProbaCondNR) })
					Assert.All(Bars(Histogram(project, type, 0, 1, "Empty 1").FormGraph), bar => Assert.Equal(0f, bar.Item2));

				// All experts: a named column for each group with results, and one for all experts.
				GraphAdaptator scenarios = project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridProbaScenarios));
				scenarios.ShowFormGraph = false;
				((IExpertData)scenarios).TypeSel = TypeSelection.All;
				scenarios.UpdateData();
				// The three columns are North, South and all experts; West, whose only expert is
				// incomplete, and the empty groups get none.
				Assert.Equal(3, ((MatrixDefault)DataEntryTests.Field(scenarios.FormGraph, "_matrix")).Width);

				// The raw curves have a curve per group, and all of them are drawn into Word.
				GraphAdaptator curves = project.GraphAdaptatorGetByType(typeof(GraphAdaptatorRawProbabilitiesCurve));
				curves.ShowFormGraph = false;
				((IHypData)curves).HypothesisSelected = project.HypothesisList.Get(0);
				curves.UpdateData();
				// Passing means every group's curve, including those of groups with no complete
				// expert, is drawn into Word without failing.
				SendToWord(curves.FormGraph);
			}
		}

		[Fact]
		public void DisplaySettingsOfCurvesHistogramsAndMapsHoldForTheNextProject()
		{
			ProgramTests.ProvideDataFiles();
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				// The fonts and the grid setting are static on the adaptator classes, and the
				// second Project must leave them as they were set after the first.
				new Project(window);
				Font curves = GraphAdaptatorCurves.Font, maps = GraphAdaptatorPlan.Font, chosen = new Font("Arial", 11);
				GraphAdaptatorCurves.Font = chosen;
				GraphAdaptatorPlan.Font = chosen;
				GraphAdaptatorHisto.ShowGrid = false;
				try
				{
					new Project(window);
					Assert.Same(chosen, GraphAdaptatorCurves.Font);
					Assert.Same(chosen, GraphAdaptatorPlan.Font);
					Assert.False(GraphAdaptatorHisto.ShowGrid);
				}
				finally
				{
					// The finally block puts the previous fonts back and turns the grid on, so
					// later tests in the same process start from these settings.
					GraphAdaptatorCurves.Font = curves;
					GraphAdaptatorPlan.Font = maps;
					GraphAdaptatorHisto.ShowGrid = true;
				}
			}
		}

		[Fact]
		public void CoherentExpertGetsBackTheScenarioProbabilitiesAndConditionalsHisInputsCameFrom()
		{
			ProgramTests.ProvideDataFiles();
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = ProjectFileTests.SmallProject(window);
				Expert expert = (Expert)project.ExpertList[1];
				// This is expert B's distribution in SmallProject, in the scenario order 11, 10,
				// 01, 00.
				float[] joint = { 0.1f, 0.3f, 0.4f, 0.2f };

				// The minimisation's small diagonal term (Parametres.eps) pulls the fit by about 1 %, and
				// the conditionals derived from it by up to 2 %.
				for (int s = 0; s < 4; s++)
					Assert.Equal(joint[s], expert.ProbaScenarios[s], 0.01f);
				Assert.Equal(1f, Enumerable.Range(0, 4).Sum(s => expert.ProbaScenarios[s]), 3);
				for (int i = 0; i < 2; i++)
				{
					Assert.Equal(expert.ProbaVector[i], expert.ProbaVectorNet[i], 0.01f);
					// The net diagonal equals the net simple probability exactly, and 1 - i picks
					// the other hypothesis for the conditionals.
					Assert.Equal(expert.ProbaVectorNet[i], expert.MatrixPNet[i, i]);
					Assert.Equal(expert.MatrixP[i, 1 - i], expert.MatrixPNet[i, 1 - i], 0.02f);
					Assert.Equal(expert.MatrixPb[i, 1 - i], expert.MatrixPbNet[i, 1 - i], 0.02f);
				}
			}
		}

		[Fact]
		public void GroupOfTwoIdenticalExpertsGivesTheScenarioProbabilitiesOfOne()
		{
			ProgramTests.ProvideDataFiles();
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = ProjectFileTests.TwoHypotheses(window);
				Expert expert = ProjectFileTests.CoherentExpert(project, "A", "North", new float[] { 0.25f, 0.15f, 0.35f, 0.25f });
				// Overwriting the probability of Rain given Wind, which the distribution gives as
				// 0.25 / 0.60 ≈ 0.42, leaves the inputs no longer coherent, so the fit is not
				// exact; two identical experts must still give their group the same scenario
				// probabilities as one of them, to three decimals.
				expert.MatrixP[0, 1] = 0.5f;
				project.ExpertList.Add(expert);
				Expert twin = ProjectFileTests.CoherentExpert(project, "A2", "North", new float[] { 0.25f, 0.15f, 0.35f, 0.25f });
				twin.MatrixP[0, 1] = 0.5f;
				project.ExpertList.Add(twin);
				project.ComputeAllForTest();
				GroupExperts group = (GroupExperts)project.GroupExpertsHashTable["North"];

				Assert.Equal(2, group.Count);
				for (int s = 0; s < 4; s++)
					Assert.Equal(expert.ProbaScenarios[s], group.ProbaScenarios[s], 3);
			}
		}

		[Fact]
		public void MostContrastedSolutionOfAScenarioIsAtLeastItsNetProbability()
		{
			ProgramTests.ProvideDataFiles();
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = ProjectFileTests.SmallProject(window);
				foreach (Expert expert in project.ExpertList)
				{
					Assert.NotEmpty(expert.ColsNameListSimplexe);
					// Column "Max S<k>" maximises scenario k; rows are labelled "<k> : <name>".
					for (int col = 0; col < expert.ColsNameListSimplexe.Count; col++)
					{
						// Substring(5) drops "Max S", so "Max S3" gives 3; the part of the row
						// label before ':' may carry a trailing space, which int.Parse accepts,
						// and Single requires exactly one matching row. ProbaScenarios is indexed
						// from 0, hence scenario - 1.
						int scenario = int.Parse(((string)expert.ColsNameListSimplexe[col]).Substring(5));
						int row = Enumerable.Range(0, expert.RowsNameListSimplexe.Count)
							.Single(r => int.Parse(((string)expert.RowsNameListSimplexe[r]).Split(':')[0]) == scenario);
						Assert.True(expert.MatrixSimplexeResults[row, col] >= expert.ProbaScenarios[scenario - 1] - 1e-3,
							expert.ColsNameListSimplexe[col] + ": " + expert.MatrixSimplexeResults[row, col] + " < " + expert.ProbaScenarios[scenario - 1]);
					}
				}
			}
		}
	}
}
