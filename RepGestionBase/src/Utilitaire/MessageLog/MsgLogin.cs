/*
 * Builds log entries for user, register and replication events in two output forms. The HTML form
 * uses translated format strings from LoadResources.LoadPack. The CSV form returns
 * semicolon-separated lines that each start with a record code, then the local timestamp as
 * yyyyMMdd plus long time, the first character of the line type's name, and the header text.
 * MsgLogin is the outer entry and may carry one nested MsgHtml in Msg. That nested message is
 * rendered right after the outer one in both forms. The nested classes are the event kinds that
 * can fill that slot.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JaldaNex;
using TemplateObjet.ParamsControl;
using TemplateObjet;
using TemplateObjet.API;

namespace RepGestionBase.Utilitaire.MessageLog
{

    /// <summary>
    /// Outer log entry for a user, with a rights label and an optional sales-day suffix controlled
    /// by Nofication.
    /// </summary>
    [Serializable]
    public class MsgLogin : MsgHtml, ICloneable
	{
        public string Nom = "";
        public CSTRights CSTRights;
        public int CodeMagasin;
        public int Caisse;
        /// <summary>
        /// Used in the HTML suffix only when Nofication is true, but always written to the CSV
        /// line, where it shows as MinValue's date when never set.
        /// </summary>
        public DateTime Date = DateTime.MinValue;
        public bool Nofication;
        public string No_Profil = "";
        /// <summary>
        /// Optional inner message; when null, only this entry's own line or paragraph is produced.
        /// </summary>
        public MsgHtml Msg;
        #region Constructeur
        public MsgLogin()
        {

        }

        public MsgLogin(string Nom, CSTRights CSTRights)
        {
            this.Nom = Nom;
            this.CSTRights = CSTRights;
        }
        #endregion

        public override string ToStringForHtml(ParamsValues UserParam)
        {
            StringBuilder Str = new StringBuilder();
            string LibelleRights;
            // Connected gets a fixed translated label. Every other value uses the enum's
            // description text.
            if (CSTRights == CSTRights.Connected)
                LibelleRights = LoadResources.LoadPack.Translate("Connexion au système");
            else
                LibelleRights = EnumDescription.ReturnDescription(CSTRights);
            // {2} is the sales-day suffix, which is empty unless Nofication is set.
            Str.AppendLine(LoadResources.LoadPack.StringFormat("<b>Utilisateur</b> : {0} <b>[</b>{1}{2}<b>]</b><br/>", Nom, LibelleRights, _NotificationJournee()));
            if (Msg != null)
                Str.AppendLine(Msg.ToStringForHtml(UserParam));
            
            return Str.ToString();
        }

        public override List<string> ToStringForCSV(ParamsValues UserParam,
            DateTime datetime,
            Typeligne typeligne,
            string entete)
        {

            List<string> list = new List<string>();
            StringBuilder strbuilder = new StringBuilder();

            strbuilder.Append("U;");
            // ToLocalTime treats an Unspecified-kind value as UTC. {0:T} uses the current
            // culture's long time pattern, and [0] keeps only the first letter of the line type
            // name.
            strbuilder.AppendFormat("{0:yyyyMMdd} {0:T};{1};{2};",
                datetime.ToLocalTime(),
                typeligne.ToString()[0],
                entete);
            strbuilder.Append(Nom);
            strbuilder.Append(";");

            string LibelleRights;
            if (CSTRights == CSTRights.Connected)
                LibelleRights = LoadResources.LoadPack.Translate("Connexion au système");
            else
                LibelleRights = EnumDescription.ReturnDescription(CSTRights);

            strbuilder.Append(LibelleRights);
            strbuilder.Append(";");
            // CodeMagasin fills {1} twice. For example, CodeMagasin 12 and Caisse 3 produce "[(MAG
            // 12)];12;3;".
            strbuilder.AppendFormat("{0:yyyyMMdd};[(MAG {1})];{1};{2};",
                Date,
                CodeMagasin,
                Caisse);

            list.Add(strbuilder.ToString());
            // Inner message lines follow with the same timestamp, line type and header as this
            // one.
            if (Msg != null)
                list.AddRange(Msg.ToStringForCSV(UserParam, datetime, typeligne, entete));

            return list;
        }
        #region Privé
        /// <summary>
        /// Returns the day, store and register suffix only when Nofication is true, otherwise an
        /// empty string.
        /// </summary>
        private string _NotificationJournee()
        {
            if (Nofication)
                return LoadResources.LoadPack.StringFormat(" sur la journée de vente du {0:d} [(MAG {1})] caisse {2}", Date, CodeMagasin, Caisse);
            else
                return "";
        }
		#endregion
		#region ICloneable Members

		public object Clone()
		{
			// Copies through AutoObject.StaticClone, so any inner Msg is handled however that
			// helper handles references.
			return AutoObject.StaticClone(this);
		}

		#endregion

		#region MsgFondCaisse Privé MsgChange
		/// <summary>
		/// Cash float change. A zero old amount is treated as a first definition rather than a
		/// change.
		/// </summary>
		[Serializable]
        public class MsgFondCaisse : MsgHtml
        {
            public decimal NewFondCaisse;
            public decimal OldFondCaisse;
            public string Monnaies;
            public MsgFondCaisse()
            {
            }
            public MsgFondCaisse(decimal NewFondCaisse, decimal OldFondCaisse, string Monnaies)
            {
                this.NewFondCaisse = NewFondCaisse;
                this.OldFondCaisse = OldFondCaisse;
                this.Monnaies = Monnaies;
            }
            public override string ToStringForHtml(ParamsValues UserParam)
            {
				// Works on a clone because a culture's NumberFormatInfo can be read-only, and
				// changes must not affect the shared culture.
				var numberFormat = (System.Globalization.NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
				// Monnaies must be non-null, since ToUpper is called on it here and in the CSV
				// form.
				numberFormat.CurrencySymbol = string.Format("[(SYM {0})]", Monnaies.ToUpper());
				numberFormat.CurrencyGroupSeparator = "";
				// Decimal places come from the user's settings, while group separators are
				// dropped.
				numberFormat.CurrencyDecimalDigits = UserParam.Comportement.TailleDecimal;
                // A nonzero old amount gives the "from … to …" text. Otherwise only the new amount
                // appears, because the format uses {1} and ignores {0}.
                if (OldFondCaisse != 0)
                    return LoadResources.LoadPack.StringFormat("Changement du fond de caisse de {0} vers {1}<br/>",
						string.Format(numberFormat, "{0:c}", OldFondCaisse), 
						string.Format(numberFormat, "{0:c}", NewFondCaisse));
                return LoadResources.LoadPack.StringFormat("fond de caisse défini à : {1}<br/>", OldFondCaisse, string.Format(numberFormat, "{0:c}", NewFondCaisse));
            }

            public override List<string> ToStringForCSV(ParamsValues UserParam,
                DateTime datetime,
                Typeligne typeligne,
                string entete)
            {

                List<string> list = new List<string>();
                StringBuilder strbuilder = new StringBuilder();

                strbuilder.Append("F;");
                strbuilder.AppendFormat("{0:yyyyMMdd} {0:T};{1};{2};",
                    datetime.ToLocalTime(),
                    typeligne.ToString()[0],
                    entete);
                // C marks a change from a nonzero amount, M a first definition.
                if(OldFondCaisse != 0)
                    strbuilder.Append("C;");
                else
                    strbuilder.Append("M;");

                // Amounts use decimal.ToString with the current culture, so the decimal separator
                // follows that culture.
                strbuilder.Append(NewFondCaisse.ToString());
                strbuilder.Append(";");
                strbuilder.Append(OldFondCaisse.ToString());
                strbuilder.Append(";");
                strbuilder.AppendFormat("[(SYM {0})];",Monnaies.ToUpper());
                list.Add(strbuilder.ToString());

                return list;
            }
        }
        /// <summary>
        /// Sales-day transfer. Only NewDate appears in either output, and OldDate is stored but not
        /// rendered.
        /// </summary>
        [Serializable]
        public class MsgDateVte : MsgHtml
        {
            public DateTime NewDate;
            public DateTime OldDate;
            public MsgDateVte()
            {
            }
            public MsgDateVte(DateTime NewDate, DateTime OldDate)
            {
                this.NewDate = NewDate;
                this.OldDate = OldDate;
            }
            public override string ToStringForHtml(ParamsValues UserParam)
            {
                return LoadResources.LoadPack.StringFormat("La journée de vente est transférée au : {0:d}<br/>", NewDate);
            }

            public override List<string> ToStringForCSV(ParamsValues UserParam,
                DateTime datetime,
                Typeligne typeligne,
                string entete)
            {

                List<string> list = new List<string>();
                StringBuilder strbuilder = new StringBuilder();

                strbuilder.Append("MD;");
                strbuilder.AppendFormat("{0:yyyyMMdd} {0:T};{1};{2};",
                    datetime.ToLocalTime(),
                    typeligne.ToString()[0],
                    entete);
                // The new date is written as yyyyMMdd, independent of culture.
                strbuilder.AppendFormat("{0:yyyyMMdd};",
                    NewDate);
                list.Add(strbuilder.ToString());

                return list;
            }
        }
        /// <summary>
        /// Replication resynchronisation between two NUR values. The CSV line carries only the
        /// common header, not the two numbers.
        /// </summary>
        [Serializable]
        public class MsgModeRevue : MsgHtml
        {
            public int NUR_Source;
            public int NUR_Destination;
            
            public MsgModeRevue()
            {
            }

            public MsgModeRevue(int NUR_Source, int NUR_Destination)
            {
                this.NUR_Destination = NUR_Destination ;
                this.NUR_Source = NUR_Source;
            }
            public override string ToStringForHtml(ParamsValues UserParam)
            {
                return LoadResources.LoadPack.StringFormat("Recalage de la réplication sur l'envoi des opération du NUR {0} vers le NUR {1}<br/>", NUR_Source, NUR_Destination);
            }

            public override List<string> ToStringForCSV(ParamsValues UserParam,
                DateTime datetime,
                Typeligne typeligne,
                string entete)
            {

                List<string> list = new List<string>();
                StringBuilder strbuilder = new StringBuilder();

                strbuilder.Append("MR;");
                strbuilder.AppendFormat("{0:yyyyMMdd} {0:T};{1};{2};",
                    datetime.ToLocalTime(),
                    typeligne.ToString()[0],
                    entete);
                list.Add(strbuilder.ToString());

                return list;
            }
        }
        /// <summary>
        /// Cheque payee text change. No_Societe is not rendered, and RaisonSociale is set only
        /// through the field, since the constructor leaves it null.
        /// </summary>
        [Serializable]
        public class MsgOrdre : MsgHtml
        {
            public string NewOrdre;
            public string OldOrdre;
            public string RaisonSociale;
            public string No_Societe;
            
            public MsgOrdre()
            {
            }

            public MsgOrdre(string NewOrdre, string OldOrdre)
            {
                this.NewOrdre = NewOrdre;
                this.OldOrdre = OldOrdre;
            }
            public override string ToStringForHtml(ParamsValues UserParam)
            {
                // Each of the three texts passes through FormatString.Style before being placed in
                // the message.
                return LoadResources.LoadPack.StringFormat("Ancien ordre des chèques : \"{0}\", nouvel ordre des chèques \"{1}\" de la société {2}",
                    FormatString.Style(OldOrdre), 
                    FormatString.Style(NewOrdre), 
                    FormatString.Style(RaisonSociale));
            }

            public override List<string> ToStringForCSV(ParamsValues UserParam,
                DateTime datetime,
                Typeligne typeligne,
                string entete)
            {

                List<string> list = new List<string>();
                StringBuilder strbuilder = new StringBuilder();

                strbuilder.Append("O;");
                strbuilder.AppendFormat("{0:yyyyMMdd} {0:T};{1};{2};",
                    datetime.ToLocalTime(),
                    typeligne.ToString()[0],
                    entete);
                strbuilder.Append(FormatString.Style(OldOrdre));
                strbuilder.Append(";");
                strbuilder.Append(FormatString.Style(NewOrdre));
                strbuilder.Append(";");
                strbuilder.Append(FormatString.Style(RaisonSociale));
                strbuilder.Append(";");
                list.Add(strbuilder.ToString());

                return list;
            }
        }

        /// <summary>
        /// Bank deposit amount change, with the same C/M logic as the cash float.
        /// </summary>
        [Serializable]
        public class MsgRemiseBanque : MsgHtml
        {
            public decimal NewRemiseBanque;
            public decimal OldRemiseBanque;
            public string Monnaies;
            public MsgRemiseBanque()
            {
            }
            public MsgRemiseBanque(decimal NewRemiseBanque, decimal OldRemiseBanque, string Monnaies)
            {
                this.NewRemiseBanque = NewRemiseBanque;
                this.OldRemiseBanque = OldRemiseBanque;
                this.Monnaies = Monnaies;
            }
            public override string ToStringForHtml(ParamsValues UserParam)
            {

                System.Globalization.NumberFormatInfo numberFormat = (System.Globalization.NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
                numberFormat.CurrencySymbol = string.Format("[(SYM {0})]",Monnaies.ToUpper());
                // Unlike the cash float, decimal digits are not overridden, so the culture's
                // default currency precision applies.
                numberFormat.CurrencyGroupSeparator = "";
                if (OldRemiseBanque != 0)
                    return LoadResources.LoadPack.StringFormat("Changement de la remise en banque de {0} vers {1}<br/>", string.Format(numberFormat, "{0:c}", OldRemiseBanque), string.Format(numberFormat, "{0:c}", NewRemiseBanque));
                // For a first definition only {1}, the new amount, is used; OldRemiseBanque fills
                // the unused {0}.
                return LoadResources.LoadPack.StringFormat("Remise en banque définie à : {1}<br/>", OldRemiseBanque, string.Format(numberFormat, "{0:c}", NewRemiseBanque));
            }

            public override List<string> ToStringForCSV(ParamsValues UserParam,
                DateTime datetime,
                Typeligne typeligne,
                string entete)
            {

                List<string> list = new List<string>();
                StringBuilder strbuilder = new StringBuilder();

                // The CSV layout matches the cash float line: code, C or M, new amount, old
                // amount, currency tag.
                strbuilder.Append("B;");
                strbuilder.AppendFormat("{0:yyyyMMdd} {0:T};{1};{2};",
                    datetime.ToLocalTime(),
                    typeligne.ToString()[0],
                    entete);

                if (OldRemiseBanque != 0)
                    strbuilder.Append("C;");
                else
                    strbuilder.Append("M;");

                strbuilder.Append(NewRemiseBanque.ToString());
                strbuilder.Append(";");
                strbuilder.Append(OldRemiseBanque.ToString());
                strbuilder.Append(";");
                strbuilder.AppendFormat("[(SYM {0})];", Monnaies.ToUpper());


                list.Add(strbuilder.ToString());

                return list;
            }
        }
        /// <summary>
        /// Bank deposit change tied to a payment type, Reglement, which appears as {2} in the HTML
        /// text and as the last CSV column.
        /// </summary>
        [Serializable]
        public class MsgEnAveugle : MsgHtml
        {
            public decimal NewRemiseBanque;
            public decimal OldRemiseBanque;
            public string Reglement;
            public string Monnaies;
            public MsgEnAveugle()
            {
            }
            public MsgEnAveugle(decimal NewRemiseBanque, decimal OldRemiseBanque, string Reglement, string Monnaies)
            {
                this.NewRemiseBanque = NewRemiseBanque;
                this.OldRemiseBanque = OldRemiseBanque;
                this.Reglement = Reglement;
                this.Monnaies = Monnaies;
            }
            public override string ToStringForHtml(ParamsValues UserParam)
            {
				var numberFormat = (System.Globalization.NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
				numberFormat.CurrencySymbol = string.Format("[(SYM {0})]", Monnaies.ToUpper());
				numberFormat.CurrencyGroupSeparator = "";
				// Decimal places follow the user's setting here, as for the cash float.
				numberFormat.CurrencyDecimalDigits = UserParam.Comportement.TailleDecimal;
                if (OldRemiseBanque != 0)
                    return LoadResources.LoadPack.StringFormat("Changement de la remise en banque du règlement {2} de {0} vers {1}<br/>",
						string.Format(numberFormat, "{0:c}", OldRemiseBanque), 
						string.Format(numberFormat, "{0:c}", NewRemiseBanque), 
						FormatString.Style(Reglement));
                return LoadResources.LoadPack.StringFormat("Remise en banque du règlement {2} définie à : {1}<br/>", OldRemiseBanque, string.Format(numberFormat, "{0:c}", NewRemiseBanque), FormatString.Style(Reglement));
            }
            public override List<string> ToStringForCSV(ParamsValues UserParam,
                DateTime datetime,
                Typeligne typeligne,
                string entete)
            {

                List<string> list = new List<string>();
                StringBuilder strbuilder = new StringBuilder();

                // Same columns as the B record, with the styled payment type appended after the
                // currency tag.
                strbuilder.Append("BA;");
                strbuilder.AppendFormat("{0:yyyyMMdd} {0:T};{1};{2};",
                    datetime.ToLocalTime(),
                    typeligne.ToString()[0],
                    entete);
                if (OldRemiseBanque != 0)
                    strbuilder.Append("C;");
                else
                    strbuilder.Append("M;");
                strbuilder.Append(NewRemiseBanque.ToString());
                strbuilder.Append(";");
                strbuilder.Append(OldRemiseBanque.ToString());
                strbuilder.Append(";");
                strbuilder.AppendFormat("[(SYM {0})];", Monnaies.ToUpper());
                strbuilder.Append(FormatString.Style(Reglement));
                strbuilder.Append(";");
                list.Add(strbuilder.ToString());
                
                return list;
            }
        }
        /// <summary>
        /// Connection to a NUR through a host and port. TK and UTK are the emulated and the
        /// actually used token kinds.
        /// </summary>
        [Serializable]
		public class MsgConnectSystem : MsgHtml
		{
			public string Host = "";
			public int Port;
			public TokenKind TK;
			public TokenKind UTK;
			public int NUR;
			public string ConnectPoint = "";

			public MsgConnectSystem()
            {
            }
			public MsgConnectSystem(string Host, int Port, TokenKind TK, TokenKind UTK, int NUR, string ConnectPoint)
			{
				this.Host = Host;
				this.Port = Port;
				this.TK = TK;
				this.UTK = UTK;
				this.ConnectPoint = ConnectPoint;
				this.NUR = NUR;
			}
			public override string ToStringForHtml(ParamsValues UserParam)
			{
				string x = LoadResources.LoadPack.StringFormat("Connexion au NUR {0} gérant le magasin «{1}», ", NUR, ConnectPoint);
				// Equal kinds give the short wording. Otherwise both kinds are named, with UTK as
				// the one used and TK as the one emulated.
				if (UTK == TK)
					x += LoadResources.LoadPack.StringFormat("via le poste : {0}/{1} avec un jeton {2}", Host, Port, TK);
				else
					x += LoadResources.LoadPack.StringFormat("via le poste : {0}/{1} en utilisant un jeton {2} pour émuler un jeton {3}", Host, Port, UTK, TK);
				return x;
			}
            public override List<string> ToStringForCSV(ParamsValues UserParam,
                DateTime datetime,
                Typeligne typeligne,
                string entete)
            {

                List<string> list = new List<string>();
                StringBuilder strbuilder = new StringBuilder();

                strbuilder.Append("CO;");
                strbuilder.AppendFormat("{0:yyyyMMdd} {0:T};{1};{2};",
                    datetime.ToLocalTime(),
                    typeligne.ToString()[0],
                    entete);
                // Integers and enum values are appended through their ToString form, so enums
                // appear by name.
                strbuilder.Append(NUR);
                strbuilder.Append(";");
                strbuilder.Append(ConnectPoint);
                strbuilder.Append(";");
                strbuilder.Append(Host);
                strbuilder.Append(";");
                strbuilder.Append(Port);
                strbuilder.Append(";");
                // UTK is written before TK in the CSV line, the same order as in the HTML
                // emulation wording.
                strbuilder.Append(UTK);
                strbuilder.Append(";");
                strbuilder.Append(TK);
                strbuilder.Append(";");
                list.Add(strbuilder.ToString());

                return list;
            }
        }
        /// <summary>
        /// Count of wrong bank-deposit entries, rendered as a single number in both forms.
        /// </summary>
        [Serializable]
		public class MsgErreurEnAveugle : MsgHtml
		{
			public int Cpt;

			public MsgErreurEnAveugle()
            {

            }
			public MsgErreurEnAveugle(int Cpt)
			{
				this.Cpt = Cpt;
			}
			public override string ToStringForHtml(ParamsValues UserParam)
			{
				// Cpt is shown as is, with no check for zero or negative values.
				return LoadResources.LoadPack.StringFormat("Nombre d'erreur de saisie de remise en banque : {0}", Cpt);
			}

            public override List<string> ToStringForCSV(ParamsValues UserParam,
                DateTime datetime,
                Typeligne typeligne,
                string entete)
            {

                List<string> list = new List<string>();
                StringBuilder strbuilder = new StringBuilder();

                strbuilder.Append("CA;");
                strbuilder.AppendFormat("{0:yyyyMMdd} {0:T};{1};{2};",
                    datetime.ToLocalTime(),
                    typeligne.ToString()[0],
                    entete);
                // Cpt.ToString uses the current culture, so the exported number follows that
                // culture's integer formatting.
                strbuilder.Append(Cpt.ToString());
                strbuilder.Append(";");
                list.Add(strbuilder.ToString());

                return list;
            }
        }
		#endregion
	}
}
