/*
 * Holds one expert's contact details and their probability inputs: a vector and two square
 * matrices sized by the project's hypothesis count. ComputeResultData loads the inputs into the
 * shared Parametres instance and runs the SmicQuadraticMinimization steps to get per-scenario
 * probabilities. It then derives the net vector and conditional matrices from those probabilities
 * and builds a simplex table with row and column labels. ComputeElasticityMatrix reads those net
 * values, so ComputeResultData must run first. The inputs are saved to and loaded from XML, and
 * UpdateBrutMatrices resizes them when the hypotheses change.
 */
using System;
using System.Collections;
using System.Xml;
using SmicQP;
using Smic.Matrix;
using System.Diagnostics;

namespace Smic.Elements
{
	public class Expert
		: Element
	{
		/// <summary>
		/// Caps how many of the ordered scenarios get a column in the simplex table: ApplySimplex
		/// uses n = Math.Min(param.im, MAX_VEC_SEQ).
		/// </summary>
		const int MAX_VEC_SEQ= 8;
		/// <summary>
		/// Added to one diagonal entry of the net matrices in ComputeElasticityMatrix, and also the
		/// divisor in the elasticity formula.
		/// </summary>
		private float _delta = 0.1f;
		private string _email;
		private string _telephone;
		private string _adress;
		private string _company;
		private string _profession;
		private string _groupName;
		/// <summary>
		/// Supplies the hypothesis and scenario counts. The default constructor and FromXML leave
		/// it unset, yet InitializeProbaData and the compute methods dereference it.
		/// </summary>
		private Project _project;
		private int _weight;
		private float _quadraticCoeff;
		/// <summary>
		/// Input conditional matrix indexed by hypothesis position; ComputeDiagMatrixCondR copies
		/// its diagonal from _probaVector. _matrixPb is its companion of the same size.
		/// </summary>
		private MatrixProbabilities _matrixP;
		private MatrixProbabilities _matrixPb;
		private VectorProbabilities _probaVector;

		/// <summary>
		/// Holds the rq array from the last ComputeResultData run, the same array that is passed on
		/// to ApplySimplex.
		/// </summary>
		public float[] testPi;
		private VectorProbabilities _probaScenarios;
		/// <summary>
		/// _probaVectorNet, _matrixPNet and _matrixPbNet are derived from the scenario
		/// probabilities by ScaleNetProbabilities, and ComputeElasticityMatrix reads them.
		/// </summary>
		private MatrixProbabilities _matrixPNet;
		private MatrixProbabilities _matrixPbNet;
		private VectorProbabilities _probaVectorNet;
		private MatrixDefault _matrixElasticity;

		//indique si les matrices ont ete modifiees
		private bool _matricesChanged;

		// resultat issu de l'algorithme du simplexe
		MatrixDefault _matrixSimplexeResults;

		// nb de scenarios etudies dans le simplexe
		private int _nbIterationSimplexe;
		/// <summary>
		/// Upper bound for _nbIterationSimplexe, applied in the full constructor.
		/// </summary>
		private int _nbMaxIterationSimplexe = 16;
		/// <summary>
		/// Row and column labels for _matrixSimplexeResults, cleared and rebuilt by each
		/// ComputeResultData run.
		/// </summary>
		private ArrayList _rowsNameListSimplexe = new ArrayList();
		private ArrayList _colsNameListSimplexe = new ArrayList();

		/// <summary>
		/// Constructeur par defaut
		/// </summary>
		public Expert()
			: base()
		{
			_email			= "";
			_adress              = "";
			_company         = "";
			_telephone       = "";
			_profession		= "";
			_weight			= 1;
			_groupName		= "";
		}
		/// <summary>
		/// First and last names become the short and long labels. Every other contact field is
		/// empty and the weight is 1.
		/// </summary>
		public Expert(Project project, string firstName, string lastName, string groupName, string description)
			:this(project, firstName, lastName, "", "", "", "", "", description, groupName, 1)
		{}
		public Expert(Project project, string firstName, string lastName, string eMail
						, string telephone, string adress, string company
						, string profession, string description
						, string groupName, int weight)
			: base(firstName, lastName, description)
		{
			this._project = project;
			_email			= eMail;
			_adress              = adress;
			_company         = company;
			_telephone       = telephone;
			_profession		= profession;
			_weight			= weight;
			_groupName		= groupName;

			// InitializeProbaData reads _project, so it must run after _project is assigned above.
			InitializeProbaData();
			// Example: with 20 scenarios the count is 16; with 5 scenarios it is 5.
			_nbIterationSimplexe = Convert.ToInt32(Math.Min(this._project.ScenarioList.Count, _nbMaxIterationSimplexe));
		}
        /// <summary>
        /// Replaces the vector and both matrices with zero-filled ones sized to the current
        /// hypothesis count, dropping any previous values. UpdateBrutMatrices is the path that
        /// keeps old values.
        /// </summary>
        public void InitializeProbaData()
        {
            this.MatrixP = new MatrixProbabilities(this._project, this._project.HypothesisList.Count);
            for (int j = 0; j < this._project.HypothesisList.Count; j++)
            {
                for (int k = 0; k < this._project.HypothesisList.Count; k++)
                {
                    this.MatrixP[j, k] = 0.0f;
                }
            }
            this.MatrixPb = new MatrixProbabilities(this._project, this._project.HypothesisList.Count);
            for (int j = 0; j < this._project.HypothesisList.Count; j++)
            {
                for (int k = 0; k < this._project.HypothesisList.Count; k++)
                {
                    this.MatrixPb[j, k] = 0.0f;
                }
            }
            this.ProbaVector = new VectorProbabilities(this._project.HypothesisList.Count);
            for (int j = 0; j < this._project.HypothesisList.Count; j++)
            {
                this.ProbaVector[j] = 0.0f;
            }
        }
		/// <summary>
		/// Writes each ProbaVector entry onto the matching diagonal entry of MatrixP and leaves the
		/// off-diagonal entries untouched.
		/// </summary>
		public void ComputeDiagMatrixCondR()
		{
			for(int line = 0 ; line < _project.HypothesisList.Count ; line++){
				for(int column = 0 ; column < _project.HypothesisList.Count ; column++){
					if(line == column){ // true si element diagonal matrice principale
						MatrixP[line, column] = ProbaVector[line];
					}
				}
			}
		} 
		/// <summary>
		/// True when the vector has at least one non-zero entry and each conditional matrix has a
		/// non-zero off-diagonal entry. A null part makes the result false.
		/// </summary>
		public bool IsFullExpert()
		{
			if(IsFilledVector(this._probaVector) && IsFilledMatrix(this.MatrixP)
				&& IsFilledMatrix(this._matrixPb)){
				return true;
			}else{
				return false;
			}
		}
		private bool IsFilledVector(VectorProbabilities vectorProba)
		{
			if(vectorProba !=null){
				for(int i = 0 ; i< vectorProba.Height ; i++){
					if(vectorProba[i] != 0.0f){
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Diagonal entries are skipped, so a matrix whose only non-zero values lie on the
		/// diagonal, as ComputeDiagMatrixCondR fills it, counts as empty.
		/// </summary>
		private bool IsFilledMatrix(MatrixProbabilities matrixProba)
		{
			if(matrixProba !=null){
				for(int i = 0; i < matrixProba.Width; i++){
					for(int j = 0; j < matrixProba.Height; j++){
						if(i != j){ // true si element non diagonal
							if(matrixProba[i,j] != 0.0f){
								return true;
							}
						}
					}
				}
			}
			return false;
		}
		public void UpdateBrutMatrices()
		{
			// The old size is taken from the vector before it is replaced and is reused for both
			// matrices, so all three are expected to share one size. Example: growing from 3 to 5
			// hypotheses keeps entries 0-2 and the top-left 3x3 block and zeroes the rest;
			// shrinking drops the tail.
			int oldHeight = this.ProbaVector.Height;
			// UpdateProbaVectorData copies from the current ProbaVector, so the property must
			// still hold the old vector while this call runs.
			this.ProbaVector = UpdateProbaVectorData(oldHeight);
			this.MatrixP = UpdateCondMatrixData(oldHeight, this.MatrixP);
			this.MatrixPb = UpdateCondMatrixData(oldHeight, this.MatrixPb);
		}
		private VectorProbabilities UpdateProbaVectorData(int oldHeight)
		{
			VectorProbabilities newProbaVector= new VectorProbabilities(this._project, this._project.HypothesisList.Count);
			for(int i = 0; i < this._project.HypothesisList.Count; i++){
				if(i < oldHeight){
					newProbaVector[i] = this.ProbaVector[i];
				}else{
					newProbaVector[i] = 0.0f;
				}
			}
			return newProbaVector;
		}
		private MatrixProbabilities UpdateCondMatrixData(int oldHeight, MatrixProbabilities matrixCond)
		{
			MatrixProbabilities newMatrixCond = new MatrixProbabilities(this._project, this._project.HypothesisList.Count);
			for(int line = 0; line < this._project.HypothesisList.Count; line++){
				for(int column = 0; column < this._project.HypothesisList.Count; column++){
					// Only cells inside both old bounds are copied; new rows and columns start at
					// zero.
					if(line < oldHeight && column < oldHeight){
						newMatrixCond[line, column] = matrixCond[line, column];
					}else{
						newMatrixCond[line, column] = 0.0f;
					}
				}
			}
			return newMatrixCond;
		}
		public void ComputeResultData()
		{
			// ApplySimplex appends labels to these lists, so they are emptied first to keep the
			// previous run's labels out.
			_rowsNameListSimplexe.Clear();
			_colsNameListSimplexe.Clear();
			// Parametres comes from GetInstance and is shared, so the m, P and Pb set here
			// overwrite whatever an earlier computation left.
			Parametres param = Parametres.GetInstance();
			float[,] acont = new float[100, 100];
			float[,] tempMatrixSimplexeResult = new float[100, 100];
			float[] pi = new float[100];
			float[] rq = new float[100];
			//INITIALISATION DES PARAMETRES

			param.m = this._project.HypothesisList.Count;
			param.Init();
			// The matrices are passed in shifted to 1-based indices, with rows and columns swapped
			// (see FillParametersFromMatrix).
			param.P = this.FillParametersFromMatrix(this._matrixP);
			param.Pb = this.FillParametersFromMatrix(this._matrixPb);
			// MODE STANDARD
			SmicQuadraticMinimization.Matpi(param.P, param.Pb, param.q0, acont, param.Acont, pi);
			SmicQuadraticMinimization.Aqlpro(acont, pi, rq);
			SmicQuadraticMinimization.Matpr(param.P, param.Pb, ref param.q0, param.Pr, param.Prb, ref param.qr, rq);
			this._probaScenarios = FillProbaScenarios(rq);
			// Must follow FillProbaScenarios, because the net vector and both conditional matrices
			// are computed from _probaScenarios.
			this.ScaleNetProbabilities(this._probaScenarios);
			// param.s rounded to three decimals; for example, 0.12345 becomes 0.123.
			this._quadraticCoeff = (float)Math.Round(param.s, 3);

			this.testPi = rq;
			this._matrixSimplexeResults = ApplySimplex(rq, param.Acont, param);
		}
		private void PrintTab(float[,] tab)
		{
			for (int i = 0; i < 100; i++)
			{
				for (int j = 0; j < 100; j++)
				{
					Console.Write(tab[i, j] + " ");
				}
				Console.WriteLine();
			}
		}
		/// <summary>
		/// Builds a constraint tableau from Acont and Vsdrs for each scenario, taken in the order
		/// Ordon returns, and solves it with Simplx. The returned table has nc rows and
		/// Math.Min(im, MAX_VEC_SEQ) columns. All working arrays are 1-based, with index 0 unused.
		/// </summary>
		private MatrixDefault ApplySimplex(float[] Pi, float[,] Acont, Parametres param)
		{
			int[] ind0 = new int[100];
			// ind0 lists scenario indices in the order Ordon gives for Pi, and entries from index
			// 1 are read below.
			ind0 = SmicQuadraticMinimization.Ordon(Pi);
			float[] sdsu = new float[100];
			float[,] B = new float[100, 100];
			float[,] vcol = new float[100, 100];
			float[,] tab = new float[100, 100];
			int[] iposv = new int[100];
			int[] js = new int[100];
			int ier = 0;
			int k = 0;
			int n, ksim;
			//CONTRAINTES: Vcol=Btc et Vsdrs.q=Vsdrs.
			float[] Vsdrs = new float[30];
			float ee;
			int ind;
			int kr = 1;
			// Right-hand side for constraint kr: the Pi-weighted sum of column kr of Acont, plus
			// eps1 times that column's plain sum. Example: nr = 1, n = 2, Acont[1,1] = Acont[2,1]
			// = 1, Pi[1] = 0.3 and Pi[2] = 0.5 give 0.8 + 2*eps1.
			while (kr <= param.nr)
			{
				ee = 0.0f;
				int j = 1;
				while (j <= param.n)
				{
					ee = ee + (Acont[j, kr] * Pi[j]);
					j = j + 1;
				}
				Vsdrs[kr] = ee;
				kr = kr + 1;
			}
			kr = 1;
			while (kr <= param.nr)
			{
				ee = 0.0f;
				int j = 1;
				while (j <= param.n)
				{
					ee = ee + Acont[j, kr];
					j = j + 1;
				}
				Vsdrs[kr] = Vsdrs[kr] + (param.eps1 * ee);
				kr = kr + 1;
			}
			// im becomes the scenario count n, which bounds the scenarios solved below.
			param.im = param.n;
			int i = 1;
			while (i <= param.im)
			{
				ind = ind0[i];
				int j = 1;
				while (j <= param.nc)
				{
					vcol[j, 1] = 0;
					j = j + 1;
				}
				vcol[ind, 1] = 1;
				tab[1, 1] = 0;
				j = 1;
				while (j <= param.nc)
				{
					tab[1, j + 1] = vcol[j, 1];
					kr = 1;
					while (kr <= param.nr)
					{
						tab[kr + 1, j + 1] = -Acont[j, kr];
						kr = kr + 1;
					}
					j = j + 1;
				}
				kr = 1;
				while (kr <= param.nr)
				{
					tab[kr + 1, 1] = Vsdrs[kr];
					kr = kr + 1;
				}
				SmicQuadraticMinimization.Simplx(tab, ref ier, js, iposv);
				if (ier != 0)
				{
					Debug.WriteLine("ier = " + ier.ToString());
					Debug.WriteLine("Erreur dans l'algorithme du simplexe");
				}
				sdsu[ind] = tab[1, 1];
				i = i + 1;
			}
			k = 0;
			// Only the first Math.Min(im, MAX_VEC_SEQ) scenarios of the ordering get a column.
			// With k fixed at 0, ksim is simply ind0[i].
			n = Math.Min(param.im, MAX_VEC_SEQ);
			i = 1;
			while (i <= n)
			{
				//CALCUL DES DATA MODELLES
				ksim = ind0[i + k];
				// vcol is a unit column with a 1 at ksim, so the objective row picks out that one
				// scenario.
				int j = 1;
				while (j <= param.nc)
				{
					vcol[j, 1] = 0;
					j = j + 1;
				}
				vcol[ksim, 1] = 1;
				tab[1, 1] = 0;
				// Tableau layout: row 1 is the objective, with tab[1,1] = 0. Row kr+1 holds the
				// right-hand side Vsdrs[kr] in column 1, followed by the negated Acont entries for
				// constraint kr.
				j = 1;
				while (j <= param.nc)
				{
					tab[1, j + 1] = vcol[j, 1];
					kr = 1;
					while (kr <= param.nr)
					{
						tab[kr + 1, j + 1] = -Acont[j, kr];
						kr = kr + 1;
					}
					j = j + 1;
				}
				kr = 1;
				while (kr <= param.nr)
				{
					tab[kr + 1, 1] = Vsdrs[kr];
					kr = kr + 1;
				}
				SmicQuadraticMinimization.Simplx(tab, ref ier, js, iposv);
				// A non-zero ier is only written to the debug output; the tableau is still read
				// below.
				if (ier != 0)
				{
					Debug.WriteLine("ier = " + ier.ToString());
					Debug.WriteLine("Erreur dans l'algorithme du simplexe");
				}
				// Each iposv entry that is at most nc names a scenario column of B, and that
				// column receives the value in column 1 of the row. Afterwards, js entries that
				// are at most nc are set to zero in B.
				kr = 1;
				while (kr <= param.nr)
				{
					if (iposv[kr] <= param.nc) B[ksim, iposv[kr]] = tab[kr + 1, 1];
					kr = kr + 1;
				}
				kr = 1;
				while (kr <= param.nc)
				{
					if (js[kr] <= param.nc) B[ksim, js[kr]] = 0;
					kr = kr + 1;
				}
				i++;	// next iteration in simplex algorithm
			}
			//Affichage dans un Tableau
			MatrixDefault tempMatrix = new MatrixDefault(param.nc, n);
			// Cell [ki-1, j-1] is B[ind0[j], ind0[ki]], so rows and columns both follow the Ordon
			// order. Labels are built only while the first column is filled, so each label is
			// added once.
			for (int j = 1; j <= n; j++)
			{
				ksim = ind0[j + k];
				for (int ki = 1; ki <= param.nc; ki++)
				{
					ind = ind0[ki];
					if (j == 1)
					{
						string labelSimplex = "Max S" + FindIndexScenario(AdaptNameRow(param.Ind[ind]));
						string labelRow;
						int indexNameScenario = FindIndexScenario(AdaptNameRow(param.Ind[ind]));
						string preString;
						// With ten or more scenarios, single-digit indices get a leading zero.
						// Example: with 12 scenarios, index 3 and name 101 give the row label "03
						// : 101".
						if (this._project.ScenarioList.Count >= 10 && indexNameScenario < 10)
						{
							preString = "0";
						}
						else
						{
							preString = "";
						}
						labelRow = "" + preString + indexNameScenario + " : " + AdaptNameRow(param.Ind[ind]);
						// Every row gets a label, but only the first n rows also add a column
						// label, matching the table's n columns.
						if (ki <= n)
						{
							this._colsNameListSimplexe.Add(labelSimplex);
						}
						this._rowsNameListSimplexe.Add(labelRow);
					}
					tempMatrix[ki - 1, j - 1] = B[ksim, ind];
				}
			}
			return tempMatrix;

		}

		/// <summary>
		/// Returns the 1-based position of the scenario with this name, or 0 when no scenario
		/// matches.
		/// </summary>
		private int FindIndexScenario(string nameScenario)
		{
			for (int i = 0; i < this._project.ScenarioList.Count; i++)
			{
				if(((Scenario)this._project.ScenarioList[i]).NameScenario() == nameScenario)
				{
					return i + 1;
				}
			}
			return 0;
		}
		/// <summary>
		/// Left-pads the number with zeros to the hypothesis count, because an int loses leading
		/// zeros. Example: with 3 hypotheses, 1 becomes "001" and 101 stays "101"; a longer number
		/// is returned as is.
		/// </summary>
		private string AdaptNameRow(int nameRow)
		{
			//label scenario <-> nomColonne
			string tempName = "";
			if (nameRow.ToString().Length == this._project.HypothesisList.Count)
			{
				return nameRow.ToString();
			}
			tempName = nameRow.ToString();
			while (tempName.Length < this._project.HypothesisList.Count)
			{
				tempName = "0" + tempName;
			}
			return tempName;
		}
		/// <summary>
		/// Builds a (Width+1) by (Height+1) array with row and column 0 left at zero, and the input
		/// transposed and shifted by one. Example: input [0,1] lands at output [2,1].
		/// </summary>
		private float[,] FillParametersFromMatrix(MatrixDefault matrixProba)
		{
			float[,] paramMatrixProba = new float[matrixProba.Width + 1, matrixProba.Height + 1];
			for (int line = 0; line < matrixProba.Width; line++)
			{
				for (int column = 0; column < matrixProba.Height; column++)
				{
					paramMatrixProba[line + 1, column + 1] = matrixProba[column, line];
				}
			}
			return paramMatrixProba;
		}
		/// <summary>
		/// Needs _matrixPNet, _matrixPbNet and _probaVectorNet from a prior ComputeResultData. For
		/// each hypothesis line, the net matrices with _delta added at [line,line] go through the
		/// same quadratic steps. Each column then gets (net[line] * (new[column] - net[column])) /
		/// (net[column] * _delta). Example: net[line] = 0.5, net[column] = 0.4, new = 0.42 and
		/// delta = 0.1 give 0.25.
		/// </summary>
		public void ComputeElasticityMatrix()
		{
			MatrixDefault tempMatrixElasticity = new MatrixDefault(this._project.HypothesisList.Count, this._project.HypothesisList.Count);
			VectorProbabilities vectorProbaPlus, vectorProbaNet;
			Parametres param = Parametres.GetInstance();
			float[,] acont = new float[100, 100];
			float[] pi = new float[100];
			float[] rq = new float[100];
			param.m = this._project.HypothesisList.Count;
			param.Init();
			for (int line = 0; line < this._project.HypothesisList.Count; line++)
			{
				for (int column = 0; column < this._project.HypothesisList.Count; column++)
				{
					param.P = this.FillParametersFromMatrix(this.FillTempMatrix(line, this._matrixPNet));
					param.Pb = this.FillParametersFromMatrix(this.FillTempMatrix(line, this._matrixPbNet));
					SmicQuadraticMinimization.Matpi(param.P, param.Pb, param.q0, acont, param.Acont, pi);
					SmicQuadraticMinimization.Aqlpro(acont, pi, rq);
					SmicQuadraticMinimization.Matpr(param.P, param.Pb, ref param.q0, param.Pr, param.Prb, ref param.qr, rq);
					vectorProbaPlus = this.FillProbaScenarios(rq);
					vectorProbaNet = this.ComputeVectorProbaNet(vectorProbaPlus);

					//calcul final de l'elasticite
					tempMatrixElasticity[line,column] = (this._probaVectorNet[line] * (vectorProbaNet[column] - this._probaVectorNet[column])) / (this._probaVectorNet[column] * this._delta);
				}

			}
			this._matrixElasticity = tempMatrixElasticity;
		}
		/// <summary>
		/// Copies matrixCond with _delta added to the single diagonal entry [index, index]; for
		/// example, 0.6 with a delta of 0.1 becomes 0.7.
		/// </summary>
		private MatrixProbabilities FillTempMatrix(int index, MatrixProbabilities matrixCond)
		{
			MatrixProbabilities tempMatrix = new MatrixProbabilities(this._project.HypothesisList.Count);
			for (int line = 0; line < this._project.HypothesisList.Count; line++)
			{
				for (int column = 0; column < this._project.HypothesisList.Count; column++)
				{
					if (line == index && column == index)
					{
						tempMatrix[line, column] = matrixCond[line, column] + this._delta;
					}
					else
					{
						tempMatrix[line, column] = matrixCond[line, column];
					}
				}
			}
			return tempMatrix;
		}
		/// <summary>
		/// Position i follows ScenarioList order, and each value is looked up in the quadratic
		/// result by the scenario's name.
		/// </summary>
		private VectorProbabilities FillProbaScenarios(float[] resultQP)
		{
			int i = 0;
			VectorProbabilities vectorProbaScenarios = new VectorProbabilities(this._project, this._project.ScenarioList.Count);
			foreach (Scenario sc in this._project.ScenarioList)
			{
				vectorProbaScenarios[i] = SmicQuadraticMinimization.GetProbaScenario(sc.NameScenario(), resultQP);
				i++;
			}
			return vectorProbaScenarios;
		}

		/// <summary>
		/// _probaVectorNet must be set first, because both conditional matrices divide by it.
		/// </summary>
		private void ScaleNetProbabilities(VectorDefault vectorProbaScenarios)
		{
			this._probaVectorNet = ComputeVectorProbaNet(vectorProbaScenarios);
			this._matrixPNet     = ComputeMatrixProbaCondR(vectorProbaScenarios);
			this._matrixPbNet    = ComputeMatrixProbaCondNR(vectorProbaScenarios);
		}

		/// <summary>
		/// The net probability of hypothesis i is the sum of the probabilities of scenarios whose
		/// event i is realized. Example: scenarios at 0.3, 0.2, 0.4 and 0.1, with event 0 realized
		/// only in the first two, give 0.5.
		/// </summary>
		private VectorProbabilities ComputeVectorProbaNet(VectorDefault vectorProbaScenarios)
		{
			VectorProbabilities vectorProbaNet = new VectorProbabilities(this._probaVector.Height);
			MatrixDefault matrixTeta = ComputeMatrixTeta(this._project.ScenarioList.Count);
			for (int i = 0; i < vectorProbaNet.Height; i++)
			{
				for (int j = 0; j < this._project.ScenarioList.Count; j++)
				{
					if (matrixTeta[j, i] == 1.0f)
					{
						vectorProbaNet[i] = vectorProbaNet[i] + vectorProbaScenarios[j];
					}
				}
			}
			return vectorProbaNet;
		}
		/// <summary>
		/// The diagonal holds the net probability itself. Off-diagonal cell [line, column] sums the
		/// scenarios where both events are realized and divides by net[column]. Example: a joint
		/// 0.3 over a net 0.5 gives 0.6.
		/// </summary>
		private MatrixProbabilities ComputeMatrixProbaCondR(VectorDefault vectorProbaScenarios)
		{
			MatrixProbabilities matrixProbaNetCondR = new MatrixProbabilities(this._matrixP.Height);
			float sum = 0.0f;
			for (int line = 0; line < matrixProbaNetCondR.Height; line++)
			{
				for (int column = 0; column < matrixProbaNetCondR.Width; column++)
				{
					if (line == column)
					{
						matrixProbaNetCondR[line, column] = this._probaVectorNet[column];
					}
					else
					{
						sum = 0.0f;
						for (int j = 0; j < this._project.ScenarioList.Count; j++)
						{
							if (ComputeT(line, column, j) == 1) sum += vectorProbaScenarios[j];
						}
						matrixProbaNetCondR[line, column] = sum / this._probaVectorNet[column];
					}
				}
			}
			return matrixProbaNetCondR;
		}
		/// <summary>
		/// Cell [line, column] sums the scenarios where event line is realized and event column is
		/// not, divided by 1 - net[column], so the diagonal comes out zero. Example: 0.2 over 1 -
		/// 0.5 gives 0.4. A net value of 1 divides by zero.
		/// </summary>
		private MatrixProbabilities ComputeMatrixProbaCondNR(VectorDefault vectorProbaScenarios)
		{
			MatrixProbabilities matrixProbaNetCondNR = new MatrixProbabilities(this._matrixP.Height);
			float sum = 0.0f;
			for (int line = 0; line < matrixProbaNetCondNR.Height; line++)
			{
				for (int column = 0; column < matrixProbaNetCondNR.Width; column++)
				{
					sum = 0.0f;
					for (int j = 0; j < this._project.ScenarioList.Count; j++)
					{
						if (this.ComputeS(line, column, j) == 1) sum += vectorProbaScenarios[j];
					}
					matrixProbaNetCondNR[line, column] = sum / (1.0f - this._probaVectorNet[column]);
				}
			}
			return matrixProbaNetCondNR;
		}
		/// <summary>
		/// One row per scenario in ScenarioList order and one column per event position in its
		/// EventList, with 1 when realized and 0 otherwise. ComputeVectorProbaNet treats event
		/// position as hypothesis position.
		/// </summary>
		private MatrixDefault ComputeMatrixTeta(int nbScenarios)
		{
			int indexRow = 0;
			int indexColumn;
			MatrixDefault matrixTeta = new MatrixDefault(nbScenarios, this._probaVector.Height);
			foreach (Scenario sc in this._project.ScenarioList)
			{
				indexColumn = 0;
				foreach (Event evt in sc.EventList)
				{
					if (evt.IsRealized)
					{
						matrixTeta[indexRow, indexColumn] = 1.0f;
					}
					else
					{
						matrixTeta[indexRow, indexColumn] = 0.0f;
					}
					indexColumn++;
				}
				indexRow++;
			}
			return matrixTeta;
		}
		/// <summary>
		/// Returns 1 when the events at both positions are realized in the scenario, otherwise 0.
		/// </summary>
		private int ComputeT(int posHyp1, int posHyp2, int indexScenario)
		{
			int tempValue;
			if (((Event)((Scenario)this._project.ScenarioList[indexScenario]).EventList[posHyp1]).IsRealized
				&&
				((Event)((Scenario)this._project.ScenarioList[indexScenario]).EventList[posHyp2]).IsRealized
			)
			{
				tempValue = 1;
			}
			else
			{
				tempValue = 0;
			}
			return tempValue;
		}
		/// <summary>
		/// Returns 1 when the first event is realized and the second is not, otherwise 0.
		/// </summary>
		private int ComputeS(int posHyp1, int posHyp2, int indexScenario)
		{
			int tempValue;
			if (((Event)((Scenario)this._project.ScenarioList[indexScenario]).EventList[posHyp1]).IsRealized
				&&
				!((Event)((Scenario)this._project.ScenarioList[indexScenario]).EventList[posHyp2]).IsRealized
			)
			{
				tempValue = 1;
			}
			else
			{
				tempValue = 0;
			}
			return tempValue;
		}
		#region XML load & save
		// overrides
		public override XmlNode ToXML()
		{
			XmlNode node = XMLData.Instance.MarkupCreate("expert");

			XMLData.Instance.XmlNodeAppend(node, "firstname", this._shortLabel);
			XMLData.Instance.XmlNodeAppend(node, "lastname", this._longLabel);
			XMLData.Instance.XmlNodeAppend(node, "group", this._groupName);
			XMLData.Instance.XmlNodeAppend(node, "email", this._email);
			XMLData.Instance.XmlNodeAppend(node, "telephone", this._telephone);
			XMLData.Instance.XmlNodeAppend(node, "adress", this._adress);
			XMLData.Instance.XmlNodeAppend(node, "company", this._company);
			XMLData.Instance.XmlNodeAppend(node, "profession", this._profession);
			XMLData.Instance.XmlNodeAppend(node, "comment", this._description);
			XMLData.Instance.XmlNodeAppend(node, "weight", this._weight.ToString());

			// One fragment is reused for the three blocks. Appending a DocumentFragment moves its
			// children into node and leaves it empty, so setting InnerXml again starts fresh. Each
			// block's first child gets a size attribute equal to its Height.
			XmlDocumentFragment docFrag = XMLData.Instance.XMLDocument.CreateDocumentFragment();
			docFrag.InnerXml = this._probaVector.toXml("probabilities");
			
			XmlAttribute newAttribute = XMLData.Instance.XMLDocument.CreateAttribute("size");
			newAttribute.Value = this._probaVector.Height.ToString();

			docFrag.FirstChild.Attributes.Append(newAttribute);
			node.AppendChild(docFrag);

			docFrag.InnerXml = this._matrixP.toXml("matrixP");

			newAttribute = XMLData.Instance.XMLDocument.CreateAttribute("size");
			newAttribute.Value = this._matrixP.Height.ToString();

			docFrag.FirstChild.Attributes.Append(newAttribute);
			node.AppendChild(docFrag);

			docFrag.InnerXml = this._matrixPb.toXml("matrixPb");

			newAttribute = XMLData.Instance.XMLDocument.CreateAttribute("size");
			newAttribute.Value = this._matrixPb.Height.ToString();

			docFrag.FirstChild.Attributes.Append(newAttribute);
			node.AppendChild(docFrag);
			return node;
		}
		/// <summary>
		/// Children may come in any order, with two exceptions. probabilities must precede matrixP
		/// and matrixPb, whose size is its child count (0 if it has not been seen yet). matrixP
		/// must precede matrixPb, whose check reads _matrixP.Height. The size attribute is ignored,
		/// and int.Parse throws on non-numeric weight text.
		/// </summary>
		public override void FromXML(XmlNode rootNode)
		{
			int newSize = 0;
			if (rootNode == null)
				return;
			int matrixSize;
			foreach (XmlNode node in rootNode.ChildNodes)
			{
				if(node.Name ==  "firstname")
					this._shortLabel = node.InnerText;
				else if(node.Name ==  "lastname")
					this._longLabel = node.InnerText;
				else if(node.Name ==  "group")
					this._groupName = node.InnerText;
				else if(node.Name ==  "email")
					this._email = node.InnerText;
				else if(node.Name ==  "telephone")
					this._telephone = node.InnerText;
				else if(node.Name ==  "adress")
					this._adress = node.InnerText;
				else if(node.Name ==  "company")
					this._company = node.InnerText;
				else if(node.Name ==  "profession")
					this._profession = node.InnerText;
				else if(node.Name ==  "comment")
					this._description = node.InnerText;
				else if(node.Name == "weight")
					this._weight = int.Parse(node.InnerText);
				else if(node.Name == "probabilities")
				{
					// Convert.ToInt16 throws an OverflowException above 32767 child nodes.
					newSize = Convert.ToInt16(node.ChildNodes.Count);
					// The vector and matrices are built with a null project, and loading does not
					// change _project.
					this._probaVector = new VectorProbabilities((Project)null, newSize);
					this._probaVector.Height = newSize;
					this._probaVector.Width = 1;
					this._probaVector.FillFromXml(node.OuterXml);
				}
				else if(node.Name == "matrixP")
				{
					matrixSize = newSize;
					this._matrixP = new MatrixProbabilities((Project)null, matrixSize, matrixSize);
					this._matrixP.Height = matrixSize;
					this._matrixP.Width  = matrixSize;
					this._matrixP.FillFromXml(node.OuterXml);
				}
				else if(node.Name == "matrixPb")
				{
					matrixSize = newSize;
					// A size mismatch is only logged to the debug output.
					if(matrixSize != this._matrixP.Height) Debug.WriteLine("matrices de tailles differentes");
					this._matrixPb = new MatrixProbabilities((Project)null, matrixSize, matrixSize);
					this._matrixPb.Height = matrixSize;
					this._matrixPb.Width  = matrixSize;
					this._matrixPb.FillFromXml(node.OuterXml);
				}
			}
		}
		#endregion // XML load & save

		/// <summary>
		/// The copy goes through the full constructor, so it shares _project, which must be set,
		/// and copies the contact fields and weight. Its probability data starts zero-filled
		/// instead of matching this expert's values.
		/// </summary>
		public override object Clone()
		{
			return new Expert(this._project, this._shortLabel
									, this._longLabel, this._email
									, this._telephone, this._adress, this._company
									, this._profession, this._description, this._groupName, this._weight);
		}

		/// <summary>
		/// Unlike ToXML, the long label comes before the short label here.
		/// </summary>
		public override string[] ToArray()
		{
			string[] lS=
				new string[]{this._longLabel
				, this._shortLabel, this._groupName, this._profession
				, this._company, this._adress, this._telephone, this._email
				, this._description
				, this._weight.ToString()};
			return lS;
		}
		public override void ToWordSimple(WordDocumentEditor.DocumentEditor wordEditor)
		{
			wordEditor.WriteLn(this._shortLabel + " " + this._longLabel);
		}
		/// <summary>
		/// Replaces the base detail output and writes the description under its own Expert label
		/// key. The weight is listed whenever it is non-zero.
		/// </summary>
		protected override void ToWordDetailed(WordDocumentEditor.DocumentEditor wordEditor, bool displayEmpty)
		{
			if (displayEmpty || this._company != string.Empty)
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Expert.Company") + " : " + this._company);
			if (displayEmpty || this._profession != string.Empty)
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Expert.Profession") + " : " + this._profession);
			if (displayEmpty || this._adress != string.Empty)
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Expert.Adress") + " : " + this._adress);
			if (displayEmpty || this._telephone != string.Empty)
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Expert.Phone") + " : " + this._telephone);
			if (displayEmpty || this._email != string.Empty)
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Expert.EMail") + " : " + this._email);
			if (displayEmpty || this._description != string.Empty)
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Expert.Description") + " : " + this._description);
			if (displayEmpty || this._groupName != string.Empty)
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Expert.ExpertsGroup") + " : " + this._groupName);
			if (displayEmpty || this._weight != 0)
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Expert.Weight") + " : " + this._weight.ToString());
		}
		#region Accessors
		/// <summary>
		/// Unlike Element's label properties, these setters do not set Project.HasChanged.
		/// </summary>
		public string EMail
		{ 
			get{ 
				return this._email;}
			set{ 
				this._email = value;
			}
		} 
		public string Telephone
		{ 
			get{ 
				return this._telephone;}
			set{ 
				this._telephone = value;
			}
		} 
		public string Adress
		{ 
			get{ 
				return this._adress;}
			set{ 
				this._adress = value;
			}
		} 
		public string Company
		{ 
			get{ 
				return this._company;}
			set{ 
				this._company = value;
			}
		} 
		public string Profession
		{ 
			get{ 
				return this._profession;}
			set{ 
				this._profession = value;
			}
		} 
		public string GroupName
		{ 
			get{ 
				return this._groupName;}
			set{ 
				this._groupName = value;
			}
		} 
		public Project project
		{ 
			get{ 
				return this._project;
			}
			set{ 
				this._project = value;
			}
		} 
		public float QuadraticCoeff
		{ 
			get{ 
				return this._quadraticCoeff;
			}
			set{ 
				this._quadraticCoeff = value;
			}
		} 
		public int Weight
		{ 
			get{
				return this._weight;
			}
			set{
				this._weight = value;
			}
		}
		public MatrixProbabilities MatrixP
		{ 
			get{ 
				return this._matrixP;
			}
			set{ 
				this._matrixP= value;
			}
		}
		public MatrixProbabilities MatrixPb
		{ 
			get{ 
				return this._matrixPb;
			}
			set{ 
				this._matrixPb= value;
			}
		}
		public VectorProbabilities ProbaVector
		{ 
			get{ 
				return this._probaVector;
			}
			set{ 
				this._probaVector = value;
			}
		}
		public MatrixProbabilities MatrixPNet
		{ 
			get{ 
				return this._matrixPNet;
			}
			set{ 
				this._matrixPNet= value;
			}
		}
		public MatrixProbabilities MatrixPbNet
		{ 
			get{ 
				return this._matrixPbNet;
			}
			set{ 
				this._matrixPbNet= value;
			}
		}
		public VectorProbabilities ProbaVectorNet
		{ 
			get{ 
				return this._probaVectorNet;
			}
			set{ 
				this._probaVectorNet = value;
			}
		} 
		public VectorProbabilities ProbaScenarios
		{ 
			get{ 
				return this._probaScenarios;
			}
			set{ 
				this._probaScenarios = value;
			}
		}
		public MatrixDefault MatrixElasticity
		{ 
			get{ 
				return this._matrixElasticity;
			}
			set{ 
				this._matrixElasticity = value;
			}
		} 
		/// <summary>
		/// Nothing in this class sets or reads this flag except through the property.
		/// </summary>
		public bool MatricesChanged
		{ 
			get{ 
				return this._matricesChanged;
			}
			set{ 
				this._matricesChanged = value;
			}
		} 
		public MatrixDefault MatrixSimplexeResults
		{ 
			get{ 
				return this._matrixSimplexeResults;
			}
			set{ 
				this._matrixSimplexeResults = value;
			}
		}
		/// <summary>
		/// Set in the full constructor to Math.Min(scenario count, 16); ApplySimplex does not read
		/// it.
		/// </summary>
		public int NbIterationSimplexe
		{ 
			get{ 
				return this._nbIterationSimplexe;
			}
			set{ 
				this._nbIterationSimplexe = value;
			}
		}
		public ArrayList ColsNameListSimplexe
		{ 
			get{ 
				return this._colsNameListSimplexe;
			}
			set{ 
				this._colsNameListSimplexe = value;
			}
		}
		public ArrayList RowsNameListSimplexe
		{ 
			get{ 
				return this._rowsNameListSimplexe;
			}
			set{ 
				this._rowsNameListSimplexe = value;
			}
		}
		#endregion //Accessors
	}
}
