/*
 * Provides Epson ticket line helpers in font B: separators, indented labels, and label-plus-amount
 * lines right-aligned to the configured ticket width. cTva and CompTva hold VAT totals per rate,
 * ordered by rate.
 */
using System;
using System.Collections.Generic;
using GestionBase.ClassWrite;
using LoadResources;
using TemplateObjet.API;

namespace ImpressionDirect.Ticket
{
	public class TEpson:CodePos
	{
		protected System.Globalization.NumberFormatInfo _NumberFormatInfo;
		/// <summary>
		/// Composite format for amounts, applied with _NumberFormatInfo; the default "{0:c}" prints
		/// them as currency.
		/// </summary>
		protected string _SSomme = "{0:c}";
		protected string _Symbole = "";

		public TEpson():base()
		{
		}

		public void SeparateurTiketB()
		{
			WriteLn("".PadRight( ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB,'-'));
		}

		public void WriteDecaleTiketB(string libelle)
		{
			WriteLn(String.Format("{0}{1}", "".PadRight(4), FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB- 4)));
		}

		/// <summary>
		/// The label gets width − 13 columns, then a space and a 12-column amount, so the line
		/// fills the width exactly. At width 42 that is 29 + 1 + 12.
		/// </summary>
		public void WriteSommeTiketB(string libelle, decimal Montant)
		{
			WriteLn( String.Format("{0} {1}",
				FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10 - 3), FormatString.PadLeft(String.Format(_NumberFormatInfo, _SSomme, Montant), 12)));
		}

		/// <summary>
		/// Same layout on half the width (width / 2 − 13 + 1 + 12), giving lines that fill half the
		/// ticket width.
		/// </summary>
		public void WriteSommeTiketBX2(string libelle, decimal Montant)
		{
			WriteLn(String.Format("{0} {1}",
				FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB/2 - 10 - 3), FormatString.PadLeft(String.Format(_NumberFormatInfo, _SSomme, Montant), 12)));
		}

		/// <summary>
		/// The percentage form uses a 10-column "{0:p}" field and width − 11 for the label, still
		/// filling the width.
		/// </summary>
		public void WriteSommeTiketB(string libelle, decimal Montant, bool EnPourCentage)
		{
			if (EnPourCentage)
			WriteLn(String.Format("{0} {1}",
				FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10 - 1), FormatString.PadLeft(string.Format("{0:p}",Montant), 10)));
			else
				WriteLn(String.Format("{0} {1}",
				FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10 - 3), FormatString.PadLeft(String.Format(_NumberFormatInfo, _SSomme, Montant), 12)));
		}

		/// <summary>
		/// The dashes fall exactly under the 12-column amount field used by WriteSommeTiketB.
		/// </summary>
		public void BarTotalisationTiketB()
		{
			WriteLn(String.Format("{0} {1}","".PadRight(ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10 - 3), "".PadLeft(12,'-')));
		}

		/// <summary>
		/// Holds one VAT rate with its net and gross totals.
		/// </summary>
		protected class cTva
		{
			public decimal Taux;
			public decimal HT;
			public decimal TTC;

			public cTva(decimal Taux)
			{
				this.Taux = Taux;
			}
		}

		/// <summary>
		/// Sorts VAT entries in ascending order of rate.
		/// </summary>
		protected class CompTva : IComparer<cTva>
		{
			public CompTva()
			{
			}

			public int Compare(cTva x, cTva y)
			{
				return x.Taux.CompareTo(y.Taux);
			}
		}

	}
}
