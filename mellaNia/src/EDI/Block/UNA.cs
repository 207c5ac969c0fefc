/*
 * Holds the EDIFACT service characters that segment writers such as PIA use, escapes data against
 * them and formats decimals with the chosen decimal mark. The default constructor keeps the
 * standard characters, and WriteEDI then returns null. The five-argument constructor replaces the
 * characters and makes WriteEDI emit a UNA segment.
 */
using System.Globalization;

namespace mellaNia.EDI.Block
{
	internal class UNA : IWriteEDI
	{
		public readonly char FinSegment      = (char)0x27;		//'
		public readonly char Separateur      = (char)0x2B;		//+
		public readonly char SerparateurInterne= (char)0x3A;	//:
		public readonly char Jokere			=  (char)0x3F;		//?
		public readonly char Decimaux			= (char)0x2E;		//.
		public readonly NumberFormatInfo NumberFormatInfo;
		private bool _Write = false;

		public UNA()
		{
			// InvariantInfo is read-only, so a writable copy is taken before its separators are
			// changed.
			NumberFormatInfo = (NumberFormatInfo)NumberFormatInfo.InvariantInfo.Clone();
			NumberFormatInfo.CurrencyDecimalSeparator = Decimaux.ToString();
			NumberFormatInfo.CurrencyGroupSeparator = "";
		}

		public UNA(char FinSegment, char Separateur, char SerparateurInterne, char Jokere, char Decimaux)
			: this()
		{
			this.FinSegment = FinSegment;
			this.Separateur = Separateur;
			this.SerparateurInterne = SerparateurInterne;
			this.Jokere = Jokere;
			this.Decimaux = Decimaux;
			NumberFormatInfo.CurrencyDecimalSeparator = Decimaux.ToString();
			NumberFormatInfo.NumberDecimalSeparator = Decimaux.ToString();
			_Write = true;
		}

		public string WriteEDI()
		{
			return _Write ? "UNA" + SerparateurInterne + Separateur + Decimaux + Jokere + ' ' + FinSegment : null;
		}

		public string FiltreService(string Donnees, int Max)
		{
			// The release character is doubled first, so the ones inserted by the next three
			// replacements are not doubled again: "a?+b" becomes "a??+b" and then "a???+b".
			Donnees = Donnees.Replace(Jokere.ToString(), Jokere.ToString() + Jokere);
			Donnees = Donnees.Replace(FinSegment.ToString(), Jokere.ToString()+FinSegment);
			Donnees = Donnees.Replace(Separateur.ToString(), Jokere.ToString() + Separateur);
			Donnees = Donnees.Replace(SerparateurInterne.ToString(), Jokere.ToString() + SerparateurInterne);
			// A leading minus sign is not counted against Max, so "-12.50" with Max 5 keeps all
			// six characters.
			if (Donnees.Length > 0 && Donnees[0] == '-') // décalage
				Max++;
			return Donnees.Substring(0, System.Math.Min(Max, Donnees.Length));
		}

		public string StringDecimal(decimal donnee)
		{
			return string.Format(NumberFormatInfo, "{0:#0.00}", donnee);
		}

		#region IWriteEDI Membres

		public void  SetUNA(UNA UNA)
		{
		}

		public ListUNA<IWriteEDI> GetList()
		{
			return null;
		}

		#endregion
	}
}
