/*
 * Combines the scenario probabilities of a group's experts into one weighted estimate. From it,
 * the code derives hypothesis marginals and two conditional-probability matrices, then runs the
 * SmicQP simplex once per objective to fill a results matrix with row and column labels.
 * ComputeResultData is the entry point: it clears the label lists, sets up the shared
 * SmicQP.Parametres for the project's hypothesis count, averages the experts, scales the net
 * probabilities and applies the simplex, in that order. ComputeElasticityMatrix reads the marginal
 * vector and both conditional matrices stored by that call, so it must run after it. Scenario rows
 * follow ScenarioList order and hypothesis columns follow each scenario's EventList order.
 */
using System;
using System.Collections;
using Smic.Elements;
using Smic.Matrix;
using SmicQP;
using WordDocumentEditor;
using ExcelDocumentEditor;
using System.Windows.Forms;
using HotZones;

namespace Smic.ElementLists
{
	/// <summary>
	/// Description résumée de GroupExperts.
	/// </summary>
	public class GroupExperts : ExpertList
	{	
        /// <summary>
        /// Caps how many simplex objectives, and so how many result columns, ApplySimplex produces.
        /// With 12 ordered indices, only the first 8 are solved.
        /// </summary>
        private const int MAX_VEC_SEQ = 8;
        private string _groupName ;
        private MatrixProbabilities _matrixPNet;
        private MatrixProbabilities _matrixPbNet;
        private VectorProbabilities _probaVectorNet;
        private VectorProbabilities _probaScenarios;      
        private MatrixDefault _matrixElasticity;
        private MatrixDefault _matrixSimplexeResults;
        /// <summary>
        /// Labels for the rows and columns of MatrixSimplexeResults. ApplySimplex and
        /// ComputeSimplexMatrix append to them, and only ComputeResultData clears them.
        /// </summary>
        private ArrayList _rowsNameListSimplexe = new ArrayList();
        private ArrayList _colsNameListSimplexe = new ArrayList();
        
        /// <summary>
        /// Step added to one hypothesis probability when ComputeElasticityMatrix perturbs the
        /// conditional matrices; it is also the divisor of the finite difference.
        /// </summary>
        float _delta = 0.1f;

		public GroupExperts(Project project, string groupName) : base(project)
		{
			_groupName = groupName;
		}
        public override Element Add(Element element)
		{
            return base.Add(element);
  		}

        public void Remove(Expert expert)
        {
            // Exceptions from List.Remove are caught and ignored, so a failed removal is not
            // reported to the caller.
            try
            {
                List.Remove(expert);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Counts experts whose IsFullExpert is true. This is the width of the per-expert matrix in
        /// ComputeSimplexMatrix.
        /// </summary>
        public int CountValidExperts()
        {
            int count = 0;
            foreach (Expert expert in List)
                if (expert.IsFullExpert())
                    count ++;

            return count;
        }

        
        
        //---------------------------------------------------------------------
        //-----------------------DATA TO ACCESSOR METHODS----------------------
        //---------------------------------------------------------------------               
        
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

        public MatrixProbabilities MatrixPNet
        {
            get
            {
                return _matrixPNet;
            }
            set
            {
                _matrixPNet = value;
            }
        }

        public MatrixProbabilities MatrixPbNet
        {
            get
            {
                return _matrixPbNet;
            }
            set
            {
                _matrixPbNet = value;
            }
        }

        public VectorProbabilities ProbaVectorNet
        {
            get
            {
                return _probaVectorNet;
            }
            set
            {
                _probaVectorNet = value;
            }
        }

        public VectorProbabilities ProbaScenarios
        {
            get
            {
                return _probaScenarios;
            }
            set
            {
                _probaScenarios = value;
            }
        }

        public MatrixDefault MatrixElasticity
        {
            get
            {
                return _matrixElasticity;
            }
            set
            {
                _matrixElasticity = value;
            }
        }

        public MatrixDefault MatrixSimplexeResults
        {
            get
            {
                return _matrixSimplexeResults;
            }
            set
            {
                _matrixSimplexeResults = value;
            }
        }

        public ArrayList ColsNameListSimplexe
        {
            get
            {
                return _colsNameListSimplexe;
            }
            set
            {
                _colsNameListSimplexe = value;
            }
        }


        public ArrayList RowsNameListSimplexe
        {
            get
            {
                return _rowsNameListSimplexe;
            }
            set
            {
                _rowsNameListSimplexe = value;
            }
        }
        

        //-------------------- Computation of results' data --------------------
         
        
        /// <summary>
        /// méthode calculant les probabilités conditionnelles et complémentaires
        /// du groupe d'experts
        /// </summary>
        public void ComputeResultData()
        {
            // Clearing first keeps labels from an earlier run from piling up, since ApplySimplex
            // appends a label for each result row and column.
            _rowsNameListSimplexe.Clear();
            _colsNameListSimplexe.Clear();
            float[,] A= new float[100,100];
            // GetInstance is also used by ComputeElasticityMatrix. Here m is set before Init, and
            // ApplySimplex then reads Acont, n, nr, nc, eps1 and Ind from this same object.
            SmicQP.Parametres param = SmicQP.Parametres.GetInstance();
            //Initialisation des paramètres pour l'algorithme du simplexe
            param.m = _project.HypothesisList.Count;
            param.Init();
            // Order matters: ScaleNetProbabilities needs _probaScenarios, and the simplex takes
            // the same averaged vector in the table form given by ConvertToSimplexTab.
            ComputeProbaScenarios();
            ScaleNetProbabilities(_probaScenarios);
            _matrixSimplexeResults = ApplySimplex(_probaScenarios.ConvertToSimplexTab(), param.Acont, param);
        }

        /// <summary>
        /// méthode calculant les matrices sensibilité
        /// </summary>
        private MatrixDefault ComputeSimplexMatrix()
        {
            int colIndex = 0;

            // One row per project scenario and one column per full expert. ComputeAverage later
            // appends the weighted group column.
            MatrixDefault matSimplex = new MatrixDefault(_project.ScenarioList.Count, CountValidExperts());
            foreach (Expert expert in List)
            {
                if (expert.IsFullExpert())
                {
                    _colsNameListSimplexe.Add(expert.ShortLabel);

                    for (int scenarioIndex = 0; scenarioIndex < _project.ScenarioList.Count; scenarioIndex++)
                    {
                        // Row labels are added only while the first expert column is filled, so
                        // each scenario name appears once.
                        if (colIndex == 0) _rowsNameListSimplexe.Add(((Scenario)_project.ScenarioList[scenarioIndex]).NameScenario());
                        // Each cell is taken from the expert's own simplex results, in the row
                        // whose label names this scenario.
                        matSimplex[scenarioIndex, colIndex] = GetMaxProba(expert.MatrixSimplexeResults, expert.RowsNameListSimplexe, ((Scenario)_project.ScenarioList[scenarioIndex]).NameScenario());

                    }
                    colIndex++;
                }
            }

            matSimplex = ComputeAverage(matSimplex);

            // The last column label is the group name, matching the average column that
            // ComputeAverage appended.
            _colsNameListSimplexe.Add(GroupName);

            return matSimplex;

        }

        
        /// <summary>
        /// Copies every per-expert column, then fills one extra column with the weight-averaged
        /// value for each scenario. The loop walks List with the same IsFullExpert filter as
        /// ComputeSimplexMatrix, so colIndex lines up with that expert's column. Example: weights 2
        /// and 1 with values 0.3 and 0.6 give (0.6 + 0.6) / 3 = 0.4.
        /// </summary>
        private MatrixDefault ComputeAverage(MatrixDefault matrixSimplex)
        {
            MatrixDefault matSimplex2 = new MatrixDefault(matrixSimplex.Height, matrixSimplex.Width+1);
            float average ;
            float sumWeight = 0;
            int colIndex;

            for(int i = 0; i < _project.ScenarioList.Count; i++)
            {
                for (int j = 0; j <  matrixSimplex.Width; j++)
                {
                    matSimplex2[i,j] = matrixSimplex[i,j] ;
                }
            }
            for (int i = 0; i < _project.ScenarioList.Count; i++)
            {
                average = 0;
                colIndex = 0;
                foreach (Expert expert in List)
                {
                    if (expert.IsFullExpert())
                    {
                        average = average + matrixSimplex[i, colIndex] * expert.Weight;
                        // Weights are summed only during the first scenario, so each one counts
                        // once. With no full expert the sum stays 0 and the float division yields
                        // NaN rather than throwing.
                        if (i == 0) sumWeight = sumWeight + expert.Weight;
                        colIndex++;
                    }
                }
                matSimplex2[i,matrixSimplex.Width] = average / sumWeight;
            }

            return matSimplex2;
        }

        /// <summary>
        /// Returns column 0 of the row that FindIndex locates for the scenario. An unmatched name
        /// falls back to row 0.
        /// </summary>
        private float GetMaxProba(MatrixDefault matrixSimplexResult, ArrayList rowsScenarioNameList, string nameScenario)
        {
            float maxProba = 0;
            int indexRowsScenario = FindIndex(rowsScenarioNameList,nameScenario);
 
            maxProba = matrixSimplexResult[indexRowsScenario,0];
                    
            return maxProba;
        }


        /// <summary>
        /// méthode cherchant un index dans une liste 
        /// </summary>
        /// <param name="rowsScenarioNameList">liste dans laquelle l'index est à chercher</param>
        /// <param name="nameScenario">nom à retrouver dans la liste </param>
        /// <returns>index du nom cherché</returns>
        private int FindIndex(ArrayList rowsScenarioNameList, string nameScenario)
        {
            string nameRow;
            for (int indexName = 0;indexName < rowsScenarioNameList.Count;indexName ++)
            {
                // Labels built by ApplySimplex look like "3 : 0101" or, with ten or more
                // scenarios, "03 : 0101". Dropping the first four characters and trimming leaves
                // "0101" in both cases. A label shorter than four characters makes Substring
                // throw.
                nameRow = rowsScenarioNameList[indexName].ToString().Substring(4,rowsScenarioNameList[indexName].ToString().Length-4);
                if (nameRow.Trim() == nameScenario) return indexName;
            }
            // Not found returns 0, the same result as a match on the first row.
            return 0;
        }

        /// <summary>
        /// méthode calculant les matrices élasticités
        /// </summary>
        public void ComputeElasticityMatrix()
        {
            // Entry [i, j] is a finite-difference elasticity: how hypothesis j's marginal moves
            // when the [i, i] entry of both conditional matrices is raised by _delta. It reads
            // _matrixPNet, _matrixPbNet and _probaVectorNet, so ComputeResultData must have run
            // first.
            MatrixDefault matrixElasticity = new MatrixDefault(_project.HypothesisList.Count, _project.HypothesisList.Count);
            VectorProbabilities probaScenarios, vectorNet;
            Parametres param = SmicQP.Parametres.GetInstance();
            // Fixed 100-slot work buffers for the SmicQuadraticMinimization calls. After the three
            // calls, wk holds the values that FillProbaScenarios reads.
            float[,] temp = new float[100,100];
            float[,] xstar = new float[100,100];
            float[] x = new float[100];
            float[] wk = new float[100];


            param.m = _project.HypothesisList.Count;
            param.Init();

            //Calcul de la matrice élasticité
            for( int i = 0 ; i < _project.HypothesisList.Count ; i ++)
            {
                for( int j = 0 ; j < _project.HypothesisList.Count ; j ++)
                {
                    
                    // The inputs depend on i alone, so every j in a row reads a different marginal
                    // of the same perturbed solution. FillParametersFromMatrix turns each matrix
                    // into the transposed, 1-based table the solver takes.
                    param.P      = FillParametersFromMatrix( FillTempMatrix(i, _matrixPNet) );
                    param.Pb     = FillParametersFromMatrix( FillTempMatrix(i, _matrixPbNet) );
                    //Application de l'algorithme des moindres carrés sur appro P(il) P(il/R) P(il/not R)
                    SmicQuadraticMinimization.Matpi(param.P, param.Pb, param.q0, temp ,xstar ,x);
                    // The three solver calls run in this order and share temp, x and wk. Matpr
                    // also updates param.q0 and param.qr by reference.
                    SmicQuadraticMinimization.Aqlpro(temp,x, wk);  
                    SmicQuadraticMinimization.Matpr(param.P, param.Pb, ref param.q0, param.Pr, param.Prb, ref param.qr, wk);

                    probaScenarios  = FillProbaScenarios(wk);
                    vectorNet       = ComputeVectorProbaNet(probaScenarios);
                    // Elasticity = P_i × (new P_j − P_j) / (P_j × _delta). Example: P_i = 0.5, P_j
                    // = 0.4 and new P_j = 0.42 give 0.5 × 0.02 / 0.04 = 0.25. A zero P_j gives
                    // infinity or NaN rather than an exception.
                    matrixElasticity[i, j] = _probaVectorNet[i] * (vectorNet[j] - _probaVectorNet[j] ) / (_probaVectorNet[j] * _delta); 
                }
            }
            _matrixElasticity = matrixElasticity;
        }

        //---------------------------------------------------------------------
        //--------------------Filling result objects ground--------------------
        //---------------------------------------------------------------------
        
        /// <summary>
        /// méthode remplissant le vecteur avec la nouvelle appro provenant 
        /// de l'algorithme des moindres carrés en vue du calcul de la matrice elasticité
        /// </summary>
        /// <param name="resultQP">appro des moindres carrés</param>
        /// <returns>Vecteur probabilités des scénarios</returns>
        private VectorProbabilities FillProbaScenarios(float[] resultQP )
        {
            int index = 0; 
            VectorProbabilities vectorProbaScenarios = new VectorProbabilities(_project, _project.ScenarioList.Count);
            foreach (Scenario scenario in _project.ScenarioList)
            {
                // Each probability is fetched by scenario name, and the vector follows
                // ScenarioList order.
                vectorProbaScenarios[index] = SmicQuadraticMinimization.GetProbaScenario(scenario.NameScenario(), resultQP);
                index++;
            }

            return vectorProbaScenarios;
        }
        
        /// <summary>
        /// méthode remplissant le vecteur contenant les probas incrémentées en vue du calcul 
        /// des matrices élasticités
        /// </summary>
        /// <param name="index">indique l'index de l'hypothèse à incrémenter</param>
        private VectorProbabilities FillTempVector(int index )
        {
            // Copy of the marginal vector with the entry at index raised by _delta, so 0.3 becomes
            // 0.4; other entries are unchanged.
            VectorProbabilities tempVector = new VectorProbabilities(_project.HypothesisList.Count);
            for(int i = 0 ; i < _project.HypothesisList.Count ; i ++)
            {
                if(i ==index )
                    tempVector[i] = _probaVectorNet[i]+_delta;
                else
                    tempVector[i] = _probaVectorNet[i];
            }
            return tempVector;
        }

        /// <summary>
        /// méthode remplissant la matrice avec les probas incrémentées en vue du calcul 
        /// des matrices élasticités
        /// </summary>
        /// <param name="index">indique l'index de l'hypothèse à incrémenter</param>
        private MatrixProbabilities FillTempMatrix(int index, MatrixProbabilities matrixCond)
        {
            // Copies matrixCond with only the diagonal entry [index, index] raised by _delta. In
            // _matrixPNet that diagonal holds the hypothesis's own marginal. In _matrixPbNet the
            // diagonal is 0, so it becomes 0.1.
            MatrixProbabilities temp = new MatrixProbabilities( _project.HypothesisList.Count );
            for(int i = 0 ; i < _project.HypothesisList.Count ; i ++)
            {
                for(int j = 0 ; j < _project.HypothesisList.Count ; j ++)
                {
                    if(i == index && j == index)
                        temp[i,j] = matrixCond[i,j] + _delta;
                    else
                        temp[i,j] = matrixCond[i,j];
                }
            }
             return temp;
        }

        /// <summary>
        /// méthode remplissant le vecteur des probas des scenarios
        /// </summary>
        private void ComputeProbaScenarios()
        {
            // Weighted average per scenario. The numerator takes every expert with a non-zero
            // probability vector, the denominator is GetTotalWeight over full experts, and both
            // round weights with Convert.ToInt32. Example: weights 2 and 1 with probabilities 0.3
            // and 0.6 give (0.6 + 0.6) / 3 = 0.4.
            float sommeMultiplexe = 0;
            float sommeMultiplexeGroupExp = GetTotalWeight();
            
            _probaScenarios = new VectorProbabilities(_project.ScenarioList.Count);
            for (int i = 0; i < _project.ScenarioList.Count; i++)
            {
                sommeMultiplexe = 0;
                foreach (Expert expert in List)
                {
                    if (IsFilledVector(expert.ProbaScenarios))
                        sommeMultiplexe += expert.ProbaScenarios[i] * Convert.ToInt32(expert.Weight);
                }
                // A total weight of 0 makes this a float division by zero, giving NaN or infinity
                // rather than an exception.
                _probaScenarios[i] = sommeMultiplexe / sommeMultiplexeGroupExp;       
            }        
        }

        private float[,] FillParametersFromMatrix(MatrixDefault matrixProba)
        {
            // Transposes into a 1-based table and leaves row 0 and column 0 at zero; for example,
            // matrixProba[0, 2] lands in paramTable[3, 1].
            float[,] paramTable = new float[matrixProba.Width + 1, matrixProba.Height+1];
            for(int jIndex = 0 ; jIndex < matrixProba.Width ; jIndex++)
            {
                for(int iIndex = 0 ; iIndex < matrixProba.Height ; iIndex++)
                {
                    paramTable[jIndex + 1, iIndex + 1] = matrixProba[iIndex, jIndex];
                }
            }
            return paramTable;
        }

        /// <summary>
        /// calcul des probabilités NET_Il NET_Il/R et NET_Il/_not R
        /// </summary>
        /// <param name="vectorProbaScenarios"></param>
        private void ScaleNetProbabilities(VectorDefault vectorProbaScenarios)
        {
            // Marginals must be computed first, because both conditional matrices divide by
            // _probaVectorNet.
            _probaVectorNet = ComputeVectorProbaNet(vectorProbaScenarios);
            _matrixPNet = ComputeMatrixProbaCondR(vectorProbaScenarios);
            _matrixPbNet = ComputeMatrixProbaCondNR(vectorProbaScenarios);
        }

        /// <summary>
        /// calcul du vecteur NET_Il
        /// </summary>
        /// <param name="vectorProbaScenarios"></param>
        private VectorProbabilities ComputeVectorProbaNet(VectorDefault vectorProbaScenarios)
        {
            // The marginal of hypothesis h is the sum of the probabilities of the scenarios in
            // which h is realized. Example with two hypotheses and scenarios (both), (first only),
            // (second only), (neither) at 0.4, 0.2, 0.3 and 0.1: P0 = 0.6 and P1 = 0.7.
            VectorProbabilities vectorProba = new VectorProbabilities(_project.HypothesisList.Count);
            MatrixDefault matTeta = ComputeMatrixTeta(_project.ScenarioList.Count);
            for (int hypIndex = 0; hypIndex < vectorProba.Height; hypIndex++)
            {
                for (int scenarioIndex = 0; scenarioIndex < _project.ScenarioList.Count; scenarioIndex++)
                {
                    if (matTeta[scenarioIndex, hypIndex] == 1)
                        vectorProba[hypIndex] = vectorProba[hypIndex] + vectorProbaScenarios[scenarioIndex];            
                }
            
            }
            return vectorProba;
        }

        /// <summary>
        /// calcul de la matrice NET_Il/R
        /// </summary>
        /// <param name="vectorProbaScenarios"></param>
        /// <returns></returns>
        private MatrixProbabilities ComputeMatrixProbaCondR(VectorDefault vectorProbaScenarios)
        {
            MatrixProbabilities matrixCondR = new MatrixProbabilities(_project.HypothesisList.Count);
            float tempProba = 0;
            for (int hypIndex1 = 0; hypIndex1 < matrixCondR.Height; hypIndex1++)
            {
                for (int hypIndex2 = 0; hypIndex2 < matrixCondR.Width; hypIndex2++)
                {
                    // The diagonal stores the marginal itself; off the diagonal, [a, b] is P(a and
                    // b) / P(b). With the example from ComputeVectorProbaNet, [0, 1] = 0.4 / 0.7 ≈
                    // 0.571 and [1, 0] = 0.4 / 0.6 ≈ 0.667. A zero marginal gives infinity or NaN.
                    if (hypIndex1 == hypIndex2)
                        matrixCondR[hypIndex1, hypIndex2] = _probaVectorNet[hypIndex2];
                    else
                    {
                        tempProba = 0;
                        for (int scenarioIndex = 0; scenarioIndex < _project.ScenarioList.Count; scenarioIndex++)
                        {
                            if (ComputeT(hypIndex1, hypIndex2, scenarioIndex) == 1)
                                tempProba = tempProba + vectorProbaScenarios[scenarioIndex];
                        }
                        matrixCondR[hypIndex1, hypIndex2] = tempProba / _probaVectorNet[hypIndex2];
                    }
                }
             }
            return matrixCondR;
        }

        /// <summary>
        /// calcul de la matrice NET_Il/_not R
        /// </summary>
        /// <param name="vectorProbaScenarios"></param>
        /// <returns></returns>
        private MatrixProbabilities ComputeMatrixProbaCondNR(VectorDefault vectorProbaScenarios)
        {
            MatrixProbabilities matrixCondNR = new MatrixProbabilities(_project.HypothesisList.Count);
            float tempProba = 0;
            for (int hypIndex1 = 0; hypIndex1 < matrixCondNR.Height; hypIndex1++)
            {
                for (int hypIndex2 = 0; hypIndex2 < matrixCondNR.Width; hypIndex2++)
                {
                    tempProba = 0;
                    for (int scenarioIndex = 0; scenarioIndex < _project.ScenarioList.Count; scenarioIndex++)
                    {
                        if (ComputeS(hypIndex1, hypIndex2, scenarioIndex) == 1)
                            tempProba = tempProba + vectorProbaScenarios[scenarioIndex];
                    }
                    // Entry [a, b] is P(a and not b) / (1 − P(b)). The diagonal is 0 because
                    // ComputeS never matches a hypothesis against itself. With the same example,
                    // [0, 1] = 0.2 / 0.3 ≈ 0.667. A marginal of 1 divides by zero.
                    matrixCondNR[hypIndex1, hypIndex2] = tempProba / (1 - _probaVectorNet[hypIndex2]);
                }
            }
            return matrixCondNR;
        }

        /// <summary>
        /// calcul de la matrice T
        /// </summary>
        /// <param name="nbScenarios"></param>
        /// <returns></returns>
        private MatrixDefault ComputeMatrixTeta(int nbScenarios)
        {
            int scenarioIndex = 0;
            int hypIndex;
            // One row per scenario and one column per hypothesis. Event k of each scenario's
            // EventList is taken as hypothesis k: 1 if realized, 0 otherwise.
            MatrixDefault mat = new MatrixDefault(  nbScenarios, 
                                                    _project.HypothesisList.Count);

            foreach (Scenario scenario in _project.ScenarioList)
            {
                hypIndex = 0;
                foreach(Event evt in scenario.EventList)
                {
                    if (evt.IsRealized)
                        mat[scenarioIndex, hypIndex] = 1;
                    else
                        mat[scenarioIndex, hypIndex] = 0;
                    
                    hypIndex++;
                }
                scenarioIndex++;
            }
            return mat;
        }

        /// <summary>
        /// fonction testant si l'hyp1 et l'hyp2 sont toutes deux réalisées
        /// </summary>
        /// <param name="posHyp1">POSITION DE L'HYPOTHESE 1</param>
        /// <param name="posHyp2">POSITION DE L'HYPOTHESE 2</param>
        /// <returns>total</returns>
        private int ComputeT(int posHyp1, int posHyp2, int indexScenario)
        {
            int total;
            // 1 when both events at these positions are realized in the scenario.
            // ComputeMatrixProbaCondR sums scenario probabilities where this holds.
            if (((Event)((Scenario)_project.ScenarioList[indexScenario]).EventList[posHyp1]).IsRealized &&
                ((Event)((Scenario)_project.ScenarioList[indexScenario]).EventList[posHyp2]).IsRealized)
                total = 1;
            else
                total = 0;

            return total;
        }

        /// <summary>
        /// fonction testant si l'hyp1 est réalisée et l'hyp 2 ne l'est pas
        /// </summary>
        /// <param name="posHyp1">POSITION DE L'HYPOTHESE 1</param>
        /// <param name="posHyp2">POSITION DE L'HYPOTHESE 2</param>
        /// <returns>total</returns>
        private int ComputeS(int posHyp1, int posHyp2, int indexScenario)
        {
            int total;
            // 1 when the first event is realized and the second is not. With equal positions this
            // is never true.
            if (((Event)((Scenario)_project.ScenarioList[indexScenario]).EventList[posHyp1]).IsRealized &&
                !((Event)((Scenario)_project.ScenarioList[indexScenario]).EventList[posHyp2]).IsRealized)
                total = 1;
            else
                total = 0;

            return total;
        }
        
        /// <summary>
        /// Sums the weights of full experts after rounding each with Convert.ToInt32, so 1.4 counts
        /// as 1 and 2.5 as 2, because ties go to even.
        /// </summary>
        private int GetTotalWeight()
        {
            int totalWeight = 0;

            foreach(Expert expert in List)
            {
                if(expert.IsFullExpert())
                    totalWeight += Convert.ToInt32(expert.Weight);
            }


            return totalWeight;
        }

        /// <summary>
        /// False for null or for a vector whose entries are all zero; one non-zero entry is enough.
        /// </summary>
        private bool IsFilledVector(VectorProbabilities vectorProba)
        {
            int i;
            if (vectorProba != null)
            {
                for (i = 0; i < vectorProba.Height; i++)
                    if (vectorProba[i] != 0)
                        return true;
            }

            return false;
        }

        /// <summary>
        /// méthode créant la matrice du simplexe
        /// </summary>
        /// <param name="Pi">vecteur probabilité des scénarios</param>
        /// <param name="Acont">matrice des contraintes</param>
        /// <param name="param">paramètres pour l'algorithme du simplex</param>
        /// <returns>matrice contenant les appro du simplex</returns>
        private MatrixDefault ApplySimplex(float[] Pi, float[,] Acont, Parametres param)
        {
            int index2,m;
            int[] intTrav1 = new int[100], intTrav2 = new int[100];
            int[] it = new int[100];
            // it holds the ordering of 1-based indices that Ordon produces from Pi, and both
            // simplex passes walk indices in that order.
            it = SmicQuadraticMinimization.Ordon(Pi);
            float[] cs = new float[100], smax = new float[100];
            float[,] xx = new float[100,100], s = new float[100,100];
            float sum;
            int n1, n,index1;
            int n2;
            m=0;
            //Méthode pour la première matrice du simplexe
            float[] smax_tmp=new float[30];

            // smax_tmp[l] is the right-hand side of constraint l: Σ Acont[j, l]·Pi[j] over j =
            // 1..n, plus eps1 times the column sum of Acont. Example: Pi values 0.2 and 0.5, an
            // Acont column of (1, 1) and eps1 = 0.01 give 0.7 + 0.02 = 0.72. smax_tmp has 30
            // slots, so nr must stay below 30.
            for(int l=1;l<=param.nr;l++)
            {
                sum=0;
                for(int j=1;j<=param.n;j++)
                {
                    sum+=Acont[j,l]*Pi[j];
                }
                smax_tmp[l]=sum;
            }
        
            for( int l=1;l<=param.nr;l++)
            {
                sum=0;
                for( int j=1;j<=param.n;j++) sum+=(Acont[j,l]);
                smax_tmp[l]+=param.eps1*sum;
            }
            // First pass, over each index in order. The objective has a single 1 at that index.
            // The tableau's top row holds the objective, and each later row holds smax_tmp and the
            // negated Acont coefficients. The optimum read from xx[1,1] is stored in smax.
            param.im=param.n;
            for(int k=1;k<=param.im;k++)
            {
                index1=it[k];
                for(int i=1;i<=param.nc;i++)cs[i]=0;
                cs[index1]=1;
                xx[1,1]=0;
                for(int i=1;i<=param.nc;i++)
                {
                    xx[1,i+1]=cs[i];
                    for(int j=1;j<=param.nr;j++)xx[j+1,i+1]=-(Acont[i,j]);
                }
                for(int j=1;j<=param.nr;j++)xx[j+1,1]=smax_tmp[j];
                SmicQuadraticMinimization.Simplx(xx,ref m,intTrav2,intTrav1);
                // A non-zero m from Simplx is only written to debug output, and the loop carries
                // on with whatever the tableau holds.
                if( m!=0)
                {
                    System.Diagnostics.Debug.WriteLine("ier = "+m);
                    System.Diagnostics.Debug.WriteLine("Erreur dans l'algorithme du simplexe");
                }
                smax[index1]=(xx[1,1]);
            }
            // n2 stays 0, so n1 equals k and index2 is the k-th ordered index.
            n2=0;
            // Second pass: the same tableau is solved for at most MAX_VEC_SEQ objectives, and each
            // solution vector is kept in s.
            n=Math.Min(param.im,MAX_VEC_SEQ);
	        for( int k=1;k<=n;k++)
	        {
                n1=k+n2;
                index2=it[n1];
	        
		        for(int i=1;i<=param.nc;i++)
			        cs[i]=0;
		        cs[index2]=1;
		        xx[1,1]=0;
		        for(int i=1;i<=param.nc;i++)
			        {xx[1,i+1]=cs[i];
			         for(int j=1;j<=param.nr;j++)
				        xx[j+1,i+1]=-Acont[i,j];
			        }
		        for(int j=1;j<=param.nr;j++)
			        xx[j+1,1]=smax_tmp[j];
		        //Application de l'algorithme du simplexe sur les paramètres déjà calculés
		        SmicQuadraticMinimization.Simplx(xx, ref m, intTrav2, intTrav1);
		        if( m!=0)
		        {
                    System.Diagnostics.Debug.WriteLine("ier = " + m);
                    System.Diagnostics.Debug.WriteLine("Erreur dans l'algorithme du simplexe");
		        }
		        // Reads the solution: variables listed in intTrav1 take the value in column 1 of
		        // their row, those listed in intTrav2 are set to 0, and entries above param.nc are
		        // skipped.
		        for(int i=1;i<=param.nr;i++)
			        if( intTrav1[i]<=param.nc)
				        s[index2,intTrav1[i]]=xx[i+1,1];
		        for(int i=1;i<=param.nc;i++)
			        if( intTrav2[i]<=param.nc)
				        s[index2,intTrav2[i]]=0;
	        }
        
	        // The result has one row per variable, in ordered-index order, and one column per
	        // solved objective. Column i-1 is the solution of the objective on it[i].
	        MatrixDefault simplexResultMat = new MatrixDefault(param.nc,n);
	        for(int i=1;i<=n;i++)
	        {
		        n1=i+n2;
		        index2=it[n1];
		        for(int j=1 ; j<=param.nc;j++)
		        {
			        index1=it[j];


			        // Labels are built during the first column only. This gives one row label per
			        // variable, plus a column label for each of the first n variables, which are
			        // exactly the solved objectives.
			        if( i==1)
			        {
                        // index1 is a row of Acont, in the order of Parametres.Ind; the labels
                        // name the scenario of that row, as Expert.ApplySimplex does.
                        int scenarioIndex = FindIndexScenario(AdaptNameRow(param.Ind[index1]));
                        string temp;
                        // A leading 0 is added below index 10 when there are ten or more
                        // scenarios, so 3 becomes "03" and FindIndex's four-character cut still
                        // lands before the name.
                        if ( _project.ScenarioList.Count >= 10 && scenarioIndex < 10)
                            temp = "0";
                        else
                            temp = "";
                        string nameScen1 = "Max S" + scenarioIndex;
                        string nameScen2 = temp + scenarioIndex + " : " + AdaptNameRow(param.Ind[index1]);
                        if ( j <= n )
                            _colsNameListSimplexe.Add(nameScen1);
                        _rowsNameListSimplexe.Add(nameScen2);
			        }
			        simplexResultMat[j-1,i-1]=s[index2,index1];
		        }
	        }
            return simplexResultMat;
        }
	    
        //---------------------------------------Foncions utiles pour les calculs matriciels-----------------

        private int FindIndexScenario(string nameScenario)
        {
            // Returns the 1-based position of the named scenario, or 0 when none matches, so 0
            // cannot be confused with the first scenario.
            int index = 0;
            for (int i = 0; i < _project.ScenarioList.Count; i++)
            {
                if (((Scenario)_project.ScenarioList[i]).NameScenario() == nameScenario)
                    return i + 1;
            }
            return index;
        }
        
        private string AdaptNameRow(int nameRow)
        {
            string newNameRow = "";
            
            // Left-pads the number with zeros to the hypothesis count, so 101 with four hypotheses
            // becomes "0101". A longer number is returned as it is.
            if (nameRow.ToString().Length == _project.HypothesisList.Count)
                return nameRow.ToString();
            else
            {    
                newNameRow = nameRow.ToString();
                while(newNameRow.Length < _project.HypothesisList.Count)
                {
                    newNameRow = "0" + newNameRow;
                }
                return newNameRow ;
            }
        }

        
	}
}
