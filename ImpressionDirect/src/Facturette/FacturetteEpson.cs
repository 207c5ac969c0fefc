/*
 * Prints a customer invoice on the facturette output through the inherited port commands. _Print
 * checks and opens the port, then runs a store query whose handler Read_DatasTraitment fills
 * _InfoTicket. It also builds the currency format and symbol that the amount helpers read, so
 * those helpers rely on _Print having run first. It then prints the store and client blocks, and
 * the sale lines while summing the total and per-rate VAT buckets. Next come the discounts
 * subtracted from that total, the total, the other payment modes, the article count, the VAT lines
 * by rate and the seller, before the paper is ejected and the port closed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Globalization;

using Port;
using logger;
using RepGestionSQL;
using TemplateObjet.API;
using RepCommon;
using LoadResources;
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;

using static ImpressionDirect.Ticket.TicketEpson;
using Parametrage;

namespace ImpressionDirect.Facturette
{
    public class FacturetteEpson : CodePos, IEditPort
    {
        /// <summary>
        /// ANDed with a payment mode's behaviour flags before the result is compared to one
        /// behaviour value, so bits outside the mask don't stop a match. It is used for the
        /// RemiseNeg and Avoir tests.
        /// </summary>
        private const int MasqueComportementReglement = 133693440;

        /// <summary>
        /// Set by _Print for each invoice. WriteSommeFacturetteB, WriteSommeFacturetteBX2 and
        /// WriteModReg read it, so they must not run before _Print.
        /// </summary>
        protected NumberFormatInfo _NumberFormatInfo;

        /// <summary>
        /// Filled by Read_DatasTraitment from the store query; each field is an empty string when
        /// its column is null.
        /// </summary>
        internal InfoTicket _InfoTicket = new InfoTicket();
        /// <summary>
        /// The sale's currency symbol. Its length widens the sale-currency column in WriteModReg
        /// and shrinks the label by the same amount.
        /// </summary>
        protected string _Symbole = "";

        public FacturetteEpson()
        {
        }

        #region IEditPort Members

        /// <summary>
        /// donnees must hold the sale at index 0 and its options at index 1. Fewer items or other
        /// types make the indexing or the casts throw before anything is printed.
        /// </summary>
        public void Print(TemplateObjet.ProgressTraitment Traitment, params object[] donnees)
        {
            _Print((TLigVte)donnees[0], (OptionVente)donnees[1]);
        }
        #endregion

        #region Fontion Edition
        protected virtual void _Print(TLigVte LigVte, OptionVente OptionVente)
        {
            // Checked before the try, so a missing port throws without Open or Close being called.
            if (!IsPort())
            {
                throw new UEG_Exception(150994989, LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));
            }

            #region Récupération Infomagasin
            try
            {
                Open();

                 // The store number is converted to text and its single quotes are doubled before
                 // it goes into the query. The order of the selected columns is the order
                 // Read_DatasTraitment reads by index.
                 SQLDirectReader _Reader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, String.Format("SELECT m.no_magasin, m.nom, m.adresse1, m.adresse2, m.adresse3, m.code_postal, m.ville, m.tel1, m.fax, m.Mail1, m.web1, p.pays, p.province FROM magasin AS m LEFT JOIN pays AS p ON(p.no_pays = m.no_pays) WHERE m.no_magasin = '{0}'", (Convert.ToString(OptionVente.No_Magasin) ?? "").Replace("'", "''")));

                 // The handler is attached before Execute so the row fills _InfoTicket before the
                 // store block below is built.
                 _Reader.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(Read_DatasTraitment);
                _Reader.Execute(Source);
            #endregion


                // The sale's currency symbol is used when a currency is set; otherwise the default
                // symbol is used.
                if (OptionVente.Devise == null) _Symbole = OptionVente.SymboleMonnaies.Trim(); else _Symbole = OptionVente.Devise.Symbole.Trim();

                // Cloned so the changes below leave the sale culture's own format untouched. With
                // no group separator, 1234.5 prints without a thousands separator, and the decimal
                // count follows the user's TailleDecimal.
                _NumberFormatInfo = (NumberFormatInfo)OptionVente.Culture.NumberFormat.Clone();
                _NumberFormatInfo.CurrencySymbol = _Symbole.Trim();
                _NumberFormatInfo.CurrencyGroupSeparator = "";
                _NumberFormatInfo.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal; 




                /// Facture des TVA ///
                Dictionary<decimal, cTva> ListeTva = new Dictionary<decimal, cTva>();


                // The printer is reset, then the code page, the facturette output and normal font
                // B are selected before any text. After that, NbLigneDebut blank lines are fed.
                Command(CodePos.InitPrint);
                CommandCodePage();
                Command(CodePos.SelectFacturette);
                Command(CodePos.FontBNormal);

                for (int i = 0; i < ParamIDirect.OptionIDirect.NbLigneDebut; i++)
                {
                    Command(CodePos.SautLigne);
                }

                #region  Recup Magasin :
                List<string> _Magasin = new List<string>();

                // Each store detail is added only when its option is on and its value is not
                // empty, so the store block can end up with no lines.
                if (ParamIDirect.OptionIDirect.EditeFNomMag)
                {
                    if (_InfoTicket.Nom != "")
                    {
                        _Magasin.Add(_InfoTicket.Nom.ToUpper());
                    }
                }

                if (ParamIDirect.OptionIDirect.EditeFAdresseMag)
                {
                    if (_InfoTicket.Adresss1 != "")
                    {
                        _Magasin.Add(_InfoTicket.Adresss1.Style());
                    }

                    if (_InfoTicket.Adresss2 != "")
                    {
                        _Magasin.Add(_InfoTicket.Adresss2.Style());
                    }

                    if (_InfoTicket.Adresss3 != "")
                    {
                        _Magasin.Add(_InfoTicket.Adresss3.Style());
                    }

                    if ((_InfoTicket.Ville != "") || (_InfoTicket.Code_Postal != ""))
                    {
                        // Added when either the postal code or the city is present, unlike the
                        // client block, which needs both.
                        _Magasin.Add(_InfoTicket.Code_Postal.ToUpper() + " " + _InfoTicket.Ville.Style());
                    }
                }


                if (ParamIDirect.OptionIDirect.EditeFPaysMag)
                {
                    String _Pays = "";

                    // With a province, the line reads country, comma, province; the line is
                    // skipped only when the resulting text is empty.
                    if (_InfoTicket.Province != "")
                        _Pays = _InfoTicket.Pays.Style() + ", " + _InfoTicket.Province.Style();
                    else
                        _Pays = _InfoTicket.Pays.Style();

                    if (_Pays != "")
                        _Magasin.Add(_Pays);
                }

                if (ParamIDirect.OptionIDirect.EditeFTelFaxMag)
                {
                    String _Communication = "";

                    if (_InfoTicket.Tel != "") _Communication += LoadPack.StringLangFormat(OptionVente.Culture, "Tel: " + _InfoTicket.Tel);
                    if (_InfoTicket.Fax != "") _Communication += (LoadPack.StringLangFormat(OptionVente.Culture, " Fax: " + _InfoTicket.Fax));

                    // Trim removes the leading space left when only the fax exists; with neither,
                    // no line is added.
                    _Communication = _Communication.Trim();
                    if (_Communication != "")
                        _Magasin.Add(_Communication);
                }

                if (ParamIDirect.OptionIDirect.EditeFMailMag)
                    if (_InfoTicket.Mail != "") _Magasin.Add(_InfoTicket.Mail.Style());

                if (ParamIDirect.OptionIDirect.EditeFWebMag)
                   
                      if (_InfoTicket.Web != "") _Magasin.Add(_InfoTicket.Web.ToUpper());

                #endregion

                #region Recup info Client :
                List<string> _ClientTicket = new List<string>();


                String _Ligne;

                    
                        LMembre Membre;

                        // The member comes from the sale's card. Its name and address fields go
                        // through TestChamp, which also rejects the %nil% marker.
                        Membre = LigVte.Carte.Membre;

                        if (TestChamp(Membre.Nom) || TestChamp(Membre.Prenom))
                        {
                            _Ligne = Membre.Ident.ToUpper() + " " + ProcedureFormatage.PMembre(Parametre.CurrentUser.Params, Membre.Nom, Membre.Prenom);

                            _ClientTicket.Add(_Ligne.Trim());
                        }

                        if (TestChamp(Membre.FamilleClient.Adresses.Adresse1))
                            _ClientTicket.Add(Membre.FamilleClient.Adresses.Adresse1.Style());

                        if (TestChamp(Membre.FamilleClient.Adresses.Adresse2))
                            _ClientTicket.Add(Membre.FamilleClient.Adresses.Adresse2.Style());

                        if (TestChamp(Membre.FamilleClient.Adresses.Adresse3))
                            _ClientTicket.Add(Membre.FamilleClient.Adresses.Adresse3.Style());

                        // The postal code and city line is added only when both are present.
                        if (TestChamp(Membre.FamilleClient.Adresses.Code_Postal) & TestChamp(Membre.FamilleClient.Adresses.Ville))
                            _ClientTicket.Add(Membre.FamilleClient.Adresses.Code_Postal.ToUpper() + " " + Membre.FamilleClient.Adresses.Ville.Style());

                        // The country line is added only when some other client line exists, so a
                        // card with no name or address prints no client block.
                        if (_ClientTicket.Count > 0)
                            _ClientTicket.Add(ProcedureFormatage.PPays(Parametre.CurrentUser.Params, Membre.FamilleClient.Adresses.Pays.Pays, Membre.FamilleClient.Adresses.Pays.Province));
               

                #endregion


                //si mode brief
                if (ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB < 60)
                {
                    // Below 60 characters, the store lines are printed first and the client lines
                    // under them.
                    foreach (String _Texte in _Magasin)
                        WriteLn(_Texte);

                    foreach (String _Texte in _ClientTicket)
                        WriteLn(_Texte);

                }

                else
                {
                    // aller imprimer côte à côte
                    for (int i = 0; i < Math.Max(_Magasin.Count, _ClientTicket.Count); i++)
                    {
                        String _Mag = "";
                        String _Cli = "";
                        if (i < _Magasin.Count) _Mag = _Magasin[i];
                        if (i < _ClientTicket.Count) _Cli = _ClientTicket[i];


                        // Side by side, the loop runs over the longer list and uses empty text
                        // where the other list has run out. The store text gets the width less the
                        // client text's length, so the client text ends at the right edge: at
                        // width 64 with a 6-character client line, the store part gets 58.
                        WriteLn(TemplateObjet.API.FormatString.PadRight(_Mag, ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB - _Cli.Length) + _Cli);
                    }
                }

                #region Ticket

                SeparateurFacturetteB();
                // The sale reference line gives the seller code after V, the store code after M,
                // the till after C and the formatted debit number after D. These are followed by
                // the sale date and the current print time.
                WriteLn(LoadPack.StringLangFormat(OptionVente.Culture, "V{4}M{0}C{1}D{3} {2:d} {5:t}", OptionVente.Code_Magasin, OptionVente.Caisse, OptionVente.Date_Vte, ProcedureFormatage.PCode(Parametre.CurrentUser.Params, Convert.ToInt64(LigVte.N_Debit)), LigVte.Vendeur.Code_Vendeur, DateTime.Now));

                Command(CodePos.SautLigne);
                // _Total is built here from converted line totals less the discounts below; it is
                // not read from the sale.
                decimal _Total = 0;
                cTva _CleTVA;

                int _QT_TOTAL = 0;

                // Lines in quarantine (Enable) are skipped entirely, with no print, total,
                // quantity or VAT.
                foreach (TDetVte DetVte in LigVte.DetVtes)
                {
                    if (DetVte.Quarantaine != TypeQuarantaine.Enable)
                    {

                        // Only positive quantities count toward the article count, so negative
                        // lines don't lower it.
                        if (DetVte.QT_Vte > 0)
                            _QT_TOTAL += DetVte.QT_Vte;


                        // A line whose quantity times unit price exceeds its line total gets an S
                        // prefix. For QT 2, PV 5.00 and PVT 8.00, 10.00 > 8.00, so the line is
                        // marked.
                        if ((((decimal)DetVte.QT_Vte) * DetVte.PV) > DetVte.PVT)
                        {
                            WriteSommeFacturetteB(LoadPack.StringLangFormat(OptionVente.Culture, "S{0}", ParamIDirect.ReturnLibelleArticle(DetVte)), OptionVente.ToConvert(DetVte.PVT));
                        }
                        else
                        {
                            WriteSommeFacturetteB(ParamIDirect.ReturnLibelleArticle(DetVte), OptionVente.ToConvert(DetVte.PVT));
                        }

                        // The unit price and quantity are printed indented under the line when it
                        // was marked or its quantity is not 1. The test uses unconverted values,
                        // while the printed price is converted.
                        if ((((decimal)DetVte.QT_Vte) * DetVte.PV) > DetVte.PVT || (DetVte.QT_Vte != 1))
                            WriteDecaleFacturette(String.Format("{0:f} x {1}", OptionVente.ToConvert(DetVte.PV), DetVte.QT_Vte));

                        /// Calcul Total TVA/// 

                        _Total += OptionVente.ToConvert(DetVte.PVT);


                        /// Mise en place des valeurs des TVA /// 
                        if (!ListeTva.ContainsKey(DetVte.Taxe1))
                            ListeTva.Add(DetVte.Taxe1, new cTva(DetVte.Taxe1));
                     
                        // There is one bucket per distinct Taxe1 value, created on first sight.
                        // Each line adds its real TTC and HT amounts to it in converted currency.
                        _CleTVA = ListeTva[DetVte.Taxe1];

                        _CleTVA.TTC += OptionVente.ToConvert(DetVte.PVTTC_Reel);
                        _CleTVA.HT += OptionVente.ToConvert(DetVte.PVHT_Reel);
                        ///

                    }
                }


              // Discounts printed above the total are collected here, so the payment loop below
              // doesn't print them again.
              List<TModReg> _ListeModRegHorsTotal = new List<TModReg>();


                // Three discount behaviours are looked up one by one. Each one found and not in
                // quarantine (Disable) is subtracted from the total and printed as a negative
                // amount.
                TModReg _Remises = LigVte.ModRegs.RechercherRemise(ComportementReglement.Remise);
                if (_Remises != null)
                {
                    if (_Remises.Quarantaine == RepCommon.TypeQuarantaine.Disable)
                    {
                        _Total -= OptionVente.ToConvert(_Remises.Rg);
                        WriteSommeFacturetteB(_Remises.Reglement.LibelleCourt.Style(), -OptionVente.ToConvert(_Remises.Rg));
                        _ListeModRegHorsTotal.Add(_Remises);
                    }
                }

                _Remises = LigVte.ModRegs.RechercherRemise(ComportementReglement.RemiseNegGB);
                if (_Remises != null)
                {
                    if (_Remises.Quarantaine == RepCommon.TypeQuarantaine.Disable)
                    {
                        _Total -= OptionVente.ToConvert(_Remises.Rg);
                        WriteSommeFacturetteB(_Remises.Reglement.LibelleCourt.Style(), -OptionVente.ToConvert(_Remises.Rg));
                        _ListeModRegHorsTotal.Add(_Remises);
                    }
                }


                _Remises = LigVte.ModRegs.RechercherRemise(ComportementReglement.Comp_Remise_fidelite);
                if (_Remises != null)
                {
                    if (_Remises.Quarantaine == RepCommon.TypeQuarantaine.Disable)
                    {
                        _Total -= OptionVente.ToConvert(_Remises.Rg);
                        WriteSommeFacturetteB(_Remises.Reglement.LibelleCourt.Style(), -OptionVente.ToConvert(_Remises.Rg));
                        _ListeModRegHorsTotal.Add(_Remises);
                    }
                }

                    // Further RemiseNeg modes are subtracted only when the user's RbRemise option
                    // is on and its activation date is on or before the sale date. The mask lets
                    // modes carrying other behaviour bits match.
                    if (Parametre.CurrentUser.Params.Comportement.RbRemise && Parametre.CurrentUser.Params.Comportement.DateDActivation.Date <= OptionVente.Date_Vte.Date)
                    {

                        foreach (TModReg RemiseModeAEditer in LigVte.ModRegs)
                        {
                            if (((int)RemiseModeAEditer.Reglement.ComportementReglement & MasqueComportementReglement) == (int)ComportementReglement.RemiseNeg)
                            {
                                if (RemiseModeAEditer.Quarantaine == RepCommon.TypeQuarantaine.Disable)
                                {
                                    _Total -= OptionVente.ToConvert(RemiseModeAEditer.Rg);
                                    WriteSommeFacturetteB(RemiseModeAEditer.Reglement.LibelleCourt.Style(), -OptionVente.ToConvert(RemiseModeAEditer.Rg));
                                    _ListeModRegHorsTotal.Add(RemiseModeAEditer);
                                }
                            }
                        }

                    }

              // Dashes are drawn under the amount column, then the total is printed in FontBGrasX2
              // before normal font B is restored.
              BarTotalisationFacturetteB();
              Command(CodePos.FontBGrasX2);
              WriteSommeFacturetteBX2(LoadPack.StringLangFormat(OptionVente.Culture, "TOTAL"), _Total);
              Command(CodePos.FontBNormal);

                // les modes de Reglement :
              foreach (TModReg ModReg in LigVte.ModRegs)
              {
                  // A payment mode prints unless it is quarantined (Enable) or was already printed
                  // as a discount above.
                  if (ModReg.Quarantaine != RepCommon.TypeQuarantaine.Enable)
                  {
                      if (_ListeModRegHorsTotal.IndexOf(ModReg) < 0)
                      {
                          // The short label is used as a format string with the second currency
                          // name as its argument. The symbol is the second currency's when the
                          // mode has the SDMonnaies bit, and otherwise the mode's own currency
                          // symbol.
                          WriteModReg(String.Format(ModReg.Reglement.LibelleCourt.Style(), OptionVente.NomMonnaies2),
                                      ModReg.Date_Dif, ModReg.ValeurDevise, ((ModReg.Reglement.ComportementReglement & ComportementReglement.SDMonnaies) != 0) ? OptionVente.SymboleMonnaies2 : ModReg.Reglement.Monnaies.Symbole,
                                      OptionVente.ToConvert(ModReg.Rg), OptionVente.Culture);

                          // For an Avoir mode, the sale's label is printed indented under the
                          // payment line.
                          if (((int)ModReg.Reglement.ComportementReglement & MasqueComportementReglement) == (int)ComportementReglement.Avoir)
                          {
                              WriteDecaleFacturette(LigVte.Libelle);
                          }
                      }
                  }
              }



                    WriteLn(LoadPack.StringLangFormat(OptionVente.Culture, "Nombre d'articles : {0}", _QT_TOTAL));


                    List<cTva> out_Tva = new List<cTva>();

                    out_Tva.AddRange(ListeTva.Values);
                    // VAT lines are printed in ascending rate order through CompTva.
                    out_Tva.Sort(new CompTva());

                        // HT amounts are formatted with the application's culture rather than the
                        // sale culture, keeping the sale symbol and the user's decimal count.
                        NumberFormatInfo _NumberFormatInfoPTTC = (NumberFormatInfo)Application.CurrentCulture.NumberFormat.Clone();
                        _NumberFormatInfoPTTC.CurrencySymbol = _Symbole.Trim();
                        _NumberFormatInfoPTTC.CurrencyGroupSeparator = "";
                        _NumberFormatInfoPTTC.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;

                        //Ticket Suite - Impression des bannierres de Tva
                  Command(CodePos.FontBGras);

                        foreach (cTva Tva in out_Tva)
                        {
                            // Taux is a multiplier, so Taux - 1 gives the rate: 1.2 prints as 20
                            // percent, followed by the tax amount TTC - HT. The label takes the
                            // width less 18 and HT sits right-aligned in 17, which with the space
                            // fills the width.
                            WriteLn(String.Format("{0} {1}",

                                                   TemplateObjet.API.FormatString.PadRight(LoadPack.StringLangFormat(OptionVente.Culture, "TVA:{0:p} : {1}", Tva.Taux - 1, Tva.TTC - Tva.HT), ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB - 10 - 8),

                                                      TemplateObjet.API.FormatString.PadLeft(LoadPack.StringLangFormat(OptionVente.Culture, "HT : {0}", string.Format(_NumberFormatInfoPTTC, "{0:c}", Tva.HT)), 17)));
                        }

                    Command(CodePos.FontBNormal);

                    // Lgn de tirer
                    SeparateurFacturetteB();
                    #endregion





                    #region Fin Vente

                        #region Vendeur

                        if (ParamIDirect.OptionIDirect.EditeTCaissier)
                        {
                            String _Num = ProcedureFormatage.PVendeur(Parametre.CurrentUser.Params, LigVte.Vendeur.Code_Vendeur, LigVte.Vendeur.Nom, LigVte.Vendeur.Prenom);

                            String _Nom = LoadPack.StringLangFormat(OptionVente.Culture, "Vous avez été servi par  : ");
                            // If the label and seller fit together, the seller is right-aligned on
                            // the label's line. Otherwise the label is printed alone and the
                            // seller is right-aligned on the next line.
                            if (_Num.Length + _Nom.Length <= ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB)
                                WriteLn(TemplateObjet.API.FormatString.PadRight(_Nom, ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB - _Num.Length) + _Num);
                            else
                            {
                                WriteLn(_Nom);
                                WriteLn(TemplateObjet.API.FormatString.PadLeft(_Num, ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB));
                            }
                        }

                        #endregion

                    // Commande de fin et de Coupure
                    Command(CodePos.EjectPaper);
                    

                    #endregion
            }
            finally
            {
                    // Closes the port even when printing throws after Open.
                    Close();
            }

        }

        /// <summary>
        /// The label gets the width less 13, then one space, then the amount right-aligned in 12,
        /// which fills the width: at 48 that is 35 + 1 + 12.
        /// </summary>
        public void WriteSommeFacturetteB(string libelle, decimal Montant)
        {
            WriteLn(String.Format("{0} {1}",
                                                TemplateObjet.API.FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB - 10 - 3),
                               TemplateObjet.API.FormatString.PadLeft(String.Format(_NumberFormatInfo, "{0:c}", Montant), 12))
                                    );
        }
        /// <summary>
        /// Sized from half the width for the line printed after FontBGrasX2 is selected. At width
        /// 64, the label gets 19 characters, then a space and the 12-character amount, 32 in all.
        /// </summary>
        public void WriteSommeFacturetteBX2(string libelle, decimal Montant)
        {
            WriteLn(String.Format("{0} {1}",
                                                TemplateObjet.API.FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB / 2 - 10 - 3),
                                  TemplateObjet.API.FormatString.PadLeft(String.Format(_NumberFormatInfo, "{0:c}", Montant), 12))
                                    );
        }

        /// <summary>
        /// With EnPourCentage, the amount is formatted as a percent with no currency symbol in a
        /// 10-character column, and the label gets the width less 11.
        /// </summary>
        public void WriteSommeFacturetteB(string libelle, decimal Montant, bool EnPourCentage)
        {
            if (!EnPourCentage)
                WriteSommeFacturetteB(libelle, Montant);
            else
                WriteLn(String.Format("{0} {1}",
                                                                TemplateObjet.API.FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB - 10 - 1),
                                        TemplateObjet.API.FormatString.PadLeft(String.Format("{0:p}", Montant), 10))
                                        );
        }

        public void BarTotalisationFacturetteB()
        {
            // Draws dashes under the 12-character amount column of WriteSommeFacturetteB.
            WriteLn(String.Format("{0} {1}",
                "".PadRight(ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB - 10 - 3),
                "".PadLeft(12, '-'))
                );
        }

        public void WriteDecaleFacturette(string libelle)
        {
            // Indents by 4 spaces and gives the text the rest of the width.
            WriteLn(String.Format("{0}{1}", "".PadRight(4), TemplateObjet.API.FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB - 4)));
        }

        public void SeparateurFacturetteB()
        {
            WriteLn("".PadRight(ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB, '-'));
        }

          public void WriteModReg(string libelle, DateTime DataARemettre, decimal Devise, string Symbole, decimal Montant, CultureInfo CultureInfo)
        {

            // A missing symbol, including the %nil% marker, prints as ?.
            if (Symbole == null || Symbole == "" || Symbole == "%nil%")
                Symbole = "?";

            Symbole = Symbole.Trim();
            // A Devise of 0 means no foreign amount, so only the sale-currency amount is printed.
            // When a deferred date is set (MinValue means none), it sits between the label and the
            // amount. At width 48 with a 1-character symbol and no date, the columns are label 36,
            // space, amount 11.
            if (Devise == 0)
            {
                if (DataARemettre != DateTime.MinValue)
                    WriteLn(String.Format("{0} {2} {1}",
                                                                        TemplateObjet.API.FormatString.PadRight(libelle.ToString(), ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB - 10 - 12 - _Symbole.Length),
                                                     TemplateObjet.API.FormatString.PadLeft(String.Format(_NumberFormatInfo, "{0:c}", Montant), 10 + _Symbole.Length),
                                        TemplateObjet.API.FormatString.PadLeft(String.Format("{0:d}", DataARemettre), 10)));
                else
                    WriteLn(String.Format("{0} {1}",
                                                                        TemplateObjet.API.FormatString.PadRight(libelle.ToString(), ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB - 10 - 1 - _Symbole.Length),
                                                     TemplateObjet.API.FormatString.PadLeft(String.Format(_NumberFormatInfo, "{0:c}", Montant), 10 + _Symbole.Length)));
            }

            else
            {
                // The foreign amount uses its own symbol with the application's culture and the
                // user's decimal count.
                NumberFormatInfo _NumberFormatInfoDevise = (NumberFormatInfo)Application.CurrentCulture.NumberFormat.Clone();
                _NumberFormatInfoDevise.CurrencySymbol = Symbole.Trim();
                _NumberFormatInfoDevise.CurrencyGroupSeparator = "";

                _NumberFormatInfoDevise.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;

                // The columns here are label, deferred date, foreign amount, then sale-currency
                // amount. Without a date, the label grows by 10 characters.
                if (DataARemettre != DateTime.MinValue)
                    WriteLn(String.Format("{0} {3} {2} {1}",
                                                                        TemplateObjet.API.FormatString.PadRight(libelle.ToString(), ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB - 20 - 12 - Symbole.Length - _Symbole.Length),
                                                     TemplateObjet.API.FormatString.PadLeft(String.Format(_NumberFormatInfo, "{0:c}", Montant), 10 + _Symbole.Length),
                                                     TemplateObjet.API.FormatString.PadLeft(String.Format(_NumberFormatInfoDevise, "{0:c}", Devise), 10 + Symbole.Length),
                                        TemplateObjet.API.FormatString.PadLeft(String.Format("{0:d}", DataARemettre), 10)));
                else
                    WriteLn(String.Format("{0} {2} {1}",
                                                                        TemplateObjet.API.FormatString.PadRight(libelle.ToString(), ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB - 20 - 2 - Symbole.Length - _Symbole.Length),
                                                     TemplateObjet.API.FormatString.PadLeft(String.Format(_NumberFormatInfo, "{0:c}", Montant), 10 + _Symbole.Length),
                                               TemplateObjet.API.FormatString.PadLeft(String.Format(_NumberFormatInfoDevise, "{0:c}", Devise), 10 + Symbole.Length)));
            }
        }

        #endregion

        #region Fonctions données

        /// <summary>
        /// Only the first row is read, and a query with no row throws. Column indexes follow the
        /// query's select list; column 0, the store number, is not read.
        /// </summary>
        protected void Read_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            if (!SqlDataResult.DataReader.Read())
              throw new UEG_Exception(16777263);

            Reader.CancelCheck();
            
            _InfoTicket.Nom = SqlDataResult.DataReader.IsDBNull(1) ? "" : SqlDataResult.DataReader.GetString(1);
            _InfoTicket.Adresss1 = SqlDataResult.DataReader.IsDBNull(2) ? "" : SqlDataResult.DataReader.GetString(2);
            _InfoTicket.Adresss2 = SqlDataResult.DataReader.IsDBNull(3) ? "" : SqlDataResult.DataReader.GetString(3);
            _InfoTicket.Adresss3 = SqlDataResult.DataReader.IsDBNull(4) ? "" : SqlDataResult.DataReader.GetString(4);
            _InfoTicket.Code_Postal = SqlDataResult.DataReader.IsDBNull(5) ? "" : SqlDataResult.DataReader.GetString(5);
            _InfoTicket.Ville = SqlDataResult.DataReader.IsDBNull(6) ? "" : SqlDataResult.DataReader.GetString(6);
            _InfoTicket.Tel = SqlDataResult.DataReader.IsDBNull(7) ? "" : SqlDataResult.DataReader.GetString(7);
            _InfoTicket.Fax = SqlDataResult.DataReader.IsDBNull(8) ? "" : SqlDataResult.DataReader.GetString(8);
            _InfoTicket.Mail = SqlDataResult.DataReader.IsDBNull(9) ? "" : SqlDataResult.DataReader.GetString(9);
            _InfoTicket.Web = SqlDataResult.DataReader.IsDBNull(10) ? "" : SqlDataResult.DataReader.GetString(10);
            _InfoTicket.Pays = SqlDataResult.DataReader.IsDBNull(11) ? "" : SqlDataResult.DataReader.GetString(11);
            _InfoTicket.Province = SqlDataResult.DataReader.IsDBNull(12) ? "" : SqlDataResult.DataReader.GetString(12);
        }

        /// <summary>
        /// Returns true for text that is not null, not empty and not the %nil% marker.
        /// </summary>
        protected bool TestChamp(string Donnee)
        {
            if (Donnee != null && Donnee != "%nil%" && Donnee != "")
                return true;

            return false;
        }
        #region classe cTva sans memeber de comparaison
         /// <summary>
         /// One VAT bucket. Taux holds the Taxe1 key, while HT and TTC are summed across the sale's
         /// lines.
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
        #endregion
        #region classe CompTva
         /// <summary>
         /// Orders buckets by rate, smallest first.
         /// </summary>
         protected class CompTva : IComparer<cTva>
         {
             #region IComparer<Tva> Membres
     
             public int Compare(cTva x, cTva y)
             {
                 return x.Taux.CompareTo(y.Taux);
             }
     
             #endregion
         }
        #endregion

        #endregion
    }
}
