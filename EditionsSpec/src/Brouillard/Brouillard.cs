/*
 * Turns one day's results for a store and till into the rows of a draft cash report. Each
 * PageResult is keyed by a DateMagCaisseIndex and gathers per-seller lines, draft detail lines and
 * accounting entries. Its Linearize appends rows in a fixed order: the sorted detail lines, then
 * the till summary taken from the data set's ZCaisse when it has an entry for the same key, then
 * the seller rows, then the accounting rows when asked for and enabled. Every summary row is built
 * by AddTotalLine and every seller row by DataLine_Vendeur.Linearize, and all of them go into the
 * Lines list the caller passes in.
 */
using System;
using System.Collections.Generic;
using VReport;
using VReport.ReportDatas;
using TemplateObjet;
using TemplateObjet.API;
using RepCommon;
using NetworkLayer;
using LoadResources;

namespace EditionsSpec.Brouillard
{
    /// <summary>
    /// Identifiant des résultats de journées
    /// </summary>
    public struct DateMagCaisseIndex : IComparable<DateMagCaisseIndex>
    {
        public string no_magasin;
        public int no_caisse;
        public DateTime date;

        /// <summary>
        /// Orders by date first, then by store number, then by till number, so a sorted collection
        /// groups all tills of one day together. Example: (day 1, store "B", till 1) sorts before
        /// (day 2, store "A", till 1) because the dates already differ. The receiver's no_magasin
        /// must not be null, since CompareTo is called on it.
        /// </summary>
        public int CompareTo(DateMagCaisseIndex other)
        {
            if (date < other.date) return -1;
            if (date > other.date) return 1;
            // String.CompareTo uses the current culture's comparison rules, so the order of store
            // numbers can depend on the culture.
            int c = no_magasin.CompareTo(other.no_magasin);
            if (c != 0) return c;
            if (no_caisse < other.no_caisse) return -1;
            if (no_caisse > other.no_caisse) return 1;

            return 0;
        }

        /// <summary>
        /// Pour les tests
        /// </summary>
        public override string ToString()
        {
            // The date part uses the current culture's short date pattern, so this text varies
            // from one culture to another.
            return date.ToShortDateString() + "-" + no_magasin.ToString() + "-" + no_caisse.ToString();
        }
    }

    /// <summary>
    /// Détail de journée
    /// </summary>
    class PageResult
    {
        /// <summary>
        /// Identifies the day, store and till, and is passed as the key of every row this page
        /// writes.
        /// </summary>
        public readonly DateMagCaisseIndex Key;
        /// <summary>
        /// Index 0 holds the TOTAL line created in the constructor. AddDetailsVendeur appends
        /// sellers after it and keeps it summed, and CANetPerc divides by it.
        /// </summary>
        public List<DataLine_Vendeur> DetailsVendeurs = new List<DataLine_Vendeur>();
        /// <summary>
        /// Linearize copies these values and re-sorts them with DataLine_Detail.Compare, so output
        /// order follows that comparer rather than the string keys.
        /// </summary>
        public SortedList<string, DataLine_Detail> DetailsBrouillard = new SortedList<string, DataLine_Detail>();
        public DetailsComptables DocumentComptable = new DetailsComptables();

        public PageResult(System.Globalization.CultureInfo Culture, DateMagCaisseIndex Index)
        {
            Key = Index;
            // The total line has to come first, because AddDetailsVendeur and CANetPerc look for
            // it at index 0.
            DetailsVendeurs.Add(new DataLine_Vendeur(this));
            DetailsVendeurs[0].Vendeur = LoadPack.Translate(Culture, "TOTAL");
        }

        /// <summary>
        /// Appends a seller line and adds its six counters into the TOTAL line at index 0. Example:
        /// sellers with 4 and 6 tickets leave NbTickets at 10 on the total. The values are added at
        /// call time, so later changes to a seller line do not reach the total. Adding the same
        /// line twice counts it twice.
        /// </summary>
        public void AddDetailsVendeur(DataLine_Vendeur vendeur_line)
        {
            DetailsVendeurs.Add(vendeur_line);
            DataLine_Vendeur Line=DetailsVendeurs[0];
            Line.NbTickets+=vendeur_line.NbTickets;
            Line.Qte_Retour += vendeur_line.Qte_Retour;
            Line.Qte_Vendues += vendeur_line.Qte_Vendues;
            Line.Remises += vendeur_line.Remises;
            Line.Soldes += vendeur_line.Soldes;
            Line.CATheorique += vendeur_line.CATheorique;
        }

        /// <summary>
        /// Builds a six-column summary row: row kind 2 (seller rows use 0), then the title, the
        /// side amounts C and D, the symbol and the main amount. The symbol is stored after C and D
        /// even though it is passed before them. The row is returned rather than added, and callers
        /// append it to Lines.
        /// </summary>
        private DataSetLine AddTotalLine(DataSet Set, DateMagCaisseIndex Key, string Titre, string Symb, decimal C, decimal D, decimal Montant)
        {
            DataSetLine newline = new DataSetLine(Set, null, 0, 0, Key, 6);
            int i = 0;
            newline.ColumnsDatas[i++] = 2;
            newline.ColumnsDatas[i++] = Titre;
            newline.ColumnsDatas[i++] = C;
            newline.ColumnsDatas[i++] = D;
            newline.ColumnsDatas[i++] = Symb;
            newline.ColumnsDatas[i++] = Montant;
            return newline;
        }

        /// <summary>
        /// Builds a bank-deposit row. Its title is the counter, followed by the deposit date when
        /// it is not DateTime.MinValue and by the foreign amount when Devise is not zero. The main
        /// amount column always holds Montant.
        /// </summary>
        private DataSetLine WriteCarte(DataSet Set, DateMagCaisseIndex Key, int Cpt, DateTime DataARemettre, decimal Devise, string Symbole, decimal Montant, int CurrencyDecimalDigits)
        {
            if (Devise == 0)
            {
                if (DataARemettre != DateTime.MinValue)
                {
                    return AddTotalLine(Set, Key, Cpt.ToString() + string.Format(" {0:d}", DataARemettre), "", 0, 0, Montant);
                }
                return AddTotalLine(Set, Key, Cpt.ToString(), "", 0, 0, Montant);
            }
            // Clones the current culture's number format because a culture's NumberFormat can be
            // read-only, and changing it in place would affect all other formatting with that
            // culture. The clone takes the trimmed symbol, an empty group separator and the
            // requested number of decimal digits.
            System.Globalization.NumberFormatInfo NFI = (System.Globalization.NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
            NFI.CurrencySymbol = Symbole.Trim();
            NFI.CurrencyGroupSeparator = "";
            NFI.CurrencyDecimalDigits = CurrencyDecimalDigits;

            if (DataARemettre != DateTime.MinValue)
            {
                // The argument order puts the date before the currency amount. Example: counter 2
                // and Devise 1500.5 with 2 digits give "2", then the short date, then 1500.50 with
                // no thousands separator and the symbol placed by the culture's currency pattern.
                return AddTotalLine(Set, Key, string.Format("{0} {2} {1}", Cpt, string.Format(NFI, "{0:c}", Devise), string.Format("{0:d}", DataARemettre)), "", 0, 0, Montant);
            }

            return AddTotalLine(Set, Key, string.Format("{0} {1}", Cpt.ToString(), string.Format(NFI, "{0:c}", Devise)), "", 0, 0, Montant);
        }

        /// <summary>
        /// In the first pass, entries flagged CAPourRepartition are split by the sign of In + Out:
        /// positive sums go to TotalRepartition and the others to TotalCA. Example: amounts of 100,
        /// 50 and -30 give TotalRepartition 150, TotalCA -30 and CARepart 180, which every
        /// Linearize call below receives as its base.
        /// </summary>
        public void LinearizeDetailComptable(DataSet Set,List<DataSetLine> Lines, DetailsComptables Details)
        {
            decimal TotalRepartition = 0;
            decimal TotalCA = 0;
            List<Detail_Comptable> DocumentComptable = new List<Detail_Comptable>();

            foreach (Detail_Comptable Ligne in Details)
            {
                DocumentComptable.Add(Ligne);
                if (Ligne.CAPourRepartition)
                {
                    decimal Montant = Ligne.In + Ligne.Out;
                    if (Montant > 0)
                        TotalRepartition += Montant;
                    else
                        TotalCA += Montant;
                }
            }
            decimal CARepart = Math.Abs(TotalCA) + TotalRepartition;

            // Sorts a local copy, so the order of the DetailsComptables passed in stays unchanged.
            DocumentComptable.Sort(Detail_Comptable.Compare);

            // Current is a grouping entry that collects the flagged entries met before the first
            // unflagged one. That unflagged entry makes Current be written once and then cleared.
            // If no unflagged entry appears, Current is written after the loop.
            Detail_Comptable Current = new Detail_Comptable("-2", true, ComportementReglement.Normal);

            foreach (Detail_Comptable Ligne in DocumentComptable)
            {
                if (!Ligne.CAPourRepartition)
                {
                    if (Current != null)
                    {
                        Current.Linearize(Set, Key, Lines, CARepart);
                        Current = null;
                    }
                }
                else
                    Current.Add(Ligne);

                // Any entry with a non-zero quantity is also written on its own, whether flagged
                // or not. When it is the entry that flushed the group, it is written after the
                // group.
                if (Ligne.Qte != 0)
                    Ligne.Linearize(Set, Key, Lines, CARepart);
            }

            // Covers the case where every entry was flagged or the list was empty, so the grouping
            // entry is still written.
            if (Current != null)
                Current.Linearize(Set, Key, Lines, CARepart);
        }

        /// <summary>
        /// Appends all rows of this page to Lines: sorted detail lines (RbRemise is passed on to
        /// them), the till summary, the seller rows, then the accounting rows. Set must be a
        /// BrouillardDataSet or the cast throws InvalidCastException. When addComptable is true,
        /// Set.Report must also be a BrouillardCaisse.
        /// </summary>
        public void Linearize(DataSet Set, List<DataSetLine> Lines, bool RbRemise, bool addComptable)
        {
            List<DataLine_Detail> Details = new List<DataLine_Detail>();
            Details.AddRange(DetailsBrouillard.Values);
            Details.Sort(DataLine_Detail.Compare);
            foreach (DataLine_Detail Line in Details)
                Line.Linearize(Set, Key, Lines, RbRemise);

            decimal Total;
            {
                ZCaisse Z = ((BrouillardDataSet)Set).Z;

                // Without a ZCaisse, or without an entry for this Key, the whole till summary is
                // skipped, and only detail, seller and accounting rows appear.
                if (Z != null)
                {
                     ZCaisse.PageResult detail = null;
                     if (Z.Details.ContainsKey(Key))
                     {
                         detail = Z.Details[Key];

                         // The error line appears only when Controle is non-empty and the day is
                         // not finished. A finished day shows its own line instead, even when
                         // Controle is set.
                         if (detail.Controle != "" && detail.FinDeJournee==false)
                             Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Erreur sur la journée de ventes"), "", 0, 0, 0));
                         if (detail.FinDeJournee == true)
                             Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Journée terminée"), "", 0, 0, 0));
                         Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "VENTES Article/Acces"), "", 0, 0, detail.TotalVtes));
                         foreach(ZCaisse.PageResult.Defectueux x in detail.ListDefectueux)
                         {
                             // Each defective return puts its code in the symbol column and its
                             // count, negated, in the C column.
                             Lines.Add(AddTotalLine(Set,Key, LoadPack.Translate(Z.RenderCulture, "Retour défectueux"),x.Code,-x.Nombre,0,x.Amount));
                         }
                         Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Totaux des retours"), "", 0, 0, detail.TotalRetours));
                         Lines.Add(AddTotalLine(Set, Key, "-", "", 0, 0, 0));
                         // Computed as TotalVtes + TotalRetours with no change of sign, so
                         // TotalRetours is added exactly as stored.
                         Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "TOTAL C.A. T.T.C"), "=", 0, 0, detail.TotalVtes + detail.TotalRetours));
                         Lines.Add(AddTotalLine(Set, Key, "--", "", 0, 0, 0));

                         // At first Total sums only the payments that have neither SDMonnaies nor
                         // Devise set, which gives TOTAL Caisse. The second loop then adds the
                         // flagged payments, so the later TOTAL C.A. T.T.C covers every payment.
                         // Example: unflagged 300 and 200 plus a flagged 50 give 500, then 550.
                         Total = 0;
                         foreach (ZCaisse.InfoReglement Reglement in detail.Reglements.Values)
                             if ((Reglement.Flag & (ComportementReglement.SDMonnaies | ComportementReglement.Devise)) == 0)
                             {
                                 // Libelle is used as a format string, with NomMonnaie2 as its
                                 // argument.
                                 Lines.Add(AddTotalLine(Set, Key, string.Format(FormatString.Style(Reglement.Libelle), Reglement.NomMonnaie2), "", Reglement.EnPlus, Reglement.EnMoins, Reglement.Montant));
                                 Total += Reglement.Montant;
                             }
                    
                         Lines.Add(AddTotalLine(Set, Key, "-", "", 0, 0, 0));
                         Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "TOTAL Caisse"), "=", 0, 0, Total));
                         foreach (ZCaisse.InfoReglement Reglement in detail.Reglements.Values)
                             if ((Reglement.Flag & (ComportementReglement.SDMonnaies | ComportementReglement.Devise)) != 0)
                             {
                                 Lines.Add(AddTotalLine(Set, Key, string.Format(FormatString.Style(Reglement.Libelle), Reglement.NomMonnaie2), "", Reglement.EnPlus, Reglement.EnMoins, Reglement.Montant));
                                 Total += Reglement.Montant;
                             }

                         Lines.Add(AddTotalLine(Set, Key, "-", "", 0, 0, 0));
                         Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "TOTAL C.A. T.T.C"), "=", 0, 0, Total));

                         // The cash drawer block is written only when there is exactly one store.
                         // Example: a fund of 200, expenses of 10 and cash sales of 500 give Total
                         // Espèces 690. A bank deposit of 400 then leaves a new fund of 290.
                         if (detail.Magasins.Count == 1)
                         {
                             Lines.Add(AddTotalLine(Set, Key, "--", "", 0, 0, 0));

                             Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Fond de caisse"), "", 0, 0, detail.fontCaisse));
                             Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Frais de caisse"), "-", 0, 0, detail.totalFraisDeCaisse));
                             Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "C.A. Especes"), "+", 0, 0, detail.totalEspece));
                             Lines.Add(AddTotalLine(Set, Key, "-", "", 0, 0, 0));
                             Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Total Espèces"), "", 0, 0, detail.fontCaisse - detail.totalFraisDeCaisse + detail.totalEspece));
                             Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Remise en Banque(ES)"), "-", 0, 0, detail.remiseBanque));
                             Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Nouveau Fonds"), "", 0, 0, detail.fontCaisse - detail.totalFraisDeCaisse + detail.totalEspece - detail.remiseBanque));

                             // The array holds exactly one entry. CopyTo fits because
                             // Magasins.Count is 1 in this block; it would throw if the
                             // destination were too small.
                             ZCaisse.InfoMagasin[] Mags = new ZCaisse.InfoMagasin[1];
                             detail.Magasins.Values.CopyTo(Mags, 0);
                             // Blocks for other currencies are built only when more than one till
                             // currency is managed.
                             if (detail.ListeGestionCaisse.Count > 1)
                             {
                                 Dictionary<string, decimal> AddInfo = new Dictionary<string, decimal>();

                                 // AddInfo sums the foreign amount (Devise) per currency number.
                                 // It counts payments in the store's second currency, and payments
                                 // flagged Devise without SDMonnaies. Example: two such payments
                                 // of 20 and 30 in the same currency give 50 for that currency.
                                 foreach (ZCaisse.InfoReglement Reglement in detail.Reglements.Values)
                                 {
                                     if (((Reglement.Flag & ComportementReglement.SDMonnaies) != 0 && Reglement.No_Monnaies == Mags[0].No_Double_Monnaie)
                                         || ((Reglement.Flag & (ComportementReglement.SDMonnaies | ComportementReglement.Devise))==ComportementReglement.Devise))
                                     {
                                         if (!AddInfo.ContainsKey(Reglement.No_Monnaies))
                                             AddInfo.Add(Reglement.No_Monnaies, Reglement.Devise);
                                         else
                                             AddInfo[Reglement.No_Monnaies] += Reglement.Devise;
                                     }
                                 }

                                 foreach (ZCaisse.InfoGestionCaisse _GestionCaisse in detail.ListeGestionCaisse.Values)
                                 {
                                     // The store's main currency is skipped here because the cash
                                     // drawer block above already covers it. Every other currency
                                     // gets its own fund, takings, deposit and new fund, with
                                     // takings of 0 when AddInfo has nothing for it. Example: fund
                                     // 100, takings 50 and deposit 120 give a total of 150 and a
                                     // new fund of 30.
                                     if (_GestionCaisse.No_Monnaies != Mags[0].No_Monnaies)
                                     {
                                         Lines.Add(AddTotalLine(Set, Key, "--", "", 0, 0, 0));
                                         decimal AutreTotCA = 0;
                                         if (AddInfo.ContainsKey(_GestionCaisse.No_Monnaies))
                                             AutreTotCA += AddInfo[_GestionCaisse.No_Monnaies];

                                         Lines.Add(AddTotalLine(Set, Key, LoadPack.StringLangFormat(Z.RenderCulture, "Autres Monnaies : {0}", FormatString.Style(_GestionCaisse.Monnaies)), "", 0, 0, 0));
                                         Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Fond de caisse"), "", 0, 0, _GestionCaisse.FondCaisse));
                                         Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "C.A."), "+", 0, 0, AutreTotCA));
                                         Lines.Add(AddTotalLine(Set, Key, "-", "", 0, 0, 0));
                                         Lines.Add(AddTotalLine(Set, Key, LoadPack.StringLangFormat(Z.RenderCulture, "Total {0}", FormatString.Style(_GestionCaisse.Monnaies)), "", 0, 0, AutreTotCA + _GestionCaisse.FondCaisse));
                                         Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Remise en Banque"), "-", 0, 0, _GestionCaisse.RemiseBanque));
                                         Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Nouveau Fonds"), "", 0, 0, AutreTotCA + _GestionCaisse.FondCaisse - _GestionCaisse.RemiseBanque));
                                     }
                                 }
                             }
                         }

                         // Carries Total, which at this point covers every payment.
                         Lines.Add(AddTotalLine(Set, Key, "--", "", 0, 0, Total));

                         Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Total remises caisses"), "", 0, 0, detail.totalRemiseCaisse));
                         Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Total soldes articles"), "", 0, 0, detail.TotalSoldes));
                         Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Total promotions articles"), "", 0, 0, detail.TotalPromo));
                         // The rate is shown only when the denominator is positive, which also
                         // avoids a division by zero. Example: sales discounts 30, promotions 10,
                         // till discounts 10, sales 450 and returns 0 give 50 × 100 / 500 = 10.
                         if ((detail.TotalSoldes + detail.TotalPromo + detail.totalRemiseCaisse + detail.TotalVtes + detail.TotalRetours) > 0)
                         {
                             Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Taux de remise en %"), "%", 0, 0, ((detail.TotalSoldes + detail.TotalPromo + detail.totalRemiseCaisse) * 100) / (detail.TotalSoldes + detail.TotalPromo + detail.totalRemiseCaisse + detail.TotalVtes + detail.TotalRetours)));
                         }

                         Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Nombre de débits"), "", 0, 0, detail.NbDebits));
                         Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Nombre de pièces vendues"), "", 0, 0, detail.QteVte));
                         if (detail.QteRet != 0)
                             Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Nombre de pièces retournées"), "", 0, 0, -detail.QteRet));
                         Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Total visites"), "", 0, 0, Convert.ToInt32(detail.totalPassages)));
                         // A visit count of zero shows a rate of 0 instead of dividing. Otherwise
                         // the rate is debits divided by visits, times 100.
                         if (detail.totalPassages == 0)
                             Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Taux de transformation"), "%", 0, 0, 0));
                         else
                             Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Taux de transformation"), "%", 0, 0, (detail.NbDebits / detail.totalPassages) * 100));

                         // Writes one block per currency name in listeMonnaie. Total is reset for
                         // each block, so it then holds only that currency's sum of Devise
                         // amounts.
                         if (detail.listeMonnaie.Count > 0)
                         {
                             foreach (string s in detail.listeMonnaie)
                             {
                                 Lines.Add(AddTotalLine(Set, Key, "--", "", 0, 0, Total));
                                 Lines.Add(AddTotalLine(Set, Key, LoadPack.StringLangFormat(Z.RenderCulture, "Règlement en {0}", s), "", 0, 0, 0));
                                 Total = 0;
                                 foreach (ZCaisse.InfoReglement Reglement in detail.Reglements.Values)
                                     if ((Reglement.Flag & ComportementReglement.SDMonnaies) != 0 && Reglement.NomMonnaie2 == s)
                                     {
                                         // Shows the amount in the currency itself (Devise) and
                                         // totals the same amounts, so the block total is in that
                                         // currency.
                                         Lines.Add(AddTotalLine(Set, Key, string.Format(FormatString.Style(Reglement.Libelle), Reglement.NomMonnaie2), "", Reglement.EnPlus, Reglement.EnMoins, Reglement.Devise));
                                         Total += Reglement.Devise;
                                     }
                                 Lines.Add(AddTotalLine(Set, Key, "-", "", 0, 0, 0));
                                 Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "TOTAL Caisse"), "", 0, 0, Total));
                             }
                         }

                         {
                             // FirstRender makes the separator and heading appear once, just
                             // before the first payment that has Devise without SDMonnaies, and
                             // not at all when no such payment exists.
                             bool FirstRender = false;
                             foreach (ZCaisse.InfoReglement Reglement in detail.Reglements.Values)
                             {
                                 if ((Reglement.Flag & (ComportementReglement.SDMonnaies | ComportementReglement.Devise)) == ComportementReglement.Devise)
                                 {
                                     if (!FirstRender)
                                     {
                                         FirstRender = true;
                                         Lines.Add(AddTotalLine(Set, Key, "--", "", 0, 0, 0));
                                         Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Règlement en devise"), "", 0, 0, 0));
                                     }
                                     Lines.Add(AddTotalLine(Set, Key, string.Format(FormatString.Style(Reglement.Libelle), Reglement.NomMonnaie2), "", Reglement.EnPlus, Reglement.EnMoins, Reglement.Devise));
                                 }
                             }
                         }

                         // Blind bank deposits are listed only when there is exactly one store.
                         // Each label uses Libelle as a format string with the store's
                         // NomMonnaies2.
                         if (detail.Magasins.Count == 1 && detail.ListeRemiseAveugle.Count > 0)
                         {
                             ZCaisse.InfoMagasin[] Mags = new ZCaisse.InfoMagasin[1];
                             detail.Magasins.Values.CopyTo(Mags, 0);

                             Lines.Add(AddTotalLine(Set, Key, "--", "", 0, 0, 0));
                             Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Remise en banque en aveugle"), "", 0, 0, 0));
                             foreach (ZCaisse.InfoRemiseAveugle _RemiseAveugle in detail.ListeRemiseAveugle.Values)
                                 Lines.Add(AddTotalLine(Set, Key, string.Format(FormatString.Style(_RemiseAveugle.Libelle), Mags[0].NomMonnaies2), "", 0, 0, _RemiseAveugle.Montant));
                         }

                         // Credit notes, deposits and down payments appear only when Z.Bons is set
                         // and at least one of the three lists is non-empty. Each non-empty list
                         // gets its heading, then rows numbered from 1 with the issue date and the
                         // code.
                         if (Z.Bons)
                         {
                             if ((detail.ListAvoir.Count + detail.ListAcompte.Count + detail.ListArrhes.Count) > 0)
                             {
                                 Lines.Add(AddTotalLine(Set, Key, "--", "", 0, 0, 0));

                                 if (detail.ListAvoir.Count != 0)
                                 {
                                     Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Avoir émis"), "", 0, 0, 0));
                                     int i = 0;
                                     foreach (ZCaisse.PageResult.Emission _Avoir in detail.ListAvoir)
                                     {
                                         i++;
                                         Lines.Add(AddTotalLine(Set, Key, (i).ToString() + string.Format(" {0:d}", _Avoir.Date), _Avoir.Code, 0, 0, _Avoir.Montant));
                                     }
                                 }

                                 if (detail.ListAcompte.Count != 0)
                                 {
                                     Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Acompte émis"), "", 0, 0, 0));
                                     int i = 0;
                                     foreach (ZCaisse.PageResult.Emission _Acompte in detail.ListAcompte)
                                     {
                                         i++;
                                         Lines.Add(AddTotalLine(Set, Key, (i).ToString() + string.Format(" {0:d}", _Acompte.Date), _Acompte.Code, 0, 0, _Acompte.Montant));
                                     }
                                 }

                                 if (detail.ListArrhes.Count != 0)
                                 {
                                     Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Arrhes émis"), "", 0, 0, 0));
                                     int i = 0;
                                     foreach (ZCaisse.PageResult.Emission _Arrhes in detail.ListArrhes)
                                     {
                                         i++;
                                         Lines.Add(AddTotalLine(Set, Key, (i).ToString() + string.Format(" {0:d}", _Arrhes.Date), _Arrhes.Code, 0, 0, _Arrhes.Montant));
                                     }
                                 }
                             }
                         }

                         // Card and cheque deposits are listed only when Z.RemiseBanque is set.
                         // The report's TailleDecimal gives the number of decimal digits for
                         // foreign amounts.
                         if (Z.RemiseBanque)
                         {
                             if (detail.listeCarte.Count != 0)
                             {
                                 Lines.Add(AddTotalLine(Set, Key, "--", "", 0, 0, 0));
                                 Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Remise de carte de crédit"), "", 0, 0, 0));
                                 int i = 0;
                                 foreach (ZCaisse.InfoRemiseBanque Carte in detail.listeCarte)
                                 {
                                     i++;
                                     Lines.Add(WriteCarte(Set, Key, i, Carte.DateRemise, Carte.Devise, Carte.Symbole2, Carte.Montant, Set.Report.UserParams.Comportement.TailleDecimal));
                                 }
                             }
                             if (detail.listeCheque.Count != 0)
                             {
                                 Lines.Add(AddTotalLine(Set, Key, "--", "", 0, 0, 0));
                                 Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Remise de chèques"), "", 0, 0, 0));
                                 int i = 0;
                                 foreach (ZCaisse.InfoRemiseBanque Cheque in detail.listeCheque)
                                 {
                                     i++;
                                     Lines.Add(WriteCarte(Set, Key, i, Cheque.DateRemise, Cheque.Devise, Cheque.Symbole2, Cheque.Montant, Set.Report.UserParams.Comportement.TailleDecimal));
                                 }
                             }
                         }

                         // Deferred cheques to deposit are listed whether or not Z.RemiseBanque is
                         // set.
                         if (detail.ListeRGDIF.Count != 0)
                         {
                             Lines.Add(AddTotalLine(Set, Key, "--", "", 0, 0, 0));
                             Lines.Add(AddTotalLine(Set, Key, LoadPack.Translate(Z.RenderCulture, "Chèque différé à remettre en banque"), "", 0, 0, 0));
                             int i = 0;
                             foreach (ZCaisse.InfoRemiseBanque Cheque in detail.ListeRGDIF)
                             {
                                 i++;
                                 Lines.Add(WriteCarte(Set, Key, i, Cheque.DateRemise, Cheque.Devise, Cheque.Symbole2, Cheque.Montant, Set.Report.UserParams.Comportement.TailleDecimal));
                             }
                         }
                     }
                }

                // A count above 1 means at least one seller besides the TOTAL line. The total is
                // written first because it sits at index 0.
                if (DetailsVendeurs.Count > 1)
                {
                    foreach (DataLine_Vendeur Vendeur in DetailsVendeurs)
                        Vendeur.Linearize(Set, Key, Lines);
                }

                // Détail comptable
                if (addComptable && (((BrouillardCaisse)Set.Report).BrouillardOptions & RepGestionBase.Utilitaire.TacheCron.CronArgsBrouillard.BrouillardOptions.Comptable) == RepGestionBase.Utilitaire.TacheCron.CronArgsBrouillard.BrouillardOptions.Comptable)
                    LinearizeDetailComptable(Set, Lines, DocumentComptable);
            }
        }
    }

    /// <summary>
    /// Holds one seller's counters for a page, or the TOTAL line at index 0 of its PageResult. The
    /// derived figures are computed each time they are read.
    /// </summary>
    class DataLine_Vendeur
    {
        /// <summary>
        /// Points to the owning page, which CANetPerc needs to reach the TOTAL line.
        /// </summary>
        private PageResult _pr;

        public string Vendeur = "";

        public int NbTickets;
        public int Qte_Vendues;
        public int Qte_Retour;
        public decimal CATheorique;
        public decimal Soldes;
        public decimal Remises;

        /// <summary>
        /// Average basket is CANet per ticket, or 0 when there are no tickets. Example: CATheorique
        /// 1000, Soldes 100 and Remises 50 give a CANet of 850, and with 10 tickets PanierMoy is
        /// 85.
        /// </summary>
        public decimal PanierMoy { get { if (NbTickets == 0) return 0; return CANet / NbTickets; } }
        public decimal CABrut { get { return CATheorique; } }
        public decimal CANet { get { return CATheorique - Soldes - Remises; } }
        /// <summary>
        /// A share of the page total as a fraction, not a percentage: a CANet of 850 against a
        /// total of 1700 gives 0.5. It returns 0 when the total's CANet is 0, and the TOTAL line
        /// itself gives 1 otherwise.
        /// </summary>
        public decimal CANetPerc { get { if (_pr.DetailsVendeurs[0].CANet == 0) return 0; return CANet / _pr.DetailsVendeurs[0].CANet; } }

        public DataLine_Vendeur(PageResult pr)
        {
            _pr = pr;
        }

        public void Linearize(DataSet Set, DateMagCaisseIndex Key, List<DataSetLine> Lines)
        {

            // Eleven columns, starting with row kind 0, which sets these rows apart from the
            // kind-2 summary rows. The order below fixes which column each figure lands in.
            DataSetLine newline = new DataSetLine(Set, null, 0, 0, Key, 11);
            int i = 0;
            newline.ColumnsDatas[i++] = 0;
            newline.ColumnsDatas[i++] = Vendeur;
            newline.ColumnsDatas[i++] = CANetPerc;
            newline.ColumnsDatas[i++] = NbTickets;
            newline.ColumnsDatas[i++] = PanierMoy;
            newline.ColumnsDatas[i++] = Qte_Vendues;
            newline.ColumnsDatas[i++] = Qte_Retour;
            newline.ColumnsDatas[i++] = CABrut;
            newline.ColumnsDatas[i++] = Soldes;
            newline.ColumnsDatas[i++] = Remises;
            newline.ColumnsDatas[i++] = CANet;
            Lines.Add(newline);
        }
    }

}
