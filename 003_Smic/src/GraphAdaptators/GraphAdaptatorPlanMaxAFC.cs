/*
 * Replaces how the correspondence-analysis matrix is filled: each cell comes from an expert's or
 * group's simplex results, found by scenario name. Selection, column order, the analysis and the
 * drawing are all inherited. The base class picks this type's title and help link by checking the
 * runtime type name.
 */
using System;
using System.Collections;
using Smic.ElementLists;
using Smic.Elements;
using Smic.Matrix;


namespace Smic.GraphAdaptators
{
	/// <summary>
	/// Summary description for GraphAdaptatorPlanMaxAFC.
	/// </summary>
	public class GraphAdaptatorPlanMaxAFC : GraphAdaptatorPlanAFC
	{

		public GraphAdaptatorPlanMaxAFC(Project project) : base(project)
		{	
		}

		/// <summary>
		/// Uses the same rows, columns and filters as the base version. Only the cell source
		/// changes, from a positional ProbaScenarios entry to a name-matched simplex result row.
		/// </summary>
		protected override MatrixDefault CreateProximitiesMatrix()
		{
			int columnNo = 0;
			int rowNo    = 0;

			int width    = GetMatrixWidth();

			MatrixDefault matrix  = new MatrixDefault(_project.ScenarioList.Count,width);

			if (_typeSelection == TypeSelection.Expert)
			{
				foreach (Expert expert in _project.ExpertList)
					if (expert.IsFullExpert())
					{
						rowNo=0;

						if ((bool) _map[expert.LongLabel])
						{
							foreach (Scenario scenario in _project.ScenarioList)
							{
								matrix[rowNo,columnNo] = GetProba(expert.MatrixSimplexeResults,expert.RowsNameListSimplexe,scenario.NameScenario());
								rowNo++;
							}
							
							columnNo++;
						}

					}
			}
			else
			{
				IDictionaryEnumerator iDictionaryEnumerator = _project.GroupExpertsHashTable.GetEnumerator();
				GroupExperts groupExperts;
				
				while (iDictionaryEnumerator.MoveNext())
				{
					groupExperts = (GroupExperts) iDictionaryEnumerator.Value;

					if (groupExperts.IsValidForResults())
					{
						rowNo = 0;

						if ((bool) _map[groupExperts.GroupName])
						{
							foreach (Scenario scenario in _project.ScenarioList)
							{
								matrix[rowNo,columnNo] = GetProba(groupExperts.MatrixSimplexeResults,groupExperts.RowsNameListSimplexe,scenario.NameScenario());
								rowNo++;
							}
							
							columnNo++;
						}
					}
					
				}
			}
			return matrix;
		}

		/// <summary>
		/// Returns column 0 of the simplex row whose name matches the scenario. When nothing
		/// matches, FindIndex yields 0 and the first row's value is used.
		/// </summary>
		private float GetProba(MatrixDefault matrixSimplexResult, ArrayList rowsNameList, String nameScenario)
		{
			int pos  =  FindIndex(rowsNameList, nameScenario);

			return matrixSimplexResult[pos,0];
		}

		/// <summary>
		/// Drops the first four characters of each row name, trims the rest and compares it with
		/// the scenario name. Every row name must be at least four characters long, or Substring
		/// throws. Returns the first matching index, or 0.
		/// </summary>
		private int FindIndex (ArrayList rowsScenarioNameList, String nameScenario)
		{
			string tmpStr;
			for (int i=0 ; i<rowsScenarioNameList.Count ; i++)
			{
				tmpStr = rowsScenarioNameList[i].ToString().Substring(4,rowsScenarioNameList[i].ToString().Length-4);
				if(tmpStr.Trim() == nameScenario)
					return i;
			}
			return 0;
		}

	}
}
