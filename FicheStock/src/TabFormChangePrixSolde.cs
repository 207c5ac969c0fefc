/*
 * Lets the user edit sale prices of a model per store, criterion and size for a chosen sale plan.
 * SetInitialisationDatas must run first because it stores the model that the load reads.
 * Validating a plan in avRechFilePlanSolde starts a background Traitment that reads the plan's
 * stores into _MagasinsSolde, then builds a ManagePriceModeleSolde, rebuilds _CriteresList from
 * the model and loads the size grid and prices. On completion DisplayControls enables the panels
 * and fills the filter and the list, whose rows GenererAffichage builds. Cell edits and the bulk
 * menu items write through the price manager and refresh the list, while CheckData and Enregistrer
 * read the result back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelnoBex;
using System.Windows.Forms;
using LoadResources;
using GestionBase.ClassWrite;
using Listes;
using Browse;
using static RepCommon.ProcedureFormatage;
using quaveZa;
using RepGestionSQL;
using DesignProgress;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using TemplateObjet.API;
using RepGestionBase.Replication;
using InfosReaders;

namespace FicheStock
{
    internal partial class TabFormChangePrixSolde : MelnoBex.VUserControl
    {
        /// <summary>
        /// Identifies the prices behind one list row. GenererAffichage stores it in the extra cell
        /// after the last column, and the menu handlers and the edit handler cast
        /// listeDesPrix.ChampDeReference back to this type, so both sides must keep using it.
        /// </summary>
        private struct KeyLine
        {
            public string NoMagasin;
            public CritKey CritKey;
            public string NoTaille;
            /// <summary>
            /// Copied from the criterion's Pm flag when the row is built.
            /// </summary>
            public bool PrixMultiples;

            public KeyLine(string noMagasin, CritKey critKey, string noTaille, bool prixMultiples)
            {
                this.NoMagasin = noMagasin;
                this.CritKey = critKey;
                this.NoTaille = noTaille;
                this.PrixMultiples = prixMultiples;
            }
        }

        /// <summary>
        /// An empty string means no store filter. SetFilters writes it and GenererAffichage reads
        /// it.
        /// </summary>
        private string _NoMagasinFiltered = "";
        /// <summary>
        /// A key with all five parts empty means no criterion filter; GenererAffichage only
        /// compares keys when IsDefault is false.
        /// </summary>
        private CritKey _CritereFiltered = new CritKey("", "", "", "", "");

        private TModele _Modele;
        private TGrille_Taille _TGrille_Taille;
        /// <summary>
        /// Null until a plan has been loaded. GenererAffichage returns early while it is null, but
        /// AddCritere, the bulk menu handlers and CheckData use it without a check, so they rely on
        /// a completed load.
        /// </summary>
        private ManagePriceModeleSolde _ManagePriceModele;
        public ManagePriceModeleSolde ManagePriceModele { get { return _ManagePriceModele; } }

        /// <summary>
        /// Keyed by GenerateCritKey and rebuilt from _Modele.CritMods on each plan load.
        /// Dictionary.Add throws if two criteria give the same key.
        /// </summary>
        private Dictionary<CritKey, TCritMod> _CriteresList = new Dictionary<CritKey, TCritMod>();
        /// <summary>
        /// Store numbers attached to the current plan. Only these stores get rows, and CheckData
        /// passes this list to IsThere100Pourcent.
        /// </summary>
        private List<string> _MagasinsSolde = new List<string>();

        /// <summary>
        /// Set only when an edit passes validation and reset by SetInitialisationDatas; CheckData
        /// does nothing while it is false.
        /// </summary>
        private bool _BHasBeenModification;

        /// <summary>
        /// Parent submenu for the four bulk actions, inserted at position 3 of the list's context
        /// menu.
        /// </summary>
        private VMenuItem _MenuBasePrix;
        private VMenuItem _MenuApplyToAllCriteresAndMagasins;
        private VMenuItem _MenuApplyToAllCriteresInMagasin;
        private VMenuItem _MenuApplyToAllMagasinsInCritere;
        private VMenuItem _MenuAllVidePrix;

        public TabFormChangePrixSolde()
        {
            InitializeComponent();
            
            // The list calls GenererAffichage each time it regenerates its rows.
            listeDesPrix.ThreadStart = GenererAffichage;
            VNumericUpDown np = new VNumericUpDown();
            // listeDesPrix_ValideChampSaisie reads ControlSaisies[1] as the money input and [2] as
            // the percent input, matching TypeSaisie 1 and 2 on the price and percent columns, so
            // these two must land at those indexes.
            listeDesPrix.ControlSaisies.Add(new RenraLix.AvRControlMonetaire(np, ""));
            listeDesPrix.ControlSaisies.Add(new RenraLix.AvRControlP100());

            // Initialisation de l'autoformat des colonnes
            AutoFormat.ForceFormat(bColNiveau1, FormatHeaderType.Niveau1, new string[] { "" });
            AutoFormat.ForceFormat(bColNiveau2, FormatHeaderType.Niveau2, new string[] { "" });
            AutoFormat.ForceFormat(bColNiveau3, FormatHeaderType.Niveau3, new string[] { "" });
            AutoFormat.ForceFormat(bColNiveau4, FormatHeaderType.Niveau4, new string[] { "" });
            AutoFormat.ForceFormat(bColPR, FormatHeaderType.Prix, new string[] { "" });
            AutoFormat.ForceFormat(bColPV, FormatHeaderType.Prix, new string[] { "" });
            AutoFormat.ForceFormat(bColPvSolde, FormatHeaderType.Prix, new string[] { "" });
            // The four level columns pass their text through FormatColumns for display.
            bColNiveau1.procStyle = new PTransform(FormatColumns);
            bColNiveau2.procStyle = new PTransform(FormatColumns);
            bColNiveau3.procStyle = new PTransform(FormatColumns);
            bColNiveau4.procStyle = new PTransform(FormatColumns);

            // A user level setting of -1 hides the matching level column.
            if (Parametre.CurrentUser.Params.Comportement.UNiveau1 == -1)
                bColNiveau1.Cacher();
            if (Parametre.CurrentUser.Params.Comportement.UNiveau2 == -1)
                bColNiveau2.Cacher();
            if (Parametre.CurrentUser.Params.Comportement.UNiveau3 == -1)
                bColNiveau3.Cacher();
            if (Parametre.CurrentUser.Params.Comportement.UNiveau4 == -1)
                bColNiveau4.Cacher();

            // The shortcuts named in these captions are handled in ProcessCmdKey.
            _MenuBasePrix = new VMenuItem(LoadPack.Translate("Affectation automatique des prix pour ..."));
            _MenuApplyToAllCriteresInMagasin = new VMenuItem(LoadPack.Translate("Tous critères dans ce magasin (Ctrl + F10)"));
            _MenuApplyToAllMagasinsInCritere = new VMenuItem(LoadPack.Translate("Le critère dans tous les magasins (Ctrl + F11)"));
            _MenuApplyToAllCriteresAndMagasins = new VMenuItem(LoadPack.Translate("Tous critères dans tous magasins (Ctrl + F9)"));
            _MenuAllVidePrix = new VMenuItem(LoadPack.Translate("Toutes les zones vides (Ctrl + F12)"));

            _MenuBasePrix.MenuItems.AddRange(new VMenuItem[] { _MenuApplyToAllCriteresInMagasin, _MenuApplyToAllMagasinsInCritere, _MenuApplyToAllCriteresAndMagasins, _MenuAllVidePrix });
            listeDesPrix.MBrowse.MenuItems.Add(3, _MenuBasePrix);

            _MenuApplyToAllCriteresInMagasin.Click += new EventHandler(_MenuApplyToAllCriteresInMagasin_Click);
            _MenuApplyToAllMagasinsInCritere.Click += new EventHandler(_MenuApplyToAllMagasinsInCritere_Click);
            _MenuApplyToAllCriteresAndMagasins.Click += new EventHandler(_MenuApplyToAllCriteresAndMagasins_Click);
            _MenuAllVidePrix.Click += new EventHandler(_MenuAllVidePrix_Click);
        }

        #region Implementations Grille Prix

        /// <summary>
        /// Casts the first value of the row data to a string and returns it styled by
        /// FormatString.Style.
        /// </summary>
        private string FormatColumns(ParamsControl.ParamsValues UserParams, object[] Reader)
        {
            return FormatString.Style((string)Reader[0]);
        }

        /// <summary>
        /// Affiche les controles et relie les evenements clefs
        /// </summary>
        public void DisplayControls()
        {
            // Both panels start disabled in the designer and are only enabled here, after a plan
            // has loaded.
            vRetractGroupFiltres.Enabled = true;
            vPanelListe.Enabled = true;

            foreach (TCritMod critere in _CriteresList.Values)
                avCritereManuelFiltre.AddCritere(critere);
            // Aligns the criterion filter with the current level column order before the list is
            // filled.
            InitFilterCriteres();

            listeDesPrix.GeneListeNonThread();
        }

        /// <summary>
        /// Défini le modèle
        /// </summary>
        /// <param name="modele"></param>
        public void SetInitialisationDatas(TModele modele)
        {
            // Clears the edit flag so CheckData stays silent until the new model is edited.
            _BHasBeenModification = false;
            this._Modele = modele;
        }

        /// <summary>
        /// Ajoute un critère
        /// </summary>
        /// <param name="critere"></param>
        public void AddCritere(TCritMod critere)
        {
            // The key is built once and used for the filter, the price manager (with the
            // criterion's Pm flag) and the dictionary. The dictionary Add throws on a duplicate
            // key after the first two have already been updated.
            CritKey keyCrit = GenerateCritKey(critere);
            avCritereManuelFiltre.AddCritere(critere);
            _ManagePriceModele.AddCritere(keyCrit, "", critere.Pm);
            _CriteresList.Add(keyCrit, critere);
            listeDesPrix.GeneListeNonThread();
        }

        /// <summary>
        /// Supprime un critère
        /// </summary>
        /// <param name="critere"></param>
        public void RemoveCritere(TCritMod critere)
        {
            // Only the filter and the dictionary lose the criterion; the price manager is not
            // touched. Its rows disappear because GenererAffichage walks the dictionary. An
            // unknown key just regenerates the list.
            CritKey keyCrit = GenerateCritKey(critere);
            if (_CriteresList.ContainsKey(keyCrit))
            {
                avCritereManuelFiltre.RemoveCritere(_CriteresList[keyCrit]);
                _CriteresList.Remove(keyCrit);
            }
            listeDesPrix.GeneListeNonThread();
        }

        /// <summary>
        /// Restaure un critère supprimé
        /// </summary>
        /// <param name="critere"></param>
        public void RestoreCritere(TCritMod critere)
        {
            // A criterion with a non-empty No_Interne goes back into the dictionary only. One
            // without goes through AddCritere, which also registers it with the price manager and
            // the filter.
            if (critere.No_Interne != "")
            {
                _CriteresList.Add(GenerateCritKey(critere), critere);
            }
            else
            {
                AddCritere(critere);
            }

            avCritereManuelFiltre.AddCritere(critere);
            listeDesPrix.GeneListeNonThread();
        }

        /// <summary>
        /// Runs the plan load as a Traitment owned by the parent form and carries the chosen plan
        /// number in ContextData. The proc loads the data, and the completion handler then shows
        /// the controls.
        /// </summary>
        private void avRechFilePlanSolde_DataValidated(object sender, EventArgs e)
        {
            Traitment tracePlanSolde = new Traitment();
            tracePlanSolde.ContextData = avRechFilePlanSolde.Choix;
            tracePlanSolde.TraitmentProc += new Traitment.TraitmentEventHandler(setManagePrixSolde_TraitmentProc);
            tracePlanSolde.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(setManagePrixSolde_TraitmentComplete);
            tracePlanSolde.BeginExecute(FindForm());
        }

        private void setManagePrixSolde_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // A null choice becomes an empty string, and single quotes are doubled for the SQL
            // literal, so O'X is sent as O''X.
            string noEntsol = (String)Source.ContextData ?? "";
            string reqMagasin = String.Format("SELECT no_magasin FROM entsolmagasin WHERE no_entsol = '{0}'", noEntsol.Replace("'", "''"));
            // The store query runs first so _MagasinsSolde is filled before prices are loaded. The
            // second reader has no query text; its raw handler only needs the connection and the
            // plan number passed through ContextData.
            SQLDirectReader request = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, reqMagasin);
            request.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readerMagasins_DatasTraitment);
            request.Execute(Source);

            SQLDirectReader reqPrix = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
            reqPrix.ContextData = Source.ContextData;
            reqPrix.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(readerManagePrix_RawTraitement);
            reqPrix.Execute(Source);
        }

        /// <summary>
        /// Replaces the plan store list with the first column of each returned row.
        /// </summary>
        void readerMagasins_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            _MagasinsSolde.Clear();
            while (SqlDataResult.DataReader.Read())
            {
                _MagasinsSolde.Add(SqlDataResult.DataReader.GetString(0));
            }
        }

        /// <summary>
        /// Creates a fresh price manager for this plan, discarding the previous one and any
        /// criteria added to it through AddCritere.
        /// </summary>
        void readerManagePrix_RawTraitement(SQLDirectReader Reader)
        {
            _ManagePriceModele = new ManagePriceModeleSolde(_Modele, (String)Reader.ContextData, Parametre.CurrentUser.Params, LienSGBDM.SGBDM.Magasins);

            // Rebuilt from the model, so it matches the model's criteria for the new plan.
            _CriteresList.Clear();
            foreach (TCritMod critere in _Modele.CritMods)
            {
                _CriteresList.Add(GenerateCritKey(critere), critere);
            }

            // With an empty grid number _TGrille_Taille keeps its previous value. If it was never
            // set, GenererAffichage shows no rows.
            if (_Modele.No_Grille_Taille != "")
                _TGrille_Taille = TGrille_Taille.CreateGrille_Taille(_Modele.No_Grille_Taille, Reader);
            
            // Reads all prices over the same connection the reader is using.
            _ManagePriceModele.LoadAllPrices(Reader, Reader.SQLConnection);
        }

        /// <summary>
        /// Error is not inspected and ExceptionHandled is left unchanged; the controls are shown
        /// whatever happened in the proc.
        /// </summary>
        private void setManagePrixSolde_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            DisplayControls();
        }

        /// <summary>
        /// Evènement lors de la modification du magasin filtre
        /// </summary>
        private void avMagasinFiltre_DataChanged(object sender, EventArgs e)
        {
            SetFilters();
        }

        /// <summary>
        /// Evènement lors de la modification du critère filtre
        /// </summary>
        private void avCritereManuelFiltre_DataChanged(object sender, EventArgs e)
        {
            SetFilters();
        }

        /// <summary>
        /// Evènement lors du changement d'ordre des colonnes de la liste
        /// </summary>
        private void listeDesPrix_ChangeColonneDePlace(object sender, EventArgsColonneChange e)
        {
            InitFilterCriteres();
        }

        /// <summary>
        /// Resizes the filter group by the gap between its container and the flow panel. Example:
        /// container 68 high and flow panel 93 after the panels wrap gives Height -= -25, so the
        /// group grows by 25.
        /// </summary>
        private void vFlowPanelResizeFilters_EvPanelsFlottantHaveMoved(object sender, EventArgs e)
        {
            vRetractGroupFiltres.Height -= vRetractGroupFiltres.vPanelContainer.Height - vFlowPanelResizeFilters.Height;
        }

        /// <summary>
        /// Genere la clef à partir d'un critère
        /// </summary>
        private CritKey GenerateCritKey(TCritMod critere)
        {
            // No_Interne is part of the key, so two criteria with the same four labels but
            // different internal numbers stay distinct.
            return new CritKey(critere.Niveau1.Libelle,
                                critere.Niveau2.Libelle,
                                critere.Niveau3.Libelle,
                                critere.Niveau4.Libelle,
                                critere.No_Interne);
        }

        /// <summary>
        /// Met à jour l'ordre des colonnes des filtres critère
        /// </summary>
        private void InitFilterCriteres()
        {
            // Passes the display positions of the four level columns in level order, so the filter
            // shows levels in the same order as the list.
            List<int> listOrder = new List<int>();

            listOrder.Add(bColNiveau1.PosIndex);
            listOrder.Add(bColNiveau2.PosIndex);
            listOrder.Add(bColNiveau3.PosIndex);
            listOrder.Add(bColNiveau4.PosIndex);

            avCritereManuelFiltre.SetOrder(listOrder);
        }

        /// <summary>
        /// Défini les filtres pour les lignes à afficher
        /// </summary>
        private void SetFilters()
        {
            // A checked filter means all stores; otherwise the chosen store number becomes the
            // filter.
            if (avMagasinFiltre.Checked) _NoMagasinFiltered = "";
            else _NoMagasinFiltered = avMagasinFiltre.Choix;

            if (avCritereManuelFiltre.Checked) _CritereFiltered = new CritKey("", "", "", "", "");
            else _CritereFiltered = GenerateCritKey(avCritereManuelFiltre.TCritModSelected);

            listeDesPrix.GeneListeNonThread();
        }

        /// <summary>
        /// Retourne true s'il y a des prix multiples
        /// </summary>
        private bool IsPrixMultiple(CritKey critKey)
        {
            // A key missing from the dictionary counts as multiple prices, so such rows show a
            // size label.
            return (!_CriteresList.ContainsKey(critKey) || _CriteresList[critKey].Pm);
        }

        /// <summary>
        /// Ctrl+F9 handler. The targets are every visible store, every criterion and every size,
        /// with the selected row as the reference. The store list is not limited to _MagasinsSolde,
        /// and the reference store and criterion stay in the target lists.
        /// </summary>
        void _MenuApplyToAllCriteresAndMagasins_Click(object sender, EventArgs e)
        {
            if (!listeDesPrix.SelectValide()) return;

            KeyLine keyRef = (KeyLine)listeDesPrix.ChampDeReference;
            ManagePricesArgs mpArgs = new ManagePricesArgs();

            foreach (InfosMagasin magasin in LienSGBDM.SGBDM.Magasins.GetMagasinsVisibleForLoadingProfil())
                mpArgs.ListNoMagasins.Add(magasin.NoMagasin);

            foreach (TCritMod critere in _CriteresList.Values)
                mpArgs.ListKeyCriteres.Add(GenerateCritKey(critere));

            foreach (TLibTaille taille in _TGrille_Taille.LibTailles)
                mpArgs.ListNoTailles.Add(taille.No_Interne);

            mpArgs.CritKeyRef = keyRef.CritKey;
            mpArgs.NoMagasinRef = keyRef.NoMagasin;

            _ManagePriceModele.SetPriceEnMasse(mpArgs, true);
            listeDesPrix.GeneListeNonThread();
        }

        /// <summary>
        /// Ctrl+F11 handler. The targets are the reference criterion in every other visible store.
        /// </summary>
        void _MenuApplyToAllMagasinsInCritere_Click(object sender, EventArgs e)
        {
            if (!listeDesPrix.SelectValide()) return;

            KeyLine keyRef = (KeyLine)listeDesPrix.ChampDeReference;
            ManagePricesArgs mpArgs = new ManagePricesArgs();

            foreach (InfosMagasin magasin in LienSGBDM.SGBDM.Magasins.GetMagasinsVisibleForLoadingProfil())
                mpArgs.ListNoMagasins.Add(magasin.NoMagasin);
            // List.Remove drops only the first match, which is the reference store, so it is not
            // its own target.
            mpArgs.ListNoMagasins.Remove(keyRef.NoMagasin);

            mpArgs.ListKeyCriteres.Add(keyRef.CritKey);

            foreach (TLibTaille taille in _TGrille_Taille.LibTailles)
                mpArgs.ListNoTailles.Add(taille.No_Interne);

            mpArgs.CritKeyRef = keyRef.CritKey;
            mpArgs.NoMagasinRef = keyRef.NoMagasin;

            _ManagePriceModele.SetPriceEnMasse(mpArgs, true);
            listeDesPrix.GeneListeNonThread();
        }

        /// <summary>
        /// Ctrl+F10 handler. The targets are every other criterion in the reference store.
        /// </summary>
        void _MenuApplyToAllCriteresInMagasin_Click(object sender, EventArgs e)
        {
            if (!listeDesPrix.SelectValide()) return;

            KeyLine keyRef = (KeyLine)listeDesPrix.ChampDeReference;
            ManagePricesArgs mpArgs = new ManagePricesArgs();

            mpArgs.ListNoMagasins.Add(keyRef.NoMagasin);

            foreach (TCritMod critere in _CriteresList.Values)
                mpArgs.ListKeyCriteres.Add(GenerateCritKey(critere));
            mpArgs.ListKeyCriteres.Remove(keyRef.CritKey);

            foreach (TLibTaille taille in _TGrille_Taille.LibTailles)
                mpArgs.ListNoTailles.Add(taille.No_Interne);

            mpArgs.CritKeyRef = keyRef.CritKey;
            mpArgs.NoMagasinRef = keyRef.NoMagasin;

            _ManagePriceModele.SetPriceEnMasse(mpArgs, true);
            listeDesPrix.GeneListeNonThread();
        }

        /// <summary>
        /// Ctrl+F12 handler. It builds the same full target lists as Ctrl+F9 but passes them to
        /// SetEmptyPrices instead of SetPriceEnMasse.
        /// </summary>
        void _MenuAllVidePrix_Click(object sender, EventArgs e)
        {
            if (!listeDesPrix.SelectValide()) 
                return;

            KeyLine keyRef = (KeyLine)listeDesPrix.ChampDeReference;
            ManagePricesArgs mpArgs = new ManagePricesArgs();

            foreach (InfosMagasin magasin in LienSGBDM.SGBDM.Magasins.GetMagasinsVisibleForLoadingProfil())
                mpArgs.ListNoMagasins.Add(magasin.NoMagasin);

            foreach (TCritMod critere in _CriteresList.Values)
                mpArgs.ListKeyCriteres.Add(GenerateCritKey(critere));

            foreach (TLibTaille taille in _TGrille_Taille.LibTailles)
                mpArgs.ListNoTailles.Add(taille.No_Interne);

            mpArgs.CritKeyRef = keyRef.CritKey;
            mpArgs.NoMagasinRef = keyRef.NoMagasin;
            _ManagePriceModele.SetEmptyPrices(mpArgs);
            listeDesPrix.GeneListeNonThread();
        }

        /// <summary>
        /// Each shortcut only fires while the focus is inside the list, and returning true consumes
        /// the key. Otherwise the key goes to the base handling, so the same keys behave normally
        /// elsewhere.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            Keys vkey = keyData;

            switch (vkey)
            {
                case Keys.F10 | Keys.Control:
                    if (listeDesPrix.ContainsFocus)
                    {
                        _MenuApplyToAllCriteresInMagasin.PerformClick();
                        return true;
                    }
                    break;
                case Keys.F11 | Keys.Control:
                    if (listeDesPrix.ContainsFocus)
                    {
                        _MenuApplyToAllMagasinsInCritere.PerformClick();
                        return true;
                    }
                    break;
                case Keys.F9 | Keys.Control:
                    if (listeDesPrix.ContainsFocus)
                    {
                        _MenuApplyToAllCriteresAndMagasins.PerformClick();
                        return true;
                    }
                    break;
                case Keys.F12 | Keys.Control:
                    if (listeDesPrix.ContainsFocus)
                    {
                        _MenuAllVidePrix.PerformClick();
                        return true;
                    }
                    break;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Liste

        /// <summary>
        /// Génération du code pour "remplir" la liste
        /// </summary>
        private void GenererAffichage(ref BListViewItem IndexDeSelection, BListViewItemCollection ItemsTrie)
        {
            // Until a plan has loaded a price manager and a size grid and at least one criterion
            // exists, no rows are added.
            if (_ManagePriceModele == null) return;
            if (_TGrille_Taille == null) return;
            if (_CriteresList.Count == 0) return;

            // The nesting of store, then criterion, then size sets the row order before any
            // sorting.
            foreach (InfosMagasin magasin in LienSGBDM.SGBDM.Magasins.GetMagasinsVisibleForLoadingProfil())
            {
                if (_MagasinsSolde.Contains(magasin.NoMagasin) == false) continue;
                if (_NoMagasinFiltered != "" && magasin.NoMagasin != _NoMagasinFiltered) continue;

                foreach (var critere in _CriteresList)
                {
                    if (!_CritereFiltered.IsDefault())
                    {
                        if (!critere.Key.IsSame(_CritereFiltered)) continue;
                    }

                    KeyLine keyLigne = new KeyLine();
                    List<TLibTaille> tailles = new List<TLibTaille>();
                    // A criterion with multiple prices gets one row per size. Otherwise a single
                    // row stands for all sizes, using the size chosen by GetExistNoTaille.
                    if (critere.Value.Pm)
                    {
                        tailles = _TGrille_Taille.LibTailles.ToList();
                    }
                    else
                    {
                        tailles.Add(GetExistNoTaille(magasin, critere.Key));
                    }

                    foreach (var taille in tailles)
                    {
                        BListViewItem item = CreateBaseLine(magasin, critere.Key, critere.Value, taille);
                        keyLigne = new KeyLine(magasin.NoMagasin, GenerateCritKey(critere.Value), taille.No_Interne, critere.Value.Pm);
                        // Index Columns.Count is the spare cell that CreateBaseLine allocates
                        // beyond the visible columns.
                        item.data[listeDesPrix.Columns.Count].donnee = keyLigne;

                        ItemsTrie.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first size in grid order with a non-zero PAHC or PV price, else the first
        /// size. Example: sizes S, M, L with prices only on M give M.
        /// </summary>
        private TLibTaille GetExistNoTaille(InfosMagasin magasin, CritKey keyCrit)
        {
            foreach (TLibTaille taille in _TGrille_Taille.LibTailles)
            {
                if (_ManagePriceModele.GetPrice(magasin.NoMagasin, keyCrit, taille.No_Interne, TypePrix.PAHC) != 0
                ||  _ManagePriceModele.GetPrice(magasin.NoMagasin, keyCrit, taille.No_Interne, TypePrix.PV) != 0)
                {
                    return taille;
                }
            }
            return _TGrille_Taille.LibTailles[0];
        }

        /// <summary>
        /// Fills cells 0 to 9 in column order. Cells 6, 7 and 9 each hold a price paired with the
        /// store's currency symbol.
        /// </summary>
        private BListViewItem CreateBaseLine(InfosMagasin magasin, CritKey keyCrit, TCritMod critere, TLibTaille taille)
        {
            // Mise a jour de l'affichage de la ligne courante
            BListViewItem item = new BListViewItem(listeDesPrix.Columns.Count+1);

            item.data[0].donnee = magasin.ToString(Parametre.CurrentUser.Params);
            item.data[1].donnee = critere.Niveau1.Libelle;
            item.data[2].donnee = critere.Niveau2.Libelle;
            item.data[3].donnee = critere.Niveau3.Libelle;
            item.data[4].donnee = critere.Niveau4.Libelle;

            decimal prixAchat = _ManagePriceModele.GetPrice(magasin.NoMagasin, keyCrit, taille.No_Interne, TypePrix.PAHC);
            decimal prixVente = _ManagePriceModele.GetPrice(magasin.NoMagasin, keyCrit, taille.No_Interne, TypePrix.PV);
            decimal prixVenteSolde = _ManagePriceModele.GetPrice(magasin.NoMagasin, keyCrit, taille.No_Interne, TypePrix.PVS);
            // Clamping a sale price above the sale price column's base affects only the display
            // and is not written back.
            if (prixVenteSolde > prixVente) prixVenteSolde = prixVente;

            decimal pourcent = 0;
            // The discount is a fraction: PV 50 and PVS 40 give 1 - 0.8 = 0.2. A missing PV or PVS
            // leaves it at 0.
            if (prixVente != 0 && prixVenteSolde != 0)
                pourcent = 1 - (prixVenteSolde / prixVente);

            // Single-price rows leave the size cell empty, since their row covers every size.
            if (IsPrixMultiple(keyCrit))
                item.data[5].donnee = taille.Libelle;
            item.data[6].Donnees = new object[] { prixAchat, magasin.Monnaie.Symbole };
            item.data[7].Donnees = new object[] { prixVente, magasin.Monnaie.Symbole };
            item.data[8].donnee = pourcent;
            item.data[9].Donnees = new object[] { prixVenteSolde, magasin.Monnaie.Symbole };

            return item;
        }

        #endregion

        #region Saisie prix directe dans la liste

        /// <summary>
        /// Appeler lors de la validation du formulaire de saisie qui s'affiche quand l'utilisateur
        /// double-clique sur un champs.
        /// Cette procedure initialise les donnees les controles de la liste a partir des saisies de l'utilisateur
        /// </summary>
        private void listeDesPrix_ValideChampSaisie(object sender, EventArgsEdit e)
        {
            BColumnHeader columnEdit = listeDesPrix.Columns[e.Colonne];

            // The column's TypeSaisie selects the input control, 1 for money and 2 for percent.
            ControlSaisie catalogControl = listeDesPrix.ControlSaisies[columnEdit.TypeSaisie];

            // Nothing changes unless the input control accepts the entry.
            if (catalogControl.OnValidating()) // on teste si la saisie est conforme
            {
                _BHasBeenModification = true;

                KeyLine keyLigne = (KeyLine)listeDesPrix.ChampDeReference;
                decimal newPrix = 0;
                // For a money entry, the entered amount becomes the new sale price.
                if (catalogControl is RenraLix.AvRControlMonetaire)
                {
                    object[] donnee = listeDesPrix.ControlSaisies[1].Donnee as object[];
                    newPrix = Convert.ToDecimal(donnee[0]);
                }
                else if (catalogControl is RenraLix.AvRControlP100)
                {
                    // Values outside 0 to 100 are dropped, but the modification flag has already
                    // been set.
                    decimal percent = Convert.ToDecimal(listeDesPrix.ControlSaisies[2].Donnee);
                    if (percent < 0 || percent > 100) return;

                    // With an entry of 0.25 and a PV of 40, the complement is 0.75, and the new
                    // price is 30 after rounding to the user's decimal count.
                    decimal percentComplement = 1 - percent; 
                    decimal prixVente = _ManagePriceModele.GetPrice(keyLigne.NoMagasin, keyLigne.CritKey, keyLigne.NoTaille, TypePrix.PV);
                    // A zero entry copies PV as it is and skips rounding.
                    if (percent == 0)
                    {
                        newPrix = prixVente;
                    }
                    else
                    {
                        newPrix = Parametre.CurrentUser.Params.Comportement.Arrondi.Round(prixVente * percentComplement, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                    }
                }

                // Liste pour mise à jour des prix multiples
                if (!IsPrixMultiple(keyLigne.CritKey))
                {
                    ManagePricesArgs mpArgs = GetArgsForPrixUniques(keyLigne, newPrix, TypePrix.PVS);
                    _ManagePriceModele.SetPriceEnMasse(mpArgs, false);
                }
                else
                {
                    _ManagePriceModele.SetPrice(keyLigne.NoMagasin, keyLigne.CritKey, keyLigne.NoTaille, TypePrix.PVS, newPrix);
                }

                // Only the edited row is refreshed; other rows that share the price show it after
                // the next regeneration.
                UpdateDisplayLine(keyLigne, e.Ligne);
            }
        }

        /// <summary>
        /// Targets one store and one criterion across every size, with an explicit price and price
        /// type. No reference store or criterion is set.
        /// </summary>
        private ManagePricesArgs GetArgsForPrixUniques(KeyLine keyLigne, decimal price, TypePrix typePrix)
        {
            ManagePricesArgs mpArgs = new ManagePricesArgs();
            mpArgs.ListKeyCriteres.Add(keyLigne.CritKey);
            mpArgs.ListNoMagasins.Add(keyLigne.NoMagasin);
            foreach (TLibTaille taille in _TGrille_Taille.LibTailles)
                mpArgs.ListNoTailles.Add(taille.No_Interne);
            mpArgs.Prix = price;
            mpArgs.TypePrix = typePrix;
            return mpArgs;
        }

        /// <summary>
        /// Met a jour les prix calculés dans la ligne
        /// </summary>
        private void UpdateDisplayLine(KeyLine keyLigne, int indexLine)
        {
            // Unlike CreateBaseLine, a zero sale price is not excluded here: PV 50 and PVS 0 give
            // a fraction of 1.
            decimal prixVente = _ManagePriceModele.GetPrice(keyLigne.NoMagasin, keyLigne.CritKey, keyLigne.NoTaille, TypePrix.PV);
            decimal prixPromo = _ManagePriceModele.GetPrice(keyLigne.NoMagasin, keyLigne.CritKey, keyLigne.NoTaille, TypePrix.PVS);
            if (prixPromo > prixVente) prixPromo = prixVente;

            decimal pourcent = 0;
            if (prixVente != 0)
                pourcent = 1 - (prixPromo / prixVente);

            // Overwrites the cells in place, replacing only the price in the pair so the currency
            // symbol is kept, then repaints.
            BListViewItem itemLigne = listeDesPrix.Items[indexLine];
            itemLigne.data[8].donnee = pourcent;
            ((object[])itemLigne.data[9].Donnees)[0] = prixPromo;
            listeDesPrix.Invalidate();
        }

        #endregion

        #region Enregistrements du modèle

        /// <summary>
        /// Verifie les data, s'il y a erreur bloque la validation de l'objet !
        /// </summary>
        public void CheckData()
        {
            // After a validated edit, warns if IsThere100Pourcent finds a full discount in the
            // plan stores. It only shows a message and neither throws nor returns a result.
            if (_BHasBeenModification == false) return;

            if (_ManagePriceModele.IsThere100Pourcent(_MagasinsSolde))
            {
                MessageBox.Show(FindForm(), LoadPack.Translate("Vous avez saisi des pourcentages de solde à 100% !\n Nous avons enregistré votre saisie, s'il s'agit d'une erreur modifiez à nouveau le modèle."), LoadPack.Translate("Attention !"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Returns null before a plan is loaded; otherwise returns the price manager's instructions
        /// for that criterion's key.
        /// </summary>
        public Instructions Enregistrer(TCritMod critere)
        {
            if (_ManagePriceModele == null) return null;
            return _ManagePriceModele.Enregistrer(GenerateCritKey(critere));
        }

        #endregion
    }
}
