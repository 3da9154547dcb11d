/*
 * Holds one shared set of sizes, input matrices, tolerances and output slots that the minimization
 * routines all read and write through GetInstance. Arrays are used from index 1, so index 0 stays
 * unused. m must be set before Init derives the other sizes from it.
 */
using System;

namespace SmicQP
{
    public class Parametres {
        //Entrée
        public int m;
        public int n;
        public int nc;
        public int nr;
        public int icom;
        public int nmax;
        public int d0;
        public int im;
        public float[,] P = new float[10,10];
        public float[,] Pb = new float[10,10];
        public float[,] D = new float[100,100];
        public float[,] Db = new float[100,100];
        public float eps = 0.01f;
        public float eps1 = 0.001f;
        public int[] Ind = new int[100];   
        public float[] W;

        //Sortie
        public float[,] Pr = new float[10,10];
        public float[,] Prb = new float[10,10];
        public float s;

        public float[,] Acont = new float[100,100];

        public float q0, qr;

        /// <summary>
        /// The instance is created on the first call, and every later call returns that same
        /// object, so values persist from one computation to the next.
        /// </summary>
        private static Parametres singleton = null;
        public static Parametres GetInstance() {
            if (singleton == null)
                singleton = new Parametres();
            return singleton;
        }

        //Constructeur par défaut
        public Parametres() {
        }

        public void Init() {
            // For m = 3, this gives n = 8 scenarios, nr = 7, nc = 8 and nmax = 80 pivots.
            n = Convert.ToInt32(Math.Pow(2,m));
            nr = (m * (m + 1)) / 2 + 1;
            nc = n;
            icom = 0;
            nmax = 10* n;   
            // D and Db get 1 off the diagonal and 0 on it over rows and columns 1..m, so diagonal
            // weights drop out of later sums unless they are set afterwards.
            for (int i = 1; i <= m; i++)
            {
                for (int j = 1; j <= m; j++)
                {
                        D[j, i] = 1.0f;
                        Db[j, i] = 1.0f;                        
                }
                D[i, i] = 0.0f;
                Db[i, i] = 0.0f;
            }
            
            // W is indexed up to n, so its 66 slots allow n = 64, that is m = 6.
            W = new float[66];
        }
        public void Print() {
            for (int i = 1; i <= m; i++)
            {
                for (int j = 1; j <= m; j++)
                    Console.Write(P[i, j] + " ");
                Console.WriteLine(" ");
            }

            for (int i = 1; i <= m; i++)
            {
                for (int j = 1; j <= m; j++)
                    Console.Write(Pb[i, j] + " ");
                Console.WriteLine(" ");
            }
        }
    }
}
