/*
 * Prints one sale's slip on a preprinted form through the port. _Print overrides the base printing
 * step. It reads the store row through an SQL reader, then builds a currency format from the
 * sale's culture and symbol. Next it writes the member name, item labels, discount lines, payment
 * method labels, the net total and the ticket number. Each of these is placed with leading spaces
 * and line feeds rather than printer positioning, and the slip is then ejected. The _Symbole and
 * _NumberFormatInfo fields are rebuilt on every call before the total is formatted. All writes
 * happen between Open and a Close in finally.
 */
using System;
using System.Collections.Generic;
using GestionBase.ClassWrite;
using LienSGBDM;
using Port;
using RepGestionBase;
using RepCommon;
using TemplateObjet;
using TemplateObjet.API;
using RepGestionSQL;
using logger;
using LoadResources;
using Parametre;
using System.Globalization;

namespace ImpressionDirect.Facturette
{
    public class FacturetteSD : FacturetteEpson
    {
        public FacturetteSD()
    	{
		}

		protected override void _Print(TLigVte LigVte, OptionVente OptionVente)
		{
            if (!IsPort()) throw new UEG_Exception(150994989, LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));
			try
			{
                this.Open();

                SQLDirectReader _SQLDirectReader = (SQLDirectReader)new SQLDirectReader(SGBDM.ListeConnexions, string.Format("SELECT m.no_magasin, m.nom, m.adresse1, m.adresse2, m.adresse3, m.code_postal, m.ville, m.tel1, m.fax, m.Mail1, m.web1, p.pays, p.province FROM magasin AS m LEFT JOIN pays AS p ON(p.no_pays = m.no_pays) WHERE m.no_magasin = '{0}'", OptionVente.No_Magasin));
                // The handler is subscribed before Execute so the rows returned by the query reach
                // it.
                _SQLDirectReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(Read_DatasTraitment);
                _SQLDirectReader.Execute(this.Source);

                // The currency symbol comes from the sale's currency when one is set; otherwise
                // the sale's default money symbol is used.
                if (OptionVente.Devise == null) this._Symbole = OptionVente.SymboleMonnaies.Trim();
                else this._Symbole = OptionVente.Devise.Symbole.Trim();

                // Clone gives a writable copy, so the changes below do not touch the culture's own
                // format.
                this._NumberFormatInfo = (NumberFormatInfo)OptionVente.Culture.NumberFormat.Clone();
                this._NumberFormatInfo.CurrencySymbol = this._Symbole.Trim();
                // Setting an empty group separator prints 1234.50 rather than 1 234.50.
                this._NumberFormatInfo.CurrencyGroupSeparator = "";
                // The number of decimals follows the user's setting, not the culture.
                this._NumberFormatInfo.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;

				Dictionary<decimal, cTva> _DicTVA = new Dictionary<decimal, cTva>();

				this.Command(CodePos.InitPrint);
				this.CommandCodePage();
                this.Command(CodePos.SelectFacturette);
				
				this.Command(CodePos.FontBNormal);
				// NbLigneDebut line returns move the paper down to the first printed line.
				for (int i = 0; i < ParamIDirect.OptionIDirect.NbLigneDebut; i++)
					this.Command(CodePos.RetourLigne);
            List<string> Nom_Prenom = new List<string>();
            List<string> TelAdresse = new List<string>();
            LMembre Membre = LigVte.Carte.Membre;
            // A name line is only built when TestChamp accepts the surname or first name. It is
            // prefixed with the member's title in upper case.
            if (this.TestChamp(Membre.Nom) || this.TestChamp(Membre.Prenom))
            {
                string NomPrenom = Membre.Ident.ToUpper() + " " + ProcedureFormatage.PMembre(CurrentUser.Params, Membre.Nom, Membre.Prenom);
                Nom_Prenom.Add(NomPrenom.Trim());
            }

            this.Command(CodePos.SautLigne);
            this.Command(CodePos.SautLigne);
            this.Command(CodePos.SautLigne);
            this.Command(CodePos.SautLigne);

            // Only argument {2} is used by the format, so only the sale date is printed, after 30
            // spaces. The other arguments are ignored.
            this.Write(LoadPack.StringLangFormat(OptionVente.Culture, "                              {2:d}", OptionVente.Code_Magasin, OptionVente.Caisse, OptionVente.Date_Vte, ProcedureFormatage.PCode(Parametre.CurrentUser.Params, Convert.ToInt64(LigVte.N_Debit)), LigVte.Vendeur.Code_Vendeur, DateTime.Now));
           

            this.Command(CodePos.SautLigne);

            string Signalaetique = "";
            // On forms narrower than 60 characters in font B, names are written as they are. Wider
            // forms get a name column followed by the member's second phone number.
            if (ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB < 60)
            {
            foreach (string Nom in Nom_Prenom)
            {
                this.Write(Nom);

            }
        }
            else 
            {
                string NomTel2 = "";
                string Chaine = "";
                int j;
                // The loop runs once per name built above, at most once here. Signalaetique keeps
                // the last name, which is reused on the payment line.
                for (int IndexNT = 0; IndexNT < Math.Max(TelAdresse.Count, Nom_Prenom.Count); IndexNT++)
                {
                    
                    if (IndexNT < Nom_Prenom.Count)
                        Signalaetique = Nom_Prenom[IndexNT];

                    // Names longer than 27 characters are cut to 27. Shorter ones are padded up to
                    // 28, for example "DUPONT" (6 chars) gets 22 spaces.
                    if (Signalaetique.Length > 27)
                    {
                        Chaine = Signalaetique.Remove(27, Signalaetique.Length - 27);
                    }
                    else
                    {
                        Chaine = Signalaetique;
                        for (j = Signalaetique.Length; j <= 27; j++) Chaine += " ";
                    }

                    NomTel2 = Chaine + "    " + Membre.Tel2;

                    this.Write("                              " + NomTel2);
                }
            }
            this.Command(CodePos.SautLigne);
            this.Command(CodePos.SautLigne);
            this.Command(CodePos.SautLigne);
            this.Command(CodePos.SautLigne);
            this.Command(CodePos.SautLigne);

            decimal tot_TTC = new decimal(0);
			int i2 = 0;

            foreach (TDetVte _DetVte in LigVte.DetVtes)
            {
                // Quarantined lines are neither printed nor counted in the totals.
                if (_DetVte.Quarantaine != TypeQuarantaine.Enable)
                {
                    // i2 counts only lines with a positive quantity. It later decides how many
                    // blank lines follow the items.
                    if (_DetVte.QT_Vte > 0)
                        i2 += 1;

                    decimal PriceVte = (_DetVte.QT_Vte * _DetVte.PV);

                    if (PriceVte > _DetVte.PVT)
                    {                       
                        this.Write("                            " + ParamIDirect.ReturnLibelleArticle(_DetVte));
                    }
                    else
                    {
                        this.Write("                            " + ParamIDirect.ReturnLibelleArticle(_DetVte));
                    }

                    this.Command(CodePos.SautLigne);
                    // The total uses each line's converted PVT, so it is in the sale's display
                    // currency.
                    tot_TTC = tot_TTC + OptionVente.ToConvert(_DetVte.PVT);

                    // Tax buckets are keyed by the Taxe1 rate. Lines with the same rate add their
                    // converted TTC and HT into one cTva.
                    if (!_DicTVA.ContainsKey(_DetVte.Taxe1))
                        _DicTVA.Add(_DetVte.Taxe1, new cTva(_DetVte.Taxe1));
                    cTva _Tva = _DicTVA[_DetVte.Taxe1];
                    _Tva.TTC += OptionVente.ToConvert(_DetVte.PVTTC_Reel);
                    _Tva.HT += OptionVente.ToConvert(_DetVte.PVHT_Reel);
                }
            }

            #region Insertion Remise et Points

			
			// Discounts collected here are subtracted from the total and left out of the
			// payment-method list printed below.
			List<TModReg> newlist = new List<TModReg>();

            TModReg ligRemise = LigVte.ModRegs.RechercherRemise(ComportementReglement.Remise);
			// A discount is applied only when it is found and its quarantine is Disable.
			if (ligRemise != null && ligRemise.Quarantaine == TypeQuarantaine.Disable)
			{
			    tot_TTC -= OptionVente.ToConvert(ligRemise.Rg);
			    newlist.Add(ligRemise);
			}
		
		    ligRemise = LigVte.ModRegs.RechercherRemise(ComportementReglement.RemiseNegGB);
			if (ligRemise != null && ligRemise.Quarantaine == TypeQuarantaine.Disable)
			{
			    tot_TTC -= OptionVente.ToConvert(ligRemise.Rg);
			    newlist.Add(ligRemise);
			}
		
			ligRemise = LigVte.ModRegs.RechercherRemise(ComportementReglement.Comp_Remise_fidelite);
			if (ligRemise != null && ligRemise.Quarantaine == TypeQuarantaine.Disable)
			{
			    tot_TTC -= OptionVente.ToConvert(ligRemise.Rg);
			    newlist.Add(ligRemise);
			}
 
			// Negative discounts are only handled when the option is on and its activation date is
			// on or before the sale date.
			if (CurrentUser.Params.Comportement.RbRemise && CurrentUser.Params.Comportement.DateDActivation.Date <= OptionVente.Date_Vte.Date)
            {
					foreach (TModReg Modr in LigVte.ModRegs)
	                {
	                    // The payment behaviour is masked to the bits selected by 0x7F80000, and
	                    // the result is compared with RemiseNeg.
	                    if (((int)Modr.Reglement.ComportementReglement & 0x7F80000) == (int)ComportementReglement.RemiseNeg)
	                    {
	                        if (Modr.Quarantaine == TypeQuarantaine.Disable)
	                        {
	                            tot_TTC -= OptionVente.ToConvert(Modr.Rg);
	
	                            // Each such discount is printed with its converted amount negated.
	                            this.WriteSommeFacturetteB(FormatString.Style(Modr.Reglement.LibelleCourt), -OptionVente.ToConvert(Modr.Rg));
	                            newlist.Add(Modr);
	                        }
	                    }
	                }
            }
			
            #endregion

            #region Montant
            
            this.Command(CodePos.FontBNormal);
            // This feeds 7 − i2 lines so the payment line lands at a fixed place. For example, 2
            // counted items give 5 feeds, and more than 6 items give none.
            for (int Saut = i2; Saut <= 6; Saut++)
                this.Command(CodePos.SautLigne);

            string Text = "";
            foreach (TModReg Moder in LigVte.ModRegs)
            {
                // IndexOf relies on reference equality, so only the exact discount entries added
                // to newlist are skipped.
                if (Moder.Quarantaine != TypeQuarantaine.Enable && newlist.IndexOf(Moder) < 0)
                {
                    if (Text.Length > 0) Text += ", ";
                    Text += string.Format(FormatString.Style(Moder.Reglement.LibelleCourt));
                }
            }

            // The text is padded to 53 characters, for example "CB" gets 51 spaces, so the member
            // name starts at a fixed column. Longer text is left unpadded.
            for (int i = Text.Length; i <= 52; i++)
                Text += " ";

            this.Write("   " + Text + Signalaetique);

            this.Command(CodePos.SautLigne);
            this.Command(CodePos.SautLigne);
            // The total is printed as currency with the symbol, decimals and empty group separator
            // set above.
            this.Write("                                                        " + string.Format(this._NumberFormatInfo, "{0:c}", (tot_TTC))); //recap total net a payer


            this.Command(CodePos.SautLigne);
            this.Command(CodePos.SautLigne);

            string NoTicketStr = LoadPack.StringLangFormat(OptionVente.Culture, "{0}", ProcedureFormatage.PCode(CurrentUser.Params, Convert.ToInt64(LigVte.N_Debit)));
                        
            this.Command(CodePos.FontBGrasX2);

            // This drops everything up to two characters past the first "-". For example,
            // "12-345678" becomes "5678". Without a "-", the first two characters are removed. A
            // string shorter than the cut throws ArgumentOutOfRangeException.
            NoTicketStr = NoTicketStr.Remove(0, (NoTicketStr.IndexOf("-") + 3));
            this.Write("                            " + NoTicketStr);

            // Ejecting releases the slip once the ticket number is printed.
            this.Command(CodePos.EjectPaper);
            #endregion
            }
			finally
			{
				// Close runs even when a query or write throws, so the port is not left open.
				this.Close();
			}
        }
    }
}
