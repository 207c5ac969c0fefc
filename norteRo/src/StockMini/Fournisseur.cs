/*
 * Holds one supplier; only number, priority and active flag are XML-serialized, and the _Orig
 * fields keep the constructor's values for comparison.
 */
using System;
using System.Xml.Serialization;

namespace norteRo.StockMini
{
	public class Fournisseur
	{
		public string No_Fournisseur;
		[NonSerialized, XmlIgnore]
		public string Nom;
		[NonSerialized, XmlIgnore]
		public string No_PrioFourn;
		public int Priorite;
		[NonSerialized, XmlIgnore]
		public readonly int Priorite_Orig;
		public bool Actif;
		[NonSerialized, XmlIgnore]
		public readonly bool Actif_Orig;

		/// <summary>
		/// Priority 0 sorts after any non-zero one, lower non-zero first, ties by case-insensitive
		/// name: priorities 0, 2, 1 sort as 1, 2, 0.
		/// </summary>
		public static int SortByPriorite(Fournisseur x, Fournisseur y)
		{
			//On ignore les prios = 0 pour la recherche du fournisseur le + prioritaire
			if (x.Priorite != y.Priorite)
			{
				if (x.Priorite != 0 && (x.Priorite < y.Priorite || y.Priorite == 0))
					return -1;
				else
					return 1;
			}
			if (string.Compare(x.Nom, y.Nom, true) < 0)
				return -1;
			else if (string.Compare(x.Nom, y.Nom, true) > 0)
				return 1;
			return 0;
		}

		#region Constructeurs

		/// <summary>
		/// Needed by XmlSerializer; instances made here keep default _Orig values.
		/// </summary>
		public Fournisseur()
		{
		}

		public Fournisseur(string no_fournisseur, string nom, string no_prio_fourn, int priorite, bool Actif)
		{
			this.No_Fournisseur = no_fournisseur;
			this.Nom = nom;
			this.No_PrioFourn = no_prio_fourn;
			this.Priorite = priorite;
			this.Priorite_Orig = priorite;
			this.Actif_Orig = Actif;
			this.Actif = Actif;
		}

		#endregion

	}
}
