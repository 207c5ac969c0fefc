/*
 * Builds a per-store list of one item's stock by size, where each store gets a stock row, an
 * optional expected-date row and an optional ordered-quantity row. FillData folds the query rows
 * of each store into three CdeVteStock objects and records every size label it meets in
 * _noLibTailles. After the list is built, a background task loads the full size grid from
 * libtaille and relabels, shows or hides the size columns. The per-line handler then fills each
 * row's cells. Columns 0 to 2 hold store, row type and total, and a size at grid position Pos sits
 * in column Pos+2.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Runtime;
using System.Windows.Forms;
using RepGestionSQL;
using LanveTo;
using RepCommon;

namespace GestionVteBis
{
    class BrowseCdeVteStock : BrowseMemLiveQuery<CdeVteStock, string>
    {
        bool _LigneCommande = false;
        bool _LigneDateCommande = false;

        /// <summary>
        /// FillData reads both flags, so they only affect the rows built after this call.
        /// </summary>
        public void SetOptions(bool LigneCde, bool LigneDateCde)
        {
            this._LigneCommande = LigneCde;
            this._LigneDateCommande = LigneDateCde;
        }

        /// <summary>
        /// Uses the first size key that FillData recorded to find its whole size grid; if FillData
        /// saw no sizes, the columns are left as they are.
        /// </summary>
        void BrowseCdeVteStock_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
        {
            string no_lib = "";
            foreach (string x in _noLibTailles.Keys)
            {
                no_lib = x;
                break;
            }

            if (no_lib == "") return;

            List<_Tailles> list = new List<_Tailles>();

            DesignProgress.Traitment traitment = new DesignProgress.Traitment();

            // Runs on the background task and only fills the local list; the columns are changed
            // later, in the completion handler.
            traitment.TraitmentProc += delegate(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
            {
                SQLDirectReader reader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions,
                                                             string.Format("SELECT lt.libelle, lt.ordre FROM libtaille AS lt " +
                                                                           "WHERE no_grille_taille IN(SELECT no_grille_taille FROM libtaille WHERE no_libtaille = '{0}') " +
                                                                           "ORDER BY lt.ordre", no_lib.Replace("'", "''")));

                reader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        list.Add(new _Tailles(SqlDataResult.DataReader.GetString(0),
                                               SqlDataResult.DataReader.GetInt32(1)));
                    }
                };

                reader.Execute(Source, new object[0]);
            };

            // If the load fails, nothing is changed and the error is not marked as handled.
            traitment.TraitmentComplete += delegate(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                if (Error == null)
                {
                    this.BeginUpdate();
                    try
                    {
                        // Records the columns kept by the grid, so that the loop below hides every
                        // other size column from column 3 on.
                        Dictionary<int, bool> isUsed = new Dictionary<int, bool>();
                        foreach (_Tailles element in list)
                        {
                            if ((element.Order + 2) < this.Columns.Count)
                            {
                                this.Columns[element.Order + 2].Text = element.Libelle.ToUpper();
                                this.Columns[element.Order + 2].Montrer();

                                isUsed.Add(element.Order + 2, true);
                            }
                        }

                        for (int i = 3; i < this.Columns.Count; i++)
                            if (!isUsed.ContainsKey(i))
                                this.Columns[i].Cacher();

                        // Runs after the grid pass, so sizes present in the data are shown and
                        // labelled even if the grid query did not return them. Each such column's
                        // Tag holds its size key.
                        foreach (string key in _noLibTailles.Keys)
                        {
                            if ((_noLibTailles[key].Order + 2) < this.Columns.Count)
                            {
                                this.Columns[_noLibTailles[key].Order + 2].Text = _noLibTailles[key].Libelle.ToUpper();
                                this.Columns[_noLibTailles[key].Order + 2].Tag = key;
                                this.Columns[_noLibTailles[key].Order + 2].Montrer();
                            }
                        }
                    }
                    finally
                    {
                        this.EndUpdate();
                    }
                }
            };

            traitment.BeginExecute(this.FindForm(), new object[0]);
        }

        /// <summary>
        /// Called once per list entry. A null entry is skipped, which covers the unused trailing
        /// slots left by FillData.
        /// </summary>
        void BrowseCdeVteStock_AppelLigneParLigne(List<CdeVteStock> Liste, CdeVteStock DonneeDansListe, Listes.BListViewItem Ligne)
        {
            if (DonneeDansListe != null)
            {
                bool isMag = false;
                // Rows of the store this service runs in get appearance 2 on the fixed columns
                // and, through isMag, on every size cell.
                if (LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin == DonneeDansListe.No_magasin)
                {
                    isMag = true;
                    Ligne.data[0].Apparence = 2;
                    Ligne.data[1].Apparence = 2;
                    Ligne.data[2].Apparence = 2;
                }

                Ligne.data[0].donnee = new object[] { DonneeDansListe.Code_Mag, DonneeDansListe.Nom_Mag, DonneeDansListe.Ville_Mag, DonneeDansListe.Societe };
                Ligne.data[1].donnee = new object[] { DonneeDansListe.Type };
                Ligne.data[2].donnee = DonneeDansListe.QteTotale;

                foreach (KeyValuePair<string, CdeVteStock._Quantite> pair in DonneeDansListe.QteTailles)
                {
                    // Date rows show a size's date only when one was read. Other rows show a
                    // size's quantity only when it is non-zero, so zero sizes leave their cell
                    // untouched.
                    if (DonneeDansListe.Type == Typeligne.Date)
                    {
                        if (pair.Value.Date > DateTime.MinValue)
                            Ligne.data[pair.Value.Pos + 2].donnee = pair.Value.Date.ToString("d");
                    }
                    else if (pair.Value.Qte != 0)
                        Ligne.data[pair.Value.Pos + 2].donnee = pair.Value.Qte.ToString();

                    if (isMag)
                        Ligne.data[pair.Value.Pos + 2].Apparence = 2;
                }

                // The slot one past the last column keeps the CdeVteStock object itself alongside
                // the row.
                Ligne.data[this.Columns.Count].donnee = DonneeDansListe;
            }
        }

        /// <summary>
        /// Sends the browse argument as the single argument of the StockCdeCritMod query.
        /// </summary>
        protected override void FormatQuery(RepGestionBase.Utilitaires.LiveQuery Query, string Args)
        {
            Query.TypeRequete = RepGestionBase.Utilitaires.LiveQuery.Queries.StockCdeCritMod;
            Query.Args = new string[] { Args };
        }

        /// <summary>
        /// A size label with its position in the size grid, which is also its column offset.
        /// </summary>
        class _Tailles
        {
            public int Order;
            public string Libelle = "";

            public _Tailles(string Libelle, int Order)
            {
                this.Libelle = Libelle;
                this.Order = Order;
            }
        }

        class texteColone
        {
            public int num_col = 0;
            public string texte = "";
            public texteColone() { }
        }

        Dictionary<string, _Tailles> _noLibTailles = new Dictionary<string,_Tailles>();
        /// <summary>
        /// Expects the rows of one store to come one after another. A store that shows up again
        /// after another store starts a new group. Fields used: 0 to 3 store code, name, city and
        /// company; 4 stock quantity; 5 ordered quantity; 6 date; 7 size label; 8 size key; 9 store
        /// number; 10 grid position.
        /// </summary>
        protected override void FillData(List<string[]> valeurs, ref CdeVteStock[] lignes)
        {
            _noLibTailles = new Dictionary<string, _Tailles>();
            // Each input row closes at most one group, and a group adds at most three rows, so
            // this is an upper bound. Any slots left over stay null.
            lignes = new CdeVteStock[valeurs.Count * (3)];
            CdeVteStock CdeSto = new CdeVteStock();
            CdeVteStock CdeDat = new CdeVteStock();
            CdeVteStock CdeCde = new CdeVteStock();

            int qteSto = 0;
            int qteCde = 0;
            int i_lignes = 0;
            int pgrillePos = 0;
            string QteStock;
            DateTime date;

            foreach (string[] valeur in valeurs)
            {
                // A change of store code writes out the finished group with its totals and starts
                // fresh objects. The empty-code test stops a group with no store yet from being
                // written.
                if ((CdeSto.Code_Mag != "") && (CdeSto.Code_Mag != valeur[0]))
                {
                    CdeSto.QteTotale = qteSto;
                    CdeCde.QteTotale = qteCde;

                    lignes[i_lignes++] = CdeSto;
                    if (_LigneDateCommande) lignes[i_lignes++] = CdeDat;
                    if (_LigneCommande) lignes[i_lignes++] = CdeCde;

                    qteSto = 0;
                    qteCde = 0;
                    CdeSto = new CdeVteStock();
                    CdeDat = new CdeVteStock();
                    CdeCde = new CdeVteStock();
                }

                pgrillePos = Convert.ToInt32(valeur[10]);

                CdeSto.No_magasin = valeur[9];
                CdeSto.Code_Mag = valeur[0];
                CdeSto.Nom_Mag = valeur[1];
                CdeSto.Ville_Mag = valeur[2];
                CdeSto.Societe = valeur[3];
                CdeSto.Type = Typeligne.Stock;
                QteStock = "0";
                if (valeur[4] != null)
                {
                    QteStock = valeur[4];
                    qteSto += Int32.Parse(valeur[4]);
                }


                // Stock for a size seen again in the same store is added to its earlier value. The
                // Convert call turns a null field into 0.
                if (!CdeSto.QteTailles.ContainsKey(valeur[8]))
                    CdeSto.QteTailles.Add(valeur[8], new CdeVteStock._Quantite(Convert.ToInt32(valeur[4]), pgrillePos));
                else
                    CdeSto.QteTailles[valeur[8]].Qte += Convert.ToInt32(valeur[4]);

                CdeDat.No_magasin = valeur[9];
                CdeDat.Code_Mag = valeur[0];
                CdeDat.Nom_Mag = valeur[1];
                CdeDat.Ville_Mag = valeur[2];
                CdeDat.Societe = valeur[3];
                CdeDat.Type = Typeligne.Date;
                date = DateTime.MinValue;
                // A missing date is kept as DateTime.MinValue, which the per-line handler does not
                // display.
                if (valeur[6] != null)
                    date = StringSQL.FromSQLDateTime(valeur[6]);

                // Only the first date met for each size is kept, and later dates for that size are
                // ignored.
                if (!CdeDat.QteTailles.ContainsKey(valeur[8]))
                    CdeDat.QteTailles.Add(valeur[8], new CdeVteStock._Quantite(date, pgrillePos));

                CdeCde.No_magasin = valeur[9];
                CdeCde.Code_Mag = valeur[0];
                CdeCde.Nom_Mag = valeur[1];
                CdeCde.Ville_Mag = valeur[2];
                CdeCde.Societe = valeur[3];
                CdeCde.Type = Typeligne.Cde;
                // QteStock is reused here to hold the ordered quantity. For example, two orders of
                // 1 and 3 for size S in the same store give S = 4, and 4 is also added to the
                // order total.
                QteStock = "0";
                if (valeur[5] != null)
                {
                    QteStock = valeur[5];
                    qteCde += Int32.Parse(valeur[5]);
                }

                if (!CdeCde.QteTailles.ContainsKey(valeur[8]))
                    CdeCde.QteTailles.Add(valeur[8], new CdeVteStock._Quantite(Convert.ToInt32(QteStock), pgrillePos));
                else
                    CdeCde.QteTailles[valeur[8]].Qte += Convert.ToInt32(QteStock); //Différent du stock car il peut y avoir plusieurs commandes pour le même magasin
                //de conséquence on doit additionner les qte de commandes

                if(!_noLibTailles.ContainsKey(valeur[8]))
                    _noLibTailles.Add(valeur[8], new _Tailles(valeur[7], pgrillePos));
            }

            // Writes out the last store's group, which the loop never reaches a store change for.
            if (CdeSto.Code_Mag != "")
            {
                CdeSto.QteTotale = qteSto;
                CdeCde.QteTotale = qteCde;

                lignes[i_lignes++] = CdeSto;
                if (_LigneDateCommande) lignes[i_lignes++] = CdeDat;
                if (_LigneCommande) lignes[i_lignes++] = CdeCde;
            }
        }
    }
}
