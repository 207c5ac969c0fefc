/*
 * Fills a list view from an in-memory List<T>. The constructor registers Construction as
 * ThreadStart, and Construction receives the sorted item collection and a selection slot to fill.
 * For each element it asks ControleLigneParLigne whether to show it and creates a row holding the
 * element in the cell after the visible columns. It then lets AppelLigneParLigne and
 * AppelLigneParLigneArbre fill the cells. The Liste setter and Construction both lock the control,
 * so a new list cannot be swapped in mid-build. When LigneTotal is set, numeric cells are summed
 * during the loop and written into donneeTotal afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Listes
{
    /// <summary>
    /// Liste aliment&#233;e &#224; partir d'une variable m&#233;moire
    /// </summary>
    public class BrowseMem<T>: ListeAvecBouton
    {
        #region Definitions

        /// <summary>
        /// The handler receives the whole list and the current element; AfficherLigne arrives as
        /// true, and setting it to false skips the row for that element.
        /// </summary>
        public delegate void TControleLigneParLigne(List<T> Liste, T DonneeDansListe, ref bool AfficherLigne);
        /// <summary>
        /// Raised after the row has been added and the element stored in its hidden cell, so the
        /// handler only has to fill the visible cells.
        /// </summary>
        public delegate void TAppelLigneParLigne(List<T> Liste, T DonneeDansListe, BListViewItem Ligne);
        /// <summary>
        /// Also receives the item collection, so the handler can add child rows or re-parent this
        /// row in the hierarchy.
        /// </summary>
        public delegate void TAppelLigneParLigneArbre(List<T> Liste, T DonneeDansListe, BListViewItem Ligne, BListViewItemCollection Items);
        public delegate void TAction(List<T> Liste);

        /// <summary>
        /// Délégué appelé pour chaque élément de la liste
        /// </summary>
        public event TControleLigneParLigne ControleLigneParLigne;
        /// <summary>
        /// Délégué appelé pour chaque ligne ajoutée
        /// </summary>
        public event TAppelLigneParLigne AppelLigneParLigne;
        /// <summary>
        /// Délégué appelé pour chaque ligne ajoutée lorsqu'il s'agit d'une hiérarchie.
        /// Permet d'ajouter, au besoin, des lignes enfants ; le cas échéant, indiquer le parent de cette ligne-ci pour la construction hiérarchique
        /// </summary>
        public event TAppelLigneParLigneArbre AppelLigneParLigneArbre;
        /// <summary>
        /// A plain field, not an event: invoked once with the whole list before enumeration starts,
        /// so it can change the list's contents or order without disturbing the foreach that
        /// follows.
        /// </summary>
        public TAction Action;

        #endregion

        /// <summary>
        /// While null, Construction builds no rows and leaves the totals untouched.
        /// </summary>
        private List<T> _Liste;
        /// <summary>
        /// Minimum number of cells per row; with 0 the count follows the columns and quarantine
        /// setting.
        /// </summary>
        private int _NBColonne = 0;

        /// <summary>
        /// Liste des données à afficher
        /// </summary>
        [Description("Obtient ou définit l'objet ITClassWrites à lister"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Browse"), Browsable(false)]
        public List<T> Liste
        {
            get { return _Liste; }
            set 
            { 
                // Takes the same lock as Construction, so an assignment waits until a running
                // build has finished.
                lock (this) 
                { 
                    _Liste = value; 
                } 
            }
        }

        /// <summary>Détermine le nombre de colonnes</summary>
        [Description("Retourne ou définit le nombre de colonnes dans la liste. Ce nombre est automatiquement calculé"), DefaultValue(0), Category("Browse"), Browsable(true)]
        public int NBColonne 
        { 
            get { return _NBColonne; } 
            set { _NBColonne = value; } 
        }

        public BrowseMem()
        {
            // Construction is what gets handed the item collection to fill; it must match the
            // ListDelegateOrder signature.
            ThreadStart = new ListDelegateOrder(Construction);
            _LongTime = false;
        }


        /// <summary>
        /// Construit la liste
        /// </summary>
        private void Construction(ref BListViewItem IndexDeSelection, BListViewItemCollection ItemsTrie)
        {
            // Returning here leaves ItemsTrie, IndexDeSelection and donneeTotal exactly as they
            // were.
            if (_Liste == null)
            {
                return;
            }            

            // One cell per column plus one extra cell, at index Columns.Count, holding the source
            // element; quarantine adds another at Columns.Count + 1. Example: 3 columns give 4
            // cells, or 5 with quarantine, or 6 if NBColonne is 6.
            int NBCol = Columns.Count + 1;

            if (_Quarantaine)
            {
                NBCol++;
            }

            if (NBCol < _NBColonne)
            {
                NBCol = _NBColonne;
            }

            lock (this)
            {
                // Sums are indexed by each column's Index and start at zero; only rows actually
                // shown contribute.
                double[] SommeLigne = new double[Columns.Count];

                for(int i=0; i<SommeLigne.Length; i++)
                {
                    SommeLigne[i] = 0;
                }

                // Also locks the list object itself, so other code locking the same list waits for
                // the whole build, Action included.
                lock (_Liste)
                {
                    if (Action != null)
                    {
                        Action(_Liste);
                    }

                    foreach (T donnee in _Liste)
                    {
                        // Starts true, so without a ControleLigneParLigne handler every element
                        // gets a row.
                        bool Ajout = true;

                        if (ControleLigneParLigne != null)
                        {
                            ControleLigneParLigne(_Liste, donnee, ref Ajout);
                        }

                        if (Ajout)
                        {
                            //Crée l'item et le rajoute à la liste
                            BListViewItem LgItem = new BListViewItem(NBCol);
                            // With a tree column the row is added at root level (null parent);
                            // AppelLigneParLigneArbre may attach children to it later.
                            if (TreeColumn != null)
                            {
                                ItemsTrie.AddTree(LgItem, null, true);
                            }
                            else
                            {
                                ItemsTrie.Add(LgItem);
                            }

                            // Compares object references; if the same object appears several times
                            // in the list, the last matching row becomes the selection.
                            if (_SelectReference == (object)donnee)
                            {
                                IndexDeSelection = LgItem;
                            }
                            
                            //Alimente la ligne
                            LgItem.data[Columns.Count].donnee = donnee;
                            if (_Quarantaine)
                            {
                                // The quarantine cell starts at "0"; handlers set another value to
                                // mark the row.
                                LgItem.data[Columns.Count + 1].donnee = "0";
                            }

                            if (AppelLigneParLigne != null)
                            {
                                AppelLigneParLigne(_Liste, donnee, LgItem);
                            }
                            if (AppelLigneParLigneArbre != null)
                            {
                                AppelLigneParLigneArbre(_Liste, donnee, LgItem, ItemsTrie);
                            }

                            // Checked after the handlers ran: any value other than "0" in the
                            // quarantine cell draws every cell of the row struck through.
                            if (Quarantaine && LgItem.data[Columns.Count + 1].donnee.ToString() != "0")
                            {
                                for (int j = 0; j < LgItem.data.Length; j++)
                                {
                                    LgItem.data[j].Apparence = Apparence.Barre;
                                }
                            }
                            if (LigneTotal == true)
                            {
                                for (int i = 0; i < Columns.Count; i++)
                                {
                                    switch (Columns[i].FormatChamp)
                                    {
                                        case ColumnCasing.StringOrdre:
                                        case ColumnCasing.Duree:
                                            //Colonne non concernée
                                            break;
                                        case ColumnCasing.Numeric:
                                        case ColumnCasing.Monetaire:
                                        case ColumnCasing.Numeric0:
                                        case ColumnCasing.Entier:
                                        case ColumnCasing.Entier0:
                                            //Pas de données, pas de calcul
                                            if (LgItem.data[Columns[i].Index].donnee != null)
                                            {
                                                
                                                    SommeLigne[Columns[i].Index] += Convert.ToDouble(LgItem.data[Columns[i].Index].donnee);
                                                
                                            }
                                            break;
#pragma warning disable 612, 618
                                        case ColumnCasing.ProcMonnaies:
#pragma warning restore 612, 618
                                            //Calcul monnaies
                                            if (LgItem.data[Columns[i].Index].donnee != null)
                                            {
#pragma warning disable 612, 618
                                                AddMonnaies((object[])LgItem.data[Columns[i].Index].donnee, Columns[i].Index);
#pragma warning restore 612, 618
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }

                    // Runs once after all rows, under the same locks, so the totals match the rows
                    // just built.
                    if (LigneTotal == true)
                    {
                        //Mets à jour le total

                        if (donneeTotal == null)
                        {
                            // InitTotal is only called while donneeTotal is null; otherwise the
                            // existing total row is overwritten column by column.
                            InitTotal();
                        }

                        for (int i = 0; i < Columns.Count; i++)
                        {
                            BColumnHeader colonne = Columns[i];

                            // Only AutoTotal columns are written; sums gathered for other columns
                            // are discarded and their total cells keep whatever they held.
                            if (colonne.AutoTotal == true)
                            {
                                switch (Columns[i].FormatChamp)
                                {
                                    case ColumnCasing.StringOrdre:
                                    case ColumnCasing.Duree:
                                        //Colonne non concernée
                                        break;
                                    case ColumnCasing.Numeric:
                                    case ColumnCasing.Monetaire:
                                    case ColumnCasing.Numeric0:
                                        // Decimal formats keep the double sum as is.
                                        donneeTotal.data[colonne.Index].Donnee = SommeLigne[colonne.Index];
                                        break;
                                    case ColumnCasing.Entier:
                                    case ColumnCasing.Entier0:
                                        // Convert.ToInt64 rounds to the nearest integer, halves to
                                        // even: a sum of 7.5 gives 8, 6.5 gives 6.
                                        donneeTotal.data[colonne.Index].Donnee = Convert.ToInt64(SommeLigne[colonne.Index]);
                                        break;
#pragma warning disable 612, 618
                                    case ColumnCasing.ProcMonnaies:
#pragma warning restore 612, 618
                                        // Cleared here; the currency total is whatever AddMonnaies
                                        // gathered.
                                        donneeTotal.data[colonne.Index].Donnee = null;
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
