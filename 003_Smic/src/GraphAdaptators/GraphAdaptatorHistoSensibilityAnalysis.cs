/*
 * Shows a histogram with one bar per hypothesis, each bar a sensitivity value taken from an
 * elasticity matrix. The matrix comes from one expert, one named group or the project's group of
 * all experts, chosen by TypeSel. ComputeAndDrawGraph checks that the chosen source is complete,
 * has it recompute its elasticity matrix, and passes that matrix to ComputeVectorProba.
 * ComputeVectorProba calls ComputeNormalized, which uses FindDiv, and keeps one added column of
 * sums. TypeSel and, depending on it, IdExpert or GroupName must be set before drawing; when the
 * source is incomplete, only a debug line is written.
 */
using System;
using System.Diagnostics;
using Smic.FormGraphs;
using Smic.Elements;
using Smic.ElementLists;
using Smic.Matrix;
using Smic.GraphAdaptators;

namespace Smic.GraphAdaptators
{
	/// <summary>
	/// Adaptateur générique pour l'affichage des données dans un
	/// histogramme.
	/// </summary>
	public class GraphAdaptatorHistoSensibilityAnalysis : GraphAdaptatorHisto, IExpertData, IIdExpert, IGroupName, ITypeSel
	{		
		public GraphAdaptatorHistoSensibilityAnalysis(Project project): base(project)
		{
			_defaultTitle = XmlLabelHandler.GetMsg("Smic.GraphAdaptatorHistoSensibilityAnalysis.Title"); 
			FormTitle = _defaultTitle;
		}

		/// <summary>
		/// Si <expert>, id de l'expert. Sinon id de groupe.
		/// </summary>
		private int _idExpert = -1;
		private int _idExpertGroup = -1;
		private TypeSelection _typeEval;
		private string _groupName;

		/// <summary>
		/// False when the source chosen in the last draw was incomplete; the form, its values and
		/// its title are then left as they were.
		/// </summary>
		bool _isValidElasticityMatrix = true;

		#region Génération du graphique
		protected override void  ComputeAndDrawGraph()
		{
            VectorProbabilities vectorProba = null;
            // Reset on every draw, so a source found incomplete once does not block later draws
            // after its data is filled in.
            _isValidElasticityMatrix = true;

            string[] stringList = new string[_project.HypothesisList.Count];

            if (_typeEval == TypeSelection.Expert)
            {
                // Indexes ExpertList with the raw _idExpert rather than the bounded IdExpert
                // getter, so the field must already hold a valid index; the matrix is recomputed
                // just before it is read, so MatrixElasticity follows the expert's current
                // estimates.
                if (((Expert)_project.ExpertList[_idExpert]).IsFullExpert())
                {
                    ((Expert)_project.ExpertList[_idExpert]).ComputeElasticityMatrix();
                    FormTitle = _defaultTitle + " (" + ((Expert)_project.ExpertList[_idExpert]).ShortLabel + ")";
                    vectorProba = ComputeVectorProba(((Expert)_project.ExpertList[_idExpert]).MatrixElasticity);
                }
                else
                    _isValidElasticityMatrix = false;
			}
			else
			if (_typeEval == TypeSelection.Group)
			{
                // The group is looked up by _groupName in the hashtable, not by IdExpertGroup.
                if (((GroupExperts)_project.GroupExpertsHashTable[_groupName]).IsValidForResults())
                {                    
                    ((GroupExperts)_project.GroupExpertsHashTable[_groupName]).ComputeElasticityMatrix();
				    FormTitle = _defaultTitle + " (" + _groupName + ")";
				    vectorProba = ComputeVectorProba(((GroupExperts)_project.GroupExpertsHashTable[_groupName]).MatrixElasticity);
                }
                else
                    _isValidElasticityMatrix = false;

			}
			else
            {
                // Any TypeSel value other than Expert or Group lands here and uses the project's
                // group of all experts.
                if (_project.AllExpertsGroup.IsValidForResults())
                {
                    _project.AllExpertsGroup.ComputeElasticityMatrix();
                    FormTitle = _defaultTitle + " (" + XmlLabelHandler.GetMsg("AllExperts") + ")";                   

                    vectorProba = ComputeVectorProba(_project.AllExpertsGroup.MatrixElasticity);
                }
                else
                    _isValidElasticityMatrix = false;
			}

            if (_isValidElasticityMatrix)
            {
                FormGraphHisto fh = (FormGraphHisto)FormGraphObject();

                // Labels are taken in list order, so bar i matches vectorProba[i], the value
                // computed for hypothesis i.
                for (int i = 0; i < _project.HypothesisList.Count; i++)
                    stringList[i] = ((Hypothesis)_project.HypothesisList[i]).ShortLabel;

                fh.StringList = stringList;
                fh.ClicStringDelegate = new FormGraphHisto.HistoClicStringDelegate(_project.HistoClick);
                // Clearing first means the form shows only this vector and keeps no values from an
                // earlier draw.
                fh.ClearValues();
                fh.AddValues(vectorProba);
                fh.UpdateData();

                if (_showFormGraph)
                    fh.Show();

                InterfaceHelp.DynamicHelp(fh, XmlLabelHandler.GetMsg("Smic.Menu.Results.NetSensibilityAnalysis"));
            }
            else
                Debug.WriteLine("La matrice d'élasticité de l'élément choisi ne peut être calculé car certaines données sont incomplètes.");
        }

        /// <summary>
        /// Construction du vecteur de sensibilité.
        /// </summary>
        /// <param name="matrixElasticity">Déjà calculée</param>
        private VectorProbabilities ComputeVectorProba(MatrixDefault matrixElasticity)
        {
            // normEla has one extra place on each index; reading second index Height-1 takes the
            // added column, which holds, for each hypothesis i, the sum of |m[i,j]/m[i,i]| over j
            // ≠ i. Example: m = [[2,-1],[6,3]] normalizes to [[1,-0.5],[2,1]], giving 0.5 for
            // hypothesis 0 and 2 for hypothesis 1.
            MatrixDefault normEla = ComputeNormalized(matrixElasticity);            
            VectorProbabilities vectorProba = new VectorProbabilities(_project.HypothesisList.Count);;

            // Stops before the added line, so the loop yields one value per original line.
            for (int i = 0; i < normEla.Height-1; i++)
                vectorProba[i] = normEla[i, normEla.Height-1];

            return vectorProba;
        }

        /// <summary>
        /// Normalisation de la matrice.
        /// Addition finales le long des lignes / colonnes
        /// </summary>
        /// <param name="matrix"></param>
        private MatrixDefault ComputeNormalized(MatrixDefault matrix)
        {
            float div;
            // The extra place holds the sums: second index Height stores the sums along each first
            // index, and first index Width stores the sums along each second index.
            MatrixDefault newMatrix = new MatrixDefault(matrix.Width+1, matrix.Height+1);
            
            for (int i = 0; i < matrix.Width; i++)
            {
                // Every entry m[i,j] is divided by the diagonal m[i,i] of its own first index, so
                // that diagonal becomes 1; a zero diagonal gives infinite or NaN entries through
                // floating-point division rather than an exception.
                div = FindDiv(i, matrix);

                for (int j = 0; j < matrix.Height; j++)
                {
                    newMatrix[i, j] = matrix[i, j] / div;
                }
            }

            for (int i = 0; i < matrix.Width; i++)
            {
                for (int j = 0; j < matrix.Height; j++)
                {
                    // The diagonal is skipped, so each sum counts only the other hypotheses;
                    // absolute values keep negative and positive entries from cancelling.
                    if (i != j)
                        newMatrix[i, matrix.Height] += Math.Abs(newMatrix[i, j]);
                }
            }

            // The same sums along the second index, stored in the added first-index line;
            // ComputeVectorProba in this class reads only the added column.
            for (int i = 0; i < matrix.Height; i++)
            {
                for (int j = 0; j < matrix.Width; j++)
                {
                    if (i != j)
                        newMatrix[matrix.Width, i] += Math.Abs(newMatrix[j, i]);
                }
            }

            return newMatrix;
        }

        /// <summary>
        /// Calcul du terme divisif.
        /// </summary>
        /// <param name="i"></param>
        /// <param name="matrix"></param>
        private float FindDiv(int i, MatrixDefault matrix)
        {
            // The divisor is the matrix's own diagonal entry for that index.
            return matrix[i, i];
        }
        #endregion

        #region GetSet
        public int IdExpert
		{
			get
			{
				// An id outside the expert list gives -1.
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
			// Bounded by the number of groups in the hashtable; any value outside 0..Count-1 reads
			// back as -1.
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

		public TypeSelection TypeSel
		{
			get
			{
				return _typeEval;
			}
			set
			{
				_typeEval = value;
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
		#endregion
	}
}
