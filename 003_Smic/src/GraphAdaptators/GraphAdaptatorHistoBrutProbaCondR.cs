/*
 * Draws a six-bar histogram of the percentage of experts at each probability level for a selected
 * hypothesis measured against a reference one. Each expert's level is ConvertProba applied to its
 * MatrixP entry for the pair and to its ProbaVector value for the selected hypothesis.
 * ComputeAndDrawGraph builds the title and axis labels, then ComputePercentOfExpertsByProba fills
 * one slot per level through GetPercentForProba. The experts counted are either all of the
 * project's experts (AllExperts) or the members of the group named by GroupName. Both hypotheses
 * must be assigned before drawing, since their ShortLabel is dereferenced.
 */
using System;

using Smic.Elements;
using Smic.Matrix;
using Smic.FormGraphs;
using Smic.ElementLists;

namespace Smic.GraphAdaptators
{
    public class GraphAdaptatorHistoBrutProbaCondR : GraphAdaptatorHisto, IHypRefData, IHypData, IAllExperts, IGroupName, IHypothesisSelected, IHypothesisRef
    {
        /// <summary>
        /// Six levels; bar i is level i+1.
        /// </summary>
        private const int NB_PROBA = 6;
        private Hypothesis _hypothesisSelected;
        private Hypothesis _hypothesisRef;
        private String _groupSelected;

        private int _idExpert = -1;
        private int _idExpertGroup = -1;

        /// <summary>
        /// Chooses between the project's whole ExpertList and the named group as the set of experts
        /// being counted and used as the denominator.
        /// </summary>
        private bool _allExperts = false;

        public GraphAdaptatorHistoBrutProbaCondR(Project project)
            : base(project)
        {
            this._defaultTitle = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorHistoBrutProbaCondR.Title");
            base.FormTitle = this._defaultTitle;
        }

        protected override void ComputeAndDrawGraph()
        {
            VectorDefault vectorProbaCond;
            int intProba;
            string[] stringList = new string[NB_PROBA];
            String stringProba = null;
            FormGraphHisto formGraphHisto;

            // The title carries both short labels, for example "<title> (A / B)", and then a
            // suffix naming either the group or all experts.
            FormTitle = _defaultTitle + " (" + _hypothesisSelected.ShortLabel + " / " + _hypothesisRef.ShortLabel + ")";

            if (!_allExperts && _groupSelected != "")
                FormTitle = FormTitle + " (" + _groupSelected + ")";
            else if (_allExperts)
                FormTitle = FormTitle + " (" + XmlLabelHandler.GetMsg("AllExperts") + ")";
            // The base result must be a FormGraphHisto, or the cast throws.
            formGraphHisto = (FormGraphHisto)FormGraphObject();

            for (int i = 0; i < NB_PROBA; i++)
            {
                //Lecture de la probabilite a transformee en String
                intProba = i + 1;
                // For i = 0 the level is 1, and the label becomes "1 - " plus the
                // FormGraphCurves.XLabel1 message. The same pattern holds up to level 6.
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
                    case 6:
                        stringProba = intProba + " - " + XmlLabelHandler.GetMsg("FormGraphCurves.XLabel6");
                        break;
                }

                stringList[i] = stringProba;
            }

            // Order used here: labels first, then a reset of the values, the new vector, and
            // UpdateData last.
            formGraphHisto.StringList = stringList;
            vectorProbaCond = ComputePercentOfExpertsByProba();
            formGraphHisto.ClearValues();
            formGraphHisto.AddValues(vectorProbaCond);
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
            // Slot i holds the percentage of experts whose converted level equals i+1. The total
            // can be below 100 when some experts convert to a level outside 1 to 6.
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
            // The indices come from looking up each hypothesis's ShortLabel in the project's
            // hypothesis list. The same two indices address MatrixP and ProbaVector.
            int idHypSelected = _project.HypothesisList[_hypothesisSelected.ShortLabel];
            int idHypRef = _project.HypothesisList[_hypothesisRef.ShortLabel];
            int nbExpertTotal;
            Expert expert;

            if (_allExperts)
            {
                foreach (Object obj in _project.ExpertList)
                {
                    expert = (Expert)obj;
                    // The level is derived from the MatrixP[selected, ref] entry paired with
                    // ProbaVector[selected]. An expert counts only when the result equals the
                    // requested level exactly.
                    if (ConvertProba(expert.MatrixP[idHypSelected, idHypRef], expert.ProbaVector[idHypSelected]) == proba)
                    {
                        nbExpert++;
                    }
                }
                // Every expert is in the denominator, including those that matched no level.
                nbExpertTotal = _project.ExpertList.Count;
            }
            else
            {
                // A name that is not a key makes the Hashtable return null, and iterating over it
                // then throws NullReferenceException. A valid GroupName is therefore required when
                // AllExperts is false.
                foreach (Object obj in ((GroupExperts)(_project.GroupExpertsHashTable[_groupSelected])))
                {
                    expert = (Expert)obj;
                    if (ConvertProba(expert.MatrixP[idHypSelected, idHypRef], expert.ProbaVector[idHypSelected]) == proba)
                    {
                        nbExpert++;
                    }
                }
                nbExpertTotal = ((GroupExperts)(_project.GroupExpertsHashTable[_groupSelected])).Count;
            }
            // A group with no experts has none at any level; otherwise 2 of 3 experts gives 66.667.
            if (nbExpertTotal == 0)
                return 0;
            // The 100f factor forces float arithmetic, so 2 of 3 experts gives 66.667 rather than
            // the integer 66.
            return (nbExpert * 100f / nbExpertTotal);
        }

        public Hypothesis HypothesisSelected
        {
            set
            {
                _hypothesisSelected = value;
            }
            get
            {
                return _hypothesisSelected;
            }
        }

        public Hypothesis HypothesisRef
        {
            set
            {
                _hypothesisRef = value;
            }
            get
            {
                return _hypothesisRef;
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
                // For a non-negative Count, this condition is true exactly when _idExpert is
                // negative. So every negative id reads as -1, and non-negative ids are returned
                // without checking them against the list size.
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
                // Same rule against the group table's Count: negative ids read as -1, and other
                // ids pass through unchanged.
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
