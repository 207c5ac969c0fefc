/*
 * Holds a store's identity fields, a per-size map of _Quantite entries keyed by string, a
 * Typeligne and a total quantity.
 */
using System.Collections.Generic;

namespace GestionVteBis
{
	public class CdeVteStock
	{
		public class _Quantite
		{
			public int Qte;
			public int Pos;
			public System.DateTime Date = System.DateTime.MinValue;
			/// <summary>
			/// Date stays DateTime.MinValue here, and Qte stays 0 with the date constructor.
			/// </summary>
			public _Quantite(int Qte, int Pos)
			{
				this.Qte = Qte;
				this.Pos = Pos;
			}
			public _Quantite(System.DateTime Date, int Pos)
			{
				this.Date = Date;
				this.Pos = Pos;
			}
		}
		public string Code_Mag = "";
		public string Nom_Mag = "";
		public string Ville_Mag = "";
		public string Societe = "";
		public Dictionary<string, _Quantite> QteTailles = new Dictionary<string, _Quantite>();
		public Typeligne Type;
		public string No_magasin = "";
		public int QteTotale = 0;
	}
}
