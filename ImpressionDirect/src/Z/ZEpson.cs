/*
 * Prints a register summary report on an Epson receipt printer. Print checks the port, builds a
 * ZCaisse from the positional donnees array and loads it, then _Print writes its Totalisation
 * page. That page is written in this order: period and shop header, sales and returns, payments,
 * cash-drawer reconciliation for a single shop, discount and visit statistics, payments per
 * currency, issued vouchers and bank deposits, then the shared ticket footer and a cut. The layout
 * helpers pad each label and amount so that a line fills the font-B width LargeurTicket.PoliceB.
 * The WriteLn override counts lines in _CptCut, which _Print resets, and cuts the paper when the
 * count reaches SautFin.
 */
using System;
using System.Collections.Generic;
using FormatString = TemplateObjet.API.FormatString;
using System.Globalization;
using ImpressionDirect.Ticket;
using TemplateObjet;
using EditionsSpec.Brouillard;


namespace ImpressionDirect.Z
{
    /// <summary>
    /// Z     Imprimantes EPSON 
    /// </summary>
    public class ZEpson : CodePos, Port.IEditPort
    {
        /// <summary>
        /// Counts the lines written since _Print started; WriteLn increments it and cuts when it
        /// equals SautFin. It is not reset after that cut, so the equality matches at most once per
        /// print.
        /// </summary>
        private int _CptCut;

        /// <summary>
        /// Ne fait rien
        /// </summary>
        /// <remarks>
        /// le port est ouvert quand le programme commence à imprimer et il est fermé quand le programme a finit
        /// </remarks>
        public ZEpson()
        {
        }

        /// <summary>
        ///  impression du journal de bord
        /// </summary>
        /// <param name="Traitment">Indicateur de progression à utiliser</param>
        /// <param name="donnees">[0] = (DateTime) dalog1.DateDeb,[1] = (DateTime) dalog1.DateFin,[2] = (List&lt;string&gt;)dalog1.GetNoLieu,[3] =(bool) dalog1.AllCaisse,[4] = (int)dalog1.CaisseDeb,[5] = (int) dalog1.CaisseFin,[6] = (bool),[7] = (bool)</param>
        public void Print(ProgressTraitment Traitment, params object[] donnees)
        {
            // The port check comes before any data loading, so a missing port fails fast.
            if (!IsPort())
                throw new logger.UEG_Exception(150994989, LoadResources.LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));

            // Unpacks donnees by position, so the caller must follow the order in the param doc. A
            // wrong type makes a cast throw, and fewer than eight items throws
            // IndexOutOfRangeException. Item [2] is cast to List<string> first, so any other
            // IEnumerable type fails.
            ZCaisse Z = new ZCaisse(LienSGBDM.SGBDM.ListeConnexions, Parametre.CurrentUser.Params, LoadResources.LoadPack.CurrentCulture, false, (bool)donnees[6], (bool)donnees[7],
                (DateTime)donnees[0], (DateTime)donnees[1], (bool)donnees[3], (int)donnees[4], (int)donnees[5], (System.Collections.Generic.IEnumerable<string>)(List<string>)donnees[2]);
            // The data is loaded here, with Traitment as the progress indicator, before printing;
            // _Print only reads the Totalisation page.
            Z.Load(Traitment, LienSGBDM.SGBDM.ListeConnexions);
            _Print(Z, Z.Totalisation);
        }

        private void _Print(ZCaisse Z, ZCaisse.PageResult Pg)
        {
            try
            {
                // Open sits inside the try, so the finally calls Close even when opening or any
                // later write throws.
                this.Open();
                // Restarts the automatic cut count at this report's first line.
                _CptCut = 0;
                // The setup commands (init, code page, ticket selection, normal font B) are sent
                // before any text, so the whole report uses them.
                Command(InitPrint);
                CommandCodePage();
                Command(SelectTicket);
                Command(FontBNormal);

                if (ParamIDirect.OptionIDirect.Economique)
                {
                    Command(SautLigne);
                }

                DebutZB(Z.RenderCulture, Z.NomMonnaies);
                WriteLn(LoadResources.LoadPack.StringLangFormat(Z.RenderCulture,"Z du {0:d} au {1:d}",Z.DateDeb,Z.DateFin));
                WriteLn(LoadResources.LoadPack.Translate(Z.RenderCulture, "Magasin(s)"));
                foreach (ZCaisse.InfoMagasin i in Pg.Magasins.Values)
                {
                    WriteDecaleZB(i.Nom);
                }
                if (Z.AllCaisse)
                {
                    WriteLn(LoadResources.LoadPack.Translate(Z.RenderCulture, "Toutes les caisses existantes"));
                }
                else
                    WriteLn(LoadResources.LoadPack.StringLangFormat(Z.RenderCulture,"Caisse {0} a la caisse {1}",Z.CaisseDeb,Z.CaisseFin));

                // The sales-day error line needs a non-empty Controle and an unfinished day; a
                // finished day prints "Journée terminée" instead, whatever Controle holds.
                if (Pg.Controle != "" && !Pg.FinDeJournee)
                    WriteLn(LoadResources.LoadPack.Translate(Z.RenderCulture,"Erreur sur la journée de ventes"));
                if (Pg.FinDeJournee)
                    WriteLn(LoadResources.LoadPack.Translate(Z.RenderCulture, "Journée terminée"));
                SeparateurZB();
                WriteSommeZB(LoadResources.LoadPack.Translate(Z.RenderCulture,"VENTES Article/Acces"),Pg.TotalVtes);
                WriteSommeZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "Retours"), Pg.TotalRetours);
                BarTotalisationZB();
                Command(FontBGras);
                // Revenue is sales plus returns as stored. Bold is switched on only for this total
                // and normal font B is restored right after it.
                WriteTotalZB(LoadResources.LoadPack.Translate(Z.RenderCulture,"TOTAL C.A. T.T.C"), Pg.TotalVtes + Pg.TotalRetours);
                Command(CodePos.FontBNormal);
                SeparateurZB();

                // TotalReglement first sums only the non-virtual payments for "TOTAL Caisse". The
                // second loop keeps adding to it without a reset, so the later total covers all
                // payment lines.
                decimal TotalReglement = 0;
                foreach (ZCaisse.InfoReglement Reg in Pg.Reglements.Values)
                {
                    if ((Reg.Flag & (RepCommon.ComportementReglement.Virtuel | RepCommon.ComportementReglement.Virtuel)) == 0)
                    {
                        // The styled Libelle is used as a format string with NomMonnaie2 as {0},
                        // so a label holding a placeholder gets the currency name inserted.
                        WriteReglementZB(string.Format(FormatString.Style(Reg.Libelle), Reg.NomMonnaie2), Reg.Montant, Reg.EnPlus, Reg.EnMoins);
                        TotalReglement += Reg.Montant;
                    }
                }

                BarTotalisationZB();
                WriteTotalZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "TOTAL Caisse"), TotalReglement);

                // Second pass over the same payments prints the virtual ones. For example, cash
                // 100 and card 50 give "TOTAL Caisse" 150, and a virtual 20 then makes the next
                // total 170.
                foreach (ZCaisse.InfoReglement Reg in Pg.Reglements.Values)
                {
                    if ((Reg.Flag & (RepCommon.ComportementReglement.Virtuel | RepCommon.ComportementReglement.Virtuel)) != 0)
                    {
                        WriteReglementZB(string.Format(FormatString.Style(Reg.Libelle), Reg.NomMonnaie2), Reg.Montant, Reg.EnPlus, Reg.EnMoins);
                        TotalReglement += Reg.Montant;
                    }
                }

                BarTotalisationZB();

                WriteTotalZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "TOTAL C.A. T.T.C"),TotalReglement);

                // The cash-drawer block runs only for one shop, because it reads that shop's
                // currency numbers through tabMagasin[0].
                if (Pg.Magasins.Count == 1)
                {
                   SeparateurZB();

                    WriteSommeZB(LoadResources.LoadPack.Translate(Z.RenderCulture,"Fond de caisse"),Pg.fontCaisse);
                    WriteSymboleZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "Frais de caisse"), Pg.totalFraisDeCaisse, '-');
                    WriteSymboleZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "C.A. Especes"), Pg.totalEspece, '+');
                    BarTotalisationZB();
                    // Example: fond 200, frais 15 and espèces 300 give Total Espèces 485; a bank
                    // deposit of 400 then leaves Nouveau Fonds 85.
                    WriteSommeZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "Total Espèces"), Pg.fontCaisse - Pg.totalFraisDeCaisse + Pg.totalEspece);
                    WriteSymboleZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "Remise en Banque(ES)"), Pg.remiseBanque, '-');
                    WriteSommeZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "Nouveau Fonds"), Pg.fontCaisse - Pg.totalFraisDeCaisse + Pg.totalEspece - Pg.remiseBanque);
                    // Copies the single shop out of the dictionary values to reach its fields;
                    // size 1 fits because Count is 1 here.
                    ZCaisse.InfoMagasin[] tabMagasin = new ZCaisse.InfoMagasin[1];
                    Pg.Magasins.Values.CopyTo(tabMagasin, 0);

                    // More than one cash-management entry means the drawer also holds other
                    // currencies, each reconciled below.
                    if (Pg.ListeGestionCaisse.Count > 1)
                    {
                        // caisse multi monnaie , devise et euro
                        Dictionary<string, decimal> listTotal = new Dictionary<string, decimal>();
                        foreach (ZCaisse.InfoReglement Regl in Pg.Reglements.Values)
                        {
                            // Keeps dual-currency payments in the shop's second currency, and
                            // payments with Devise set but SDMonnaies clear. Their foreign Devise
                            // amounts are summed per currency number in listTotal.
                            if ((((Regl.Flag & RepCommon.ComportementReglement.SDMonnaies) == RepCommon.ComportementReglement.SDMonnaies) && Regl.No_Monnaies == tabMagasin[0].No_Double_Monnaie)
                                || ((Regl.Flag & (RepCommon.ComportementReglement.Devise | RepCommon.ComportementReglement.SDMonnaies)) == RepCommon.ComportementReglement.Devise)) // CHQ différé et CB differe
                            {
                                // test en double monnaie
                                if (!listTotal.ContainsKey(Regl.No_Monnaies))
                                {
                                    // The first payment of a currency creates its entry and later
                                    // ones add to it, so each currency number appears once.
                                    listTotal.Add(Regl.No_Monnaies, Regl.Devise);
                                }
                                else
                                {
                                    listTotal[Regl.No_Monnaies] += Regl.Devise;
                                }
                            }
                        }

                        foreach (ZCaisse.InfoGestionCaisse GParent in Pg.ListeGestionCaisse.Values)
                        {
                            // Skips the shop's own currency, already reconciled above. Each other
                            // currency gets fond, C.A. from listTotal, total, bank deposit and new
                            // fund; a currency with no matching payment keeps C.A. 0.
                            if (GParent.No_Monnaies != tabMagasin[0].No_Monnaies)
                            {
                                this.SeparateurZB();
                                decimal totalDevise = 0;
     
                                // ajoit le total des règlement
                                if (listTotal.ContainsKey(GParent.No_Monnaies)) totalDevise += listTotal[GParent.No_Monnaies];
                                WriteLn(LoadResources.LoadPack.StringLangFormat(Z.RenderCulture,"Autres Monnaies : {0}",FormatString.Style(GParent.Monnaies)));
                                WriteSommeZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "Fond de caisse"), GParent.FondCaisse);
                                WriteSymboleZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "C.A."), totalDevise, '+');
                                this.BarTotalisationZB();
                                WriteSommeZB(LoadResources.LoadPack.StringLangFormat(Z.RenderCulture, "Total {0}", FormatString.Style(GParent.Monnaies)), totalDevise + GParent.FondCaisse);
                                WriteSymboleZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "Remise en Banque"), GParent.RemiseBanque, '-');
                                WriteSommeZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "Nouveau Fonds"), totalDevise + GParent.FondCaisse - GParent.RemiseBanque);
                            }
                        }
                    }
                }
                
                SeparateurZB();
                WriteSommeZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "Total remises caisses"),Pg.totalRemiseCaisse);
                WriteSommeZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "Total soldes articles"),Pg.TotalSoldes);
                WriteSommeZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "Total promotions articles"),Pg.TotalPromo);

                // The rate is printed only when the denominator is positive, which avoids a
                // division by zero. Example: soldes 10, promo 5, remises 5, ventes 180 and retours
                // 0 give 20 / 200 = 10 %.
                if (Pg.TotalSoldes + Pg.TotalPromo + Pg.totalRemiseCaisse + Pg.TotalVtes + Pg.TotalRetours > 0)
                {
                    WriteSommeZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "Taux de remise"),(Pg.TotalSoldes + Pg.TotalPromo + Pg.totalRemiseCaisse) / (Pg.TotalSoldes + Pg.TotalPromo + Pg.totalRemiseCaisse + Pg.TotalVtes + Pg.TotalRetours),true);
                }

                WriteLn(LoadResources.LoadPack.StringLangFormat(Z.RenderCulture, "Nombre de débit : {0}",Pg.NbDebits));

                WriteLn(LoadResources.LoadPack.StringLangFormat(Z.RenderCulture, "Nombre de pièces vendues : {0}",Pg.QteVte));
                if (Pg.QteRet != 0)
                {
                    // Returned quantity and defect counts are printed with their sign reversed, so
                    // a stored -3 shows as 3.
                    WriteLn(LoadResources.LoadPack.StringLangFormat(Z.RenderCulture, "Nombre de pièces retournées : {0}",-Pg.QteRet));
                }
                if (Pg.NombreDefectueux != 0)
                {
                    WriteLn(LoadResources.LoadPack.StringLangFormat(Z.RenderCulture, "Nombre de défectueux : {0}",-Pg.NombreDefectueux));
                    foreach (ZCaisse.PageResult.Defectueux code in Pg.ListDefectueux)
                    {
                        // Each defect code line is right-aligned to the font-B width.
                        WriteLn(LoadResources.LoadPack.StringFormat("{0} x {1}", FormatString.FormatageCodeBarre(code.Code), -code.Nombre).PadLeft(ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB));
                    }
                }

                WriteLn(LoadResources.LoadPack.StringLangFormat(Z.RenderCulture, "Total visites : {0}",Convert.ToInt32(Pg.totalPassages)));
                // Zero visits prints 0 % without dividing. Otherwise the decimal cast keeps the
                // fraction: 30 debits over 120 visits gives 25 %.
                if (Pg.totalPassages == 0)
                    WriteLn(LoadResources.LoadPack.StringLangFormat(Z.RenderCulture, "Taux de transformation : {0:p}",0));
                else
                    WriteLn(LoadResources.LoadPack.StringLangFormat(Z.RenderCulture, "Taux de transformation : {0:p}",(decimal)Pg.NbDebits / Pg.totalPassages));

                int n = 0;

                #region Monaie euro

                // Each currency listed gets its own block of dual-currency payments in that
                // currency, showing the foreign Devise amounts. TotalReglement is reset per block,
                // so earlier totals don't carry over.
                if (Pg.listeMonnaie.Count > 0)
                {
                    foreach (string monnaie in Pg.listeMonnaie)
                    {
                        this.SeparateurZB();
                        WriteLn(LoadResources.LoadPack.StringLangFormat(Z.RenderCulture, "Règlement en {0}",monnaie));
                        TotalReglement = 0;
                        foreach (ZCaisse.InfoReglement Reg in Pg.Reglements.Values)
                        {
                            // Each line shows its foreign-currency Devise amount, and
                            // TotalReglement adds the same amounts.
                            if ((Reg.Flag & RepCommon.ComportementReglement.SDMonnaies) != 0 && Reg.NomMonnaie2 == monnaie)
                            {
                                this.WriteReglementZB(String.Format(FormatString.Style(Reg.Libelle), Reg.NomMonnaie2), Reg.Devise, Reg.EnPlus, Reg.EnMoins);
                                TotalReglement += Reg.Devise;
                            }
                        }
                        this.BarTotalisationZB();
                        this.WriteTotalZB(LoadResources.LoadPack.Translate(Z.RenderCulture, "TOTAL Caisse"),TotalReglement);
                    }
                }
                #endregion

                #region Bon en Devise

                // The "Règlement en devise" heading is printed once, only when the first matching
                // payment is found, so no heading appears when none match.
                bool avecDevise = false;
                foreach (ZCaisse.InfoReglement Reg in Pg.Reglements.Values)
                {
                    // Same Devise-without-SDMonnaies test as in the multi-currency sum above.
                    if ((Reg.Flag & (RepCommon.ComportementReglement.Devise | RepCommon.ComportementReglement.SDMonnaies)) == RepCommon.ComportementReglement.Devise)
                    {
                        if (!avecDevise)
                        {
                            avecDevise = true;
                            this.SeparateurZB();
                            this.WriteLn(LoadResources.LoadPack.Translate(Z.RenderCulture, "Règlement en devise"));
                        }
                        this.WriteReglementZB(String.Format(FormatString.Style(Reg.Libelle), Reg.NomMonnaie2), Reg.Devise, Reg.EnPlus, Reg.EnMoins);
                    }
                }
                #endregion


                // Blind deposits need a single shop, since their labels are formatted with that
                // shop's NomMonnaies2.
                if (Pg.Magasins.Count == 1 && Pg.ListeRemiseAveugle.Count > 0)
                {
                    ZCaisse.InfoMagasin[] tabMagasin = new ZCaisse.InfoMagasin[1];
                    Pg.Magasins.Values.CopyTo(tabMagasin, 0);
                    this.SeparateurZB();
                    this.WriteLn(LoadResources.LoadPack.Translate(Z.RenderCulture,"Remise en banque en aveugle"));
                    foreach (ZCaisse.InfoRemiseAveugle Av in Pg.ListeRemiseAveugle.Values)
                    {
                        this.WriteSommeZB(String.Format(FormatString.Style(Av.Libelle), tabMagasin[0].NomMonnaies2), Av.Montant);
                    }
                }

                #region Bons

                // The Bons option gates the voucher lists, and each list prints its heading only
                // when it is non-empty.
                if (Z.Bons)
                {
                    if (Pg.ListAvoir.Count != 0 || Pg.ListAcompte.Count != 0 || Pg.ListArrhes.Count != 0)
                    {
                        if (Pg.ListAvoir.Count != 0)
                        {
                            this.SeparateurZB();
                            this.WriteLn(LoadResources.LoadPack.Translate(Z.RenderCulture, "Avoir émis"));
                            n = 0;
                            foreach (ZCaisse.PageResult.Emission A in Pg.ListAvoir)
                            {
                                n++;
                                // Arguments {0} {2} {1} put the code first, then the date, then
                                // the amount. The code column is PoliceB - 22 wide, leaving 10
                                // each for date and amount plus two spaces, so a width of 42 gives
                                // a 20-character code column.
                                this.WriteLn(String.Format("{0} {2} {1}",
                                             FormatString.PadRight(A.Code, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10 - 12),
                                             FormatString.PadLeft(String.Format("{0:f}", A.Montant), 10),
                                             FormatString.PadLeft(String.Format("{0:d}", A.Date), 10)));
                            }
                        }

                        if (Pg.ListAcompte.Count != 0)
                        {
                            this.SeparateurZB();
                            this.WriteLn(LoadResources.LoadPack.Translate(Z.RenderCulture, "Acompte émis"));
                            int cpt = 0;
                            foreach (ZCaisse.PageResult.Emission A in Pg.ListAcompte)
                            {
                                cpt++;
                                this.WriteLn(String.Format("{0} {2} {1}",
                                             FormatString.PadRight(A.Code, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10 - 12),
                                             FormatString.PadLeft(String.Format("{0:f}", A.Montant), 10),
                                             FormatString.PadLeft(String.Format("{0:d}", A.Date), 10)));
                            }
                        }

                        if (Pg.ListArrhes.Count != 0)
                        {
                            this.SeparateurZB();
                            this.WriteLn(LoadResources.LoadPack.Translate(Z.RenderCulture, "Arrhes émis"));
                            int cpt = 0;
                            foreach (ZCaisse.PageResult.Emission A in Pg.ListArrhes)
                            {
                                cpt++;
                                this.WriteLn(String.Format("{0} {2} {1}",
                                             FormatString.PadRight(A.Code, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10 - 12),
                                             FormatString.PadLeft(String.Format("{0:f}", A.Montant), 10),
                                             FormatString.PadLeft(String.Format("{0:d}", A.Date), 10)));
                            }
                        }
                    }
                }
                #endregion

                #region Remise en banque

                // The RemiseBanque option gates only the card and cheque deposits; the
                // deferred-cheque list below prints whenever it has entries.
                if (Z.RemiseBanque)
                {
                    if (Pg.listeCarte.Count != 0)
                    {
                        this.SeparateurZB();
                        this.WriteLn(LoadResources.LoadPack.Translate(Z.RenderCulture, "Remise de carte de crédit"));
                        int cpt = 0;
                        foreach (ZCaisse.InfoRemiseBanque Rem in Pg.listeCarte)
                        {
                            cpt++;
                            this.WriteCarte(cpt, Rem.DateRemise, Rem.Devise, Rem.Symbole2, Rem.Montant);
                        }
                    }

                    if (Pg.listeCheque.Count != 0)
                    {
                        this.SeparateurZB();
                        this.WriteLn(LoadResources.LoadPack.Translate(Z.RenderCulture, "Remise de chèques"));
                        int cpt = 0;
                        foreach (ZCaisse.InfoRemiseBanque Rem in Pg.listeCheque)
                        {
                            cpt++;
                            this.WriteCarte(cpt, Rem.DateRemise, Rem.Devise, Rem.Symbole2, Rem.Montant);
                        }
                    }
                }

                //------------------------------------------------------------------
                // remise chéque différé
                //------------------------------------------------------------------

                if (Pg.ListeRGDIF.Count != 0)
                {
                    this.SeparateurZB();
                    this.WriteLn(LoadResources.LoadPack.Translate(Z.RenderCulture, "Chèque différé à remettre en banque"));
                    int cpt = 0;
                    foreach (ZCaisse.InfoRemiseBanque Rem in Pg.ListeRGDIF)
                    {
                        cpt++;
                        this.WriteCarte(cpt, Rem.DateRemise, Rem.Devise, Rem.Symbole2, Rem.Montant);
                    }
                }
                #endregion
                // The footer needs a shop number: an empty one on the current ticket info falls
                // back to the current service's shop. The footer is written before the final cut.
                this.Command(SautLigne);
                Port.OptionVente OP = new Port.OptionVente();

                if (Ticket.TicketEpson._InfoTicket.No_Magasin == "")
                    OP.No_Magasin = LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin;
                else
                    OP.No_Magasin = Ticket.TicketEpson._InfoTicket.No_Magasin;
                TicketEpson.FinTicket(this, OP);
                CutTicket();
            }
            finally
            {
                // Releases the port whether the report finished or a write threw.
                Close();
            }
        }

        /// <summary>
        /// The header starts with "--", followed by the current date-time padded with '-' and then
        /// the currency label. The padding length is PoliceB minus the label length minus 2, so the
        /// line fills the width when the date fits. The date uses the current culture's ToString,
        /// not RenderCulture.
        /// </summary>
        public void DebutZB(CultureInfo RenderCulture, string Monnaie)
        {
            string x=LoadResources.LoadPack.StringLangFormat(RenderCulture,"En {0}--",FormatString.Style(Monnaie));
            WriteLn(string.Format("--{0}{1}", DateTime.Now.ToString().PadRight(ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - x.Length - 2, '-'), x));
        }

        /// <summary>
        /// Full-width dash line separating sections.
        /// </summary>
        public void SeparateurZB()
        {
            WriteLn("".PadRight(ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB, '-'));
        }

        public void WriteSymboleZB(string libelle, decimal Montant, char symbole)
        {
            // Label padded to PoliceB - 12, then the symbol, a space and a 10-character amount,
            // for a total of exactly PoliceB.
            WriteLn(string.Format("{1}{0} {2}", symbole, FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 2 - 10), FormatString.PadLeft(String.Format("{0:f}", Montant), 10)));
        }

        public void WriteReglementZB(string libelle, decimal Montant, Int32 QtePlus, Int32 QteMoins)
        {
            // Label (PoliceB - 19), plus-count (3), minus-count (3) and amount (10), with three
            // spaces, fill the width. The "###;-##;" format has an empty zero section, so 0 prints
            // blank, 5 prints "  5" and -4 prints " -4".
            WriteLn(String.Format("{0} {2} {3} {1}", FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 3 - 6 - 10), FormatString.PadLeft(String.Format("{0:f}", Montant), 10), FormatString.PadLeft(String.Format("{0:###;-##;}", QtePlus), 3), FormatString.PadLeft(String.Format("{0:###;-##;}", QteMoins), 3)));
        }

        public void WriteTotalZB(string libelle, decimal Montant)
        {
            // Indents 4, then the label (PoliceB - 16), "= " and a 10-character amount, for 4 + (W
            // - 16) + 2 + 10 = W.
            WriteLn(string.Format("{0}{1}= {2}", "".PadRight(4), FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 4 - 2 - 10), FormatString.PadLeft(String.Format("{0:f}", Montant), 10)));
        }

        public void WriteSommeZB(string libelle, decimal Montant)
        {
            // Label padded to PoliceB - 11, a space and a right-aligned 10-character amount, so
            // amounts line up under BarTotalisationZB.
            WriteLn(string.Format("{0} {1}", FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10 - 1), FormatString.PadLeft(String.Format("{0:f}", Montant), 10)));
        }

        public void WriteSommeZB(string libelle, decimal Montant, bool EnPourCentage)
        {
            // Percentage mode uses the "p" format, so 0.1 prints as 10 % in the current culture's
            // percent style; otherwise the output matches the two-argument overload.
            if (EnPourCentage)
            {
                WriteLn(string.Format("{0} {1}", FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10 - 1), FormatString.PadLeft(String.Format("{0:p}", Montant), 10)));
            }
            else
            {
                WriteLn(string.Format("{0} {1}", FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10 - 1), FormatString.PadLeft(String.Format("{0:f}", Montant), 10)));
            }
        }

        public void BarTotalisationZB()
        {
            // Draws 10 dashes only under the amount column, at the same offset as WriteSommeZB
            // amounts.
            WriteLn(string.Format("{0} {1}", "".PadRight(ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10 - 1), "".PadLeft(10, '-')));
        }

        public void WriteDecaleZB(string libelle)
        {
            // Indents the label by four spaces and pads it to the rest of the line.
            WriteLn(string.Format("{0}{1}", "".PadRight(4), FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 4)));
        }

        public void WriteCarte(int Cpt, DateTime DataARemettre, decimal Devise, string Symbole, decimal Montant)
        {
            // A zero Devise prints only the counter and the local amount, with a date column only
            // when DataARemettre is not DateTime.MinValue.
            if (Devise == 0)
                if (DataARemettre != DateTime.MinValue)
                    WriteLn(String.Format("{0} {2} {1}", FormatString.PadRight(Cpt.ToString(), ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10 - 12), FormatString.PadLeft(String.Format("{0:f}", Montant), 10), FormatString.PadLeft(String.Format("{0:d}", DataARemettre), 10)));
                else
                    WriteLn(String.Format("{0} {1}", FormatString.PadRight(Cpt.ToString(), ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10 - 1), FormatString.PadLeft(String.Format("{0:f}", Montant), 10)));
            else
            {
                // A non-zero Devise is shown as currency. The format is cloned from the current
                // culture, so the shared culture is not changed, and then uses the trimmed symbol,
                // no group separator and the user's decimal count. The counter column shrinks by
                // the symbol's length to make room.
                NumberFormatInfo NumFormat = (NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
                NumFormat.CurrencySymbol = Symbole.Trim();
                NumFormat.CurrencyGroupSeparator = "";
                NumFormat.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
                if (DataARemettre != DateTime.MinValue)
                    WriteLn(String.Format("{0} {3} {2} {1}", FormatString.PadRight(Cpt.ToString(), ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 20 - 2 - Symbole.Length), FormatString.PadLeft(String.Format("{0:f}", Montant), 10), FormatString.PadLeft(String.Format(NumFormat, "{0:c}", Devise), 10 + Symbole.Length), FormatString.PadLeft(String.Format("{0:d}", DataARemettre), 10)));
                else
                    WriteLn(String.Format("{0} {2} {1}", FormatString.PadRight(Cpt.ToString(), ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 20 - 3), FormatString.PadLeft(String.Format("{0:f}", Montant), 10), FormatString.PadLeft(String.Format(NumFormat, "{0:c}", Devise), 11)));
            }
        }

        public override void WriteLn(string donnne)
        {
            // Incremented before the test, so with SautFin 40 the cut happens just before the 40th
            // line is written. Every line from the layout helpers passes through here.
            _CptCut++;
            if (ParamIDirect.OptionIDirect.InformationEpson.SautFin == _CptCut)
            {
                CutTicket();
            }
            base.WriteLn(donnne);
        }
    }
}
