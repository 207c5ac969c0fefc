/*
 * Holds the tab's working state and its behaviour: filters, row generation, in-place editing, bulk
 * price assignment and saving. _GenererAffichage builds one row per visible shop, criterion,
 * tariff and size, and stores a KeyLine in an extra slot of each row. Later handlers use that
 * KeyLine to know which model entry the row stands for. SelectEdit records a cell's old value, and
 * ValideEdit compares against it, writes real changes into _PrixModele and refreshes only that
 * row. The menu handlers and their Ctrl shortcuts copy the selected row's prices across criteria,
 * shops and sizes, then rebuild the list. Enregistrer renumbers criteria and saves the model
 * inside a Traitment.
 */
using ObnoTor;
using RenraLix;
using Browse;
using DesignProgress;
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;
using InfosReaders;
using JaldaNex;
using LienSGBDM;
using LoadResources;
using Listes;
using logger;
using Port;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;
using RepMetier;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelnoBex;
using Parametre;
using quaveZa;
using TemplateObjet;

namespace FicheStock
{
    public partial class TabFormChangePrix : MelnoBex.VUserControl
    {
        #region Variables

        /// <summary>
        /// Backup d'un prix avant changement
        /// </summary>
        private decimal _OldPrice;
        /// <summary>
        /// Backup d'un multiplicateur avant changement
        /// </summary>
        private decimal _OldMulti;

        /// <summary>
        /// La grille des tailles pour les prix global.
        /// </summary>
        private TGrille_Taille _TGrille_Taille;

        /// <summary>
        /// Le modele des prix manipules dans cet onglet.
        /// </summary>
        private PrixModele _PrixModele;

        /// <summary>
        /// Indique si les prix ont ete modifie par l'utilisateur
        /// </summary>
        private bool _BHasBeenModification = false;

        /// <summary>
        /// The auto-assign submenu and its four entries, built in the constructor and also
        /// triggered through ProcessCmdKey.
        /// </summary>
        private MelnoBex.VMenuItem _MenuBasePrix;
        private MelnoBex.VMenuItem _MenuApplyToAllCriteresAndMagasins;
        private MelnoBex.VMenuItem _MenuApplyToAllCriteresInMagasin;
        private MelnoBex.VMenuItem _MenuApplyToAllMagasinsInCritere;
        private MelnoBex.VMenuItem _MenuAllVidePrix;
        #endregion

        #region Variables de filtres
        /// <summary>
        /// La liste des tarifications du magasin selectionnees.
        /// Le Test se fera donc sur les tarifications stockees dans cette liste.
        /// </summary>
        private List<InfosTarification> _Tarifications = new List<InfosTarification>();
        /// <summary>
        /// Le magasin filtre.
        /// </summary>
        private string _NoMagasinFiltered = "";
        /// <summary>
        /// Le critere filtre.
        /// </summary>
        private CritKey _CritereFiltered = new CritKey("", "", "", "", "");
        /// <summary>
        /// La tarification filtree.
        /// </summary>
        private string _NoTarificationFiltered = "";
        #endregion

        #region KeyLine
        /// <summary>
        /// Classe clé de ligne
        /// </summary>
        private class KeyLine
        {
            /// <summary>
            /// Le magasin de la ligne.
            /// </summary>
            public readonly string NoMagasin;
            /// <summary>
            /// Le critere de la ligne.
            /// </summary>
            public readonly TagCritMod TagCritMod;
            /// <summary>
            /// La tarification de la ligne.
            /// </summary>
            public readonly string NoTarification;
            /// <summary>
            /// La taille de la ligne.
            /// </summary>
            public readonly string NoTaille;

            /// <summary>
            /// Le constructeur qui initialise les valeurs.
            /// </summary>
            public KeyLine(string noMagasin, TagCritMod TagCritMod, string noTarification, string noTaille)
            {
                // Captures the four coordinates of a row. NoTaille holds the size's No_Interne, as
                // set by _GenererAffichage.
                this.NoMagasin = noMagasin;
                this.TagCritMod = TagCritMod;
                this.NoTarification = noTarification;
                this.NoTaille = noTaille;
            }
        }
        #endregion

        #region Listener de filtres
        /// <summary>
        /// On change le filtre par tarifications.
        /// </summary>
        private void avTarifications_DataChanged(object sender, System.EventArgs e)
        {
            // Every filter control funnels into SetFilters, which rereads all three filters and
            // rebuilds the list.
            SetFilters();
        }

        /// <summary>
        /// On change le filtre par magasin.
        /// </summary>
        private void avMagasinFiltre_DataChanged(object sender, System.EventArgs e)
        {
            SetFilters();
        }

        /// <summary>
        /// On change le filtre par critere.
        /// </summary>
        private void avCritereManuelFiltre_DataChanged(object sender, System.EventArgs e)
        {
            SetFilters();
        }

        /// <summary>
        /// Ajuste la hauteur du groupe de filtres quand les panneaux ont bouge.
        /// </summary>
        private void vFlowPanelResizeFilters_EvPanelsFlottantHaveMoved(object sender, EventArgs e)
        {
            // Shrinks or grows the group by the gap between its container and the flow panel.
            // Example: a container of 95 and a flow panel of 125 give Height -= -30, so the group
            // grows by 30.
            vRetractGroupFiltres.Height -= vRetractGroupFiltres.vPanelContainer.Height - vFlowPanelResizeFilters.Height;
        }
        #endregion

        #region Listener de colonnes

        /// <summary>
        /// Toggling either checkbox shows or hides its column and makes it editable or read-only.
        /// </summary>
        private void vCheckBoxModifPAMP_CheckedChanged(object sender, EventArgs e)
        {
            SetColumnsDisplay();
        }

        private void vCheckBoxModifPR_CheckedChanged(object sender, EventArgs e)
        {
            SetColumnsDisplay();
        }
        #endregion

        #region Listener de liste.

        /// <summary>
        /// Met a jour l'ordre des niveaux du filtre de criteres quand une colonne change de place.
        /// </summary>
        private void listeDesPrix_ChangeColonneDePlace(object sender, EventArgsColonneChange e)
        {
            // Moving a column can reorder the level columns, so the filter's level order is
            // recomputed.
            InitFilterCriteres();
        }
        #endregion

        #region Methodes privees

        #region Selection identification


        /// <summary>
        /// Genere une cle pour referencer le critere.
        /// </summary>
        private CritKey GenerateCritKey(TCritMod critere)
        {
            // Key built from the four level labels plus No_Interne. _GenererAffichage compares
            // each criterion's key against the filtered one through CritKey.IsSame.
            return new CritKey(critere.Niveau1.Libelle, critere.Niveau2.Libelle, critere.Niveau3.Libelle, critere.Niveau4.Libelle, critere.No_Interne );
        }
        #endregion


        #region Gestion de ListView

        /// <summary>
        /// Permet de creer la liste ordonne d'index des criteres.
        /// </summary>
        private void InitFilterCriteres()
        {
            // The PosIndex of each level column, in Niveau1 to Niveau4 order, tells the criterion
            // filter how to order its levels to match the displayed columns.
            List<int> Ordonne = new List<int>();
            Ordonne.Add (bColNiveau1.PosIndex);
            Ordonne.Add (bColNiveau2.PosIndex);
            Ordonne.Add (bColNiveau3.PosIndex);
            Ordonne.Add (bColNiveau4.PosIndex);
            avCritereManuelFiltre.SetOrder (Ordonne);
        }

        /// <summary>
        /// Gere les colonnes a afficher.
        /// </summary>
        private void SetColumnsDisplay()
        {
            // Any entry in progress is cancelled before editability changes, so no open editor is
            // left on a column that becomes hidden or read-only.
            listeDesPrix.AnnuleSaisie ();

            bColPAMP.NonVisible = !vCheckBoxModifPAMP.Checked;
            bColPAMP.ColonneEdit = vCheckBoxModifPAMP.Checked;

            bColPA.NonVisible = !vCheckBoxModifPR.Checked;
            bColPA.ColonneEdit = vCheckBoxModifPR.Checked;
            // Repaints so the visibility change shows without rebuilding the rows.
            listeDesPrix.Invalidate ();
        }

        /// <summary>
        /// Initialise les filtres.
        /// </summary>
        private void SetFilters()
        {
            // A checked "all" box clears its field, and _GenererAffichage skips that axis while
            // the field is empty. Otherwise the chosen shop, criterion key or tariff number is
            // stored.
            if (avMagasinFiltre.Checked) {
                _NoMagasinFiltered = "";
            } else {
                _NoMagasinFiltered = avMagasinFiltre.Choix;
            }
            if (avCritereManuelFiltre.Checked) {
                _CritereFiltered = new CritKey("", "", "", "", "");
            } else {
                _CritereFiltered = GenerateCritKey(avCritereManuelFiltre.TCritModSelected);
            }
            if (avTarifications.Checked) {
                _NoTarificationFiltered = "";
            } else {
                _NoTarificationFiltered = avTarifications.SelectedTarification.NoTarification;
            }
            // Rows are rebuilt synchronously with the new filters.
            listeDesPrix.GeneListeNonThread();
        }

        #endregion

        #region Listener du menu
        /// <summary>
        /// Appliquer le prix a tous les magasins et les criteres concernes.
        /// </summary>
        private void _MenuApplyToAllCriteresAndMagasins_Click(object sender, System.EventArgs e)
        {
            // Does nothing without a valid selection or before a model is loaded.
            if (!listeDesPrix.SelectValide() || this._PrixModele == null) {
                return;
            }

            // The row's reference is cast back to the KeyLine type that _GenererAffichage puts in
            // every row. Each of the four prices is taken from element 0 of its cell's object
            // array.
            TabFormChangePrix.KeyLine Key = (TabFormChangePrix.KeyLine)this.listeDesPrix.ChampDeReference;
            decimal PCF = Convert.ToDecimal(((object[])(this.listeDesPrix.Items[listeDesPrix.Selected]).data[bColPCF.Index].Donnees)[0]);
            decimal PA = Convert.ToDecimal(((object[])(this.listeDesPrix.Items[listeDesPrix.Selected]).data[bColPA.Index].Donnees)[0]);
            decimal PAMP = Convert.ToDecimal(((object[])(this.listeDesPrix.Items[listeDesPrix.Selected]).data[bColPAMP.Index].Donnees)[0]);
            decimal PV = Convert.ToDecimal(((object[])(this.listeDesPrix.Items[listeDesPrix.Selected]).data[bColPV.Index].Donnees)[0]);

            List<string> ListNoMagasins = new List<string>();
            List<string> ListNoTailles = new List<string>();

            // Targets every shop visible for the loading profile, not only the shops passing the
            // shop filter.
            foreach (InfosMagasin MagLine in SGBDM.Magasins.GetMagasinsVisibleForLoadingProfil()) {
                ListNoMagasins.Add(MagLine.NoMagasin);
            }

            // Finds the selected size's Ordre, then takes every size at or after it. Example: with
            // sizes ordered 1 to 5 and the row at Ordre 3, sizes 3, 4 and 5 are taken. If no size
            // matches, OrdreTaille stays 0 and every size with Ordre 0 or more is taken.
            int OrdreTaille = 0;
            foreach (TLibTaille LibTaille in this._TGrille_Taille.LibTailles) {
                if (LibTaille.No_LibTaille == Key.NoTaille) {
                    OrdreTaille = LibTaille.Ordre;
                    break;
                }
            }

            foreach (TLibTaille LibTaille in this._TGrille_Taille.LibTailles) {
                if (LibTaille.Ordre >= OrdreTaille) {
                    ListNoTailles.Add(LibTaille.No_Interne);
                }
            }

            // Scope is every criterion of the model, every visible shop and the collected sizes,
            // for the row's tariff only. Both checkbox states are passed along with the prices,
            // then the list is rebuilt to show the result.
            _PrixModele.SetPrix(this._PrixModele.ListCrit, ListNoMagasins, ListNoTailles, Key.NoTarification, PCF, PA, PAMP, PV, this.vCheckBoxModifPR.Checked, this.vCheckBoxModifPAMP.Checked);
            this.listeDesPrix.GeneListeNonThread();
        }

        /// <summary>
        /// Applique le prix a tous les magasins visible pour ce critere.
        /// </summary>
        private void _MenuApplyToAllMagasinsInCritere_Click(object sender, System.EventArgs e)
        {
            if (!listeDesPrix.SelectValide() || this._PrixModele == null) {
                return;
            }

            TabFormChangePrix.KeyLine Key = (TabFormChangePrix.KeyLine)this.listeDesPrix.ChampDeReference;
            decimal PCF = Convert.ToDecimal(((object[])(this.listeDesPrix.Items[listeDesPrix.Selected]).data[bColPCF.Index].Donnees)[0]);
            decimal PA = Convert.ToDecimal(((object[])(this.listeDesPrix.Items[listeDesPrix.Selected]).data[bColPA.Index].Donnees)[0]);
            decimal PAMP = Convert.ToDecimal(((object[])(this.listeDesPrix.Items[listeDesPrix.Selected]).data[bColPAMP.Index].Donnees)[0]);
            decimal PV = Convert.ToDecimal(((object[])(this.listeDesPrix.Items[listeDesPrix.Selected]).data[bColPV.Index].Donnees)[0]);

            List<string> ListNoMagasins = new List<string>();
            List<string> ListNoTailles = new List<string>();
            // Only the selected row's criterion is targeted, but across every visible shop.
            List<TagCritMod> ListTagCritMod = new List<TagCritMod>();

            ListTagCritMod.Add(Key.TagCritMod);

            foreach (InfosMagasin MagLine in SGBDM.Magasins.GetMagasinsVisibleForLoadingProfil()) {
                ListNoMagasins.Add(MagLine.NoMagasin);
            }

            // Same size range rule as the other entries: the selected size and every size ordered
            // after it.
            int OrdreTaille = 0;
            foreach (TLibTaille LibTaille in this._TGrille_Taille.LibTailles) {
                if (LibTaille.No_LibTaille == Key.NoTaille) {
                    OrdreTaille = LibTaille.Ordre;
                    break;
                }
            }

            foreach (TLibTaille LibTaille in this._TGrille_Taille.LibTailles) {
                if (LibTaille.Ordre >= OrdreTaille) {
                    ListNoTailles.Add(LibTaille.No_Interne);
                }
            }

            // The single-criterion list replaces ListCrit here; the rest matches the all-criteria,
            // all-shops entry.
            _PrixModele.SetPrix(ListTagCritMod, ListNoMagasins, ListNoTailles, Key.NoTarification, PCF, PA, PAMP, PV, this.vCheckBoxModifPR.Checked, this.vCheckBoxModifPAMP.Checked);
            this.listeDesPrix.GeneListeNonThread();
        }

        /// <summary>
        /// Appliquer le prix a tous les critères de ce magasin.
        /// </summary>
        private void _MenuApplyToAllCriteresInMagasin_Click(object sender, System.EventArgs e)
        {
            if (!listeDesPrix.SelectValide() || this._PrixModele == null) {
                return;
            }

            TabFormChangePrix.KeyLine Key = (TabFormChangePrix.KeyLine)this.listeDesPrix.ChampDeReference;
            decimal PCF = Convert.ToDecimal(((object[])(this.listeDesPrix.Items[listeDesPrix.Selected]).data[bColPCF.Index].Donnees)[0]);
            decimal PA = Convert.ToDecimal(((object[])(this.listeDesPrix.Items[listeDesPrix.Selected]).data[bColPA.Index].Donnees)[0]);
            decimal PAMP = Convert.ToDecimal(((object[])(this.listeDesPrix.Items[listeDesPrix.Selected]).data[bColPAMP.Index].Donnees)[0]);
            decimal PV = Convert.ToDecimal(((object[])(this.listeDesPrix.Items[listeDesPrix.Selected]).data[bColPV.Index].Donnees)[0]);

            List<string> ListNoMagasins = new List<string>();
            List<string> ListNoTailles = new List<string>();

            // Only the selected row's shop, but every criterion of the model.
            ListNoMagasins.Add(Key.NoMagasin);
            int OrdreTaille = 0;
            foreach (TLibTaille LibTaille in this._TGrille_Taille.LibTailles) {
                if (LibTaille.No_LibTaille == Key.NoTaille) {
                    OrdreTaille = LibTaille.Ordre;
                    break;
                }
            }

            foreach (TLibTaille LibTaille in this._TGrille_Taille.LibTailles) {
                if (LibTaille.Ordre >= OrdreTaille) {
                    ListNoTailles.Add(LibTaille.No_Interne);
                }
            }

            // Rebuilds the list after the model change, then asks the list to validate the
            // selection again.
            _PrixModele.SetPrix(this._PrixModele.ListCrit, ListNoMagasins, ListNoTailles, Key.NoTarification, PCF, PA, PAMP, PV, this.vCheckBoxModifPR.Checked, this.vCheckBoxModifPAMP.Checked);
            this.listeDesPrix.GeneListeNonThread();
            this.listeDesPrix.SelectValide();
        }

        /// <summary>
        /// Met a vide les prix dans tous les magasins tous les criteres
        /// </summary>
        private void _MenuAllVidePrix_Click(object sender, System.EventArgs e)
        {
            if (!listeDesPrix.SelectValide() || this._PrixModele == null) {
                return;
            }

            TabFormChangePrix.KeyLine Key = (TabFormChangePrix.KeyLine)this.listeDesPrix.ChampDeReference;
            decimal PCF = Convert.ToDecimal(((object[])(this.listeDesPrix.Items[listeDesPrix.Selected]).data[bColPCF.Index].Donnees)[0]);
            decimal PA = Convert.ToDecimal(((object[])(this.listeDesPrix.Items[listeDesPrix.Selected]).data[bColPA.Index].Donnees)[0]);
            decimal PAMP = Convert.ToDecimal(((object[])(this.listeDesPrix.Items[listeDesPrix.Selected]).data[bColPAMP.Index].Donnees)[0]);
            decimal PV = Convert.ToDecimal(((object[])(this.listeDesPrix.Items[listeDesPrix.Selected]).data[bColPV.Index].Donnees)[0]);

            List<string> ListNoMagasins = new List<string>();
            List<string> ListNoTailles = new List<string>();

            foreach (InfosMagasin MagLine in SGBDM.Magasins.GetMagasinsVisibleForLoadingProfil()) {
                ListNoMagasins.Add(MagLine.NoMagasin);
            }

            int OrdreTaille = 0;
            foreach (TLibTaille LibTaille in this._TGrille_Taille.LibTailles) {
                if (LibTaille.No_LibTaille == Key.NoTaille) {
                    OrdreTaille = LibTaille.Ordre;
                    break;
                }
            }

            foreach (TLibTaille LibTaille in this._TGrille_Taille.LibTailles) {
                if (LibTaille.Ordre >= OrdreTaille) {
                    ListNoTailles.Add(LibTaille.No_Interne);
                }
            }

            // Same scope as _MenuApplyToAllCriteresAndMagasins_Click; only the model call differs,
            // using SetPrixVide with the selected row's prices.
            _PrixModele.SetPrixVide(this._PrixModele.ListCrit, ListNoMagasins, ListNoTailles, Key.NoTarification, PCF, PA, PAMP, PV, this.vCheckBoxModifPR.Checked, this.vCheckBoxModifPAMP.Checked);
            this.listeDesPrix.GeneListeNonThread();
        }
        #endregion

        #region Listener raccourcis

        /// <summary>
        /// Handles Ctrl+F9 to Ctrl+F12 only while the list or one of its children has focus. It
        /// fires the matching menu entry and returns true, so the key goes no further. Any other
        /// key, or these keys with focus elsewhere, goes to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData) {
                case Keys.F10 | Keys.Control:
                    if (listeDesPrix.ContainsFocus) {
                        _MenuApplyToAllCriteresInMagasin.PerformClick();
                        return true;
                    }

                    break;
                case Keys.F11 | Keys.Control:
                    if (listeDesPrix.ContainsFocus) {
                        _MenuApplyToAllMagasinsInCritere.PerformClick();
                        return true;
                    }

                    break;
                case Keys.F9 | Keys.Control:
                    if (listeDesPrix.ContainsFocus) {
                        _MenuApplyToAllCriteresAndMagasins.PerformClick();
                        return true;
                    }
                    break;
                case Keys.F12 | Keys.Control:
                    if (listeDesPrix.ContainsFocus) {
                        _MenuAllVidePrix.PerformClick();
                        return true;
                    }
                    break;
            }
            return base.ProcessCmdKey(ref msg, (keyData));
        }
        #endregion

        #region Rendu de la liste

        /// <summary>
        /// Procedure generant la liste d'affichage.
        /// </summary>
        private void _GenererAffichage(ref BListViewItem IndexDeSelection, BListViewItemCollection ItemsTrie)
        {
            // The list calls this as its row generator; no rows are produced before a model
            // exists.
            if (this._PrixModele == null) {
                return;
            }

            List<TLibTaille> ListTailles = null;

            // Nested loops over visible shops, criteria, tariffs and sizes. Each level skips the
            // entries excluded by an active filter.
            foreach (InfosMagasin Magasin in SGBDM.Magasins.GetMagasinsVisibleForLoadingProfil()) {
                if (_NoMagasinFiltered != "") {
                    if (Magasin.NoMagasin != _NoMagasinFiltered) {
                        continue;
                    }
                }
                foreach (TagCritMod TagCritMod in this.PrixModele.ListCrit) {
                    // Criteria in quarantine are never listed.
                    if (TagCritMod.CritMod.Quarantaine == RepCommon.TypeQuarantaine.Enable) {
                        continue;
                    }
                    //Si on filtre et que le critere n'est pas celui ci.
                    if (!_CritereFiltered.IsDefault()) {
                        if (!TagCritMod.CritKey.IsSame(_CritereFiltered)) {
                            continue;
                        }
                    }
                    foreach (InfosTarification Tarification in _Tarifications) {
                        if (_NoTarificationFiltered != "") {
                            if (Tarification.NoTarification != this._NoTarificationFiltered) {
                                continue;
                            }
                        }

                        // A Pm criterion gets one row per size of the grid; any other criterion
                        // gets one row for the grid's first size. Example: 2 shops, 2 tariffs, one
                        // Pm criterion on a 4-size grid and one other criterion give 2 × 2 × (4 +
                        // 1) = 20 rows.
                        ListTailles = null;
                        if (TagCritMod.Pm) {
                            ListTailles = this._TGrille_Taille.LibTailles.ToList();
                        } else {
                            ListTailles = new List<TLibTaille>();
                            ListTailles.Add(this._TGrille_Taille.LibTailles[0]);
                        }

                        foreach (TLibTaille LibTaillePm in ListTailles) {
                            var Line = CreateBaseLine(Magasin, TagCritMod, Tarification, LibTaillePm);
                            // The KeyLine goes into the slot right after the last column, the
                            // extra slot that CreateBaseLine allocates, so it travels with the row
                            // outside the displayed columns.
                            Line.data[((listeDesPrix.Columns)).Count].donnee = new KeyLine(Magasin.NoMagasin, TagCritMod, Tarification.NoTarification, LibTaillePm.No_Interne);
                            ItemsTrie.Add(Line);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creation de la ligne d'affichage avec les colonnes Magasin - Critere - Tarification - Taille - PCF - PA - PAMP - Multiplicateur - PV
        /// </summary>
        private BListViewItem CreateBaseLine(InfosMagasin magasin, TagCritMod TagCritMod, InfosTarification tarification, TLibTaille taille)
        {
            // One slot per column, plus one for the KeyLine.
            BListViewItem Resultat = new BListViewItem((listeDesPrix.Columns).Count + 1);

            Resultat.data[0].donnee = magasin.ToString(Parametre.CurrentUser.Params);

            Resultat.data[1].donnee = TagCritMod.CritMod.Niveau1.Libelle;
            Resultat.data[2].donnee = TagCritMod.CritMod.Niveau2.Libelle;
            Resultat.data[3].donnee = TagCritMod.CritMod.Niveau3.Libelle;
            Resultat.data[4].donnee = TagCritMod.CritMod.Niveau4.Libelle;

            // The tariff cell keeps both the display text and the tariff number.
            Resultat.data[5].donnee = new object[] { tarification.ToString(), tarification.NoTarification };

            decimal PCF = 0;
            decimal PAMP = 0;
            decimal PA = 0;
            // PA, PCF and PAMP come back through ref parameters. PV also depends on the tariff, so
            // it is read separately.
            this._PrixModele.GetPA(TagCritMod, magasin.NoMagasin, taille.No_LibTaille, ref PA, ref PCF, ref PAMP);

            decimal Prix = this._PrixModele.GetPV(TagCritMod, magasin.NoMagasin, taille.No_LibTaille, tarification.NoTarification);

            // The shown multiplier is PV divided by PA, left at 0 when PA is 0 to avoid a
            // DivideByZeroException. Example: PA 10 and PV 25 give 2.5.
            decimal Multi = 0;
            if (PA != 0) {
                Multi = Prix / PA;
            }

            // The size label is filled only for Pm criteria; other rows leave the Taille cell
            // empty.
            if (TagCritMod.Pm) {
                Resultat.data[6].donnee = taille.Libelle;
            }
            // Price cells hold the amount together with the shop's currency symbol; readers take
            // element 0.
            Resultat.data[7].Donnees = new object[] { PA, magasin.Monnaie.Symbole };
            Resultat.data[8].Donnees = new object[] { PCF, magasin.Monnaie.Symbole };
            Resultat.data[9].Donnees = new object[] { PAMP, magasin.Monnaie.Symbole };
            Resultat.data[10].donnee = Multi;
            Resultat.data[11].Donnees = new object[] { Prix, magasin.Monnaie.Symbole };
            return Resultat;
        }
        #endregion

        #region Gestion de l'édition

        /// <summary>
        /// Sauvegarde la valeur de la cellule avant changement.
        /// </summary>
        private void listeDesPrix_SelectEdit(object sender, EventArgsEdit e)
        {
            // Records the cell's value before editing, so ValideEdit can tell a real change from
            // re-entering the same value.
            BColumnHeader Column = this.listeDesPrix.Columns[e.Colonne];

            // The entry control's type decides which backup is filled: monetary columns fill
            // _OldPrice and the multiplier column fills _OldMulti.
            ControlSaisie SaisiePrix = this.listeDesPrix.ControlSaisies[Column.TypeSaisie];
            BListViewItem Ligne = this.listeDesPrix.Items[e.Ligne];

            if (SaisiePrix is AvRControlMonetaire) {
                if (Column == bColPCF) {
                    _OldPrice = Convert.ToDecimal(((object[])Ligne.data[bColPCF.Index].Donnees)[0]);
                } else if (Column == bColPA) {
                    _OldPrice = Convert.ToDecimal(((object[])Ligne.data[bColPA.Index].Donnees)[0]);
                } else if (Column == bColPAMP) {
                    _OldPrice = Convert.ToDecimal(((object[])Ligne.data[bColPAMP.Index].Donnees)[0]);
                } else if (Column == bColPV) {
                    _OldPrice = Convert.ToDecimal(((object[])Ligne.data[bColPV.Index].Donnees)[0]);
                }
            } else if (SaisiePrix is AvRControlNumerique) {
                if (Column == bColMultiplicateur) {
                    _OldMulti = Convert.ToDecimal(Ligne.data[bColMultiplicateur.Index].Donnee);
                }
            }
        }

        /// <summary>
        /// Detecte si l'on a eu des changements de prix
        /// </summary>
        private void listeDesPrix_ValideEdit(object sender, EventArgsEdit e)
        {
            BColumnHeader Colonne = this.listeDesPrix.Columns[e.Colonne];

            ControlSaisie SaisiePrix = this.listeDesPrix.ControlSaisies[Colonne.TypeSaisie];

            // Nothing is written unless the entry control accepts the input.
            if (SaisiePrix.OnValidating()) {
                BListViewItem Ligne = this.listeDesPrix.Items[e.Ligne];
                TabFormChangePrix.KeyLine Key = (TabFormChangePrix.KeyLine)this.listeDesPrix.ChampDeReference;

                if (SaisiePrix is AvRControlMonetaire) {
                    object[] TabDonnee = SaisiePrix.Donnee as object[];
                    decimal NewPrix = Convert.ToDecimal(TabDonnee[0]);

                    // An unchanged value leaves both the model and the modified flag untouched.
                    if (_OldPrice == NewPrix) {
                        return;
                    }

                    _BHasBeenModification = true;

                    if (Colonne == bColPCF) {
                        this._PrixModele.SetPCF(Key.TagCritMod, Key.NoMagasin, Key.NoTaille, NewPrix);
                        //Si on a pas de prix on calcule.
                        if (_OldPrice == 0) {
                            // A PCF entered where there was none also seeds PA and PAMP with the
                            // same amount and derives PV from the multiplier box. Example: PCF 12
                            // with a multiplier of 2.50 gives PV 30, rounded by the user's
                            // rounding rule to TailleDecimal places.
                            this._PrixModele.SetPA(Key.TagCritMod, Key.NoMagasin, Key.NoTaille, NewPrix);
                            this._PrixModele.SetPAMP(Key.TagCritMod, Key.NoMagasin, Key.NoTaille, NewPrix);
                            decimal PV = Parametre.CurrentUser.Params.Comportement.Arrondi.Round(NewPrix * this.vNumericUpDownMultiplicateur.Value, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                            this._PrixModele.SetPV(Key.TagCritMod, Key.NoMagasin, Key.NoTaille, Key.NoTarification, PV);
                        }
                    } else if (Colonne == bColPA) {
                        // Editing any other single price changes only that price.
                        this._PrixModele.SetPA(Key.TagCritMod, Key.NoMagasin, Key.NoTaille, NewPrix);
                    } else if (Colonne == bColPAMP) {
                        this._PrixModele.SetPAMP(Key.TagCritMod, Key.NoMagasin, Key.NoTaille, NewPrix);
                    } else if (Colonne == bColPV) {
                        this._PrixModele.SetPV(Key.TagCritMod, Key.NoMagasin, Key.NoTaille, Key.NoTarification, NewPrix);
                    }

                } else if (SaisiePrix is AvRControlNumerique) {
                    // A new multiplier is turned into a PV from the row's PCF, and only that PV is
                    // written to the model. Example: PCF 20 and a multiplier of 2.2 give PV 44
                    // before rounding.
                    decimal NewMulti = Convert.ToDecimal(SaisiePrix.Donnee);

                    if (Colonne == bColMultiplicateur) {
                        _OldMulti = Convert.ToDecimal(Ligne.data[bColMultiplicateur.Index].Donnee);
                    }

                    if (_OldMulti == NewMulti) {
                        return;
                    }

                    decimal PCF = Convert.ToDecimal(((object[])Ligne.data[bColPCF.Index].Donnees)[0]);
                    decimal PV = Parametre.CurrentUser.Params.Comportement.Arrondi.Round(PCF * NewMulti, Parametre.CurrentUser.Params.Comportement.TailleDecimal);

                    _BHasBeenModification = true;
                    this._PrixModele.SetPV(Key.TagCritMod, Key.NoMagasin, Key.NoTaille, Key.NoTarification, PV);
                }

                // Only the edited row is refreshed from the model, instead of rebuilding the whole
                // list.
                UpdateDisplayLine(Key, e.Ligne);
            }
        }

        /// <summary>
        /// Met a jour une ligne d'affichage.
        /// </summary>
        private void UpdateDisplayLine(TabFormChangePrix.KeyLine keyLigne, int indexLine)
        {
            decimal PCF = 0;
            decimal PAMP = 0;
            decimal PA = 0;
            // Re-reads the row's prices from the model with the same rule as CreateBaseLine,
            // including Multi = PV / PA, kept at 0 when PA is 0.
            this._PrixModele.GetPA(keyLigne.TagCritMod, keyLigne.NoMagasin, keyLigne.NoTaille, ref PA, ref PCF, ref PAMP);

            decimal Prix = this._PrixModele.GetPV(keyLigne.TagCritMod, keyLigne.NoMagasin, keyLigne.NoTaille, keyLigne.NoTarification);

            decimal Multi = 0;
            if (PA != 0) {
                Multi = Prix / PA;
            }

            // The price arrays in the existing item are changed in place, keeping each currency
            // symbol, then the list is repainted.
            BListViewItem CurrentItemk = this.listeDesPrix.Items[indexLine];

            ((object[])CurrentItemk.data[7].Donnees)[0] = PA;
            ((object[])CurrentItemk.data[8].Donnees)[0] = PCF;
            ((object[])CurrentItemk.data[9].Donnees)[0] = PAMP;

            CurrentItemk.data[10].donnee = Multi;

            ((object[])CurrentItemk.data[11].Donnees)[0] = Prix;

            this.listeDesPrix.Invalidate();

        }
        #endregion

        #region Sauvegarde
        /// <summary>
        /// Enregistre l'ensemble des donnees de la grille des prix dans les données locales
        /// </summary>
        public void Enregistrer(NoReturns NoReturns, Traitment Traitment)
        {
            // Criteria carrying an Instruction get their final number from NoReturns before
            // saving, so the model stores prices against the numbers those criteria end up with.
            string NoNewFinal = "";
            foreach (TagCritMod TagCrit in this._PrixModele.ListCrit) {
                if (TagCrit.CritMod.Instruction != null) {
                    NoNewFinal = NoReturns.ReturnNo_Interne(TagCrit.CritMod.Instruction.IdInsttruction);
                    this._PrixModele.SetNoCritMod(TagCrit, NoNewFinal);
                }
            }


            // Saving runs inside a Traitment. When none is passed, it is started with the parent
            // form; otherwise it is executed through the caller's Traitment.
            Traitment T = new Traitment();
            T.TraitmentProc += delegate(Traitment Source, ProgressStats Stats) {
                this._PrixModele.Sauvegarde(new ContexteFrontEnd(Source));
            };
            if (Traitment == null) {
                T.BeginExecute(FindForm());
            } else {
                T.Execute(Traitment);
            }
        }

        private void vButtonAnnuler_Click(object sender, EventArgs e)
        {
            // Reloads the model from the source, and once the processing completes, rebuilds the
            // list so it shows what Load read back.
            Traitment T = new Traitment();
            T.TraitmentProc += delegate(Traitment Source, ProgressStats Stats) {
                this._PrixModele.Load(new ContexteFrontEnd(Source));
            };
            T.TraitmentComplete += delegate(Traitment Source, System.Exception Error, ref bool ExceptionHandled) {
                this.listeDesPrix.GeneListeNonThread();
            };
            T.BeginExecute(FindForm());
        }
        #endregion
        #endregion
    }
}
