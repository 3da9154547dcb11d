/*
 * Turns pairwise input matrices into weights for every combination of m hypotheses and back. Matpi
 * enumerates the 2^m - 1 scenarios with at least one hypothesis present and builds the quadratic
 * matrix A, the vector Q and the 0/1 matrix Acont. Aqlpro, pivoting through Nvlbas, finds Pi with
 * W = Q + Aᵀ·Pi. Matpr then rebuilds pairwise matrices and the score s from Pi, and writes the
 * scenario codes into Ind that GetProbaScenario searches. Sizes, W and Ind live in the Parametres
 * singleton, so Init must run first, and Matpr must follow Aqlpro on the same n. Simplx with
 * Simp1–Simp3 is a separate two-phase simplex on a tableau, and Ordon ranks weights.
 */
using System;
using System.Windows.Forms;

namespace SmicQP
{
    // Cette classe gère tout le coeur du calcul, à deux exceptions près : les blocs simpx1 & simpx2 qui
    // ont été réunis en un bloc, et la partie dédiée à l'affichage et aux interactions avec l'utilisateur.
    public class SmicQuadraticMinimization
    {
        public SmicQuadraticMinimization() {
        }

        /**
         * GetProbaScenario : prend en entrée un scénario et un tableau Pi 
         * renvoie la probabilité correspondante à ce scenario dans Pi.
         */
        public static float GetProbaScenario(string scenario, float[] Pi)
        {

            Parametres param = Parametres.GetInstance();
            int[] Ind = param.Ind;
            int n = param.n;
            //Etape 1 : on recherche le scénario dans Ind
            for (int i = 1; i <= n; i++)
            {
                // The string is read as a decimal number in Matpr's digit code, for example "101"
                // for hypotheses 1 and 3 with m = 3. A leading 0 simply drops, so "011" matches
                // 11. A non-numeric string makes Convert.ToInt32 throw.
                if (Ind[i] == Convert.ToInt32(scenario))
                {
                    return Pi[i];
                }
            }
            return -1.0f;
        }

        /** 
         * Pour le trajet P1,PB1,q1 -> nouvelle matrice Q , score2
         * A et Acont jouent le rôle des matrices vides en entrée
         */
        public static void Matpi(float[,] P1, float[,] Pb1, float q1, float[,] A, float[,] Acont, float[] Q) 
        {

            Parametres param = Parametres.GetInstance();
            int m = param.m;
            int n = param.n;
            float[,] D = param.D;
            float[,] Db = param.Db;
            int d0 = param.d0;
            float eps = param.eps;
            int nc = param.nc;
            int nr = param.nr;

            //Variables locales 
            int j,k,l,s,t,k1,k2,k0,i0;
            int[] scenario1 = new int[8];
            int[] scenario2 = new int[8];
            float fl;
            float[,] A11 = new float[7,7];
            float[,] A01 = new float[7,7];

            // A11[k,j] weights the joint term P1[k,j]*P1[k,k] by D, and A01[k,j] weights
            // Pb1[k,j]*(1 - P1[k,k]) by Db. The diagonal of A11 is then replaced by
            // P1[j,j]*D[j,j]. The 7 by 7 buffers cap m at 6.
            for (j = 1; j <= m; j++)
            {
                for (k = 1; k <= m; k++)
                {
                    A11[k, j] = P1[k, j] * P1[k, k] * D[k, j];
                    A01[k, j] = Pb1[k, j] * (1.0f - P1[k, k]) * Db[k, j];
                }
                A11[j, j] = P1[j, j] * D[j, j];
            }
            // k0 = n - 1 counts the scenarios that are not all absent. That block of A starts at
            // d0 with eps on the diagonal, and each Q row starts at (q1 - 1)*d0. Row and column n
            // form a border of 1 and -1, with A[n,n] = 0 and Q[n] = 1.
            k0 = Convert.ToInt32( Math.Pow(2, m) - 1);
            for(j=1;j<=k0;j++){
                for(k=1;k<=k0;k++)
                    A[j,k] = d0;                 
                A[j,n] = -1.0f;
                A[n,j] = 1.0f;
                A[j,j] = eps;
                Q[j] = (q1 - 1) * d0;
            }
            A[n, n]= 0.0f;
            Q[n] = 1.0f;
            // Each of the nc rows is cleared and gets 1 in column nr. The scenario loop later
            // marks pair columns 1..nr-1, so row n keeps only that last 1.
            for (l = 1; l <= nc; l++)
            {
                for (k = 1; k <= nr; k++)
                {
                    Acont[l, k] = 0.0f;
                }
                Acont[l,nr]=1.0f;
            }

            // Scenarios come from a binary countdown with scenario1[1] as the lowest bit:
            // refilling 1..s with ones and clearing s subtracts one. Starting from s = m + 1 turns
            // the zeroed array into all ones. For m = 2 the order is (1,1), (0,1), (1,0). At (0,0)
            // no 1 is found, s passes m and the loop ends, so i0 runs from 1 to n - 1.
            i0 = 0;
            s = m + 1;
            while (true)
            {
                for (k = 1; k <= s; k++)
                    scenario1[k] = 1;
                scenario1[s] = 0;

                for (s = 1; s <= m; s++)
                {
                    if (scenario1[s] == 1)
                        break;
                }
                if (s > m)
                    break;

                i0 = i0 + 1;

                for (j = 1; j <= m; j++)
                {
                    if (scenario1[j] == 0) continue;
                    for (k = 1; k <= m; k++)
                    {
                        fl = A01[k, j];
                        if (scenario1[k] == 1)
                            fl = A11[k, j];
                        // For each present hypothesis j, the weighted term of every k is
                        // subtracted: the joint term when k is present and the k-absent term
                        // otherwise.
                        Q[i0] = Q[i0] - fl;
                        // Here j and k are both present and j >= k. For example j = 3 and k = 2
                        // mark column 3 + 2 = 5; the largest value stays below nr.
                        if (scenario1[k] != 0 && j >= k)
                        {
                            k1 = j * (j - 1) / 2 + k;
                            Acont[i0, k1] = 1.0f;
                        }
                    }
                }

                // The same countdown runs over scenario2 for every scenario1, with t reset to m +
                // 1 so it restarts from all ones. k2 picks the row and i0 the column of A.
                k2 = 0;
                t = m + 1;
                while (true)
                {
                    for (k = 1; k <= t; k++)
                        scenario2[k] = 1;
                    scenario2[t] = 0;

                    for (t = 1; t <= m; t++)
                    {
                        if (scenario2[t] == 1)
                            break;
                    }
                    if (t > m)
                        break;

                    k2 = k2 + 1;
                    // D[k,j] is added when j and k are present in both scenarios, and Db[k,j] when
                    // j is present in both and k absent in both. A k present in only one scenario
                    // adds nothing. These conditions are unchanged when the two scenarios swap, so
                    // this block of A stays symmetric.
                    for (j = 1; j <= m; j++)
                    {
                        if (scenario1[j] == 1 && scenario2[j] == 1)
                            for (k = 1; k <= m; k++)
                            {
                                if (scenario1[k] == 1 && scenario2[k] == 1)
                                    A[k2, i0] = A[k2, i0] + D[k, j];
                                if (scenario1[k] == 0 && scenario2[k] == 0)
                                    A[k2, i0] = A[k2, i0] + Db[k, j];
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Looks for Pi ≥ 0 with W = Q + Aᵀ·Pi ≥ 0 and each W[j]·Pi[j] = 0 by complementary
        /// pivoting, with the pivots done in Nvlbas. On return, Pi holds the result and the shared
        /// W the matching values.
        /// </summary>
        public static void Aqlpro(float[,]A, float[]Q, float[]Pi)
        {
            Parametres param = Parametres.GetInstance();
            int n = param.n;
            float[]W = param.W;
            int i,j,l,k2,k1;
            float x1;
            // B holds the basis inverse in rows 1..n, and row k2 = n + 1 labels each basis column:
            // +i for W[i], -i for Pi[i], and 0 for the artificial start variable.
            float[,] B = new float[100, 100];

            k2 = n + 1;
            k1 = 1;
            // k1 is the smallest Q, the first on ties. If every Q is ≥ 0, x1 is 0 and nothing is
            // pivoted; the label loop then gives Pi = 0 and W = Q.
            for (j = 2; j < k2; j++)
            {
                if (Q[j] < Q[k1])
                    k1=j;
            }


            x1 = -Q[k1];
            if (x1 < 0)
                x1 = 0;
            // Shifting every W by x1 makes all of them non-negative. Row k1 of B becomes -1 in
            // every column, its own diagonal included.
            for (i = 1; i < k2; i++)
            {
                for (j = 1; j < k2; j++)
                    B[j,i] = 0.0f;
                W[i] = Q[i] + x1;
                B[i,i]= 1.0f;
                B[k1,i] = -1.0f;
                B[k2,i] = i;
            }

            // The artificial takes W[k1]'s place with value x1 and label 0, so Nvlbas starts by
            // bringing in Pi[k1], the complement of the W[k1] that left.
            if (x1 != 0)
            {
                W[k1] = x1;
                B[k2,k1] = 0.0f;
                Nvlbas(k1, B, A, Q, k2, Pi);
            }


            // Nvlbas used Pi as scratch, so Pi is rebuilt here: a column labelled -i gives Pi[i]
            // that column's W value, and any other label leaves 0.
            for (j = 1; j < k2; j++)
            {
                l = Convert.ToInt32(B[k2,j]);
                i = System.Math.Abs(l);
                Pi[i] = 0.0f;
                if(l<0) Pi[i] = W[j];
            }

            // Recomputes each W[j] as Q[j] plus the sum of A[i,j]*Pi[i], so W matches the final
            // Pi.
            for (j = 1; j < k2; j++)
            {
                x1 = Q[j];
                for (i = 1; i < k2; i++)
                {
                    x1 = x1 + A[i,j] * Pi[i];
                }
                W[j] = x1;
            }
        }

        /// <summary>
        /// Pivots starting with entering label nlo, and each leaving variable's complement enters
        /// next. It stops when label 0 leaves, when the entering column has no positive entry, or
        /// when nmax pivots are reached.
        /// </summary>
        public static void Nvlbas(int nlo, float[,] B, float[,] A, float[] Q, int n1, float[] Pi)
        {
            int i,j,k,nl1,n;
            float x1, x2;

            Parametres param = Parametres.GetInstance();
            float[] W = param.W;
            int icom = param.icom;
            int nmax = param.nmax;

            // icom is a local copy that is reset here, so nmax limits the pivots of this call
            // only.
            icom = 0;
		    nl1=nlo;
            for (; ; )
            {
		        n = Math.Abs(nl1);
		    
		        if(nl1==0) return;
			    // A positive label n brings in Pi[n], whose column is minus B applied to row n of
			    // A. A negative label brings in W[n], whose column is row n of B. Either column is
			    // written into Pi as scratch.
			    if(nl1>0)
			    {
			        for ( i  = 1 ; i < n1 ; i++ )
			        {
			            x1 = 0.0f;
			            for ( j  = 1 ; j < n1 ; j++ )
			                x1 =x1 - (  B[j,i] * A[n,j]  );
			            Pi[i] = x1;
			        }
			    }
			    else
			    {
				    for(i=1;i<n1; i++)
					    Pi[i]= B[n,i];
			    }


			    // With no positive entry the entering variable is not bounded, so the message is
			    // printed, the label is stored in column nlo of the label row and pivoting stops.
			    i= 1;
			    while(Pi[i] <= 0)
			    {
				    i = i + 1;
				    if(i >= n1)
				        break;
			    }
			
			    if(i >= n1)
			    {
                    Console.WriteLine("Le problème n'a pas de solution complementaire");
                    B[n1, nlo] = Math.Abs(nl1);
                    break;
			    }

			    // The smallest W[j]/Pi[j] over positive entries picks the leaving column k. x2 < 0
			    // means a strictly smaller ratio, so ties keep the earlier column. For example, W
			    // = (2, 3) and Pi = (1, 3) give ratios 2 and 1, so k = 2.
			    x1 = W[i]/Pi[i];
			    k=i;

			    for(j=i+1;j<n1;j++)
			    {
			        if(Pi[j] <= 0)
			            continue;
                    x2 = W[j] - x1 * Pi[j];
                    if (x2 >= 0)
                        continue;

                    x1 = W[j] / Pi[j];
                    k = j;					    
			    }

			    icom = icom + 1;
			    if(icom >= nmax )
			    {
                    MessageBox.Show("The results can't be computed. Too much iterations ! Algorithm failed");
				    break;
			    }
			
			    // Each row j of B is divided by Pi[k] in column k, and its other columns lose that
			    // multiple of the entering column.
			    for(j=1;j<n1;j++)
			    {
                    x1 = B[j,k]/Pi[k];

                    for(i=1;i<n1;i++)
                        B[j,i] = B[j,i] - x1 * Pi[i];
                    B[j,k] = x1;
			    }
			
			    // W is recomputed from Q through the updated B, so the next ratio test sees the
			    // new basis values.
			    for(i=1;i<n1;i++)
			    {
				    x1 = 0.0f;
				    for(j=1;j<n1;j++)
                        x1 = x1 + B[j, i] * Q[j];
                    W[i] = x1;
			    }
			    // The entering label is stored negated in column k. The label it replaces becomes
			    // the next entering label, and 0 there ends the next pass.
			    i = -nl1;
                nl1 = Convert.ToInt32(B[n1,k]);
			    B[n1,k] = i;
            }			  
		    
        }

        /// <summary>
        /// Rebuilds pairwise matrices Pp2 and Ppb2 from the scenario weights in Pi, writes each
        /// scenario's digit code into Ind, and stores in param.s a weighted squared distance
        /// between the inputs and these sums.
        /// </summary>
        public static void Matpr(float[,] P2, float[,] Pb2, ref float q2, float[,] Pp2, float[,] Ppb2, ref float qr2, float[] Pi)
        {
            Parametres param = Parametres.GetInstance();
            float[]W = param.W;
            int m = param.m;
            int[]Ind = param.Ind;
            float s = param.s;
            float[,] D = param.D;
            float[,] Db = param.Db;
            int d0 = param.d0;

            int l,r1,i,j,k0;
            float n;
            int[] z = new int[8];
            for (j = 1; j <= m; j++)
            {
                for (l = 1; l <= m; l++)
                {
                    Pp2[l,j] = 0.0f;
                    Ppb2[l,j] = 0.0f;
                }
            }
            // This is the same countdown as in Matpi, so r1 numbers scenarios in the order of
            // Aqlpro's Pi; it ends at r1 = n - 1.
            r1 = 0;
            k0 = m + 1;
            while (true)
            {   
                for (l = 1; l <= k0; l++)
                    z[l] = 1;
                z[k0]=0;
                for (k0 = 1; k0 <= m; k0++)
                {
                    if (z[k0] == 1)
                        break;
                }
                if (k0 > m)
                    break;
		
			    r1 = r1 + 1;
			    Ind[r1] = 0;
                // Ind[r1] writes the scenario as decimal digits, hypothesis 1 first: z = (0,1,1)
                // gives 011, stored as 11. Pp2[l,i] sums Pi over scenarios with both i and l
                // present, and Ppb2[l,i] over those with i present and l absent.
                for (i = 1; i <= m; i++)
                {
                    Ind[r1] = Ind[r1] * 10;
                    if (z[i] == 1)
                    {
                        Ind[r1] = Ind[r1] + 1;
                        for (l = 1; l <= m; l++)
                        {
                            if (z[l] == 1)
                                Pp2[l,i] = Pp2[l,i] + Pi[r1];
                            if (z[l] == 0)
                                Ppb2[l,i] = Ppb2[l,i] + Pi[r1];
                        }
                    }
                }
                
            }
            

            // Slot n is the border: qr2 takes W[n], then W[n] and Pi[n] swap values. Ind[n] = 0 is
            // the code of the scenario with nothing present.
            qr2 = W[r1 + 1];
            Ind[r1 + 1] = 0;
            W[r1 + 1] = Pi[r1 + 1];
            Pi[r1 + 1] = qr2;

            s = (float)(d0 * Math.Pow(q2 - qr2, 2));

            for (i = 1; i <= m; i++)
            {
                for (l = 1; l <= m; l++)
                {
                    // The squared gaps between the input products and the summed weights are
                    // weighted by D and Db.
                    s = s + (float)(Math.Pow(P2[l,i] * P2[l,l] - Pp2[l,i], 2) * D[l,i] + Math.Pow(Pb2[l,i] * (1 - P2[l,l]) - Ppb2[l, i], 2) * Db[l, i]);
                }
                // This diagonal correction, like the l = i terms above, is zero while D and Db
                // keep Init's zero diagonal.
                s = s - (float)(Math.Pow(Math.Pow(P2[i,i], 2) - P2[i,i], 2) * D[i,i] + Math.Pow(P2[i, i] - Pp2[i, i], 2) * D[i, i]);
            }

            // Row l is divided by the weight of l, and the Ppb2 row by its complement; then the
            // diagonal is restored. For example, weight 0.4 and Pp2[l,i] = 0.1 give 0.25, and Ppb2
            // is divided by 0.6. A weight of exactly 0 or 1 makes the float division yield
            // infinity or NaN.
            for (l = 1; l <= m; l++)
            {
                n = Pp2[l,l];
                for (i = 1; i <= m; i++)
                {
                    Pp2[l, i] = Pp2[l, i] / n;
                    Ppb2[l, i] = Ppb2[l, i] / (1 - n);
                }
                Pp2[l,l] = n;
            }

            // Dernières sorties 
            param.s = s;
        }

        /// <summary>
        /// Runs a two-phase simplex on tableau A. Row 1 is the objective, rows 2..nr+1 are the
        /// constraints and row nr+2 is the phase-one objective. Column 1 holds the constants and
        /// columns 2..nc+1 the variables. icase ends as 0 at an optimum, 1 when unbounded and -1
        /// when phase one fails.
        /// </summary>
        public static void Simplx(float[,] A, ref int icase, int[] Izrov, int[] Iposv)
        {
            Parametres param = Parametres.GetInstance();
		    int nr = param.nr;
            int nc = param.nc;

            int i,k,ip,m,nl1,kp;
            // LL lists the columns still allowed to enter and L2 the rows open to the ratio test.
            // Their sizes fit nc = 64 and nr = 22, the values for m = 6.
            int[] LL = new int[65];
		    int[] L2 = new int[23];

            double zero=0.000001;
            int lp,nl3;

            kp = 0;
            m = 0;
            ip = 0;
            float q1=0;
            float q=0;

            int nm = nr;
            int ll = nm + 2;
            nl1 = nc;
        
            
            for (k = 1; k <= nc; k++)
            {
                LL[k] = k;
                Izrov[k] = k;
            }
            nl3 = nr;
            // Each row starts with artificial variable nc + i as basic, which needs non-negative
            // constants. A negative one only prints a message.
            for (i = 1; i <= nr; i++)
            {
                if (A[i + 1, 1] < 0)
                    Console.WriteLine("Erreur dans la matrice AA");
                L2[i] = i;
                Iposv[i] = nc + i;
            }

            lp = 1;

            // Row nr + 2 is minus the sum of the constraint rows, so its column-1 value is minus
            // the total of the constants.
            for (k = 1; k <= nc + 1; k++)
            {
                q1 = 0;
                for (i = 1; i <= nr; i++)
                    q1 = q1 + A[i + 1, k];
                A[nr + 2, k] = -q1;

            }       

		

            for (; ; )
            {
                if (lp != 0)
                {
                    Simp1(A, ll - 1, LL, nl1, 0, ref kp, ref q1);
                    // No positive entry in the phase-one row while its value is still below -zero
                    // means the artificials cannot all reach 0.
                    if (q1 <= zero && A[nr + 2, 1] < -zero)
                    {
                        icase = -1;
                        break;
                    }
                    // At value about 0, an artificial still basic in row ip is pivoted out on that
                    // row's largest absolute entry, taken only if that entry is positive. When
                    // none remains, phase two starts.
                    if (q1 <= zero && A[nr + 2,1] <= zero)
                    {
                        for (ip = 1; ip <= nr; ip++)
                        {
                            if (Iposv[ip] != ip + nc)
                                continue;
                            Simp1(A, ip, LL, nl1, 1, ref kp, ref q1);
                            if (q1 > 0) break;
                        }
                        if (ip > nr)
                        {
                            lp = 0;
                            continue;
                        }
                    }
                    else
                    {
                        Simp2(A,L2,nl3,ref ip,kp,ref q);
                        if (ip == 0)
                        {
                            icase = -1;
                            break;
                        }
                    }

                    // The pivot includes row nr + 2. If an artificial left, column kp now holds
                    // it, so kp is dropped from LL, gets 1 added in row nr + 2, and the whole
                    // column is negated.
                    Simp3(A,ll-1,ip,kp);
                    if (Iposv[ip] >= nc + 1)
                    {
                        for (k = 1; k <= nl1; k++)
                        {
                            if (LL[k] == kp)
                                break;
                        }
                        nl1 = nl1- 1;
                        for (i = k; i <= nl1; i++)
                            LL[i] = LL[i + 1];
                        A[nr + 2, kp + 1] = A[nr + 2, kp + 1] + 1;
                        for (i = 1; i <= nr + 2; i++)
                            A[i, kp + 1] = -A[i, kp + 1];
                    }
                }
                else
                {
                    // Phase two works on row 1 and leaves row nr + 2 out of the pivot: no positive
                    // entry means optimal, and no bounding row means unbounded.
                    Simp1(A, 0, LL, nl1, 0, ref kp, ref q1);
                    if ( q1 <= 0)
                    {
                        icase = 0;
                        break;
                    }
                    Simp2(A, L2, nl3, ref ip, kp, ref q);
                    if (ip == 0)
                    {
                       icase = 1;
                       break;
                    }
                    Simp3(A, ll - 2, ip, kp);
                }

                // The entering and leaving variable numbers swap between Izrov and Iposv, with m
                // used only as a temporary.
                m = Izrov[kp];
                Izrov[kp] = Iposv[ip];
                Iposv[ip] = m;
            }
        }

        /// <summary>
        /// Returns in kp the column from LL[1..nll] whose entry in row MM + 1 is largest, or whose
        /// absolute value is largest when iabf is nonzero. bmax gets that entry with its sign. Ties
        /// keep the earlier column.
        /// </summary>
        public static void Simp1(float[,]A,int MM,int[]LL,int nll,int iabf, ref int kp,ref float bmax)
        {
            kp = LL[1];
            bmax = A[MM + 1,kp + 1];
            if (nll < 2) return;

            int nth;
            float test;
            for (nth = 2; nth <= nll; nth++)
            {
		        if(iabf==0)
			        test = A[MM + 1,LL[nth] + 1]-bmax;
		        else
			        test = Math.Abs(A[MM + 1,LL[nth] + 1])-System.Math.Abs(bmax);


		        if(test >0.0)
		        {
                    bmax = A[MM + 1, LL[nth] + 1];
			        kp=LL[nth];
		        }
            }
        }


        /// <summary>
        /// Among rows L2[1..nl2] whose entry in column kp + 1 is below -kern, picks ip with the
        /// smallest -A[row,1]/A[row,kp+1] and returns that ratio in q1. ip stays 0 when no row
        /// qualifies.
        /// </summary>
        public static void Simp2(float[,] A, int[] L2, int nl2, ref int ip, int kp, ref float q1)
        {
            Parametres param = Parametres.GetInstance();
            int nc = param.nc;

            int k1, i, k;

            double kern = 0.000001;
            float qp = 0, q;
            float r= 0;
            q= 0;

            ip = 0;
            if (nl2 < 1)
                return;



            for (k = 1; k <= nl2; k++)
            {
                if (A[L2[k] + 1, kp + 1] < -kern)
                    break;
            }
            if (k > nl2)
                return;

            q1 = -A[L2[k] + 1, 1] / A[L2[k] + 1, kp + 1];
            ip=L2[k];

            if (k + 1 > nl2)
                return;

            for (k = k + 1; k <= nl2; k++)
            {

                i = L2[k];
                if (A[i + 1,kp + 1] < -kern)
                {
                    q = -A[i + 1,1] / A[i + 1,kp + 1];
                    if (q < q1)
                    {
                        ip = i;
                        q1 = q;
                        continue;
                    }
                    else
                    {
                        // Equal ratios are compared column by column over 1..nc, and the row whose
                        // first differing ratio is smaller wins. If all ratios match, the earlier
                        // row stays.
                        if (q == q1)
                        {
                            for (k1 = 1; k1 <= nc; k1++)
                            {
                                qp = -A[ip + 1,k1 + 1]/ A[ip + 1,kp + 1];
                                r = -A[i + 1,k1 + 1]/ A[i + 1,kp + 1];
                                
                                if (r != qp)
                                    break;
                            }
                            if (r < qp)
                                ip = i;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the variables of row ip and column kp by pivoting on A[ip+1,kp+1] over rows
        /// 1..i1+1 and columns 1..nc+1.
        /// </summary>
        public static void Simp3(float[,] A, int i1, int ip, int kp)
        {
            Parametres param = Parametres.GetInstance();
            int nc = param.nc;

            int kk;
            int k1 = nc;
            int i;
            float pivinv = 1 / A[ip + 1,kp + 1];
            // In every other row, column kp is scaled by 1/pivot first, and then each other entry
            // loses the pivot-row entry times that scaled value. For example, with pivot 2, an
            // entry of 4 in column kp becomes 2, and an entry whose pivot-row value is 6 drops by
            // 12.
            if (i1 >= 0)
            {
                for (i = 1; i <= i1 + 1; i++)
                {
                    if (i - 1 != ip)
                    {
                        A[i,kp + 1] = A[i,kp + 1] * pivinv;

                        for (kk = 1; kk <= k1 + 1;kk++ )
                        {
                            if (kk - 1 != kp)
                                A[i, kk] = A[i, kk] - A[ip + 1, kk] * A[i, kp + 1];
                        }
                    }
                }
            }

            // The pivot row changes last because the other rows read its old values. It is negated
            // and divided by the pivot, and the pivot becomes 1/pivot.
            for (kk = 1; kk <= k1 + 1; kk++)
            {
                if (kk - 1 != kp)
                    A[ip + 1, kk] = -A[ip + 1, kk] * pivinv;
            }

            A[ip + 1, kp + 1] = pivinv;
     
        }

        /// <summary>
        /// Returns indices 1..n of Pj in decreasing order of value by repeatedly selecting the
        /// largest unused entry, with ties going to the lower index. For example, Pj = (0.2, 0.5,
        /// 0.5) gives 2, 3, 1.
        /// </summary>
        public static int[] Ordon(float[] Pj)
        {
            Parametres param = Parametres.GetInstance();
            int n = param.n;

            int i, j;
            int ip = 0;
            int[] cc = new int[65];
            int[] jj = new int[100];
            float pjmax;
            for (i = 1; i <= n; i++)
                cc[i] = 0;
            for (i = 1; i <= n; i++)
            {
                pjmax = -1.0f;
                for (j = 1; j <= n; j++)
                {
                    if (cc[j] == 0 && pjmax < Pj[j])
                    {
                        ip = j;
                        pjmax = Pj[ip];
                    }
                }

                jj[i] = ip;
                cc[ip] = 1;
            }

           return jj;
        }
    }
}
