/*
 * Holds an invoice's header, parties, lines and payments, and derives its tax and total figures
 * from them. Lines are built through the DetFacture factories, which compute unit and line amounts
 * from a price with or without tax and a fractional rate. DetailsTVA, TotalHT and TotalTVA are
 * computed lazily from Details and cached, so Invalidate must be called after Details changes or
 * the old figures are returned. TotalGeneralTTC adds shipping to the cached totals, and NetAPayer
 * subtracts the sum of Reglements. ConvertToDevise maps an amount through the two parity settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using PdfSharp.Drawing;
using TemplateObjet.API;

namespace EditionsSpec.Facture
{
	public class Facture
	{
		public string FactureTypeName = "Facture n° {0}";
		public string FactureMonnaieDescription = "Cette facture est éditée en {0}";
		public ExiDateVisibility ExiDateShow = ExiDateVisibility.IfAmount;
		public string ExiDateTypeName;

		public string NoFacture = "";
		public string NoDebit = "";

		public string MonnaieLibelle = "";
		public string InformationsSupplementaires;

		public DateTime DateCreation = DateTime.Now;
		public DateTime DateExigible = DateTime.Now;

		public ContactFacture Fournisseur = new ContactFacture();
		public ContactFacture Client = new ContactFacture();

		public List<DetFacture> Details = new List<DetFacture>();

		public Parite PariteMonnaie = new Parite(1, CalculParite.Multi, 1, CalculParite.Multi);
		public string Monnaie2ndLibelle = "";

		public string MonnaieDeviseLibelle = "";
		public decimal PariteMonnaieDevise = 1.0m;
		public CalculParite CalculPariteDevise = CalculParite.Multi;

		public List<DetailReg> Reglements = new List<DetailReg>();

		public object Tag;

		public class ContactFacture
		{
			public CultureInfo RenderCulture;
			public PdfSharp.Drawing.XImage Logo;
			public string No = "";
			public string Titre = "";
			public string Nom = "";
			public string Prenom = "";
			public string Adresse1 = "";
			public string Adresse2 = "";
			public string Adresse3 = "";
			public string CP = "";
			public string Ville = "";
			public string Province = "";
			public string Pays = "";
			public string Tel1 = "";
			public string Fax = "";
			public string Email = "";
			public string WebSite = "";
			public string Notes = "";

			public ContactFacture() { }
			/// <summary>
			/// Only Nom is set here, from the shop-name formatting; every other field keeps its
			/// empty default.
			/// </summary>
			public ContactFacture(TemplateObjet.ParamsControl.ParamsValues UserParams, string Code, string Nom, string Ville, string NomSociete)
			{
				this.Nom = RepCommon.ProcedureFormatage.NomMagasin(UserParams, Code, Nom, Ville, NomSociete);
			}
		}
		public class DetFacture
		{
			public string Ref = "";
			public string RFS;
			public string Designation = "";

			public decimal PUHT;
			public decimal PUTTC;
			public decimal MontantHT;
			public decimal MontantTTC;
			public decimal MontantTVA;
			/// <summary>
			/// Rates are fractions: the factories divide or multiply by Taux + 1, so 0.196 stands
			/// for 19.6 %.
			/// </summary>
			public decimal TauxTVA = 0.196m;
			public int Qte = 1;
			public string NoSequencePhoto = "";

			public DetFacture(string Ref, string Designation)
			{
				this.Ref = Ref;
				this.Designation = Designation;
			}

			public DetFacture() { }

			/// <summary>
			/// Starts from the line's tax-included total, and Qte must be non-zero because the unit
			/// price divides by it. For example, 119.60 at 0.196 for 2 gives PUTTC 59.80, PUHT 50,
			/// MontantHT 100 and MontantTVA 19.60. No amount is rounded.
			/// </summary>
			public static DetFacture CreateFromPVTttc(string Ref, string RFS, string Designation, decimal PVTttc, decimal Taux, int Qte)
			{
				DetFacture DetF = new DetFacture(Ref, Designation);
				DetF.RFS = RFS;
				DetF.Qte = Qte;
				DetF.PUTTC = PVTttc / Qte;
				DetF.PUHT = DetF.PUTTC / (Taux + 1);
				DetF.MontantHT = PVTttc / (Taux + 1);
				DetF.MontantTTC = PVTttc;
				DetF.MontantTVA = DetF.MontantTTC - DetF.MontantHT;
				DetF.TauxTVA = Taux;
				return DetF;
			}
			/// <summary>
			/// Example: PUHT 50 at 0.2 for 3 gives MontantHT 150, PUTTC 60, MontantTVA 30 and
			/// MontantTTC 180.
			/// </summary>
			public static DetFacture CreateFromPUHT(string Ref, string RFS, string Designation, decimal PUHT, decimal Taux, int Qte)
			{
				DetFacture DetF = new DetFacture(Ref, Designation);
				DetF.RFS = RFS;
				DetF.Qte = Qte;
				DetF.MontantHT = PUHT * Qte;
				DetF.PUTTC = PUHT * (Taux + 1);
				DetF.PUHT = PUHT;
				DetF.MontantTVA = (DetF.PUTTC - DetF.PUHT) * Qte;
				DetF.MontantTTC = DetF.MontantHT + DetF.MontantTVA;
				DetF.TauxTVA = Taux;
				return DetF;
			}
			/// <summary>
			/// Tax is taken per unit and then multiplied, and HT is what remains. For example,
			/// PUTTC 12 at 0.2 for 5 gives MontantTTC 60, PUHT 10, MontantTVA 10 and MontantHT 50.
			/// </summary>
			public static DetFacture CreateFromPUTTC(string Ref, string RFS, string Designation, decimal PUTTC, decimal Taux, int Qte)
			{
				DetFacture DetF = new DetFacture(Ref, Designation);
				DetF.Qte = Qte;
				DetF.RFS = RFS;
				DetF.MontantTTC = PUTTC * Qte;
				DetF.PUTTC = PUTTC;
				DetF.PUHT = PUTTC / (Taux + 1);
				DetF.MontantTVA = (DetF.PUTTC - DetF.PUHT) * Qte;
				DetF.MontantHT = DetF.MontantTTC - DetF.MontantTVA;
				DetF.TauxTVA = Taux;
				return DetF;
			}
		}
		/// <summary>
		/// Caches for the computed properties, cleared by Invalidate. Shipping is stored rather
		/// than cached.
		/// </summary>
		private DetailTVA[] _DetailsTVA = null;
		private bool _TotalHTCorrect = false;
		private decimal _TotalHT = 0;
		private bool _TotalTVACorrect = false;
		private decimal _TotalTVA = 0;
		private decimal _FraisDePort = 0;

		#region Paritées
		private decimal NormalToDevise(decimal Montant, int Round)
		{
			// Div divides by the parity and returns 0 instead of dividing by zero; any other mode
			// multiplies. For example, 100 with parity 4 gives 25 in Div and 400 otherwise.
			if (CalculPariteDevise == CalculParite.Div)
			{
				if (PariteMonnaieDevise != 0)
					return Math.Round(Montant / PariteMonnaieDevise, Round);
				return 0;
			}
			else
			{
				return Math.Round(Montant * PariteMonnaieDevise, Round);
			}
		}

		public decimal ConvertToDevise(decimal Montant, int Round)
		{
			// A device parity of exactly 1 only applies the first parity, when the sale's date has
			// one (none reads as 0), and the requested rounding.
			if (PariteMonnaieDevise == 1)
				return Math.Round(PariteMonnaie.PariteMonnaie1 != 0 ? PariteMonnaie.Monnaie1ToMonnaieRef(Montant, 28) : Montant, Round);

			// The amount first goes through the first parity at full decimal precision, and only
			// the currency step applies the requested rounding.
			return NormalToDevise( PariteMonnaie.Monnaie1ToMonnaieRef( Montant, 28), Round);
		}
		#endregion

		public DetailTVA[] DetailsTVA
		{
			get
			{
				// Lines are grouped by rate, summing their base and tax, and zero-rate lines are
				// left out. For example, two lines at 0.196 with HT 100 and 50 give one entry with
				// Base 150.
				if (_DetailsTVA == null)
				{
					Dictionary<decimal, DetailTVA> mDetails = new Dictionary<decimal, DetailTVA>();

					foreach (DetFacture Detail in Details)
					{
						if (Detail.TauxTVA != 0)
						{
							if (mDetails.ContainsKey(Detail.TauxTVA))
							{
								mDetails[Detail.TauxTVA].Base += Detail.MontantHT;
								mDetails[Detail.TauxTVA].Montant += Detail.MontantTVA;
							}
							else
							{
								DetailTVA NDetail = new DetailTVA(Detail.TauxTVA, Detail.MontantHT, Detail.MontantTVA);
								mDetails.Add(Detail.TauxTVA, NDetail);
							}
						}
					}

					_DetailsTVA = new DetailTVA[mDetails.Count];
					int i = 0;
					foreach (DetailTVA Val in mDetails.Values)
						_DetailsTVA[i++] = Val;
				}
				return _DetailsTVA;
			}
		}

		public decimal TotalHT
		{
			get
			{
				// Computed once and kept until Invalidate, so lines added or changed later are not
				// counted before that call.
				if (!_TotalHTCorrect)
				{
					_TotalHT = 0;
					foreach (DetFacture Detail in Details)
					{
						_TotalHT += Detail.MontantHT;
					}
					_TotalHTCorrect = true;
				}
				return _TotalHT;
			}
		}

		public decimal TotalTVA
		{
			get
			{
				if (!_TotalTVACorrect)
				{
					_TotalTVA = 0;
					foreach (DetFacture Detail in Details)
					{
						_TotalTVA += Detail.MontantTVA;
					}
					_TotalTVACorrect = true;
				}
				return _TotalTVA;
			}
		}

		public decimal FraisDePort
		{
			get { return _FraisDePort; }
			set { _FraisDePort = value; }
		}

		public decimal DejaPaye
		{
			get
			{
				decimal Total = 0;
				// Recomputed on every read, unlike the line totals.
				foreach (DetailReg Reglement in Reglements)
					Total += Reglement.Montant;
				return Total;
			}
		}

		public decimal NetAPayer
		{
			get
			{
				// Example: HT 100, tax 19.60 and shipping 5 give 124.60, and with 50 already paid
				// the result is 74.60.
				return TotalGeneralTTC - DejaPaye;
			}
		}

		public decimal TotalGeneralTTC
		{
			get
			{
				return TotalHT + TotalTVA + FraisDePort;
			}
		}

		public void Invalidate()
		{
			_DetailsTVA = null;
			_TotalHTCorrect = false;
			_TotalTVACorrect = false;
		}

		public enum ExiDateVisibility
		{
			Always = 0,
			Never = 1,
			IfAmount = 2,
		}

		public class DetailTVA
		{
			public decimal Taux = 0;
			public decimal Base = 0;
			public decimal Montant = 0;
			public DetailTVA(decimal Taux, decimal Base, decimal Montant)
			{
				this.Taux = Taux;
				this.Base = Base;
				this.Montant = Montant;
			}
		}
		public class DetailReg
		{
			public DateTime Date;
			public string Reglement;
			public decimal Montant;
			public DetailReg(DateTime Date, string Reglement, decimal Montant)
			{
				this.Date = Date;
				this.Reglement = Reglement;
				this.Montant = Montant;
			}
		}
	}
}
