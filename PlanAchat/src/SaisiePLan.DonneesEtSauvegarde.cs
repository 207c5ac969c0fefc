/*
 * Loads the purchase-plan figures for the current selection, lets the user edit the one row of
 * purchase rights, saves that edit and moves between the retractable browse lists.
 * RechercheDonnee_TraitmentProc runs in a background traitment and calls its readers in a fixed
 * order: entries first, then the plan, then the size grids. The plan reader fills a 13-row main
 * table plus a one-row detail table and a one-row ratio table. Editing updates _PA and _Qte.
 * _Sauvegarde compares them with _SavPA and _SavQte and sends the change to the replicator. On
 * success, enregistrement_TraitmentComplete adjusts the totals and copies the current values into
 * the saved ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObnoTor;
using Templates;
using TemplateObjet;
using DesignProgress;
using Listes;
using logger;
using Browse;
using Filters;
using MelnoBex;
using LoadResources;
using GestionBase;
using LienSGBDM;

namespace PlanAchat
{
    /// <summary>
    /// Saisie du formulaire
    /// </summary>
    public partial class SaisiePLan : VForm
    {
        // lecture de la requette demandé, envoi vers le distant, puis d'on resulat rempli le tableau
        // ainsi que le champ plan
        private void RechercheDonnee_TraitmentProc(DesignProgress.Traitment Source, ProgressStats Stats)
        {
            // variables du process
            string SqlEnParam = (string)((object[])Source.ContextDatas)[0]; // requette avec valeur parametre
            // Source.ContextDatas is an object[] in this order: parametrised plan query, grid
            // query, size statistics query, grid flag, entry query.
            string SqlGrille = (string)((object[])Source.ContextDatas)[1]; // requette pour calcul des grille des taille etc...
            string SqlTaille = (string)((object[])Source.ContextDatas)[2]; // requette pour données des tailles (stock début, entré,sortie etc...)
            bool grille = (bool)((object[])Source.ContextDatas)[3]; // grille active  ?
            string SqlSaisie = (string)((object[])Source.ContextDatas)[4]; // requette des saisies
            // recherche de la liste des détails
            Listes.BListViewItemCollection items, items1, items2;
            // The empty rows must exist before any reader runs, because readPlan_DatasTraitment
            // writes into items[0..12], items1[0] and items2[0] by fixed index.
            _FormeListe(out items, out items1, out items2);
            // lecture des donnée de saisies
            int qteSai = 0;
            // When _SousSaisie is true the entry query is skipped and both values stay 0. Rows 7
            // and 8 then show zero rights, and the percentage cells of rows 10 and 12 stay empty
            // because of their non-zero guards.
            decimal paSai = 0;
            if (!_SousSaisie)
            {
                // readsaisie_DatasTraitment throws when the query returns no row, and ThrowErrors
                // makes that error end the traitment.
                SQLReader readsaisie = new SQLReader(SqlSaisie);
                readsaisie.DatasTraitment += new SQLReader.DataTraitmentEventHandler(readsaisie_DatasTraitment);
                readsaisie.ThrowErrors = true;
                readsaisie.Execute(Source);
                if (readsaisie.ContextReturnData != null)
                {
                    // The handler stores an object[] holding the quantity (int) and then the
                    // amount (decimal), unpacked here in that order.
                    qteSai = (int)((object[])readsaisie.ContextReturnDatas)[0];
                    paSai = (decimal)((object[])readsaisie.ContextReturnDatas)[1];
                }
            }
            // lecture des données générales (decendante du niveau)
            SQLReader readPlan = new SQLReader(SqlEnParam);
            readPlan.DatasTraitment += new SQLReader.DataTraitmentEventHandler(readPlan_DatasTraitment);
            readPlan.ThrowErrors = true;
            // The entry quantity and amount become context entries 3 and 4 of the plan reader,
            // which uses them for the rights rows. This is why the entry query must run first.
            readPlan.Execute(Source, items, items1, items2, qteSai, paSai); // plan de saisie 
            // tab stays null when grids are off. It is returned as the fourth element of the
            // result array {items, items1, items2, tab, qteSai, paSai, column 19 of the plan row}.
            Dictionary < int ,DonneesPlan > tab=null;
            // lecture des donnée des grilles  si configuré ainsi
            if (grille)
            {
                SQLReader grillebis = new SQLReader(SqlGrille);
                grillebis.DatasTraitment += new SQLReader.DataTraitmentEventHandler(readgrille_DatasTraitment);
                grillebis.ThrowErrors = true;
                // The grid reader must run before the statistics reader, because
                // readtaille_DatasTraitment only fills entries already keyed by their order value.
                grillebis.Execute(Source); // on charge le tableau des tailles
                tab = (Dictionary<int , DonneesPlan>)grillebis.ContextReturnData;
                // on read les données statistique pour les grilles
                SQLReader readtaille = new SQLReader(SqlTaille);
                readtaille.DatasTraitment += new SQLReader.DataTraitmentEventHandler(readtaille_DatasTraitment);
                readtaille.ThrowErrors = true;
                // tab is passed as an extra argument and reaches the handler as context entry 0;
                // the handler mutates its DonneesPlan objects in place.
                readtaille.Execute(Source, tab);
            }
            // valeur de retour
            Source.ContextReturnData = new object[] { items, items1, items2, tab, qteSai, paSai, (int)((object[])readPlan.ContextReturnDatas)[0] };
        }

        // lecture des info dans saisie
        private void readsaisie_DatasTraitment(SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            Reader.CancelCheck();
            // Only the first row is read. An empty result raises UEG_Exception with the given code
            // instead of leaving the entry values at zero.
            if (!SqlDataResult.DataReader.Read())
            {
                throw new UEG_Exception(0x100005E);
            }
            // Column 0 is read as the quantity and column 1 as the amount.
            Reader.ContextReturnData = new object[] { SqlDataResult.DataReader.GetInt32(0), SqlDataResult.DataReader.GetDecimal(1) };
        }

        // traitement de la troisieme requette, pour construire les grilles de taille
        private void readtaille_DatasTraitment(SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // The dictionary built by readgrille_DatasTraitment comes back here through the
            // Execute extra argument.
            Dictionary<int, DonneesPlan> ds = (Dictionary<int , DonneesPlan>)((object[])Reader.ContextDatas)[0];
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                // The order column is found by name, while the figures use the same fixed ordinals
                // as the plan query (0–9 and 12–18). Columns 10 and 11 are not read here.
                int ordre = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("ordre"));
                // Rows whose order has no grid entry are ignored. A repeated order overwrites the
                // values of the earlier row.
                if (ds.ContainsKey(ordre))
                {
                    ds[ordre].StockDeb = SqlDataResult.DataReader.GetInt32(0);
                    ds[ordre].PaDeb = SqlDataResult.DataReader.GetDecimal(1);
                    ds[ordre].StockFin = SqlDataResult.DataReader.GetInt32(2);
                    ds[ordre].PaFin = SqlDataResult.DataReader.GetDecimal(3);
                    ds[ordre].Cde = SqlDataResult.DataReader.GetInt32(4);
                    ds[ordre].PaCde = SqlDataResult.DataReader.GetDecimal(5);
                    ds[ordre].Vte = SqlDataResult.DataReader.GetInt32(6);
                    ds[ordre].PaVte = SqlDataResult.DataReader.GetDecimal(7);
                    ds[ordre].Vts = SqlDataResult.DataReader.GetInt32(8);
                    ds[ordre].PaVts = SqlDataResult.DataReader.GetDecimal(9);
                    ds[ordre].StockEncours = SqlDataResult.DataReader.GetInt32(12);
                    ds[ordre].PaEncours = SqlDataResult.DataReader.GetDecimal(13);
                    ds[ordre].QteRestCde = SqlDataResult.DataReader.GetInt32(14);
                    ds[ordre].PaRestCde = SqlDataResult.DataReader.GetDecimal(15);
                    ds[ordre].Ca = SqlDataResult.DataReader.GetDecimal(16);
                    ds[ordre].Remise = SqlDataResult.DataReader.GetDecimal(17);
                    ds[ordre].Solde = SqlDataResult.DataReader.GetDecimal(18);
                }
            }
        }
        // traitement de la premier requette, construction des grille
        private void readgrille_DatasTraitment(SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // creation du dictionnaire
            Dictionary<int, DonneesPlan> result = new Dictionary<int, DonneesPlan>();
            // Each row gives a size label (column 0) keyed by its order (column 1); the statistics
            // are filled in later by readtaille_DatasTraitment.
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                DonneesPlan donn = new DonneesPlan();
                donn.Taille = SqlDataResult.DataReader.GetString(0);
                // Dictionary.Add throws ArgumentException on a repeated order value, which ends
                // the traitment.
                result.Add(SqlDataResult.DataReader.GetInt32(1), donn);
            }
            // An empty result still returns an empty dictionary, not null.
            Reader.ContextReturnData = result;
        }

        // formation du tableau 
        private void _FormeListe(out BListViewItemCollection items, out BListViewItemCollection items1, out BListViewItemCollection items2)
        {
            // The main collection gets 13 rows in a fixed order, each with four cells: label,
            // amount, quantity and unit price, as written by _Affect. The row indexes are used by
            // readPlan_DatasTraitment, bListDonnee_CanEditLine and
            // enregistrement_TraitmentComplete, so any reordering must be mirrored there.
            items = new BListViewItemCollection();
            BListViewItem item = new BListViewItem(4);
            item.data[0].donnee = LoadResources.LoadPack.Translate("Stock début");
            item.data[1].donnee = "";
            item.data[2].donnee = "";
            item.data[3].donnee = "";
            items.Add(item);
            item = new BListViewItem(4);
            item.data[0].donnee = LoadResources.LoadPack.Translate("Commandes");
            item.data[1].donnee = "";
            item.data[2].donnee = "";
            item.data[3].donnee = "";
            items.Add(item);
            item = new BListViewItem(4);
            item.data[0].donnee = LoadResources.LoadPack.Translate("Reçus + Transférés");
            item.data[1].donnee = "";
            item.data[2].donnee = "";
            item.data[3].donnee = "";
            items.Add(item);
            item = new BListViewItem(4);
            item.data[0].donnee = LoadResources.LoadPack.Translate("Ventes totales");
            item.data[1].donnee = "";
            item.data[2].donnee = "";
            item.data[3].donnee = "";
            items.Add(item);
            item = new BListViewItem(4);
            item.data[0].donnee = LoadResources.LoadPack.Translate("Ventes Soldées");
            item.data[1].donnee = "";
            item.data[2].donnee = "";
            item.data[3].donnee = "";
            items.Add(item);
            item = new BListViewItem(4);
            item.data[0].donnee = LoadResources.LoadPack.Translate("Stock fin");
            item.data[1].donnee = "";
            item.data[2].donnee = "";
            item.data[3].donnee = "";
            // Apparence is set on all four cells of a row; rows without it keep the cell default.
            item.data[0].Apparence = 1;
            item.data[1].Apparence = 1;
            item.data[2].Apparence = 1;
            item.data[3].Apparence = 1;
            items.Add(item);
            item = new BListViewItem(4);
            item.data[0].donnee = LoadResources.LoadPack.Translate("Performance");
            item.data[1].donnee = "";
            item.data[2].donnee = "";
            item.data[3].donnee = "";
            item.data[0].Apparence = 2;
            item.data[1].Apparence = 2;
            item.data[2].Apparence = 2;
            item.data[3].Apparence = 2;
            items.Add(item);
            item = new BListViewItem(4);
            // Row 7 is the only row bListDonnee_CanEditLine allows to be edited.
            item.data[0].donnee = LoadResources.LoadPack.Translate("Saisie des droits aux achats");
            item.data[1].donnee = "";
            item.data[2].donnee = "";
            item.data[3].donnee = "";
            item.data[0].Apparence = 4;
            item.data[1].Apparence = 4;
            item.data[2].Apparence = 4;
            item.data[3].Apparence = 4;
            items.Add(item);
            item = new BListViewItem(4);
            item.data[0].donnee = LoadResources.LoadPack.Translate("Reste des droits aux achats");
            item.data[1].donnee = "";
            item.data[2].donnee = "";
            item.data[3].donnee = "";
            item.data[0].Apparence = 1;
            item.data[1].Apparence = 1;
            item.data[2].Apparence = 1;
            item.data[3].Apparence = 1;
            items.Add(item);
            item = new BListViewItem(4);
            item.data[0].donnee = LoadResources.LoadPack.Translate("Reliquat de commandes");
            item.data[1].donnee = "";
            item.data[2].donnee = "";
            item.data[3].donnee = "";
            items.Add(item);
            item = new BListViewItem(4);
            item.data[0].donnee = LoadResources.LoadPack.Translate("% Reliquats de commandes");
            item.data[1].donnee = "";
            item.data[2].donnee = "";
            item.data[3].donnee = "";
            item.data[0].Apparence = 3;
            item.data[1].Apparence = 3;
            item.data[2].Apparence = 3;
            item.data[3].Apparence = 3;
            items.Add(item);
            item = new BListViewItem(4);
            item.data[0].donnee = LoadResources.LoadPack.Translate("Reçus + Transférés réalisés");
            item.data[1].donnee = "";
            item.data[2].donnee = "";
            item.data[3].donnee = "";
            items.Add(item);
            item = new BListViewItem(4);
            item.data[0].donnee = LoadResources.LoadPack.Translate("% Reçus + Transférés réalisés");
            item.data[1].donnee = "";
            item.data[2].donnee = "";
            item.data[3].donnee = "";
            item.data[0].Apparence = 3;
            item.data[1].Apparence = 3;
            item.data[2].Apparence = 3;
            item.data[3].Apparence = 3;
            items.Add(item);
            // items1 and items2 each hold a single row of seven empty cells.
            // readPlan_DatasTraitment fills them with decimals, and a ratio cell stays empty when
            // its divisor is zero.
            items1 = new BListViewItemCollection();
            item = new BListViewItem(7);
            for (int i = 0; i < 7; i++)
            {
                item.data[i].donnee = "";
            }
            items1.Add(item);

            items2 = new BListViewItemCollection();
            item = new BListViewItem(7);
            for (int i = 0; i < 7; i++)
            {
                item.data[i].donnee = "";
            }
            items2.Add(item);

        }

        // charge les taux d'un article 
        private void readPlan_DatasTraitment(SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // Only the first row of the plan query is used, and an empty result raises the same
            // UEG_Exception as the entry reader.
            if (!SqlDataResult.DataReader.Read())
            {
                throw new UEG_Exception(0x100005E);
            }
            // Context entries 0–2 are the collections built by _FormeListe; entries 3 and 4 are
            // the entry quantity and amount.
            BListViewItemCollection items = (BListViewItemCollection)((object[])Reader.ContextDatas)[0];  // ligne du tableau princiapl   
            BListViewItemCollection items1 = (BListViewItemCollection)((object[])Reader.ContextDatas)[1]; // détail sur la ligne
            BListViewItemCollection items2 = (BListViewItemCollection)((object[])Reader.ContextDatas)[2]; // taux sur la ligne
            Reader.CancelCheck();
            int stockDeb = SqlDataResult.DataReader.GetInt32(0);
            int aCde = SqlDataResult.DataReader.GetInt32(2);
            int aVte = SqlDataResult.DataReader.GetInt32(6);
            int aVtes = SqlDataResult.DataReader.GetInt32(8);
            int qteSai = (int)((object[])Reader.ContextDatas)[3];
            int aStock = SqlDataResult.DataReader.GetInt32(12);
            int aRestCde = SqlDataResult.DataReader.GetInt32(14);
            decimal pAdeb = SqlDataResult.DataReader.GetDecimal(1);
            decimal aPaCde = SqlDataResult.DataReader.GetDecimal(3);
            decimal aPaVte = SqlDataResult.DataReader.GetDecimal(7);
            decimal aPaVts = SqlDataResult.DataReader.GetDecimal(9);
            decimal aPaSai = (decimal)((object[])Reader.ContextDatas)[4];
            decimal aPaEncours = SqlDataResult.DataReader.GetDecimal(13);
            decimal aPaRestCde = SqlDataResult.DataReader.GetDecimal(15);
            // Example: aCde 50, aVte 30, stockDeb 20 gives 50 + 30 − 20 = 60. aPafin applies the
            // same formula to the amounts, re-reading column 1 for the starting amount.
            int aStockfin = aCde + aVte - stockDeb  ;
            decimal aPafin = aPaCde + aPaVte - SqlDataResult.DataReader.GetDecimal(1);
            // Row mapping: row 0 gets columns 0/1, row 1 columns 4/5, row 2 the computed
            // aStockfin/aPafin, row 3 columns 6/7, row 4 columns 8/9 and row 5 columns 2/3.
            _Affect(items[0], stockDeb, pAdeb);
            _Affect(items[1], SqlDataResult.DataReader.GetInt32(4), SqlDataResult.DataReader.GetDecimal(5));
            _Affect(items[2], aStockfin, aPafin);
            _Affect(items[3], aVte, aPaVte);
            _Affect(items[4], aVtes, aPaVts);
            _Affect(items[5], aCde, aPaCde);
            // performance 
            if (aPaVte + aPaCde != 0)
            {
                // Amount share formatted with "p" in the current culture. Example: aPaVte 300,
                // aPaCde 100 gives 300/400 = 75 %. A zero sum leaves the cell empty.
                items[6].data[1].donnee = string.Format("{0:p}", aPaVte / (aPaVte + aPaCde));
            }
            if (aVte + aCde != 0)
            {
                // Casting to decimal avoids integer division. Example: aVte 30, aCde 10 gives
                // 0.75, shown as 75 %.
                items[6].data[2].donnee = string.Format("{0:p}", ((decimal)aVte) / ((decimal)(aVte + aCde)));
            }
            // droits achats saisies
            _Affect(items[7], qteSai, aPaSai);
            // reste droits achats
            _Affect(items[8], qteSai - aRestCde - aStock, aPaSai - aPaRestCde - aPaEncours);
            // reliquats de commande
            _Affect(items[9], aRestCde, aPaRestCde);
            // The percentages of rows 10 and 12 are taken against the entered rights, and each
            // stays empty when its divisor is zero.
            if (aPaSai != 0)
            {
                items[10].data[1].donnee = string.Format("{0:p}", aPaRestCde / aPaSai);
            }
            if (qteSai != 0)
            {
                // Example: aRestCde 20, qteSai 80 gives 0.25, shown as 25 %.
                items[10].data[2].donnee = string.Format("{0:p}", ((decimal)aRestCde) / ((decimal)qteSai));
            }
            // Reçus + Transférés réalisés
            _Affect(items[11], aStock, aPaEncours);
            if (aPaSai != 0)
            {
                items[12].data[1].donnee = string.Format("{0:p}", aPaEncours / aPaSai);
            }
            if (qteSai != 0)
            {
                // Example: aStock 40, qteSai 80 gives 50 %.
                items[12].data[2].donnee = string.Format("{0:p}", ((decimal)aStock) / ((decimal)qteSai));
            }
            // données complémentaires
            decimal aCa = SqlDataResult.DataReader.GetDecimal(16);
            decimal aRemise = SqlDataResult.DataReader.GetDecimal(17);
            decimal aSolde = SqlDataResult.DataReader.GetDecimal(18);
            int aRestSolde = SqlDataResult.DataReader.GetInt32(19);
            // Detail cells hold decimals: 0 aCa, 1 aRemise, 2 negated aSolde, 3 margin aCa −
            // aPaVte, 4 column 5, 5 aPafin, 6 aPaCde.
            items1[0].data[0].donnee = aCa;
            items1[0].data[1].donnee = aRemise;
            items1[0].data[2].donnee = -aSolde;
            items1[0].data[3].donnee = aCa - aPaVte;
            items1[0].data[4].donnee = SqlDataResult.DataReader.GetDecimal(5);
            items1[0].data[5].donnee = aPafin;
            items1[0].data[6].donnee = aPaCde;
            // calcul des taux
            if (aCa != 0)
            {
                // Example: aCa 1000, aPaVte 600 gives (1000 − 600)/1000 = 0.4. Discount and
                // negated balance are taken over the same aCa.
                items2[0].data[0].donnee = ((aCa - aPaVte) / aCa);
                items2[0].data[1].donnee = (aRemise / aCa);
                items2[0].data[2].donnee = (-aSolde / aCa);
            }
            if (aPafin != 0)
            {
                // Cell 3 is aCa divided by the computed aPafin and is left empty when aPafin is
                // zero.
                items2[0].data[3].donnee = (aCa / aPafin);
            }
            if (aVte != 0)
            {
                // The int sum is converted before dividing. Example: stockDeb 20 + aCde 50 over
                // aVte 30 gives about 2.333.
                items2[0].data[4].donnee = (Convert.ToDecimal(stockDeb + aCde) / Convert.ToDecimal(aVte));
            }
            if (aVte + aCde != 0)
            {
                // Same quantity ratio as the performance row, stored here as a raw decimal instead
                // of a formatted percentage.
                items2[0].data[5].donnee = ((decimal)aVte) / ((decimal)(aVte + aCde));
            }
            if (stockDeb != 0)
            {
                items2[0].data[6].donnee = ((decimal)aCde) / ((decimal)stockDeb);
            }
            // Only column 19 is handed back; RechercheDonnee_TraitmentProc puts it as the seventh
            // element of its result.
            Reader.ContextReturnData = new object[] { aRestSolde }; // provenance

        }

        // affectation du prix d'achat et de la quantité en colonne d'un tableau
        private void _Affect(BListViewItem Item, decimal Qte, decimal Pa)
        {
            // The unit price stays 0 when the quantity is 0, which avoids a division by zero.
            decimal stockdebp = 0;
            if (Qte != 0)
            {
                // Example: Pa 1234.5, Qte 10 with TailleDecimal 2 gives 123.45.
                stockdebp = Math.Round(Pa / Qte, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
            }
            // Math.Round without a mode rounds halves to even, so 2.5 shows as 2 and 3.5 as 4
            // before "n0" adds group separators.
            Item.data[1].donnee = string.Format("{0:n0}", Math.Round(Pa));
            // The quantity is written with "{0}" and so gets no group separators, unlike the
            // amount.
            Item.data[2].donnee = string.Format("{0}", Qte);
            // The format string is built from TailleDecimal. For example 2 gives "{0:n2}", which
            // matches the rounding applied above.
            Item.data[3].donnee = string.Format("{0:n" + Parametre.CurrentUser.Params.Comportement.TailleDecimal + "}", stockdebp);
        }

        // calcul des valeur pour les ca double barre excell
        private void lecteurInfo_TraitmentProc2(DesignProgress.Traitment Source, ProgressStats Stats)
        {
            // Only delegates to _CalculTotal, passing the traitment so the total computation runs
            // inside the background task.
            _CalculTotal(Source);
        }

        // on doit désactiver les boutons de selection
        private void _Gestionliste_Leave(object sender, EventArgs e)
        {
            // vUp and vDown are enabled only while _Gestionliste has the focus, as paired with
            // _Gestionliste_Enter.
            vUp.Enabled = false;
            vDown.Enabled = false;
        }

        private void _Gestionliste_Enter(object sender, EventArgs e)
        {
            vUp.Enabled = true;
            vDown.Enabled = true;
        }

        // cliquer sur annuler
        private void vAnnuler_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // pour modifier les parametres du plan (ouverture d'une nouvelle fenetre)
        private void vButton1_Click(object sender, EventArgs e)
        {
            // vérification des droits (saisie d'un plan d'achat)
            bool result = (LienSGBDM.SGBDM.Replicateur.CurrentRights[JaldaNex.CSTRights.PLanAchat_write] | LienSGBDM.SGBDM.Replicateur.CurrentRights[JaldaNex.CSTRights.PLanAchat_Create]);
            // Either the write right or the create right is enough. Without both, the click does
            // nothing and shows no message.
            if (result)
            {
                // ouverture de la fenetre avec la bonne fiche de saisie (get saisi) et le bon No d'entete in 
                SaisieAuto saisie = new SaisieAuto(_Gestionliste.NiveauSaisie, this._No_EntPlan);
                // The plan is refreshed only once the child window reactivates this form; see
                // saisie_ApresParentReactive.
                saisie.ApresParentReactive += new EventHandler(saisie_ApresParentReactive);
                saisie.ShowOwned(this);
            }
        }

        // apres revalidation de la fenetre parent
        private void saisie_ApresParentReactive(object sender, EventArgs e)
        {
            // Any result other than OK, such as a cancelled dialog, leaves the displayed data and
            // totals untouched.
            if (((Form)sender).DialogResult == DialogResult.OK)
            {
                // rafraichissement des données
                this._Gestionliste.OnEvChangeSelection();
                // recalcul des totales
                DesignProgress.Traitment readerent = new DesignProgress.Traitment();
                // The selection is refreshed first, then totals are recalculated in a background
                // traitment whose completion goes to readerent_TraitmentComplete.
                readerent.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(lecteurInfo_TraitmentProc2);
                readerent.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(readerent_TraitmentComplete);
                readerent.BeginExecute(this);
            }
        }

        // seule la ligne de saisie des droits aux achats est éditable
        private void bListDonnee_CanEditLine(object sender, EventArgsEdit e)
        {
            if (e.Ligne == 7)
            {
                e.Valide = true;
            }
            else
            {
                e.Valide = false;
            }
        }

        // modification des quantité et valeur si besoin
        private void bListDonnee_ValideEdit(object sender, EventArgsEdit e)
        {
            BListView aux = (BListView)sender;
            // The entered value is kept only when ControlSaisies[1] validates. Column 1 stores the
            // amount in _PA, column 2 the quantity in _Qte, and other columns are ignored.
            if (aux.ControlSaisies[1].OnValidating())
            {
                // valeur apres saisie
                if (e.Colonne == 1)
                {
                    // prix d'achat
                    _PA = Convert.ToDecimal(aux.ControlSaisies[1].Donnee);
                }
                else if (e.Colonne == 2)
                {
                    // quantité
                    _Qte = Convert.ToInt32(aux.ControlSaisies[1].Donnee);
                }
            }
        }

        // vrai si la saisie a été modifiée
        protected override bool ContainHasBeenModified()
        {
            bool result;
            // The entry values are compared only while _ActiveSaisie is set; otherwise, or when
            // they match, the base check decides.
            if (_ActiveSaisie)
            {
                // True as soon as the edited quantity or amount differs from the last saved one.
                if ((_SavQte != _Qte) || (_PA != _SavPA))
                {
                    return true;
                }
            }
            result = base.ContainHasBeenModified();
            return result;
        }

        // cliquer sur ok
        private void vOk_Click(object sender, EventArgs e)
        {
            // Passing true makes the form close after a successful save, or at once when nothing
            // changed.
            _Sauvegarde(true);
        }


        // sauvegarde avant le changement de sélection
        private void _Gestionliste_EvAvantChangeSelection(object sender, EventArgs e)
        {
            // Passing false saves the current line before the selection moves and keeps the form
            // open.
            _Sauvegarde(false);
        }

        private void _Sauvegarde(bool IsClosed)
        {
            // focus sur la grille
            if (_Gestionliste.NiveauSaisie == RepCommon.ElementDeSaisie.Aucun)
            {
                // Records which grid had the focus: bListDonneeT at level Aucun, bListDonnee
                // otherwise.
                _FocusSaisie = bListDonneeT.Focused;
            }
            else
            {
                _FocusSaisie = bListDonnee.Focused;
            }
            // When nothing changed, the form closes only if IsClosed is set; otherwise nothing
            // happens.
            if (ContainHasBeenModified())
            {
                // champ de mofidication
                List<string> Comp = new List<string>();
                List<string> wheres = new List<string>();
                string niveau = "";
                string niveauchamp = "";
                // CalculBorne fills wheres with the key column names and sets niveau and
                // niveauchamp for the current entry level.
                SaisieAuto.CalculBorne(wheres, ref niveau, ref niveauchamp, _Gestionliste.NiveauSaisie);

                string[] logchamp = niveauchamp.Split(',');
                // _No_EntPlan comes first and each level value follows in niveauchamp order.
                // enregistrement_TraitmentProc pairs comps[i] with wheres[i], so this order must
                // match what CalculBorne puts into wheres.
                Comp.Add(_No_EntPlan);
                foreach (string champ in logchamp)
                {
                    // Names are matched after trimming and lower-casing. An unknown name adds no
                    // value, which shifts every later pairing with wheres.
                    switch (champ.Trim().ToLower())
                    {
                            case "dp.no_marque" :
                            Comp.Add((string)bMarque.ChampDeReference);
                            break;
                            case "dp.no_magasin" :
                            Comp.Add((string)bMagasin.ChampDeReference);
                            break;
                        case "dp.no_sous_famille":
                            Comp.Add((string)bRfs.ChampDeReference);
                            break;
                        case "dp.no_rayon":
                            Comp.Add((string)bRayon.ChampDeReference);
                            break;
                        case "dp.no_famille":
                            Comp.Add((string)bFamille.ChampDeReference);
                            break;
                        case "dp.no_categorie1":
                            Comp.Add((string)bCat1.ChampDeReference);
                            break;
                        case "dp.no_categorie2":
                            Comp.Add((string)bCat2.ChampDeReference);
                            break;                        
                        case "dp.no_categorie3":                            
                            Comp.Add((string)bCat3.ChampDeReference);                            
                            break;
                        case "dp.no_categorie4":
                            Comp.Add((string)bCat4.ChampDeReference);
                            break;
                        case "dp.no_niveau1":
                            Comp.Add((string)bN1.ChampDeReference);
                            break;
                        case "dp.no_niveau2":
                            Comp.Add((string)bN2.ChampDeReference);
                            break;
                        case "dp.no_niveau3":
                            Comp.Add((string)bN3.ChampDeReference);
                            break;
                        case "dp.no_niveau4":
                            Comp.Add((string)bN4.ChampDeReference);
                            break;

                        default:
                            break;
                    }
                }
                // sauvegarde de la ligne en cours
                DesignProgress.Traitment readerent = new DesignProgress.Traitment();
                readerent.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(enregistrement_TraitmentProc);
                readerent.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(enregistrement_TraitmentComplete);
                // Context layout read by enregistrement_TraitmentProc: 0 IsClosed, 1 saved amount,
                // 2 saved quantity, 3 amount, 4 quantity, 5 wheres, 6 niveau, 7 key values, 8
                // _Create.
                readerent.BeginExecute(this, new object[] { IsClosed, _SavPA,_SavQte,_PA,_Qte,wheres, niveau,Comp,_Create}); // sauvegarde de la  ligne
            }
            else if (IsClosed)
            {
                this.Close();
            }
        }

        // le traitement c'est bien passé on peut faire evoluer les totaux si besoin est
        private void enregistrement_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // On error nothing is updated and the form stays open, so the edit can be saved again.
            if (Error == null)
            {
                // traitement des totaux
                decimal pa = (Convert.ToDecimal(bListDonneeT.Items[7].data[1].donnee) - _SavPA + _PA);
                // The row 7 total is adjusted as old total − saved + new. Example: total 5000,
                // saved 1000, new 1500 gives 5500.
                bListDonneeT.Items[7].data[1].donnee = string.Format("{0:n0}", pa);
                // The quantity total follows the same rule. Example: 200 − 40 + 60 = 220.
                int qte = (Convert.ToInt32(bListDonneeT.Items[7].data[2].donnee) - _SavQte + _Qte);
                bListDonneeT.Items[7].data[2].donnee = qte.ToString();
                // Copying the current values into the saved ones makes ContainHasBeenModified
                // return false for this entry until it is edited again.
                this._SavPA = _PA;
                this._SavQte = _Qte;
                bListDonneeT.Invalidate();
                _ReActive();
                // on quitte le plan
                if ((bool)((object[]) Source.ContextDatas)[0])
                {
                    this.Close();
                }
            }
        }

        // la sauvegerde entre en traitement ..... sauvegarde dans le distant
        private void enregistrement_TraitmentProc(DesignProgress.Traitment Source, ProgressStats Stats)
        {
            // variables locales
            decimal savpa = (decimal)((object[])Source.ContextDatas)[1];
            // Each value is unboxed with the exact type used when the context array was built in
            // _Sauvegarde, so a changed type there makes these casts throw.
            int savqte = (int)((object[])Source.ContextDatas)[2];         
            decimal pa= (decimal)((object[])Source.ContextDatas)[3];         
            int qte= (int)((object[])Source.ContextDatas)[4];         
            List<string> wheres = (List<string>)((object[])Source.ContextDatas)[5];         
            string niveau = (string)((object[])Source.ContextDatas)[6];         
            List<string> comps = (List<string>)((object[])Source.ContextDatas)[7];         
            bool vcreate = (bool)((object[])Source.ContextDatas)[8];   
            
            // preparation des champs et conditions d'update
            List<RepGestionBase.Replication.Field> Where = new List<RepGestionBase.Replication.Field>();
            // champs à modifier
            if (savpa != pa)
            {
                // Only the fields whose value changed are sent. When neither changed, no value
                // field is added.
                Where.Add(new RepGestionBase.Replication.Field("pasai", pa));
            }
            if (savqte != qte)
            {
                Where.Add(new RepGestionBase.Replication.Field("qtesai", qte));
            }
            RepGestionBase.Replication.Instructions ins = new RepGestionBase.Replication.Instructions();
            // When _Create was set, the key fields are appended to the same field list and sent as
            // one IUDetPlan instruction. Otherwise an update on "detplan" is sent, with niveau and
            // a separate key array as its condition.
            if (vcreate)
            {
                // condition d'update
                for (int i = 0; i < comps.Count; i++)
                {
                    // The loop runs over comps.Count and indexes wheres, so wheres must hold at
                    // least as many names as there are key values.
                    Where.Add(new RepGestionBase.Replication.Field(wheres[i], comps[i]));
                }
                RepGestionBase.Replication.IUDetPlan ir = new RepGestionBase.Replication.IUDetPlan(Where.ToArray());
                ins.Add(ir);                
            }
            else
            {
                // condition d'update
                RepGestionBase.Replication.Field[] key = new RepGestionBase.Replication.Field[comps.Count];
                for (int i = 0; i < comps.Count; i++)
                {
                    key[i] = new RepGestionBase.Replication.Field(wheres[i], comps[i]);
                }
                RepGestionBase.Replication.InstructionUpdateWithCondition ir = new RepGestionBase.Replication.InstructionUpdateWithCondition("detplan", Where.ToArray(), niveau, key);
                ins.Add(ir);
            }
            // ecriture dans le recplicateur
            RepClient.RepMessage ret = LienSGBDM.SGBDM.SendToReplicateur(Source, RepCommon.Constantes.RepPriorities.High, ins);
            // A non-OK answer raises RepException, which reaches enregistrement_TraitmentComplete
            // as Error, so the totals and saved values stay unchanged.
            if (ret.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
            {
                throw new RepGestionBase.RepException(ret);
            }
         }

        // recherche de la liste des contenaires qui sont des Browse retractable
        private List<BrowseRetract> _ListConstruction()
        {
            // The list keeps the order of Panel1.Controls and holds only visible BrowseRetract
            // controls that are not TotalList. Navigation treats that order as most significant
            // first.
            List<BrowseRetract> temp = new List<BrowseRetract>();
            foreach (Control item in vSplitContainer1.Panel1.Controls)
            {
                if (item is BrowseRetract)
                {
                    BrowseRetract Aux = (BrowseRetract)item;
                    if (Aux.Visible && !Aux.TotalList)
                    {
                        temp.Add(Aux);
                    }
                }
            }
            return temp;
        }

        // appuyer sur seleciton suivante
        private void vSuivant_Click(object sender, EventArgs e)
        {
            // Pending edits in both grids are cancelled before the selection moves, so the save
            // before the change does not pick them up.
            bListDonneeT.AnnuleSaisie();
            bListDonnee.AnnuleSaisie();
            // selection du suivant
            List<BrowseRetract> Liste = _ListConstruction();
            try
            {
                // ActiveMove is switched off while several Selected values change and back on in
                // finally. A single OnEvChangeSelection follows, even if an exception occurs.
                _Gestionliste.ActiveMove = false;
                // The lists advance like an odometer from the last list. Example: sizes 3 and 2 at
                // (0,1) become (1,0). When every list is at its end, all wrap to 0.
                for (int i = Liste.Count - 1; i >= 0; i--)
                {
                    if (Liste[i].Selected < Liste[i].Items .Count - 1)
                    {
                        Liste[i].Selected += 1;
                        break;
                    }
                    else
                    {
                        Liste[i].Selected = 0;
                    }
                }
            }
            finally
            {
                _Gestionliste.ActiveMove = true;
                if (_Gestionliste.NiveauSaisie == RepCommon.ElementDeSaisie.Aucun)
                {
                    bListDonneeT.Focus();
                    bListDonneeT.EditPremiereCase();
                }
                else
                {
                    bListDonnee.Focus();
                    bListDonnee.EditPremiereCase();
                }
                _Gestionliste.OnEvChangeSelection();
            }
        }

        // descendre de position
        private void vPrecedent_Click(object sender, EventArgs e)
        {
            bListDonneeT.AnnuleSaisie();
            bListDonnee.AnnuleSaisie();
            List<BrowseRetract> Liste = _ListConstruction();
            try
            {
                _Gestionliste.ActiveMove = false;
                for (int i = Liste.Count - 1; i >= 0; i--)
                {
                    // The reverse odometer: (1,0) becomes (0,1), and when all lists are at 0 each
                    // wraps to its last item.
                    if (Liste[i].Selected > 0)
                    {
                        Liste[i].Selected -= 1;
                        break;
                    }
                    else
                    {
                        Liste[i].Selected = Liste[i].Items.Count - 1;
                    }
                }
            }
            finally
            {
                _Gestionliste.ActiveMove = true;
                if (_Gestionliste.NiveauSaisie == RepCommon.ElementDeSaisie.Aucun)
                {
                    bListDonneeT.Focus();
                    bListDonneeT.EditPremiereCase();
                }
                else
                {
                    bListDonnee.Focus();
                    bListDonnee.EditPremiereCase();
                }
                _Gestionliste.OnEvChangeSelection();
            }
        }

        // recherche d'une niveau monter
        private void vUp_Click(object sender, EventArgs e)
        {
            // Acts only when the focus is inside Panel1 and at least two lists are shown. The last
            // list is never checked, so it cannot be moved.
            if (vSplitContainer1.Panel1.ContainsFocus)
            {
                List<BrowseRetract> Liste = _ListConstruction();
                if (Liste.Count > 1)
                {
                    for (int i = Liste.Count - 2; i >= 0; i--)
                    {
                        if (Liste[i].Focused)
                        {
                            // on monte le niveau
                            int indOff = vSplitContainer1.Panel1.Controls.GetChildIndex(Liste[i + 1]);
                            // The focused list takes the child index of the list after it, which
                            // reorders the controls and so the order seen by _ListConstruction.
                            vSplitContainer1.Panel1.Controls.SetChildIndex(Liste[i], indOff);
                            vSplitContainer1.Panel1.Update();
                            break;
                        }
                    }
                }
            }
        }
    }
}
