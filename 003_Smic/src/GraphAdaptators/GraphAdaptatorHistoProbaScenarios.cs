/*
 * Shows a histogram of per-scenario probabilities that are already stored on an expert, a named
 * group, or the project's all-experts group, chosen by TypeSel. ComputeAndDrawGraph reads the
 * ProbaScenarios vector of the chosen source, builds one label per scenario from ScenarioList, and
 * passes both to the histogram form; nothing is computed here. When TypeSel is Expert, _idExpert
 * must be a valid index into ExpertList, and when it is Group, the group name must be a key of
 * GroupExpertsHashTable.
 */
using System;

using Smic.Elements;
using Smic.Matrix;
using Smic.FormGraphs;
using Smic.ElementLists;

namespace Smic.GraphAdaptators
{
    public class GraphAdaptatorHistoProbaScenarios : GraphAdaptatorHisto, IExpertData, IIdExpert, IGroupName, ITypeSel
    {
        private String _groupName;
        /// <summary>
        /// Expert and Group pick those sources; any other value selects the all-experts group.
        /// </summary>
        private TypeSelection _typeEval;

        private int _idExpert=-1;
        private int _idExpertGroup=-1;

        public GraphAdaptatorHistoProbaScenarios(Project project)
            : base(project)
        {
            this._defaultTitle = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorHistoBrutProbaScenarios.Title");
            base.FormTitle = this._defaultTitle;
        }

        protected override void ComputeAndDrawGraph()
        {
            VectorProbabilities probaScenariosList;
            string[] stringList = new string[_project.ScenarioList.Count];

            if (_typeEval == TypeSelection.Expert)
            {
                FormTitle = _defaultTitle + " (" + ((Expert)_project.ExpertList[_idExpert]).ShortLabel + ")";
                // The vector is read from the expert as stored. The number of its values is not
                // compared here with the number of labels built below.
                probaScenariosList = ((Expert)_project.ExpertList[_idExpert]).ProbaScenarios;
            }
            else if (_typeEval == TypeSelection.Group)
            {
                FormTitle = _defaultTitle + " (" + _groupName + ")";
                // An unknown group name makes the Hashtable return null, and reading
                // ProbaScenarios on it then throws NullReferenceException.
                probaScenariosList = ((GroupExperts)_project.GroupExpertsHashTable[_groupName]).ProbaScenarios;
            }
            else
            {
                FormTitle = _defaultTitle + " (" + XmlLabelHandler.GetMsg("AllExperts") + ")";
                probaScenariosList = _project.AllExpertsGroup.ProbaScenarios;
            }

            FormGraphHisto formGraphHisto = (FormGraphHisto)FormGraphObject();

            for (int i = 0; i < _project.ScenarioList.Count; i++)
            {
                String tabSituation;

                // Two-digit padding applies once there are at least 10 scenarios, so with 10
                // scenarios the first label is "01 - name" and the last is "10 - name".
                if (i < 9 && _project.ScenarioList.Count >= 10)
                    tabSituation = "0";
                else tabSituation = "";
                stringList[i] = tabSituation + (i + 1) + " - " + ((Scenario)_project.ScenarioList[i]).NameScenario();
            }

            formGraphHisto.StringList = stringList;
            // The labels are assigned first, then the values are reset and the stored vector is
            // added. UpdateData follows.
            formGraphHisto.ClearValues();
            formGraphHisto.AddValues(probaScenariosList);
            formGraphHisto.UpdateData();
            if (_showFormGraph)
                formGraphHisto.Show();

            InterfaceHelp.DynamicHelp(formGraphHisto, XmlLabelHandler.GetMsg("Smic.Menu.Results.NetDataCalculus.NetCalcScnenariProbabilities"));
        }

        public int IdExpert
        {
            get
            {
                // When Count is non-negative, only a negative id meets this test and reads as -1.
                // Any other id passes through unchanged.
                if ((_idExpert < 0 ) && (_idExpert < _project.ExpertList.Count))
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
                // Same rule for the group id, checked against the size of the group table.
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
