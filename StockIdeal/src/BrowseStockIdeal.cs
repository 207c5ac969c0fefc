/*
 * Shows and edits ideal stock quantities in a grid with one row per shop and criterion pair and
 * one column per size. LoadBrowseStockIdeal loads a ManageStockI in the background. When the load
 * succeeds, the grid is rebuilt through BuildBrowseQte, which first lays out the size columns from
 * the loaded size grid and then fills each row from the loaded articles. Cell edits, the automatic
 * entry panel, the shortcut menu actions and the quantity grid picker all write through
 * CreateOrUpdateQteIdeale, set the modification flag and regenerate the grid. Enregistrer sends
 * the saved instructions to the replicator and can copy one set of quantities, matched by size
 * order, onto other criteria.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Listes;
using ObnoTor;
using RenraLix;
using MelnoBex;
using GestionBase;
using RepCommon;
using LoadResources;
using DesignProgress;
using LienSGBDM;
using RepGestionBase;
using RepGestionBase.Replication;
using RepClient;
using GestionBase.ClassWrite;
using norteRo.StockMini;
using InfosReaders;
using TemplateObjet;
using RepGestionSQL;
using Browse;
using SelectionUniversel;
using BaseSetup;
using MelnoBex.Templates;

namespace StockIdeal
{
    /// <summary>
    /// User control holding the ideal stock grid. The fields _StockIdeal, _FilterNoMag and
    /// _FilterNoCrit are shared by the loading thread, the row builder and the event handlers;
    /// grid-level work locks on browseQte.
    /// </summary>
    public class BrowseStockIdeal : VUserControl
    {
        //membres recherche
        AvListeRecherCriteres _AvListeRecherCriteres;
        /// <summary>
        /// Size columns created in the constructor, one per allowed size; BuildColumns relabels
        /// them, and they always sit after the shop and Total columns.
        /// </summary>
        BColumnHeader[] _ColonnesTailles;
        /// <summary>
        /// Window passed to the most recent LoadBrowseStockIdeal call.
        /// </summary>
        VForm _ParentWindow;

        //thread de chargement
        ManageStockI _StockIdeal = new ManageStockI();
        /// <summary>
        /// Current load job; each new load cancels it and replaces it with a fresh Traitment.
        /// </summary>
        DesignProgress.Traitment _LoadingStockI = new Traitment();
        /// <summary>
        /// Serialises LoadFromCritMod calls, so a new load waits until the previous one has
        /// released the mutex.
        /// </summary>
        System.Threading.Mutex _LoadingStockIGeneralMutex = new System.Threading.Mutex();

        //critères de filtrage
        string _FilterNoMag = "";
        /// <summary>
        /// Criterion number used to filter rows and automatic entry; empty means every criterion.
        /// </summary>
        string _FilterNoCrit = "";

        //pour les fonctions de raccourcis
        bool _bHasBeenAModification = false;

        //ligne cible de la grille qté choisie
        string _GrilleQteNoMagasin = "";
        /// <summary>
        /// Row targeted by the quantity grid picker, saved at selection time so the async load
        /// still writes to that row even if the selection moves.
        /// </summary>
        string _GrilleQteNoCritmod = "";

        //contrôles
        private System.ComponentModel.IContainer components = null;
        private MelnoBex.VFlowPanelResize vFlowPanelResizeQte;
        private MelnoBex.VPanelFlow vPanelFlowMag;
        private RenraLix.AvMagasin avMagasinQTe;
        private MelnoBex.VTabControl vTabControlQte;
        private MelnoBex.VTabPage vTabPage1;
        /// <summary>
        /// Main grid. Column 0 holds the shop with the shop number in Tag, column 1 holds the total
        /// with the criterion number in Tag, and columns from index 2 are sizes whose Tag is a
        /// TLibTaille.
        /// </summary>
        private Listes.ListeAvecBouton browseQte;
        private Listes.BColumnHeader bColMagasin;
        /// <summary>
        /// Parent menu for the five automatic change actions; the constructor inserts it into the
        /// grid's context menu.
        /// </summary>
        private MelnoBex.VMenuItem vMenuItemQtesAuto;
        private MelnoBex.VMenuItem vMenuItemQtesOneCritInEachMag;
        private MelnoBex.VMenuItem vMenuItemQtesAllCritInOneMag;
        private MelnoBex.VMenuItem vMenuItemQtesAllCritInEachMag;
        private MelnoBex.VMenuItem vMenuItemQtesAllEmptyFields;
        private MelnoBex.VMenuItem vMenuItemQtesAllTailles;
        private Listes.BColumnHeader bColTotal;
        private MelnoBex.VRetractGroup2 vRetractGroupSaisieAuto;
        private MelnoBex.Templates.VExplainations vExplainationsQteAuto;
        private MelnoBex.VRadioButton vRadioButtonQteFixe;
        /// <summary>
        /// Value used by the automatic entry button, read either as a fixed quantity or as a
        /// percentage depending on the checked radio button.
        /// </summary>
        private MelnoBex.VNumericUpDown vNumericUpDownQteAuto;
        private MelnoBex.VRadioButton vRadioButtonPercentStock;
        private MelnoBex.VRadioButton vRadioButtonPercentVentes;
        private MelnoBex.Templates.VButtonTemplate vButtonSaisieAuto;
        private MelnoBex.VTooltip vTooltip1;

        /// <summary>
        ///Determine s'il faut demander une confirmation à la fermeture de l'une des fiches. 
        /// </summary>
        [Browsable(false)]
        public bool HasBeenAModification
        {
            // Set by each edit path and cleared after a successful load.
            set
            {
                _bHasBeenAModification = value;
            }

            get
            {
                return _bHasBeenAModification;
            }
        }

        /// <summary>
        /// Optional search panel whose HasBeenAModification is kept in step with this control's
        /// flag at every edit and after each successful load.
        /// </summary>
        public AvListeRecherCriteres AvListeRecherCriteres
        {
            set
            {
                _AvListeRecherCriteres = value;
            }

            get
            {
                return _AvListeRecherCriteres;
            }
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public BrowseStockIdeal()
        {
            InitializeComponent();

            // Sets the sales-percentage explanation because vRadioButtonPercentVentes is the radio
            // button checked by default in InitializeComponent, and its CheckedChanged handler has
            // not yet run.
            vExplainationsQteAuto.Text = LoadPack.Translate("Applique une quantité calculée en pourcentage des ventes aux articles existants affichés ci-dessous.\nPar ex : 10 articles vendus, 20% saisi, 2 sera alors le stock d'alerte.");

            // BuildBrowseQte becomes the grid's row-building callback, so every regeneration of
            // browseQte goes through it.
            browseQte.ThreadStart = new ListeAvecBouton.ListDelegateOrder(BuildBrowseQte);
            VMenuItem MenuItem = new VMenuItem(LoadPack.Translate("Grilles quantitatives"));
            MenuItem.Click += new EventHandler(menuGrilleQte_Click);
            // The quantity grid entry goes at position 1 and the automatic change submenu at
            // position 3 of the grid's context menu.
            browseQte.MBrowse.MenuItems.Add(1, MenuItem);
            browseQte.ControlSaisies.Add(new AvRControlNumerique());
            browseQte.MBrowse.MenuItems.Add(3, vMenuItemQtesAuto);

            // The number of size columns comes from the user's behaviour parameters. Each column
            // is an integer, non-sorting, editable column whose width starts at the default size.
            _ColonnesTailles = new BColumnHeader[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille];
            for (int i = 0; i < _ColonnesTailles.Length; i++)
            {
                _ColonnesTailles[i] = new BColumnHeader();
                _ColonnesTailles[i].AutoTrie = false;
                _ColonnesTailles[i].Width = Parametre.CurrentUser.Params.Comportement.TailleDefaut;
                _ColonnesTailles[i].SauvWidth = Parametre.CurrentUser.Params.Comportement.TailleDefaut;
                _ColonnesTailles[i].TypeSaisie = 1;
                _ColonnesTailles[i].FormatChamp = ColumnCasing.Entier;
            }
            // Appended after the shop and Total columns added by InitializeComponent, so size
            // column i becomes grid column i + 2.
            browseQte.Columns.AddRange(_ColonnesTailles);

            Browse.AutoFormat.ForceFormat(bColMagasin, FormatHeaderType.Magasin, "");
        }

        /// <summary>
        /// Lancement du traitment de chargement des stocks.
        /// </summary>
        /// <param name="windowToBlock"></param>
        /// <param name="No_CritMod"></param>
        public void LoadBrowseStockIdeal(VForm windowToBlock, string No_CritMod)
        {
            // Cancels any running load before replacing it. That cancel arrives as a system abort,
            // and the completion handler below ignores it.
            _LoadingStockI.SystemCancel();
            _ParentWindow = windowToBlock;
            _LoadingStockI = new Traitment();
            // Runs on the Traitment's worker. The wait sits outside the try, so ReleaseMutex runs
            // only after the mutex has actually been acquired.
            _LoadingStockI.TraitmentProc += delegate(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
            {
                Source.CancelableWaitOne(_LoadingStockIGeneralMutex);
                try
                {
                    _StockIdeal.LoadFromCritMod(Source, SGBDM.ListeConnexions, No_CritMod);
                }
                finally
                {
                    _LoadingStockIGeneralMutex.ReleaseMutex();
                }
            };
            _LoadingStockI.TraitmentComplete += delegate(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                // A system abort comes from a newer load replacing this one. It is marked handled
                // and nothing is refreshed. Other errors are left with ExceptionHandled unchanged.
                if ((Error is CancelException) && ((CancelException)Error).SystemAbort)
                {
                    ExceptionHandled = true;
                    return;
                }

                if (Error == null)
                {
                    // Every shop is first set active. Each shop's activity is then reset from the
                    // loaded data, so shops without data in this load end up inactive.
                    avMagasinQTe.SetAllMagasinActive();
                    foreach (InfosMagasin InfoMag in avMagasinQTe.MagasinsDispo)
                    {
                        avMagasinQTe.SetActivity(InfoMag, _StockIdeal.IsMagasinActif(InfoMag.NoMagasin));
                    }
                    // Rebuilds the rows from the newly loaded data. The modification flags are
                    // cleared afterwards because the grid now matches what is stored.
                    browseQte.GeneListeNonThread();
                    _bHasBeenAModification = false;
                    if (_AvListeRecherCriteres != null)
                    {
                        _AvListeRecherCriteres.HasBeenAModification = false;
                    }
                    // Moves to the first cell only while the left mouse button is held.
                    if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
                    {
                        browseQte.Focus();
                        browseQte.EditPremiereCase();
                    }
                }
            };
            _LoadingStockI.QuietTime = 1000;
            // Starts the load and blocks windowToBlock while it runs.
            _LoadingStockI.BeginExecute(windowToBlock);
        }

        /// <summary>
        /// Parameterless wrapper so BuildColumns can be passed as a ThreadStart to Control.Invoke.
        /// </summary>
        private void InvokeGenerateColums()
        {
            BuildColumns(_ColonnesTailles);
        }

        /// <summary>
        ///En fonction de la grille de taille on construit les colonnes des tailles.
        /// </summary>
        /// <param name="TColumnHeader"></param>
        private void BuildColumns(BColumnHeader[] TColumnHeader)
        {
            // Does nothing until a size grid with labels is loaded, so the columns keep their
            // earlier labels and visibility.
            if (_StockIdeal.GrilleTaille != null && _StockIdeal.GrilleTaille.LibTailles != null)
            {
                browseQte.BeginUpdate();
                try
                {
                    // Resets every size column first, so sizes left over from a previous grid do
                    // not remain visible.
                    for (int i = 0; i < TColumnHeader.Length; i++)
                    {
                        TColumnHeader[i].Text = "";
                        TColumnHeader[i].ColAlign = ContentAlignment.MiddleRight;
                        TColumnHeader[i].Tag = null;
                        TColumnHeader[i].ColonneEdit = true;
                    }

                    for (int Cpt = 0; Cpt < _StockIdeal.GrilleTaille.LibTailles.Count; Cpt++)
                    {
                        // Size order is 1-based. For example, Ordre 3 labels array slot 2, which
                        // is grid column 4. Orders beyond the number of columns are dropped.
                        if (_StockIdeal.GrilleTaille.LibTailles[Cpt].Ordre <= TColumnHeader.Length)
                        {
                            TColumnHeader[_StockIdeal.GrilleTaille.LibTailles[Cpt].Ordre - 1].Text = _StockIdeal.GrilleTaille.LibTailles[Cpt].Libelle.ToUpper();
                            TColumnHeader[_StockIdeal.GrilleTaille.LibTailles[Cpt].Ordre - 1].Tag = _StockIdeal.GrilleTaille.LibTailles[Cpt];
                        }
                    }

                    // Columns that got no label stay hidden. The total handlers skip them because
                    // their header text is empty.
                    for (int i = 0; i < TColumnHeader.Length; i++)
                    {
                        if (TColumnHeader[i].Text == "")
                        {
                            TColumnHeader[i].Cacher();
                        }
                        else
                        {
                            TColumnHeader[i].Montrer();
                        }
                    }
                }
                finally
                {
                    browseQte.EndUpdate();
                }
            }
        }


        /// <summary>
        /// Demande à la grille de se regénérer.
        /// </summary>
        /// <param name="Selected"></param>
        /// <param name="Items"></param>
        private void BuildBrowseQte(ref BListViewItem Selected, BListViewItemCollection Items)
        {
            try
            {
                // Control.Invoke runs the column rebuild on the form's thread. It has to finish
                // first, because the size lookup below matches articles to columns through the
                // column Tags it sets.
                this.FindForm().Invoke(new ThreadStart(InvokeGenerateColums));

                lock (browseQte)
                {
                    BListViewItem ListViewItem = null;
                    // Builds one row for each shop and criterion pair that passes the filters. For
                    // example, 3 shops and 2 criteria with no filter give 6 rows, while a shop
                    // filter alone gives 2.
                    foreach (KeyValuePair<string, Magasin> KeyVal in _StockIdeal.MagasinsList)
                    {
                        //filtre par magasin
                        if (_FilterNoMag != "" && _FilterNoMag != KeyVal.Key)
                        {
                            continue;
                        }

                        foreach (SCritMod CritMod in _StockIdeal.Modele.CritMods)
                        {
                            //filtre par critère
                            if (_FilterNoCrit != "" && _FilterNoCrit != CritMod.No_Interne)
                            {
                                continue;
                            }

                            //on remplis les magasins
                            ListViewItem = new BListViewItem(browseQte.Columns.Count);
                            // The shop cell shows code, label, city and company. The shop number
                            // goes in Tag of cell 0 and the criterion number in Tag of cell 1; the
                            // edit, menu and save code read the row's keys back from these Tags.
                            ListViewItem.data[0].donnee = new object[] { KeyVal.Value.Code_Magasin, KeyVal.Value.Libelle, KeyVal.Value.Ville, KeyVal.Value.Libelle_Societe };
                            ListViewItem.data[0].Tag = KeyVal.Key;
                            ListViewItem.data[1].Tag = CritMod.No_Critmod;

                            //on met les valeurs par défaut à 0
                            for (int i = 0; i < Parametre.CurrentUser.Params.Comportement.NombreMaxTaille; i++)
                            {
                               // Size cells start at 0, so sizes without a stored article show 0
                               // rather than blank.
                               ListViewItem.data[browseQte.Columns.Count - _ColonnesTailles.Length + i].donnee = 0;
                            }

                            //on récupère les tailles pour la case critère + magasin
                            List<StockArticle> Articles = _StockIdeal.GetArticlesFromCritMag(CritMod.No_Critmod, KeyVal.Key);

                            int Total = 0;
                            foreach (StockArticle Item in Articles)
                            {
                                // Scans columns from last to first for the one whose size id
                                // matches the article. The quantity is written there and added to
                                // the total. An article whose size has no column is neither shown
                                // nor counted.
                                for (int i = browseQte.Columns.Count - 1; i >= 0; i--)
                                {
                                    if (browseQte.Columns[i].Tag != null && browseQte.Columns[i].Tag is TLibTaille)
                                    {
                                        TLibTaille LibTaille = (TLibTaille)browseQte.Columns[i].Tag;
                                        if (LibTaille.No_Interne == Item.Key.NoLibTaille)
                                        {
                                            ListViewItem.data[i].donnee = Item.StockIdeal;
                                            Total += Item.StockIdeal;
                                            break;
                                        }
                                    }
                                }
                            }
                            // Row total is the sum of the shown size quantities. For example,
                            // sizes holding 2, 0 and 5 give 7.
                            ListViewItem.data[1].donnee = Total;
                            Items.Add(ListViewItem);
                        }
                    }

                    browseQte.EditPremiereCase();
                }
            }
            catch (Exception _e)
            {
                // Any failure while building is logged as critical and not rethrown. The items
                // already added stay in the list.
                logger.RensarenLogs.logs.AddCritical(_e);
            }
        }

        /// <summary>
        /// Reset de la grille.
        /// </summary>
        public void ResetBrowse()
        {
            // Replacing ManageStockI drops all loaded and edited quantities held by the previous
            // instance.
            browseQte.Items.Clear();
            avMagasinQTe.SetHome();
            _StockIdeal = new ManageStockI();
        }

        /// <summary>
        /// Evènement appelé lorsque le contrôle reçoit le focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrowseStockIdeal_Enter(object sender, EventArgs e)
        {
            // Entering the control sends focus straight to the grid's first cell.
            browseQte.Focus();
            browseQte.EditPremiereCase();
        }

        /// <summary>
        /// Evènement appelé lorsque la grille est générée.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void browseQte_ApresGenerationList(object sender, EventArgs e)
        {
            // After each generation, the shop filter is re-synced from the picker when "all shops"
            // is unchecked. Same lock as the row builder.
            lock (browseQte)
            {
                //filtre par magasin
                if (!avMagasinQTe.Checked)
                {
                    _FilterNoMag = avMagasinQTe.Choix;
                }
            }
        }

        /// <summary>
        /// Evènement appelé lorsque la sélection de magasin a changé.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void avMagasinQTe_DataChanged(object sender, EventArgs e)
        {
            // When the "all shops" box is checked, the shop filter is cleared. When it is
            // unchecked, the chosen shop is applied before the list is generated.
            if (avMagasinQTe.Checked)
            {
                _FilterNoMag = "";
            }
            else
            {
                _FilterNoMag = avMagasinQTe.Choix;
            }
            // Regenerates synchronously with the new filter, then queues Alt+B through SendKeys.
            // ProcessCmdKey maps that key to focusing the grid.
            browseQte.ActiveFocus = false;
            browseQte.GeneListeNonThread();
            browseQte.EditPremiereCase();
            SendKeys.Send("%b");
        }

        /// <summary>
        /// Evènement appelé lors du clic sur le bouton d'application de la saisie automatique.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vButtonSaisieAuto_Click(object sender, EventArgs e)
        {
            // A zero or negative value flags the numeric field and applies nothing.
            if (vNumericUpDownQteAuto.Value <= 0)
            {
            	new VCtrlHotSpot(vNumericUpDownQteAuto, 150994946);
            	return;
            }

            // Works on the same shop and criterion filters as the grid, so only the articles
            // currently displayed are changed.
            List<StockArticle> Articles = _StockIdeal.GetArticlesFromCritMag(_FilterNoCrit, _FilterNoMag);

            foreach (StockArticle Article in Articles)
            {
                // Re-read for each article so percentages are always taken from the entered value
                // and never compound. In fixed mode, this value is stored as is.
                int Qte = Convert.ToInt32(vNumericUpDownQteAuto.Value);

                if (vRadioButtonPercentStock.Checked)
                {
                    // Rounds up. For example, 20% of a stock of 10 gives 2, and 20% of 11 gives
                    // ceil(2.2) = 3.
                    Qte = Convert.ToInt32(Math.Ceiling(Qte * Article.Stock / 100.0));
                }
                else if (vRadioButtonPercentVentes.Checked)
                {
                    // Same rounding on quantities sold. For example, 15% of 7 sales gives
                    // ceil(1.05) = 2.
                    Qte = Convert.ToInt32(Math.Ceiling(Qte * Article.QteVendue / 100.0));
                }

                // The key is built from the article's criterion, shop and size, so existing
                // entries are overwritten and missing ones are created.
                _StockIdeal.CreateOrUpdateQteIdeale(new CleArticle(Article.Key.NoCritmod, Article.No_Magasin, Article.Key.NoLibTaille), Qte);
            }

            _bHasBeenAModification = true;
            if (_AvListeRecherCriteres != null)
            {
                _AvListeRecherCriteres.HasBeenAModification = true;
            }

            // The grid is regenerated so the new quantities and totals show.
            browseQte.ActiveFocus = false;
            browseQte.GeneListeNonThread();
        }

        /// <summary>
        /// Each radio button swaps the explanation text to describe its own mode.
        /// </summary>
        private void vRadioButtonPercentVentes_CheckedChanged(object sender, EventArgs e)
        {
            vExplainationsQteAuto.Text = LoadPack.Translate("Applique une quantité calculée en pourcentage des ventes aux articles existants affichés ci-dessous.\nPar ex : 10 articles vendus, 20% saisi, 2 sera alors le stock d'alerte.");
        }

        private void vRadioButtonPercentStock_CheckedChanged(object sender, EventArgs e)
        {
            vExplainationsQteAuto.Text = LoadPack.Translate("Applique une quantité calculée en pourcentage du stock aux articles existants affichés ci-dessous.\nPar ex : 10 articles en stock, 20% saisi, 2 sera alors le stock d'alerte.");
        }

        private void vRadioButtonQteFixe_CheckedChanged(object sender, EventArgs e)
        {
            vExplainationsQteAuto.Text = LoadPack.Translate("Applique un stock d'alerte fixe aux articles existants affichés ci-dessous.");
        }

        /// <summary>
        /// Evènement appelé lors du clic sur raccourci Ctrl + F6.
        /// </summary>
        private void vMenuItemQtesOneCritInEachMag_Click(object sender, EventArgs e)
        {
            // Ctrl+F6 path. Needs a valid selected row. The row's criterion and shop are passed
            // with action code 1 to the shared async handler.
            if (browseQte.SelectValide())
            {
                string NoCritmod = Convert.ToString(browseQte.Items[browseQte.Selected].data[1].Tag);
                string NoMagasin = Convert.ToString(browseQte.Items[browseQte.Selected].data[0].Tag);

                Traitment traitement = new Traitment(LoadPack.Translate("Application des valeurs"));
                traitement.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(makeSameTraitment_TraitmentComplete);
                traitement.TraitmentProc += new Traitment.TraitmentEventHandler(makeSameTraitment_TraitmentProc);
                traitement.BeginExecute(this.FindForm(), 1, NoCritmod, NoMagasin);
            }
        }

        /// <summary>
        /// Evènement appelé lors du clic sur raccourci Ctrl + F7.
        /// </summary>
        private void vMenuItemQtesAllCritInOneMag_Click(object sender, EventArgs e)
        {
            // Ctrl+F7 path. Same as the others with action code 2.
            if (browseQte.SelectValide())
            {
                string NoCritmod = Convert.ToString(browseQte.Items[browseQte.Selected].data[1].Tag);
                string NoMagasin = Convert.ToString(browseQte.Items[browseQte.Selected].data[0].Tag);

                Traitment traitement = new Traitment(LoadPack.Translate("Application des valeurs"));
                traitement.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(makeSameTraitment_TraitmentComplete);
                traitement.TraitmentProc += new Traitment.TraitmentEventHandler(makeSameTraitment_TraitmentProc);
                traitement.BeginExecute(this.FindForm(), 2, NoCritmod, NoMagasin);
            }
        }

        /// <summary>
        /// Evènement appelé lors du clic sur raccourci Ctrl + F5.
        /// </summary>
        private void vMenuItemQtesAllCritInEachMag_Click(object sender, EventArgs e)
        {
            // Ctrl+F5 path. Same as the others with action code 3.
            if (browseQte.SelectValide())
            {
                string NoCritmod = Convert.ToString(browseQte.Items[browseQte.Selected].data[1].Tag);
                string NoMagasin = Convert.ToString(browseQte.Items[browseQte.Selected].data[0].Tag);

                Traitment traitement = new Traitment(LoadPack.Translate("Application des valeurs"));
                traitement.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(makeSameTraitment_TraitmentComplete);
                traitement.TraitmentProc += new Traitment.TraitmentEventHandler(makeSameTraitment_TraitmentProc);
                traitement.BeginExecute(this.FindForm(), 3, NoCritmod, NoMagasin);
            }
        }

        /// <summary>
        /// Evènement appelé lors du clic sur raccourci Ctrl + F9.
        /// </summary>
        private void vMenuItemQtesAllTailles_Click(object sender, EventArgs e)
        {
            // Ctrl+F9 path, code 5. It also passes the quantity currently in the grid's numeric
            // edit control, the same control browseQte_ValideChampSaisie reads, as a fourth
            // context value.
            if (browseQte.SelectValide())
            {
                string NoCritmod = Convert.ToString(browseQte.Items[browseQte.Selected].data[1].Tag);
                string NoMagasin = Convert.ToString(browseQte.Items[browseQte.Selected].data[0].Tag);
                int Qte = Convert.ToInt32(browseQte.ControlSaisies[1].Donnee);

                Traitment traitement = new Traitment(LoadPack.Translate("Application des valeurs"));
                traitement.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(makeSameTraitment_TraitmentComplete);
                traitement.TraitmentProc += new Traitment.TraitmentEventHandler(makeSameTraitment_TraitmentProc);
                traitement.BeginExecute(this.FindForm(), 5, NoCritmod, NoMagasin, Qte);
            }
        }
        
        /// <summary>
        /// Evènement appelé lors du clic sur raccourci Ctrl + F8.
        /// </summary>
        private void vMenuItemQtesAllEmptyFields_Click(object sender, EventArgs e)
        {
            // Ctrl+F8 path, code 4.
            if (browseQte.SelectValide())
            {
                string NoCritmod = Convert.ToString(browseQte.Items[browseQte.Selected].data[1].Tag);
                string NoMagasin = Convert.ToString(browseQte.Items[browseQte.Selected].data[0].Tag);

                Traitment traitement = new Traitment(LoadPack.Translate("Application des valeurs"));
                traitement.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(makeSameTraitment_TraitmentComplete);
                traitement.TraitmentProc += new Traitment.TraitmentEventHandler(makeSameTraitment_TraitmentProc);
                traitement.BeginExecute(this.FindForm(), 4, NoCritmod, NoMagasin);
            }
        }

        /// <summary>
        /// Application des valeurs dans de manière asynchrone.
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Stats"></param>
        private void makeSameTraitment_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // ContextDatas holds the action code, then the criterion number, then the shop number,
            // and for code 5 the quantity. The order must match the BeginExecute calls in the menu
            // handlers. An unknown code does nothing.
            int NoType = Convert.ToInt32(Source.ContextDatas[0]);

            switch (NoType)
            {
                case 1:
                    _StockIdeal.MakeSameOneCritInEachMag(Source, (string)Source.ContextDatas[1], (string)Source.ContextDatas[2]);
                    break;

                case 2:
                    _StockIdeal.MakeSameAllCritInOneMag(Source, (string)Source.ContextDatas[1], (string)Source.ContextDatas[2]);
                    break;

                case 3:
                    _StockIdeal.MakeSameAllCritInEachMag(Source, (string)Source.ContextDatas[1], (string)Source.ContextDatas[2]);
                    break;

                case 4:
                    _StockIdeal.MakeSameAllEmptyFields(Source, (string)Source.ContextDatas[1], (string)Source.ContextDatas[2]);
                    break;

                case 5:
                    _StockIdeal.MakeSameAllTailles(Source, (string)Source.ContextDatas[1], (string)Source.ContextDatas[2], (int)Source.ContextDatas[3]);
                    break;

                default:
            		break;
            }
        }

        /// <summary>
        /// Sur fin du traitement de l'application des valeurs, on regénère la grille.
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Error"></param>
        /// <param name="ExceptionHandled"></param>
        private void makeSameTraitment_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // Shared end of all five actions: the form is flagged as modified and the grid is
            // rebuilt from _StockIdeal.
            _bHasBeenAModification = true;
            if (_AvListeRecherCriteres != null)
            {
                _AvListeRecherCriteres.HasBeenAModification = true;
            }
            browseQte.ActiveFocus = false;
            browseQte.GeneListeNonThread();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+F5 to Ctrl+F9 fire their menu items only while focus is inside the grid;
            // otherwise the key goes to the base handler. Alt+B always focuses the grid and is
            // consumed. avMagasinQTe_DataChanged sends this key.
            switch (keyData)
            {
                case Keys.F5 | Keys.Control:
                    if (browseQte.ContainsFocus)
                    {
                        vMenuItemQtesAllCritInEachMag.PerformClick();
                        return true;
                    }
                    break;

                case Keys.F6 | Keys.Control:
                    if (browseQte.ContainsFocus)
                    {
                        vMenuItemQtesOneCritInEachMag.PerformClick();
                        return true;
                    }
                    break;

                case Keys.F7 | Keys.Control:
                    if (browseQte.ContainsFocus)
                    {
                        vMenuItemQtesAllCritInOneMag.PerformClick();
                        return true;
                    }
                    break;

                case Keys.F8 | Keys.Control:
                    if (browseQte.ContainsFocus)
                    {
                        vMenuItemQtesAllEmptyFields.PerformClick();
                        return true;
                    }
                    break;

                case Keys.F9 | Keys.Control:
                    if (browseQte.ContainsFocus)
                    {
                        vMenuItemQtesAllTailles.PerformClick();
                        return true;
                    }
                    break;

                case Keys.B | Keys.Alt:
                    browseQte.Focus();
                    return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Gestion des grilles quantitatives.
        /// </summary>
        void menuGrilleQte_Click(object sender, EventArgs e)
        {
            // Without a loaded size grid there is no grid id to filter on, so the picker is not
            // opened.
            if (_StockIdeal.GrilleTaille == null)
            {
                return;
            }

            // The picker lists only quantity grids of the current size grid. Selection is handled
            // in ParamGestionQtes_OnSelect, and focus returns to the grid when the parent window
            // is reactivated.
            ParamGestionQtes showListeJetons = new ParamGestionQtes();
            showListeJetons.Filtre(_StockIdeal.GrilleTaille.No_Grille_Taille);
            showListeJetons.OnSelect += new Templates.ManagingParent.SelectEventHandler(ParamGestionQtes_OnSelect);
            showListeJetons.ApresParentReactive += new EventHandler(ParamGestionQtes_ApresParentReactive);
            showListeJetons.ShowOwned(this.FindForm());
        }

        void ParamGestionQtes_OnSelect(object source, BrowseEventDataArgs e)
        {
            if (!browseQte.SelectValide())
            {
                return;
            }
            // The target row's shop and criterion are captured now, before the async load starts.
            _GrilleQteNoMagasin = Convert.ToString(browseQte.Items[browseQte.Selected].data[0].Tag);
            _GrilleQteNoCritmod = Convert.ToString(browseQte.Items[browseQte.Selected].data[1].Tag);

            Traitment traitement = new Traitment();
            // The selected quantity grid id travels to the worker in ContextData.
            traitement.ContextData = e.ChampDeSelection;
            traitement.TraitmentProc += new Traitment.TraitmentEventHandler(getGrilleQuantitative_TraitmentProc);
            traitement.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(getGrilleQuantitative_TraitmentComplete);
            traitement.BeginExecute(this.FindForm());
        }

        /// <summary>
        /// Charge les valeurs de la grille qté.
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Stats"></param>
        private void getGrilleQuantitative_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // Reads size order and quantity for the chosen quantity grid, sorted by order. Single
            // quotes in the id are doubled so it stays inside the string literal.
            string SqlText = String.Format("SELECT ordre, qt_liv FROM liste_grille_qte WHERE no_grille_qte = '{0}' ORDER BY ordre", Convert.ToString(Source.ContextData).Replace("'", "''"));
            SQLDirectReader sqlReaderStock = new SQLDirectReader(SGBDM.ListeConnexions, SqlText);
            sqlReaderStock.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readerQte_DatasTraitment);
            sqlReaderStock.Execute(Source);

            // Copies the map built by readerQte_DatasTraitment to the Traitment, where the
            // completion handler reads it.
            Source.ContextReturnData = sqlReaderStock.ContextReturnData;
        }

        /// <summary>
        /// Appeler lors de la lecture de la grille qté.
        /// </summary>
        /// <param name="Reader"></param>
        /// <param name="SqlDataResult"></param>
        void readerQte_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Builds a map from order to quantity. CancelCheck on each row lets the job stop
            // mid-read. A repeated order makes Add throw, which ends the read with an error.
            Dictionary<int, int> Result = new Dictionary<int, int>();
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                Result.Add(SqlDataResult.DataReader.GetInt32(0), SqlDataResult.DataReader.GetInt32(1));
            }
            Reader.ContextReturnData = Result;
        }

        /// <summary>
        /// Fin du traitement de la grille qté.
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Error"></param>
        /// <param name="ExceptionHandled"></param>
        private void getGrilleQuantitative_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            //allez go on remplis tout ça
            if (Error == null)
            {
                // On error nothing is applied and the grid is left as it was.
                Dictionary<int, int> QteList = (Dictionary<int, int>)Source.ContextReturnData;
                // The grid values are applied to the row that was selected when the grid was
                // picked.
                string NoMagasin = _GrilleQteNoMagasin;
                string NoCritmod = _GrilleQteNoCritmod;

                // Each order is converted to the current size grid's size id. An order that does
                // not exist there is given an empty size id.
                foreach (KeyValuePair<int, int> item in QteList)
                {
                    CleArticle ClefArticle = new CleArticle(NoCritmod, NoMagasin, GetNoTailleFromOrdre(item.Key));
                    _StockIdeal.CreateOrUpdateQteIdeale(ClefArticle, item.Value);
                }
                _bHasBeenAModification = true;
                if (_AvListeRecherCriteres != null)
                {
                    _AvListeRecherCriteres.HasBeenAModification = true;
                }
                browseQte.GeneListeNonThread();
            }
        }

        /// <summary>
        /// Retourne le No_Taille en fonction de l'ordre de la taille et de la grille de taille courante.
        /// </summary>
        /// <param name="ordre"></param>
        /// <returns></returns>
        string GetNoTailleFromOrdre(int ordre)
        {
            // Linear search that returns the first size with that order. For example, with orders
            // 1 to 5, ordre 3 returns the third size's No_Interne. It returns an empty string when
            // none matches.
            foreach (TLibTaille item in _StockIdeal.GrilleTaille.LibTailles)
            {
                if (item.Ordre == ordre)
                {
                    return item.No_Interne;
                }
            }
            return "";
        }
        
        /// <summary>
        /// Focus sur la grille.
        /// </summary>
        void ParamGestionQtes_ApresParentReactive(object sender, EventArgs e)
        {
            browseQte.Focus();
        }

        /// <summary>
        /// Validation du champ saisit.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void browseQte_ValideChampSaisie(object sender, EventArgsEdit e)
        {
            // The typed text must parse as an integer, otherwise the edit is rejected.
            string QteStr = browseQte.ControlSaisies[1].Donnee.ToString();

            int QteTmp;
            if (!int.TryParse(QteStr, out QteTmp))
            {
                e.Valide = false;
                return;
            }

            int QteOld = Convert.ToInt32(browseQte.Items[e.Ligne].data[e.Colonne].donnee);
            int QteNew = QteTmp;

            // An unchanged value writes nothing and leaves the modification flag alone.
            if (QteOld == QteNew)
            {
                return;
            }
            
            // The search panel is notified only on the first change after a load or save.
            if (!_bHasBeenAModification)
            {
                _bHasBeenAModification = true;
                if (_AvListeRecherCriteres != null)
                {
                    _AvListeRecherCriteres.HasBeenAModification = true;
                }
            }

            string NoMagasin = Convert.ToString(browseQte.Items[e.Ligne].data[0].Tag);
            string NoCritMod = Convert.ToString(browseQte.Items[e.Ligne].data[1].Tag);
            // The column Tag supplies the size. Together with the row Tags it forms the key of the
            // stored quantity.
            string NoTaille = ((TLibTaille)browseQte.Columns[e.Colonne].Tag).No_Interne;
            
            //mise à jour du critère
            CleArticle ClefArticle = new CleArticle(NoCritMod, NoMagasin, NoTaille);
            _StockIdeal.CreateOrUpdateQteIdeale(ClefArticle, QteNew);

        }

        /// <summary>
        /// Mise à jour du total horizontal du tableau.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void browseQte_EvColonneEdit(object sender, EventArgsEdit e)
        {
            int total = 0;
            lock (browseQte)
            {
                // Recomputes the edited row's total from the shown size columns, parsing their
                // displayed text. Hidden columns have empty headers and are skipped. For example,
                // cells 1, 4 and 0 give 5.
                for (int i = 2; i < browseQte.Columns.Count; i++)
                {
                    if (browseQte.Columns[i].Text != "")
                    {
                        total += int.Parse(browseQte.Items[e.Ligne].data[i].Text);
                    }
                }
                browseQte.Items[e.Ligne].data[1].donnee = total;
            }
        }

        /// <summary>
        /// Mise à jour du total horrizontal du tableau, lors de l'appel a ValiderSelection().
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void browseQte_EvAvantSelectedIndexChanged(object sender, CancelEventArgs e)
        {
            // Same total recomputation for the row being left when the selection changes, skipped
            // when there is no pre-selected row.
            int total = 0;
            lock (browseQte)
            {
                for (int i = 2; i < browseQte.Columns.Count; i++)
                {
                    if (browseQte.Columns[i].Text != "" && browseQte.PreSelectedItem != null)
                    {
                        total += int.Parse(browseQte.PreSelectedItem.data[i].Text);
                    }
                }
                if (browseQte.PreSelectedItem != null)
                {
                    browseQte.PreSelectedItem.data[1].donnee = total;
                }
            }
        }

        /// <summary>
        /// One grid row's quantities keyed by size order, together with its shop number, used to
        /// copy quantities to other criteria.
        /// </summary>
        internal class _Donnee_Ref
        {
            public string No_Magasin = "";
            public Dictionary<int, int> DicTaille = new Dictionary<int, int>();
        }

        /// <summary>
        /// Prépare à l'enregistrement des tailles.
        /// </summary>
        /// <returns></returns>
        internal Dictionary<string, _Donnee_Ref> SauveRef()
        {
            // Snapshot of the grid for Enregistrer. Quantities are keyed by size order rather than
            // size id so they can be matched against another criterion's size grid. Rows with no
            // size quantities are left out, and the result is keyed by shop number.
            Dictionary<string, _Donnee_Ref> DicRef = new Dictionary<string, _Donnee_Ref>();
            _Donnee_Ref Ref;

            foreach (BListViewItem ListViewItem in browseQte.Items)
            {
                Ref = new _Donnee_Ref();
                Ref.No_Magasin = Convert.ToString(ListViewItem.data[0].Tag);

                for (int i = 2; i < browseQte.Columns.Count; i++)
                {
                    TLibTaille LibTaille = browseQte.Columns[i].Tag as TLibTaille;
                    if (LibTaille != null)
                    {
                        int Qte = Convert.ToInt32(ListViewItem.data[i].donnee);
                        if (Qte >= 0)
                        {
                            Ref.DicTaille.Add(LibTaille.Ordre, Convert.ToInt32(ListViewItem.data[i].donnee));
                        }
                    }
                }

                if (Ref.DicTaille.Count > 0)
                {
                    DicRef.Add(Ref.No_Magasin, Ref);
                }
            }

            return DicRef;
        }

        internal void Enregistrer(ProgressTraitment Source, Dictionary<string, _Donnee_Ref> DicRef, List<string> ListeCritmod)
        {
            // Saves the edits of the currently loaded criterion first. Any replicator answer code
            // other than 250 throws RepException, which aborts the rest.
            Instructions Instructions = _StockIdeal.Sauvegarder(Source);

            if (Instructions.Count > 0)
            {
                RepMessage Message = SGBDM.SendToReplicateur(Source, Instructions);
                if ((int)Message.AnswerCode != 250)
                {
                    throw new RepGestionBase.RepException(Message);
                }
            }

            // With more than one criterion, each one is reloaded into _StockIdeal in turn and the
            // reference quantities are copied onto it. Afterwards _StockIdeal holds the last
            // criterion loaded, not the one shown before.
            if (ListeCritmod.Count > 1)
            {
                Source.Stats.ChangeToStep(0, ListeCritmod.Count);
                foreach (string NoCritmod in ListeCritmod)
                {
                    _StockIdeal.LoadFromCritMod(Source, SGBDM.ListeConnexions, NoCritmod);

                    // Maps size order to size id for this criterion's size grid.
                    Dictionary<int, string> DicLibTaille = new Dictionary<int, string>();
                    foreach (TLibTaille LibTaille in _StockIdeal.GrilleTaille.LibTailles)
                    {
                        DicLibTaille.Add(LibTaille.Ordre, LibTaille.No_LibTaille);
                    }

                    foreach (_Donnee_Ref Ref in DicRef.Values)
                    {
                        foreach (KeyValuePair<int, int> Pair in Ref.DicTaille)
                        {
                            // Only orders that exist in this criterion's size grid are copied. For
                            // example, a reference holding orders 1→4 and 2→6 against a grid with
                            // orders 1 and 3 sets only order 1 to 4.
                            if (DicLibTaille.ContainsKey(Pair.Key))
                            {
                                //mise à jour du critère
                                CleArticle ClefArticle = new CleArticle(NoCritmod, Ref.No_Magasin, DicLibTaille[Pair.Key]);
                                _StockIdeal.CreateOrUpdateQteIdeale(ClefArticle, Pair.Value);
                            }
                        }
                    }

                    // Each criterion is saved and sent separately, with the same 250 check, and
                    // the progress step advances after it.
                    Instructions = _StockIdeal.Sauvegarder(Source);

                    if (Instructions.Count > 0)
                    {
                        RepMessage Message = SGBDM.SendToReplicateur(Source, Instructions);
                        if ((int)Message.AnswerCode != 250)
                        {
                            throw new RepGestionBase.RepException(Message);
                        }                        
                    }
                    Source.Stats.CurrentNbMade++;
                }
            }
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, then lets the base class
            // release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: shop picker panel at the top, collapsible automatic entry
        /// group below it, and the tabbed grid filling the rest. The grid starts with only the shop
        /// and Total columns. The five action items are children of vMenuItemQtesAuto, the
        /// sales-percentage radio button starts checked, and grid, picker, button and radio events
        /// are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.vFlowPanelResizeQte = new MelnoBex.VFlowPanelResize();
            this.vPanelFlowMag = new MelnoBex.VPanelFlow();
            this.avMagasinQTe = new RenraLix.AvMagasin();
            this.vTabControlQte = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.browseQte = new Listes.ListeAvecBouton();
            this.bColMagasin = new Listes.BColumnHeader();
            this.bColTotal = new Listes.BColumnHeader();
            this.vMenuItemQtesAuto = new MelnoBex.VMenuItem();
            this.vMenuItemQtesOneCritInEachMag = new MelnoBex.VMenuItem();
            this.vMenuItemQtesAllCritInOneMag = new MelnoBex.VMenuItem();
            this.vMenuItemQtesAllCritInEachMag = new MelnoBex.VMenuItem();
            this.vMenuItemQtesAllTailles = new MelnoBex.VMenuItem();
            this.vMenuItemQtesAllEmptyFields = new MelnoBex.VMenuItem();
            this.vRetractGroupSaisieAuto = new MelnoBex.VRetractGroup2();
            this.vExplainationsQteAuto = new MelnoBex.Templates.VExplainations();
            this.vRadioButtonQteFixe = new MelnoBex.VRadioButton();
            this.vNumericUpDownQteAuto = new MelnoBex.VNumericUpDown();
            this.vRadioButtonPercentStock = new MelnoBex.VRadioButton();
            this.vRadioButtonPercentVentes = new MelnoBex.VRadioButton();
            this.vButtonSaisieAuto = new MelnoBex.Templates.VButtonTemplate();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.vFlowPanelResizeQte.SuspendLayout();
            this.vPanelFlowMag.SuspendLayout();
            this.vTabControlQte.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vRetractGroupSaisieAuto.vPanelContainer.SuspendLayout();
            this.vRetractGroupSaisieAuto.SuspendLayout();
            this.SuspendLayout();
            // 
            // vFlowPanelResizeQte
            // 
            this.vFlowPanelResizeQte.BackColor = System.Drawing.SystemColors.Control;
            this.vFlowPanelResizeQte.Controls.Add(this.vPanelFlowMag);
            this.vFlowPanelResizeQte.Dock = System.Windows.Forms.DockStyle.Top;
            this.vFlowPanelResizeQte.Location = new System.Drawing.Point(0, 0);
            this.vFlowPanelResizeQte.Name = "vFlowPanelResizeQte";
            this.vFlowPanelResizeQte.Size = new System.Drawing.Size(537, 57);
            this.vFlowPanelResizeQte.TabIndex = 1;
            this.vTooltip1.SetToolTip(this.vFlowPanelResizeQte, "");
            // 
            // vPanelFlowMag
            // 
            this.vPanelFlowMag.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelFlowMag.Controls.Add(this.avMagasinQTe);
            this.vPanelFlowMag.ListPos = 1;
            this.vPanelFlowMag.Location = new System.Drawing.Point(0, 27);
            this.vPanelFlowMag.MinWidth = 352;
            this.vPanelFlowMag.Name = "vPanelFlowMag";
            this.vPanelFlowMag.Size = new System.Drawing.Size(300, 27);
            this.vPanelFlowMag.TabIndex = 1;
            this.vTooltip1.SetToolTip(this.vPanelFlowMag, "");
            // 
            // avMagasinQTe
            // 
            this.avMagasinQTe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avMagasinQTe.BackColor = System.Drawing.SystemColors.Control;
            this.avMagasinQTe.Checked = true;
            this.avMagasinQTe.Location = new System.Drawing.Point(0, 0);
            this.avMagasinQTe.MinimumSize = new System.Drawing.Size(178, 0);
            this.avMagasinQTe.Name = "avMagasinQTe";
            this.avMagasinQTe.Size = new System.Drawing.Size(296, 21);
            this.avMagasinQTe.TabIndex = 0;
            this.avMagasinQTe.TMagasin = default(RenraLix.AvMagasin.TypeAvMagasin);
            this.vTooltip1.SetToolTip(this.avMagasinQTe, "");
            this.avMagasinQTe.DataChanged += new System.EventHandler(this.avMagasinQTe_DataChanged);
            // 
            // vTabControlQte
            // 
            this.vTabControlQte.Controls.Add(this.vTabPage1);
            this.vTabControlQte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabControlQte.Location = new System.Drawing.Point(0, 151);
            this.vTabControlQte.Name = "vTabControlQte";
            this.vTabControlQte.SelectedIndex = 0;
            this.vTabControlQte.Size = new System.Drawing.Size(537, 212);
            this.vTabControlQte.TabIndex = 0;
            this.vTabControlQte.TabStop = false;
            this.vTooltip1.SetToolTip(this.vTabControlQte, "");
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.browseQte);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(529, 186);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Par défaut";
            this.vTooltip1.SetToolTip(this.vTabPage1, "");
            this.vTabPage1.UseVisualStyleBackColor = true;
            // 
            // browseQte
            // 
            this.browseQte.ActiveLecture = false;
            this.browseQte.AllowDrop = true;
            this.browseQte.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseQte.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseQte.BCreer = null;
            this.browseQte.BModifier = null;
            this.browseQte.BSelect = null;
            this.browseQte.BSupprimer = null;
            this.browseQte.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseQte.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseQte.ColorGrille = System.Drawing.Color.LightGray;
            this.browseQte.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseQte.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseQte.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseQte.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseQte.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColMagasin,
            this.bColTotal});
            this.browseQte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseQte.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseQte.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseQte.Location = new System.Drawing.Point(0, 0);
            this.browseQte.Name = "browseQte";
            this.browseQte.SaisieBox = true;
            this.browseQte.SelectNiveauTree = 0;
            this.browseQte.SelectParClickDroit = true;
            this.browseQte.Size = new System.Drawing.Size(529, 186);
            this.browseQte.TabIndex = 0;
            this.browseQte.TailleHeader = 20;
            this.browseQte.Tailleligne = 18;
            this.browseQte.TailleSupHeader = 20;
            this.browseQte.Text = "browse1";
            this.vTooltip1.SetToolTip(this.browseQte, "Saisie des quantités (ALT + B)");
            this.browseQte.TreeColumn = null;
            this.browseQte.TypeFormSaisie = "";
            this.browseQte.EvAvantSelectedIndexChanged += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.browseQte_EvAvantSelectedIndexChanged);
            this.browseQte.EvColonneEdit += new Listes.BListView.PEdit(this.browseQte_EvColonneEdit);
            this.browseQte.ApresGenerationList += new System.EventHandler(this.browseQte_ApresGenerationList);
            this.browseQte.ValideChampSaisie += new Listes.BListView.PEdit(this.browseQte_ValideChampSaisie);
            // 
            // bColMagasin
            // 
            this.bColMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagasin.ColForeColor = System.Drawing.Color.Black;
            this.bColMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColMagasin.IconPackImg = null;
            this.bColMagasin.ImageIndex = 0;
            this.bColMagasin.ListView = this.browseQte;
            this.bColMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagasin.Text = "Magasins";
            this.bColMagasin.VideSiDouble = true;
            this.bColMagasin.Width = 75;
            // 
            // bColTotal
            // 
            this.bColTotal.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTotal.ColForeColor = System.Drawing.Color.Black;
            this.bColTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColTotal.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColTotal.IconPackImg = null;
            this.bColTotal.ListView = this.browseQte;
            this.bColTotal.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColTotal.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTotal.Text = "Total";
            this.bColTotal.Width = 55;
            // 
            // vMenuItemQtesAuto
            // 
            this.vMenuItemQtesAuto.Image = null;
            this.vMenuItemQtesAuto.ImageFromIconPack = null;
            this.vMenuItemQtesAuto.Index = -1;
            this.vMenuItemQtesAuto.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.vMenuItemQtesOneCritInEachMag,
            this.vMenuItemQtesAllCritInOneMag,
            this.vMenuItemQtesAllCritInEachMag,
            this.vMenuItemQtesAllTailles,
            this.vMenuItemQtesAllEmptyFields});
            this.vMenuItemQtesAuto.Text = "Changement automatique des quantités pour ...";
            // 
            // vMenuItemQtesOneCritInEachMag
            // 
            this.vMenuItemQtesOneCritInEachMag.Image = null;
            this.vMenuItemQtesOneCritInEachMag.ImageFromIconPack = null;
            this.vMenuItemQtesOneCritInEachMag.Index = 0;
            this.vMenuItemQtesOneCritInEachMag.OwnerDraw = true;
            this.vMenuItemQtesOneCritInEachMag.Text = "Le critère dans tous les magasins (Ctrl + F6)";
            this.vMenuItemQtesOneCritInEachMag.Click += new System.EventHandler(this.vMenuItemQtesOneCritInEachMag_Click);
            // 
            // vMenuItemQtesAllCritInOneMag
            // 
            this.vMenuItemQtesAllCritInOneMag.Image = null;
            this.vMenuItemQtesAllCritInOneMag.ImageFromIconPack = null;
            this.vMenuItemQtesAllCritInOneMag.Index = 1;
            this.vMenuItemQtesAllCritInOneMag.OwnerDraw = true;
            this.vMenuItemQtesAllCritInOneMag.Text = "Tous critères dans le magasin (Ctrl + F7)";
            this.vMenuItemQtesAllCritInOneMag.Click += new System.EventHandler(this.vMenuItemQtesAllCritInOneMag_Click);
            // 
            // vMenuItemQtesAllCritInEachMag
            // 
            this.vMenuItemQtesAllCritInEachMag.Image = null;
            this.vMenuItemQtesAllCritInEachMag.ImageFromIconPack = null;
            this.vMenuItemQtesAllCritInEachMag.Index = 2;
            this.vMenuItemQtesAllCritInEachMag.OwnerDraw = true;
            this.vMenuItemQtesAllCritInEachMag.Text = "Tous critères dans tous magasins (Ctrl + F5)";
            this.vMenuItemQtesAllCritInEachMag.Click += new System.EventHandler(this.vMenuItemQtesAllCritInEachMag_Click);
            // 
            // vMenuItemQtesAllTailles
            // 
            this.vMenuItemQtesAllTailles.Image = null;
            this.vMenuItemQtesAllTailles.ImageFromIconPack = null;
            this.vMenuItemQtesAllTailles.Index = 3;
            this.vMenuItemQtesAllTailles.OwnerDraw = true;
            this.vMenuItemQtesAllTailles.Text = "Toutes les tailles existantes (Ctrl + F9)";
            this.vMenuItemQtesAllTailles.Click += new System.EventHandler(this.vMenuItemQtesAllTailles_Click);
            // 
            // vMenuItemQtesAllEmptyFields
            // 
            this.vMenuItemQtesAllEmptyFields.Image = null;
            this.vMenuItemQtesAllEmptyFields.ImageFromIconPack = null;
            this.vMenuItemQtesAllEmptyFields.Index = 4;
            this.vMenuItemQtesAllEmptyFields.OwnerDraw = true;
            this.vMenuItemQtesAllEmptyFields.Text = "Toutes les zones vides (Ctrl + F8)";
            this.vMenuItemQtesAllEmptyFields.Click += new System.EventHandler(this.vMenuItemQtesAllEmptyFields_Click);
            // 
            // vRetractGroupSaisieAuto
            // 
            this.vRetractGroupSaisieAuto.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroupSaisieAuto.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroupSaisieAuto.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroupSaisieAuto.Location = new System.Drawing.Point(0, 57);
            this.vRetractGroupSaisieAuto.MinimumSize = new System.Drawing.Size(1, 15);
            this.vRetractGroupSaisieAuto.Name = "vRetractGroupSaisieAuto";
            this.vRetractGroupSaisieAuto.Size = new System.Drawing.Size(537, 94);
            this.vRetractGroupSaisieAuto.TabIndex = 2;
            this.vRetractGroupSaisieAuto.Title = "Saisie automatique";
            this.vTooltip1.SetToolTip(this.vRetractGroupSaisieAuto, "");
            this.vRetractGroupSaisieAuto.UseLeftMargin = false;
            // 
            // vRetractGroupSaisieAuto.vPanelContainer
            // 
            this.vRetractGroupSaisieAuto.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroupSaisieAuto.vPanelContainer.Controls.Add(this.vExplainationsQteAuto);
            this.vRetractGroupSaisieAuto.vPanelContainer.Controls.Add(this.vRadioButtonQteFixe);
            this.vRetractGroupSaisieAuto.vPanelContainer.Controls.Add(this.vNumericUpDownQteAuto);
            this.vRetractGroupSaisieAuto.vPanelContainer.Controls.Add(this.vRadioButtonPercentStock);
            this.vRetractGroupSaisieAuto.vPanelContainer.Controls.Add(this.vRadioButtonPercentVentes);
            this.vRetractGroupSaisieAuto.vPanelContainer.Controls.Add(this.vButtonSaisieAuto);
            this.vRetractGroupSaisieAuto.vPanelContainer.Location = new System.Drawing.Point(0, 21);
            this.vRetractGroupSaisieAuto.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroupSaisieAuto.vPanelContainer.Size = new System.Drawing.Size(537, 73);
            this.vRetractGroupSaisieAuto.vPanelContainer.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vRetractGroupSaisieAuto.vPanelContainer, "");
            // 
            // vExplainationsQteAuto
            // 
            this.vExplainationsQteAuto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainationsQteAuto.BackColor = System.Drawing.Color.Transparent;
            this.vExplainationsQteAuto.ColorFix = true;
            this.vExplainationsQteAuto.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainationsQteAuto.Image = null;
            this.vExplainationsQteAuto.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainationsQteAuto.Location = new System.Drawing.Point(12, 5);
            this.vExplainationsQteAuto.Name = "vExplainationsQteAuto";
            this.vExplainationsQteAuto.Size = new System.Drawing.Size(521, 33);
            this.vExplainationsQteAuto.TabIndex = 0;
            this.vExplainationsQteAuto.Text = "Explications sur la saisie automatique";
            this.vExplainationsQteAuto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vExplainationsQteAuto, "");
            // 
            // vRadioButtonQteFixe
            // 
            this.vRadioButtonQteFixe.AutoSize = true;
            this.vRadioButtonQteFixe.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonQteFixe.Location = new System.Drawing.Point(297, 45);
            this.vRadioButtonQteFixe.Name = "vRadioButtonQteFixe";
            this.vRadioButtonQteFixe.Size = new System.Drawing.Size(84, 17);
            this.vRadioButtonQteFixe.TabIndex = 4;
            this.vRadioButtonQteFixe.Text = "Quantité &fixe";
            this.vTooltip1.SetToolTip(this.vRadioButtonQteFixe, "");
            this.vRadioButtonQteFixe.UseVisualStyleBackColor = true;
            this.vRadioButtonQteFixe.CheckedChanged += new System.EventHandler(this.vRadioButtonQteFixe_CheckedChanged);
            // 
            // vNumericUpDownQteAuto
            // 
            this.vNumericUpDownQteAuto.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownQteAuto.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownQteAuto.Location = new System.Drawing.Point(15, 41);
            this.vNumericUpDownQteAuto.Name = "vNumericUpDownQteAuto";
            this.vNumericUpDownQteAuto.Size = new System.Drawing.Size(62, 21);
            this.vNumericUpDownQteAuto.TabIndex = 1;
            this.vTooltip1.SetToolTip(this.vNumericUpDownQteAuto, "");
            // 
            // vRadioButtonPercentStock
            // 
            this.vRadioButtonPercentStock.AutoSize = true;
            this.vRadioButtonPercentStock.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonPercentStock.Location = new System.Drawing.Point(205, 44);
            this.vRadioButtonPercentStock.Name = "vRadioButtonPercentStock";
            this.vRadioButtonPercentStock.Size = new System.Drawing.Size(77, 17);
            this.vRadioButtonPercentStock.TabIndex = 3;
            this.vRadioButtonPercentStock.Text = "% du st&ock";
            this.vTooltip1.SetToolTip(this.vRadioButtonPercentStock, "");
            this.vRadioButtonPercentStock.UseVisualStyleBackColor = true;
            this.vRadioButtonPercentStock.CheckedChanged += new System.EventHandler(this.vRadioButtonPercentStock_CheckedChanged);
            // 
            // vRadioButtonPercentVentes
            // 
            this.vRadioButtonPercentVentes.AutoSize = true;
            this.vRadioButtonPercentVentes.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonPercentVentes.Checked = true;
            this.vRadioButtonPercentVentes.Location = new System.Drawing.Point(98, 44);
            this.vRadioButtonPercentVentes.Name = "vRadioButtonPercentVentes";
            this.vRadioButtonPercentVentes.Size = new System.Drawing.Size(88, 17);
            this.vRadioButtonPercentVentes.TabIndex = 2;
            this.vRadioButtonPercentVentes.TabStop = true;
            this.vRadioButtonPercentVentes.Text = "% des ve&ntes";
            this.vTooltip1.SetToolTip(this.vRadioButtonPercentVentes, "");
            this.vRadioButtonPercentVentes.UseVisualStyleBackColor = true;
            this.vRadioButtonPercentVentes.CheckedChanged += new System.EventHandler(this.vRadioButtonPercentVentes_CheckedChanged);
            // 
            // vButtonSaisieAuto
            // 
            this.vButtonSaisieAuto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonSaisieAuto.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Apply;
            this.vButtonSaisieAuto.IconSize = 32;
            this.vButtonSaisieAuto.Image = null;
            this.vButtonSaisieAuto.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonSaisieAuto.ImageFromIconPack = "Appliquer";
            this.vButtonSaisieAuto.Location = new System.Drawing.Point(462, 48);
            this.vButtonSaisieAuto.MultiLineLabel = true;
            this.vButtonSaisieAuto.Name = "vButtonSaisieAuto";
            this.vButtonSaisieAuto.Size = new System.Drawing.Size(75, 23);
            this.vButtonSaisieAuto.TabIndex = 5;
            this.vButtonSaisieAuto.Text = "Appli&quer";
            this.vTooltip1.SetToolTip(this.vButtonSaisieAuto, "Applique toutes les modifications sans fermer la fenêtre");
            this.vButtonSaisieAuto.UseVisualStyleBackColor = true;
            this.vButtonSaisieAuto.Click += new System.EventHandler(this.vButtonSaisieAuto_Click);
            // 
            // BrowseStockIdeal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vTabControlQte);
            this.Controls.Add(this.vRetractGroupSaisieAuto);
            this.Controls.Add(this.vFlowPanelResizeQte);
            this.Name = "BrowseStockIdeal";
            this.Size = new System.Drawing.Size(537, 363);
            this.vTooltip1.SetToolTip(this, "");
            this.Enter += new System.EventHandler(this.BrowseStockIdeal_Enter);
            this.vFlowPanelResizeQte.ResumeLayout(false);
            this.vPanelFlowMag.ResumeLayout(false);
            this.vTabControlQte.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vRetractGroupSaisieAuto.vPanelContainer.ResumeLayout(false);
            this.vRetractGroupSaisieAuto.vPanelContainer.PerformLayout();
            this.vRetractGroupSaisieAuto.ResumeLayout(false);
            this.vRetractGroupSaisieAuto.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
