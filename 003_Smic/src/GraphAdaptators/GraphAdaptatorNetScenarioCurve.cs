/*
 * For the selected scenario, draws one curve per expert group. Each curve gives the percentage of
 * the group's experts whose probability for that scenario falls into each of five classes from
 * ConvertProba. ComputeAndDrawGraph collects the group names as curve titles, finds the scenario's
 * position with updateIdScenario, and then has getAllInformations fill _probas with one row per
 * group. ScenarioSelected must be set before drawing.
 */
using System;
using System.Collections;
using Smic.FormGraphs;
using Smic.Elements;
using Smic.ElementLists;
using Smic.Matrix;
using Smic.GraphAdaptators;

namespace Smic.GraphAdaptators
{
	public class GraphAdaptatorNetScenarioCurve : GraphAdaptatorCurves
	{
		public GraphAdaptatorNetScenarioCurve(Project project): base(project) 
		{
			FormTitle = XmlLabelHandler.GetMsg("DialogRawProbabilitiesCurve.title");
		}

		Scenario _Scenario = null;
		string _groupSelected = null;
		MatrixDefault _probas = null;
		int _idExpert = -1;			// Si <expert>, id de l'expert. Sinon -1.
		int _idExpertGroup = -1;	// Si <groupe>, id du groupe.  Sinon -1.
		bool _allExperts = true;
		int _idScenario = 0;		// Id du scénario.

		/// <summary>
		/// Matches the selected scenario by reference in ScenarioList; when none matches,
		/// _idScenario keeps its earlier value, 0 at first.
		/// </summary>
		private void updateIdScenario()
		{
			int i=0;
			foreach (Scenario s in _project.ScenarioList)
			{
				if (_Scenario == s)
				{
					_idScenario = i;
					return;
				}
				i++;
			}
		}

		private void getAllInformations()
		{
			String name = string.Empty;

			int line = 0;

			// Rebuilt on each call so counts from an earlier draw never carry over; there is one
			// row per group and five columns for the classes.
			_probas = new MatrixDefault(_project.GroupExpertsHashTable.Count, 5);
			
			//Pour tout les experts du groupe
			IDictionaryEnumerator enumerator = _project.GroupExpertsHashTable.GetEnumerator();
			// Rows follow the hashtable's enumeration order, the same order used for the titles,
			// so row n matches title n as long as the table does not change in between.
			while (enumerator.MoveNext())
			{
				name = ((GroupExperts)enumerator.Value).GroupName;
				foreach (Expert ex in _project.ExpertList)
				{
					// Experts are matched to the group by name; a class value outside 1..5 is
					// counted in no column.
					if (ex.GroupName == name)
					{
						switch (ConvertProba(ex.ProbaScenarios[_idScenario]))
						{
							case 1 : _probas[line,0] += 1;
								break;
							case 2 : _probas[line,1] += 1;
								break;
							case 3 : _probas[line,2] += 1;
								break;
							case 4 : _probas[line,3] += 1;
								break;
							case 5 : _probas[line,4] += 1;
								break;
						}
					}
				}

				// A group with no experts yet keeps its zeros.
				if (((GroupExperts)enumerator.Value).Count > 0)
					for (int val=0; val<5; val++)
					{
						// Turns counts into percentages of the group size; example: 2 of 8 experts
						// in class 3 gives 25.
						_probas[line,val] = _probas[line,val] / ((GroupExperts)enumerator.Value).Count * 100;
					}
				line++;
				// Writes the whole matrix to the console after each group, including rows not
				// filled yet.
				test_print();
			}
		}

		private void test_print()
		{
			int i=0;
			int j=0;
			String st = "";

			for (;i<_project.GroupExpertsHashTable.Count;i++)
			{
				j=0;
				for (;j<5;j++)
					st += "[" + _probas[i,j] + "]";
				st += "\n";
			}
 
			Console.WriteLine(st);
		}

		protected override void ComputeAndDrawGraph()
		{
			System.Collections.ArrayList titre = new System.Collections.ArrayList();
			FormTitle = XmlLabelHandler.GetMsg("DialogNetScenarioCurve.title");
			// A null ScenarioSelected throws here, since NameScenario is called on it.
			FormTitle += _Scenario.NameScenario();

			FormGraphCurves fga = (FormGraphCurves)FormGraphObject();

            fga.Copyright = "© WELVETEC-QUANENIX-PROB-EXPERT";

			IDictionaryEnumerator enumerator = _project.GroupExpertsHashTable.GetEnumerator();
			while (enumerator.MoveNext())
				titre.Add(((GroupExperts)enumerator.Value).GroupName);

			// Must run before getAllInformations, which reads ProbaScenarios at _idScenario.
			updateIdScenario();
			getAllInformations();
			
			fga.xLabel = XmlLabelHandler.GetMsg("DialogRawProbabilitiesCurve.xLabel");
			fga.yLabel = XmlLabelHandler.GetMsg("DialogRawProbabilitiesCurve.yLabel");
			fga.ClearValues();
			fga.StringLabelList = titre;
			fga.AddValues(_probas, titre);
			fga.UpdateData();

			if (_showFormGraph)
				fga.Show();
			InterfaceHelp.DynamicHelp(fga, XmlLabelHandler.GetMsg("Smic.Menu.Results.RawDataProcessing.RawProbabilitiesCurve"));
		}
		
		#region GetSet
		public int IdExpert
		{
			get
			{
				if ((_idExpert < 0)||(_idExpert>=_project.ExpertList.Count))
					return -1;
				else
					return _idExpert;
			}
			set
			{
				_idExpert = value;
			}
		}

		public int IdExpertGroup
		{
			get
			{
				if ((_idExpertGroup < 0)||(_idExpertGroup>=_project.GroupExpertsHashTable.Count))
					return -1;
				else
					return _idExpertGroup;
			}
			set
			{
				_idExpertGroup = value;
			}
		}

		public Scenario ScenarioSelected
		{
			get
			{
				return _Scenario;
			}
			set
			{
				_Scenario = value;
			}
		}

		public bool AllExperts
		{
			get
			{
				return _allExperts;
			}
			set
			{
				_allExperts = value;
			}
		}

		public String GroupName
		{
			get
			{
				return _groupSelected;
			}
			set
			{
				_groupSelected = value;
			}
		}
		#endregion
	}
}
