/*
 * Plots, for one hypothesis, the percentage of experts at each of five probability levels, where
 * an expert's level is ConvertProba applied to its ProbaVector entry for that hypothesis.
 * ComputeAndDrawGraph sets the title and five axis labels, then ComputePercentOfExpertsByProba
 * asks GetPercentForProba for levels 1 to 5 in turn. The experts counted are the whole ExpertList
 * when AllExperts is true, and the group under GroupName otherwise. The hypothesis can come from
 * the second constructor or from HypothesisSelected, and it must be set before drawing, because
 * GetPercentForProba reads its ShortLabel.
 */
using System;

using Smic.Elements;
using Smic.Matrix;
using Smic.FormGraphs;
using Smic.ElementLists;

namespace Smic.GraphAdaptators
{
    public class GraphAdaptatorHistoBrutProbaSimple : GraphAdaptatorHisto, IHypData, IAllExperts, IGroupName, IHypothesisSelected
    {
        /// <summary>
        /// Five levels here; bar i stands for level i+1.
        /// </summary>
        private const int NB_PROBA = 5;
        private TypeSelection _typeSelection;
        private Hypothesis _hypothesis;

        private int _idExpert = -1;
        private int _idExpertGroup = -1;

        private bool _allExperts = false;
        /// <summary>
        /// Starts empty, so no group suffix is written into the title until a name is assigned.
        /// </summary>
        private String _groupSelected = "";

        public GraphAdaptatorHistoBrutProbaSimple(Project project)
            : base(project)
        {
            this._defaultTitle = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorHistoBrutProbaSimple.Title");
            base.FormTitle = this._defaultTitle;
        }

        /// <summary>
        /// Stores the hypothesis directly, so a graph can be drawn without assigning
        /// HypothesisSelected afterwards.
        /// </summary>
        public GraphAdaptatorHistoBrutProbaSimple(Project project, Hypothesis hypothesis)
            : base(project)
        {
            this._defaultTitle = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorHistoBrutProbaSimple.Title");
            _hypothesis = hypothesis;
        }

        protected override void ComputeAndDrawGraph()
        {
            VectorDefault vectorProba;
            int intProba;
            string stringProba = null;
            string[] stringList = new string[NB_PROBA];


            // The title is rebuilt only when a hypothesis is set, for example "<title> (H1)
            // (GroupA)" when a group is selected.
            if (_hypothesis != null)
            {
                FormTitle = _defaultTitle + " (" + _hypothesis.ShortLabel + ")";

                if (!_allExperts && _groupSelected != "")
                    FormTitle = FormTitle + " (" + _groupSelected + ")";
                else if (_allExperts)
                    FormTitle = FormTitle + " (" + XmlLabelHandler.GetMsg("AllExperts") + ")";
            }

            FormGraphHisto formGraphHisto = (FormGraphHisto)FormGraphObject();

            for (int i = 0; i < NB_PROBA; i++)
            {
                //Lecture de la probabilite a transformee en String
                intProba = i + 1;
                // The switch covers levels 1 to 5 only. Level 4, for example, is labelled "4 - "
                // plus the FormGraphCurves.XLabel4 message.
                switch (intProba)
                {
                    case 1:
                        stringProba = intProba + " - " + XmlLabelHandler.GetMsg("FormGraphCurves.XLabel1");
                        break;
                    case 2:
                        stringProba = intProba + " - " + XmlLabelHandler.GetMsg("FormGraphCurves.XLabel2");
                        break;
                    case 3:
                        stringProba = intProba + " - " + XmlLabelHandler.GetMsg("FormGraphCurves.XLabel3");
                        break;
                    case 4:
                        stringProba = intProba + " - " + XmlLabelHandler.GetMsg("FormGraphCurves.XLabel4");
                        break;
                    case 5:
                        stringProba = intProba + " - " + XmlLabelHandler.GetMsg("FormGraphCurves.XLabel5");
                        break;
                }

                stringList[i] = stringProba;
            }

            // The labels are assigned before the values are reset and the new vector is added.
            // UpdateData runs after both.
            formGraphHisto.StringList = stringList;
            vectorProba = ComputePercentOfExpertsByProba();
            formGraphHisto.ClearValues();
            formGraphHisto.AddValues(vectorProba);
            formGraphHisto.UpdateData();

            if (_showFormGraph)
                formGraphHisto.Show();

            InterfaceHelp.DynamicHelp(formGraphHisto, XmlLabelHandler.GetMsg("GraphAdaptatorHistoPosition.LinkHelp"));
        }

        /// <summary>
        /// Cette fonction récupère le pourcentage des experts ayant une probabilite pour une hyp donnee
        /// </summary>
        private VectorDefault ComputePercentOfExpertsByProba()
        {
            // Five slots, where slot i is the share of experts at level i+1. Experts whose
            // converted level falls outside 1 to 5 appear in no slot but still count in the total.
            VectorDefault percentOfExpertsList = new VectorDefault(NB_PROBA);

            for (int i = 0; i < NB_PROBA; i++)
            {
                percentOfExpertsList[i] = GetPercentForProba(i + 1);
            }
            return percentOfExpertsList;
        }

        /// <summary>
        /// Cette fonction récupère le pourcentage des experts ayant une probabilite donnee pour une hyp donnee
        /// </summary>
        /// <param name="proba">La proba</param>
        /// <returns>Le pourcentage des experts ayant cette proba</returns>
        private float GetPercentForProba(int proba)
        {
            int nbExpert = 0;
            // The hypothesis index is found by ShortLabel and used to read each expert's
            // ProbaVector.
            int idHyp = _project.HypothesisList[_hypothesis.ShortLabel];
            int nbExpertTotal;
            Expert expert;

            if (_allExperts)
            {
                foreach (Object obj in _project.ExpertList)
                {
                    expert = (Expert)obj;
                    // Here ConvertProba takes only the expert's own probability for the
                    // hypothesis. An expert counts only when the result equals the requested
                    // level.
                    if (ConvertProba(expert.ProbaVector[idHyp]) == proba)
                    {
                        nbExpert++;
                    }
                }
                // Every expert in the list counts toward the denominator.
                nbExpertTotal = _project.ExpertList.Count;
            }
            else
            {
                // The group is looked up by name. An unknown name yields null from the Hashtable,
                // and iterating over it throws NullReferenceException.
                foreach (Object obj in ((GroupExperts)(_project.GroupExpertsHashTable[_groupSelected])))
                {
                    expert = (Expert)obj;
                    if (ConvertProba(expert.ProbaVector[idHyp]) == proba)
                    {
                        nbExpert++;
                    }
                }
                nbExpertTotal = ((GroupExperts)(_project.GroupExpertsHashTable[_groupSelected])).Count;
            }

            // A group with no experts has none at any level; otherwise 1 of 6 gives 16.667.
            if (nbExpertTotal == 0)
                return 0;
            // The float factor 100f keeps the fraction: 1 of 6 experts gives 16.667 instead of 16.
            return nbExpert * 100f / nbExpertTotal;
        }

        public Hypothesis HypothesisSelected
        {
            set
            {
                _hypothesis = value;
            }
            get
            {
                return _hypothesis;
            }
        }

        public TypeSelection TypeSel
        {
            set
            {
                _typeSelection = value;
            }
            get
            {
                return _typeSelection;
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

        public string GroupName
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

        public int IdExpert
        {
            get
            {
                // When Count is non-negative, the condition holds only for negative ids. A
                // negative id therefore reads as -1, and any other id is returned as stored.
                if ((_idExpert < 0) && (_idExpert < _project.ExpertList.Count))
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
                // Same rule against the group table's Count: negative ids read as -1.
                if ((_idExpertGroup < 0) && (_idExpertGroup < _project.GroupExpertsHashTable.Count))
                    return -1;
                else
                    return _idExpertGroup;
            }
            set
            {
                _idExpertGroup = value;
            }
        }
    }
}
