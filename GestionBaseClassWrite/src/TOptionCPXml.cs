/*
 * OptionCPXml wraps a single OptionCP for XML serialization. OptionCP is a set of public fields
 * whose initialisers give its defaults.
 */
using System;
using GestionBase.Carte;
using RepCommon;
using TemplateObjet;

namespace GestionBase.ClassWrite
{
	public class OptionCPXml : SerializableXml<OptionCPXml>
	{
		public OptionCP OptionCP = new OptionCP();
	}

	public class OptionCP
	{
		public bool Rechargeable = true;
		public bool UtilisableUneFois = false;
		public bool RecalculValidite = true;
		public bool ResetMontantSiRechercheDatePerime = true;
		/// <summary>
		/// Left at the enum's zero value unless set.
		/// </summary>
		public Validite TypeValidite;
		/// <summary>
		/// With the defaults, validity covers 365 days and the value is capped, as ValeurMax is
		/// true, at MaxValue 200.
		/// </summary>
		public int NombreDeJour = 365;
		public string ScriptDate = "";
		public bool ValeurMax = true;
		public decimal MaxValue = 200;
        public string TextCarte = "";
		public bool ImprimeLeCode = false;
		public bool DemanderLePW = false;
		public bool DemanderDateDeb = false;
		public bool CreerCarte = true;
		public bool LierAvecAcheteur = true;
        public bool ActiverBonus = false;
        public bool DebordementPlaton = true;
		/// <summary>
		/// ADateDebut and ADateFin start false, and DateDebut and DateFin start at
		/// DateTime.MinValue.
		/// </summary>
		public bool ADateDebut;
		public bool ADateFin;
		public DateTime DateDebut;
		public DateTime DateFin;
		public decimal P100;
		public bool EncodageDefaut = true;
		/// <summary>
		/// Default code template, read only when EncodageDefaut is false.
		/// </summary>
		public string FormatCode = "27<id>______<key>";
		public bool ForceBarre;
		public bool CodePre = false;
		public string CodeDeReconnaissance = "";
	}
}
