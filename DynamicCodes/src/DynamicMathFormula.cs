/*
 * Base class for formulas compiled at runtime. CreateDynamicMathFormula rewrites the formula's
 * nombre[ and texte[ shortcuts into casts on var[. It places the result and a unique counter into
 * an embedded template resource, compiles that through DynamicClass and stores the original text
 * in Formula. CacheDynamicMathFormula reuses compiled instances keyed by that text. Subclasses
 * implement Evaluate and can call the Between and Date helpers.
 */
using System;
using System.Collections.Generic;

namespace DynamicCodes
{
    public abstract class DynamicMathFormula
    {
        public abstract Object Evaluate(IDynamicCaller Caller, params Object[] args);

        public override String ToString()
        {
            return Formula;
        }
        
        protected long Date()
        {
            // The result is a Windows file time, counted in 100-nanosecond ticks since 1601 UTC.
            return DateTime.Now.ToUniversalTime().ToFileTimeUtc();
        }

        /// <summary>
        /// Returns retour when valeur lies inside the inclusive range and 0 otherwise. For example,
        /// Between(5,1,10,7) gives 7 and Between(11,1,10,7) gives 0.
        /// </summary>
        protected int Between(int valeur, int min, int max, int retour)
        {
            if (valeur < min || valeur > max) return 0;
            return retour;
        }
        protected double Between(double valeur, double min, double max, double retour)
        {
            if (valeur >= min && valeur <= max) return retour;
            return 0;
        }
        protected decimal Between(decimal valeur, decimal min, decimal max, decimal retour)
        {
            if (valeur >= min && valeur <= max) return retour;
            return 0;
        }
		
		public static DynamicMathFormula CacheDynamicMathFormula(string Formula)
		{
			if(Cache.ContainsKey(Formula))
			{
				return Cache[Formula];
			}
			
			DynamicMathFormula v = CreateDynamicMathFormula(Formula);
			Cache.Add(v.Formula, v);
			return v;
		}
		
		public static DynamicMathFormula CreateDynamicMathFormula(string Formula)
		{
			// Each call compiles a new class named Formule0, Formule1 and so on, using the counter
			// value taken before the increment.
			int n = NbFormula++;

            // For example, "nombre[0] * 2" becomes "(decimal) var[0] * 2".
            string f = 
                Formula.Replace("nombre[", "(decimal) var[").
                Replace("texte[", "(string) var["); ;
			
			string code = "";
			System.IO.StreamReader SR = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("DynamicCodes.Ressources.Formule.cs"));
			try{				
				code = SR.ReadToEnd().Replace("__0__", n.ToString()).Replace("__1__", f);
			}finally{
				SR.Close();	
			}
			
			// The as cast yields null if the created object is not a DynamicMathFormula.
			DynamicMathFormula valeur = DynamicClass.GetClassFrom("DynamicCodes.Formule"+n, code, "") as DynamicMathFormula;
			valeur.Formula = Formula;
			return valeur;
		}
		
		private static int NbFormula = 0;
		
        protected DynamicMathFormula()
		{
		}

        public string Formula = "";
		
		protected static Dictionary<string, DynamicMathFormula> Cache = new Dictionary<string, DynamicMathFormula>();
    }
}
