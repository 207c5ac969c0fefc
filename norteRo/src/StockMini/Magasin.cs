/*
 * Describes one store with two priorities and two active flags, and provides comparers that order
 * stores by either priority. With XmlSerializer only No_Magasin, Code_Magasin, PrioriteE,
 * PrioriteR, ActifE and ActifR are written; labels, city, No_PrioMag and the _Orig copies are
 * ignored. The _Orig fields keep the values handed to the full constructor while the public fields
 * may change afterwards.
 */
using System;
using System.Xml.Serialization;

using TemplateObjet;

namespace norteRo.StockMini
{
	public class Magasin
	{
		public string No_Magasin;
		public string Code_Magasin;
		[NonSerialized][XmlIgnore]
		public string Libelle;
		[NonSerialized][XmlIgnore]
		public string Libelle_Societe;
		[NonSerialized][XmlIgnore]
		public string Ville;
		[NonSerialized][XmlIgnore]
		public string No_PrioMag;

		/// <summary>Sens entrant</summary>
		public int PrioriteE;
		public int PrioriteR;

		/// <summary>
		/// Readonly copies set only by the full constructor; they stay 0 and false after the other
		/// constructors and after XML deserialization.
		/// </summary>
		[NonSerialized][XmlIgnore]
		public readonly int PrioriteE_Orig;
		[NonSerialized][XmlIgnore]
		public readonly int PrioriteR_Orig;

		public bool ActifE;
		public bool ActifR;

		[NonSerialized][XmlIgnore]
		public readonly bool ActifE_Orig;
		[NonSerialized][XmlIgnore]
		public readonly bool ActifR_Orig;

		/// <summary>
		/// Returns a new array on each read: code, label, city, company label, in that order.
		/// </summary>
		public Object[] FormattedName { get {return new Object[] { Code_Magasin, Libelle, Ville, Libelle_Societe}; } }

		public override string ToString()
		{
			return Libelle;
		}

		/// <summary>
		/// Orders by PrioriteE ascending, then by Code_Magasin compared as integers, so "3" comes
		/// before "12"; Convert.ToInt32 throws FormatException on a non-numeric code.
		/// </summary>
		public static int SortByPrioriteE(Magasin x, Magasin y)
		{
			if (x.PrioriteE != y.PrioriteE)
			{
				if (x.PrioriteE < y.PrioriteE) return -1;
				if (x.PrioriteE > y.PrioriteE) return 1;
				return 0;
			}

			if (Convert.ToInt32(x.Code_Magasin) < Convert.ToInt32(y.Code_Magasin)) return -1;
			if (Convert.ToInt32(x.Code_Magasin) > Convert.ToInt32(y.Code_Magasin)) return 1;
			return 0;
		}

		/// <summary>
		/// Same ordering as SortByPrioriteE, using PrioriteR.
		/// </summary>
		public static int SortByPrioriteR(Magasin x, Magasin y)
		{
			if (x.PrioriteR != y.PrioriteR)
			{
				if (x.PrioriteR < y.PrioriteR) return -1;
				if (x.PrioriteR > y.PrioriteR) return 1;
				return 0;
			}

			if (Convert.ToInt32(x.Code_Magasin) < Convert.ToInt32(y.Code_Magasin)) return -1;
			if (Convert.ToInt32(x.Code_Magasin) > Convert.ToInt32(y.Code_Magasin)) return 1;
			return 0;
		}

		/// <summary>
		/// XmlSerializer needs this parameterless constructor.
		/// </summary>
		public Magasin() {}

		public Magasin(string no_magasin, string code_magasin, string libelle, string societe, string ville)
		{
			No_Magasin = no_magasin;
			Code_Magasin = code_magasin;
			Libelle = libelle;
			Libelle_Societe = societe;
			Ville = ville;
		}

		public Magasin(string no_magasin, string code_magasin, string libelle, string societe, string ville, string no_prio_mag, int prioE, int prioR, bool ActifE, bool ActifR)
		{
			No_Magasin = no_magasin;
			Code_Magasin = code_magasin;
			Libelle = libelle;
			Libelle_Societe = societe;
			Ville = ville;
			No_PrioMag = no_prio_mag;
			PrioriteE = prioE;
			PrioriteE_Orig = prioE;
			PrioriteR = prioR;
			PrioriteR_Orig = prioR;
			this.ActifE = ActifE;
			this.ActifR = ActifR;
			ActifE_Orig = ActifE;
			ActifR_Orig = ActifR;
		}
	}
}
