/*
 * Gathers cash-register draft data into PageResult pages, one per date/store/register key, and
 * then flattens them into DataSetLine rows. AddDetailsVendeur finds or creates a page and attaches
 * seller lines to it. OnLinearize walks the pages in key order and lets each page write its own
 * lines. When both the Comptable and GroupCaisseOnComptable options are set, it also collects the
 * accounting details of consecutive pages with the same date and store and writes them per group.
 * The lines are kept in BrouillardLines, which InitBiggestValues scans to size the columns, so it
 * has to run after linearization.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using RepGestionSQL;
using RepCommon;
using BrouillardOptions = RepGestionBase.Utilitaire.TacheCron.CronArgsBrouillard.BrouillardOptions;

using LoadResources;
using TemplateObjet;
using VReport;
using VReport.Configuration;
using VReport.Constantes;
using VReport.Formaters;
using VReport.ReportDatas;

namespace EditionsSpec.Brouillard
{
    internal class BrouillardDataSet : DataSet
    {
        public ZCaisse Z;
        public string[] MaxsDetail;
        /// <summary>
        /// Returns "-" when the number is null or has not been stored yet. For example,
        /// GetRef(Magasins, "12") gives "-" until StoreRef has stored a label for "12".
        /// </summary>
        public string GetRef( Dictionary<string, string> dico ,string no) { return ( no == null ) ? "-" : ( dico.ContainsKey( no ) ? dico[no] : "-" ); }
        /// <summary>
        /// Adds the entry or overwrites it, so the last label stored for a number wins.
        /// </summary>
        public void StoreRef(Dictionary<string, string> dico, string no, string libelle)
        {
            if (dico.ContainsKey(no)) dico[no] = libelle;
            else dico.Add(no,libelle);
        }
        
        
        /// <summary>
        /// Pages are kept in key order, and OnLinearize depends on that order to group adjacent
        /// pages.
        /// </summary>
        internal SortedList<DateMagCaisseIndex, PageResult> BrouillardDatas = new SortedList<DateMagCaisseIndex, PageResult>();
        internal List<DataSetLine> BrouillardLines = new List<DataSetLine>();

        public Dictionary<string, string> Magasins = new Dictionary<string, string>();
        public Dictionary<string, string> Vendeurs = new Dictionary<string, string>();
        public Dictionary<DateMagCaisseIndex, string> LibelleJournees = new Dictionary<DateMagCaisseIndex, string>();
        public Dictionary<string, string> Clients = new Dictionary<string, string>();
        public Dictionary<string, string> Modeles = new Dictionary<string, string>();
        public Dictionary<string, string> RFS = new Dictionary<string, string>();

        public BrouillardDataSet(ProgressTraitment InitTraitment, ISqlConnectionsPool SQLLink, VReport.VReport ParentReport, CultureInfo CultureProvider) :
            base(InitTraitment, SQLLink, ParentReport, CultureProvider)
        {
        }

        /// <summary>
        /// Finds the page for Index, creating it if needed, then adds one seller line filled from
        /// the arguments. Calls with the same Index reuse the same page.
        /// </summary>
        public void AddDetailsVendeur(CultureInfo Culture, DateMagCaisseIndex Index, string Vendeur, int NbTickets, int QteVte, int QteRet, decimal CATheo, decimal Soldes, decimal Remises) 
        {
            if (!BrouillardDatas.ContainsKey(Index))
                BrouillardDatas.Add(Index, new PageResult(Culture, Index));

            PageResult pr = BrouillardDatas[Index];

            DataLine_Vendeur DLV = new DataLine_Vendeur(pr);
            DLV.Vendeur = Vendeur;
            DLV.NbTickets = NbTickets;
            DLV.Qte_Vendues = QteVte;
            DLV.Qte_Retour = QteRet;
            DLV.CATheorique = CATheo;
            DLV.Soldes = Soldes;
            DLV.Remises = Remises;
            pr.AddDetailsVendeur(DLV);
        }

        /// <summary>
        /// Does nothing unless the Comptable option is set. For each register it writes a header
        /// line whose first cell is 3, which selects the accounting column block in
        /// InitBiggestValues, and whose second cell is the register number, followed by that
        /// register's accounting lines. Each register's details are also added into one
        /// DetailsComptables that serves as the group total.
        /// </summary>
        protected void LinearizeDetailComptable(PageResult pr, List<DataSetLine> List, List<KeyValuePair<int, DetailsComptables>> Details)
        {
            if( (((BrouillardCaisse)this.Report).BrouillardOptions & BrouillardOptions.Comptable) == BrouillardOptions.Comptable)
            {
                DetailsComptables details = new DetailsComptables();
                DataSetLine DSL = new DataSetLine(this, null, 0, 0, pr.Key, BrouillardPositionInfos.BlockDetail);
                int ColIndex = 0;
                int nbCaisse = 0;

                foreach (KeyValuePair<int, DetailsComptables> pair in Details)
                {
                    ++nbCaisse;
                    DSL = new DataSetLine(this, null, 0, 0, pr.Key, BrouillardPositionInfos.BlockDetail);
                    ColIndex = 0;
                    DSL.ColumnsDatas[ColIndex++] = 3;
                    DSL.ColumnsDatas[ColIndex++] = Convert.ToString(pair.Key);
                    List.Add(DSL);

                    pr.LinearizeDetailComptable(this, List, pair.Value);
                    details.Add(pair.Value);
                }

                // Total si plus de 1 caisse
                if (nbCaisse > 1)
                {
                    DSL = new DataSetLine(this, null, 0, 0, pr.Key, BrouillardPositionInfos.BlockDetail);
                    ColIndex = 0;
                    DSL.ColumnsDatas[ColIndex++] = 3;
                    // Putting "-1" where a register number would go marks the header of the group
                    // total.
                    DSL.ColumnsDatas[ColIndex++] = "-1";
                    List.Add(DSL);

                    pr.LinearizeDetailComptable(this, List, details);
                }
            }
        }

        protected override List<DataSetLine> OnLinearize(ProgressTraitment Traitment)
        {
            List<DataSetLine> List = new List<DataSetLine>();
            bool NeedAddDetailComptable = 
                ((((BrouillardCaisse)this.Report).BrouillardOptions & BrouillardOptions.Comptable) == BrouillardOptions.Comptable)
                &&((((BrouillardCaisse)this.Report).BrouillardOptions & BrouillardOptions.GroupCaisseOnComptable) == BrouillardOptions.GroupCaisseOnComptable);
            List<KeyValuePair<int, DetailsComptables>> DetailsPage = new List<KeyValuePair<int, DetailsComptables>>();
            PageResult LastPR = null;

            foreach( PageResult pr in this.BrouillardDatas.Values )
            {
                if (NeedAddDetailComptable)
                {
                    // A change of date or store closes the previous group, and its lines are
                    // written before the current page's lines. For example, the pages (d1,S1,1),
                    // (d1,S1,2), (d1,S2,1) give one group of two registers followed by a total,
                    // then a group of one register.
                    if (LastPR == null || pr.Key.date != LastPR.Key.date || pr.Key.no_magasin != LastPR.Key.no_magasin )
                    {
                        if( LastPR != null )
                        {
                            this.LinearizeDetailComptable(LastPR, List, DetailsPage);
                            DetailsPage.Clear();
                        }
                    }

                    LastPR = pr;
                    DetailsPage.Add(new KeyValuePair<int, DetailsComptables>(pr.Key.no_caisse, pr.DocumentComptable));
                }

                // The second argument is true only when RbRemise is on and its activation date is
                // on or before the page's date. The third argument is false when accounting
                // details are written here per group.
                pr.Linearize(this, List, ((BrouillardCaisse)Report).UserParams.Comportement.RbRemise && ((BrouillardCaisse)Report).UserParams.Comportement.DateDActivation.Date <= pr.Key.date.Date, !NeedAddDetailComptable);
            }

            // The last group has no following page to close it, so it is flushed here.
            if (NeedAddDetailComptable && DetailsPage.Count > 0)
            {
                LinearizeDetailComptable(LastPR, List, DetailsPage);
                DetailsPage.Clear();
            }

            this.BrouillardLines = List;

            // The base class receives an empty list, and the real lines are kept in
            // BrouillardLines.
            return new List<DataSetLine>();
        }

        public override void InitBiggestValues()
        {
            foreach (ColumnParameter cp in Report.ColumnsDesc)
                cp.BiggestValue = new BiggestValueInfo();
            
            foreach (DataSetLine dsl in BrouillardLines)
            {
                // 1. On calcule la borne Integer max du groupe
                int StartColIndex = 0, MaxColIndex = -1;
                
                // The first cell picks a block of columns: 0 gives columns 0–9, 1 gives 10–22, 2
                // gives 23–27 and 3 gives 28–35. Any other value leaves MaxColIndex at -1, so the
                // loop does not run. The cast needs the cell to hold a boxed int.
                switch((int)dsl.ColumnsDatas[0])
                {
                    case 0: StartColIndex = 0; MaxColIndex = 10; break;
                    case 1: StartColIndex = 10; MaxColIndex = 13; break;
                    case 2: StartColIndex = 23; MaxColIndex = 5; break;
                    case 3: StartColIndex = 28; MaxColIndex = 8; break;
                    default: MaxColIndex = -1; break;
                }
                
                // Each value is read through the column's DataStockIndex, not through the column's
                // position.
                for( int debCol = StartColIndex; debCol < (StartColIndex+MaxColIndex); ++debCol)
                    ((BrouillardCaisse)this.Report).ColumnsDesc[debCol].BiggestValue.Add(((BrouillardCaisse)this.Report).ColumnsDesc[debCol], dsl.ColumnsDatas[((BrouillardCaisse)this.Report).ColumnsDesc[debCol].DataStockIndex]);
            }
        }
    }
}
