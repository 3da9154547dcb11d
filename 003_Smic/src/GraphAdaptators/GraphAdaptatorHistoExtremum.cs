/*
 * Draws, for every scenario, the lowest and highest value in that scenario's row of a simplex
 * result matrix. The matrix comes from one expert, a named group, or the all-experts group,
 * depending on TypeSel. ComputeVectorProbaMin and ComputeVectorProbaMax walk the project's
 * scenarios in order. For each scenario, FindIndex locates the matching row through the row-name
 * list, and GetMinProba or GetMaxProba scans that row across all columns. ComputeVectorProbaMaxMin
 * then subtracts the minima from the maxima. The histogram gets the minima as its first series and
 * these differences as its second series, labelled Max. One label per scenario is also built.
 */
using System;
using System.Collections;

using Smic.Elements;
using Smic.Matrix;
using Smic.FormGraphs;
using Smic.ElementLists;

namespace Smic.GraphAdaptators
{
    public class GraphAdaptatorHistoExtremum : GraphAdaptatorHisto, IExpertData, IIdExpert, IGroupName, ITypeSel
    {
        private String _groupName;
        /// <summary>
        /// Selects the data source. Expert uses the expert at _idExpert, Group uses _groupName, and
        /// any other value falls through to the all-experts group.
        /// </summary>
        private TypeSelection _typeEval;

        private int _idExpert= -1;
        private int _idExpertGroup = -1;

        public GraphAdaptatorHistoExtremum(Project project)
            : base(project)
        {
            FormTitle = XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.HistoExtremum");
            this._defaultTitle = FormTitle;
        }

        protected override void ComputeAndDrawGraph()
        {
            VectorProbabilities vectorMin, vectorMax, vectorResult;

            string[] stringTab = new string[_project.ScenarioList.Count];

            // In the Expert case, _idExpert must be a valid index into ExpertList, because the
            // field is used directly rather than through the IdExpert property.
            if (_typeEval == TypeSelection.Expert)
            {
                FormTitle = _defaultTitle + " (" + ((Expert)_project.ExpertList[_idExpert]).ShortLabel + ")";
                vectorMin = ComputeVectorProbaMin((Expert)_project.ExpertList[_idExpert]);
                vectorMax = ComputeVectorProbaMax((Expert)_project.ExpertList[_idExpert]);
            }
            else if (_typeEval == TypeSelection.Group)
            {
                FormTitle = _defaultTitle + " (" + _groupName + ")";
                vectorMin = ComputeVectorProbaMin((GroupExperts)_project.GroupExpertsHashTable[_groupName]);
                vectorMax = ComputeVectorProbaMax((GroupExperts)_project.GroupExpertsHashTable[_groupName]);
            }
            else
            {
                FormTitle = _defaultTitle + " (" + XmlLabelHandler.GetMsg("AllExperts") + ")";
                vectorMin = ComputeVectorProbaMin(_project.AllExpertsGroup);
                vectorMax = ComputeVectorProbaMax(_project.AllExpertsGroup);
            }
            // The second series is the gap between the maximum and the minimum, not the maximum
            // itself. A row with values 0.1, 0.4 and 0.25 gives a min of 0.1 and a second value of
            // 0.3.
            vectorResult = ComputeVectorProbaMaxMin(vectorMax, vectorMin);

            FormGraphHisto formGraphHisto = (FormGraphHisto)FormGraphObject();

            for (int i = 0; i < _project.ScenarioList.Count; i++)
            {
                string tabProba;

                // Once there are 10 or more scenarios, the labels for 1 to 9 get a leading zero.
                // With 12 scenarios, i = 0 gives "01 - name" and i = 10 gives "11 - name".
                if (i < 9 && _project.ScenarioList.Count >= 10)
                    tabProba = "0";
                else tabProba = "";
                stringTab[i] = tabProba + (i + 1) + " - " + ((Scenario)_project.ScenarioList[i]).NameScenario();
            }

            formGraphHisto.StringList = stringTab;
            formGraphHisto.ClearValues();
            // The minima are added before the differences, and each series gets its own label
            // message. Among these adaptors, this is the only one that calls SetSortVisible.
            formGraphHisto.AddValues(vectorMin, XmlLabelHandler.GetMsg("GraphAdaptatorHistoExtremums.Min"));
            formGraphHisto.AddValues(vectorResult, XmlLabelHandler.GetMsg("GraphAdaptatorHistoExtremums.Max"));
            formGraphHisto.SetSortVisible();
            formGraphHisto.UpdateData();

            if (_showFormGraph)
                formGraphHisto.Show();

            InterfaceHelp.DynamicHelp(formGraphHisto, XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataProcessing.HistoExtremum"));
        }

        private VectorProbabilities ComputeVectorProbaMaxMin(VectorProbabilities vectorMax, VectorProbabilities vectorMin)
        {
            // The result length follows vectorMax.Height, and vectorMin is indexed with the same
            // positions, so it must be at least as long.
            VectorProbabilities result = new VectorProbabilities(_project, vectorMax.Height);

            for (int i = 0; i < vectorMax.Height; i++)
                result[i] = vectorMax[i] - vectorMin[i];

            return result;
        }

        private VectorProbabilities ComputeVectorProbaMax(Expert expert)
        {
            // One entry per scenario, in ScenarioList order. Each entry is the maximum of the
            // matching row of the expert's simplex results.
            VectorProbabilities result = new VectorProbabilities(_project.ScenarioList.Count);

            int i = 0;
            foreach (Scenario scenario in _project.ScenarioList)
            {
                result[i] = GetMaxProba(expert.MatrixSimplexeResults, expert.RowsNameListSimplexe, scenario.NameScenario());
                i++;
            }

            return result;
        }

        private VectorProbabilities ComputeVectorProbaMax(GroupExperts groupExperts)
        {
            // Same as the expert version, but it reads the group's simplex result matrix and
            // row-name list.
            VectorProbabilities result = new VectorProbabilities(_project.ScenarioList.Count);

            int i = 0;
            foreach (Scenario scenario in _project.ScenarioList)
            {
                result[i] = GetMaxProba(groupExperts.MatrixSimplexeResults, groupExperts.RowsNameListSimplexe, scenario.NameScenario());
                i++;
            }

            return result;
        }

        private float GetMaxProba(MatrixDefault matrixSimplexResult, ArrayList rowsScenarioNameList, string nameScenario)
        {
            // Starting at 0 means the result is never negative. A row whose entries are all zero
            // or below, or a matrix with no columns, yields 0.
            float value = 0;
            int index = FindIndex(rowsScenarioNameList, nameScenario);

            for (int i = 0; i < matrixSimplexResult.Width; i++)
            {
                if (matrixSimplexResult[index, i] > value)
                    value = matrixSimplexResult[index, i];
            }
            return value;
        }

        private VectorProbabilities ComputeVectorProbaMin(Expert expert)
        {
            VectorProbabilities result= new VectorProbabilities(_project.ScenarioList.Count);

            int i = 0;
            foreach (Scenario scenario in _project.ScenarioList)
            {
                result[i] = GetMinProba(expert.MatrixSimplexeResults, expert.RowsNameListSimplexe, scenario.NameScenario());
                i++;
            }

            return result;
        }

        private VectorProbabilities ComputeVectorProbaMin(GroupExperts groupExperts)
        {
            VectorProbabilities result = new VectorProbabilities(_project.ScenarioList.Count);

            int i = 0;
            foreach (Scenario scenario in _project.ScenarioList)
            {
                result[i] = GetMinProba(groupExperts.MatrixSimplexeResults, groupExperts.RowsNameListSimplexe, scenario.NameScenario());
                i++;
            }

            return result;
        }

        private float GetMinProba(MatrixDefault matrixSimplexResult, ArrayList rowsScenarioNameList, string nameScenario)
        {
            // The value -1 marks that nothing has been read yet, so the first column is always
            // taken. For example, the row 0.3, 0.1, 0.2 goes -1 → 0.3 → 0.1, and 0.1 is returned.
            // With no columns, the result stays -1.
            float value=-1;
            int index = FindIndex(rowsScenarioNameList, nameScenario);

            for (int i = 0; i < matrixSimplexResult.Width; i++)
            {
                // Once the value is non-negative, only a strictly smaller entry replaces it.
                if (value < 0 || matrixSimplexResult[index, i] < value)
                    value = matrixSimplexResult[index, i];
            }
            return value;
        }


        private int FindIndex(ArrayList rowsScenarioNameList, string nameScenario)
        {
            string recup;

            for (int i = 0; i < rowsScenarioNameList.Count; i++)
            {
                // Drops the first four characters of each row name before comparing. A name
                // shorter than four characters makes Substring throw ArgumentOutOfRangeException.
                recup = rowsScenarioNameList[i].ToString().Substring(4, rowsScenarioNameList[i].ToString().Length - 4);
                // After trimming, the comparison is exact and case-sensitive.
                if (recup.Trim() == nameScenario)
                    return i;
            }
            // When no row name matches, row 0 is used.
            return 0;
        }

        public int IdExpert
        {
            get
            {
                // When Count is non-negative, this is true exactly for negative ids, which read as
                // -1. Other ids are returned without a bounds check.
                if ((_idExpert < 0 ) && (_idExpert < _project.ExpertList.Count))
                    return - 1 ;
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
                // Same rule for the group id against the number of entries in the group table.
                if ((_idExpertGroup < 0 ) && (_idExpertGroup < _project.GroupExpertsHashTable.Count))
                    return -1;
                else
                    return _idExpertGroup;
            }
            set
            {
                _idExpertGroup = value;
            }
        }

        public TypeSelection TypeSel
        {
            set
            {
                _typeEval = value;
            }
            get
            {
                return _typeEval;
            }
        }

        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                _groupName = value;
            }
        }
    }
}
