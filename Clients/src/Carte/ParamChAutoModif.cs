/*
 * Edits one automatic gift-cheque setup held in the paramchauto table, through the overrides of
 * RecordTClassWrite for creating, loading, checking, writing and deleting a record. On opening,
 * the stored option XML is decoded into _OptionChAuto. The form's Shown event then copies those
 * options into the controls through _Affecte and sets which controls and tabs apply through
 * _ControlAffichage. Implementation reads the tier grid, the per-article selector grid and the
 * store picker back onto the record, and rebuilds its option XML, selectors and store links. After
 * each selector edit, a background query checks whether two active selectors cover the same
 * article and marks the tab control when they do.
 */
namespace Clients.Carte
{
    using LanveTo;
    using ObnoTor;
    using ObnoTor.VirtualForms;
    using RenraLix;
    using Browse;
    using DesignProgress;
    using ExtractionWindow;
    using Filters;
    using GestionBase;
    using GestionBase.Carte;
    using GestionBase.ClassWrite;
    using LienSGBDM;
    using LienSGBDM.UIs;
    using Listes;
    using LoadResources;
    using Parametrage.Controls;
    using Parametre;
    using RepCommon;
    using RepGestionBase;
    using RepGestionBase.Replication;
    using RepGestionSQL;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using TemplateObjet;
    using TemplateObjet.ParamsControl;
    using TemplateObjet.ParamsControl.TypeParametre;
    using TemplateRecord;
    using MelnoBex;
    using MelnoBex.Templates;

    /// <summary>
    /// _ParamChAuto is the record being edited, _SelecteurChAutos is a working copy of its
    /// selectors and _OptionChAuto holds its decoded options. _Affecte reads both _OptionChAuto and
    /// _SelecteurChAutos, so both must be set before the form is shown.
    /// </summary>
    public class ParamChAutoModif : RecordTClassWrite
    {
        /// <summary>
        /// Collects the hot spots opened by the tier check and by the overlap scan so that
        /// _SuppErreur can close them later; entries that are already closed stay in the list and
        /// are skipped by their Closed flag.
        /// </summary>
        private List<VCtrlHotSpot> _ListeErreur = new List<VCtrlHotSpot>();
        private TParamChAuto _ParamChAuto;
        private TOptionChAuto _OptionChAuto;
        private TSelecteurChAutos _SelecteurChAutos;
        /// <summary>
        /// Result of the last overlap check: true when two active selectors returned the same
        /// article or a selector has a value of zero.
        /// </summary>
        private bool _ErreurCoherence;
        private IContainer components;
        private SchemaTextBox vLibelle;
        private VLabel vLabel1;
        private VCheckBox vCheckFiltre;
        private VCheckBox vCheckArtErr;
        private VTabPage vCommun;
        private VTabPage vFiltre;
        private FrontEndFilterComponent extractComponent1;
        private FiltersControl filters;
        private VTabPage vmMagasin;
        private AvMultiMag avMultiMagasin;
        private VTabControl vTabTypeCarte;
        private BListView ListeChAutoSeuil;
        private BColumnHeader bColumnHeader1;
        private BColumnHeader bChAutoSeuil;
        private VCheckBox vChAutoRepate;
        private VLabel vLabel2;
        private AvComboBoxEnum avAction;
        private VCheckBox vSansFedilisation;
        private VSeparator vSeparator3;
        private VTabPage vSArticles;
        private VButtonTemplate vBFASup;
        private VButtonTemplate vBFAModif;
        private VButtonTemplate vBFACreate;
        private BrowseClassWrites TWListeChAutoArticle;
        private BColumnHeader bColumnHeader6;
        private BColumnHeader bType;
        private BColumnHeader bValeur;
        private VLabel vLabel7;
        private VNumericUpDown vChAutoPaliers;
        private VCheckBox vSansRemise;
        private AvComboBoxEnum avOptionCalcul;
        private VLabel vLabel3;
        private BColumnHeader bChPalier;
        private VButton vSModele;
        private VTabPage vTArrondi;
        private ControlArrondi controlArrondi1;

        public ParamChAutoModif()
        {
            // The designer setup must run first, because the lines below attach behaviour to grids
            // and columns that it creates.
            this.InitializeComponent();
            // Registers an extra input control on the editable cells of the tier grid.
            this.ListeChAutoSeuil.ControlSaisies.Add(new AvRControlNumerique());
            // Each selector row of the article grid is filled through _FormatArticle.
            this.TWListeChAutoArticle.AppelLigneParLigne = new BrowseClassWrites.TAppelLigneParLigne(this._FormatArticle);
            // The type column shows enum names through the generic enum formatter. The value
            // column uses _PValeur, which needs the selector type as well as the value.
            this.bType.procStyle = new ProcedureFormatage.PTransform(ProcedureFormatage.CEnum<TypeSelecteurChAuto>.PEnum);
            this.bValeur.procStyle = new ProcedureFormatage.PTransform(this._PValeur);
        }

        private void _FormatArticle(TClassWrites ClassWrites, TClassWrite ClassWrite, BListViewItem Ligne)
        {
            // Cells follow the designer column order: label, type, then value. The value cell also
            // carries the type, so that _PValeur can pick between percent and number format.
            Ligne.data[0].donnee = ((TSelecteurChAuto)ClassWrite).Libelle;
            Ligne.data[1].donnee = new object[] { ((TSelecteurChAuto)ClassWrite).Type };
            Ligne.data[2].donnee = new object[] { ((TSelecteurChAuto)ClassWrite).Donnee, ((TSelecteurChAuto)ClassWrite).Type };
        }

        private string _PValeur(TemplateObjet.ParamsControl.ParamsValues UserParam, object[] Reader)
        {
            // Reader holds the value and its type, as set in _FormatArticle. A percentage is
            // stored as a whole number: 15 shows as 15.00 %; other values use the user's decimal
            // count.
            TypeSelecteurChAuto typeSelecteur = (TypeSelecteurChAuto)Reader[1];
            if (typeSelecteur == TypeSelecteurChAuto.ArticleP100)
            {
                return string.Format("{0:p}", ((decimal)Reader[0]) / 100M);
            }
            // With TailleDecimal at 2 the format string becomes {0:n2}, so a value of 1234.5 shows
            // with two decimals and group separators, in the current culture.
            return string.Format("{0:n" + Parametre.CurrentUser.Params.Comportement.TailleDecimal + "}", (decimal)Reader[0]);
        }

        protected override string GetSQLTableName()
        {
            // Name of the SQL table behind this record type.
            return "paramchauto";
        }

        protected override TClassWrite CreationTClassWrite()
        {
            // Creation starts from an empty record and an empty selector list; the returned object
            // is the record that Implementation later receives.
            this._ParamChAuto = new TParamChAuto();
            this._SelecteurChAutos = new TSelecteurChAutos();
            return this._ParamChAuto;
        }

        protected override TClassWrite ModificationTClassWrite(SQLDirectReader LoadingTraitment)
        {
            // The selector list is cloned so that edits in the grid stay apart from the loaded
            // record until Implementation writes them back.
            this._ParamChAuto = TParamChAuto.CreateToParamChAuto(this._Reference as string, LoadingTraitment);
            this._SelecteurChAutos = (TSelecteurChAutos)this._ParamChAuto.SelecteurChAutos.Clone();
            return this._ParamChAuto;
        }

        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création chèques cadeaux automatique");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Modification chèques cadeaux automatique");
        }

        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
            // While the record is new, the sold-article filter is built over the model and
            // category tables listed here.
            this.extractComponent1.FilterQuery("FROM modele, critmod, categorie1, categorie2, categorie3, categorie4, niveau1, niveau2, niveau3, niveau4, marque, sous_famille, collection, saison");
            // A new setup starts from default options, because only DataLoaded parses stored XML.
            this._OptionChAuto = new TOptionChAuto();
            this.FindForm().Shown += new EventHandler(this.ParamChAutoModif_Shown);
        }

        protected override bool CheckData()
        {
            // Hot spots from the previous check and from the article overlap search are closed
            // first, so each check starts with no marks showing.
            this._SuppErreur();
            // Every check below runs even after one fails, so several bad fields can be marked in
            // one pass. The tier loop is the exception: it stops at its first bad row.
            bool valide = true;
            if (this.vLibelle.Text == "")
            {
                // Only a truly empty label blocks saving; text made only of spaces passes this
                // test.
                new VCtrlHotSpot(this.vLibelle, 150994945);
                valide = false;
            }
            // ControlSaisie returning true counts as a failed store selection here.
            if (this.avMultiMagasin.ControlSaisie(false))
            {
                valide = false;
            }
            // Tier checks run only when a reward type is chosen, matching _ControlAffichage, which
            // disables the tier controls for TypeChAuto.No.
            if (((TypeChAuto)this.avAction.SelectedItem) != TypeChAuto.Aucun)
            {
                // A reward type with zero tiers is rejected; the designer limits the spinner to
                // the range 0 to 100.
                if (this.vChAutoPaliers.ValueInt == 0)
                {
                    new VCtrlHotSpot(this.vChAutoPaliers, 150994945);
                    valide = false;
                }
                // Keys are the thresholds and rewards seen so far; a repeated value makes Add
                // throw unless the check above it has already left the loop.
                Dictionary<decimal, bool> seuils = new Dictionary<decimal, bool>();
                Dictionary<decimal, bool> remises = new Dictionary<decimal, bool>();
                for (int i = 0; i < this.ListeChAutoSeuil.Items.Count; i++)
                {
                    // Column 1 holds the threshold and column 2 the reward, in the same order as
                    // the rows built in _Affecte and _Controle_listeChAuto; Convert.ToDecimal lets
                    // cells hold either the int 0 of a padded row or an edited decimal.
                    decimal seuil = Convert.ToDecimal(this.ListeChAutoSeuil.Items[i].data[1].donnee);
                    decimal remise = Convert.ToDecimal(this.ListeChAutoSeuil.Items[i].data[2].donnee);
                    // A threshold of zero or one already seen fails the whole list; the loop stops
                    // at the first bad row, so only one hot spot is raised for the list.
                    if (seuils.ContainsKey(seuil) || (seuil == 0M))
                    {
                        this._ListeErreur.Add(new VCtrlHotSpot(this.ListeChAutoSeuil, 150994977));
                        valide = false;
                        break;
                    }
                    seuils.Add(seuil, true);
                    // Rewards must differ from row to row. A reward of zero is accepted only for
                    // SelonArticle, where _ControlAffichage hides the reward column. Example: rows
                    // (100, 5) and (200, 5) fail on the second row, because 5 is already a key in
                    // remises.
                    if (remises.ContainsKey(remise) || ((remise == 0M) && (((TypeChAuto)this.avAction.SelectedItem) != TypeChAuto.SelonArticle)))
                    {
                        this._ListeErreur.Add(new VCtrlHotSpot(this.ListeChAutoSeuil, 150994977));
                        valide = false;
                        break;
                    }
                    remises.Add(remise, true);
                }
            }
            return valide;
        }

        protected override void DataLoaded(object LoadedData)
        {
            TParamChAuto paramChAuto = (TParamChAuto)LoadedData;
            this.vLibelle.Text = paramChAuto.Libelle;
            // In update mode the filter works from the code table, while creation uses the
            // model-level query set in OnOpeningCreation.
            this.extractComponent1.FilterQuery("FROM code AS co LEFT JOIN critcode AS cc ON(co.no_code = cc.no_code) LEFT JOIN critmod AS c ON(c.no_critmod = cc.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele)");
            // Null, empty or the "%nil%" marker all mean nothing was stored, and defaults are used
            // instead of parsing XML.
            if (((this._ParamChAuto.ParamObject == null) || (this._ParamChAuto.ParamObject == "")) || (this._ParamChAuto.ParamObject == "%nil%"))
            {
                this._OptionChAuto = new TOptionChAuto();
            }
            else
            {
                // The stored text is parsed into a fresh option object; it is the same XML that
                // option.ToXml produces in Implementation.
                this._OptionChAuto = TOptionChAuto.LoadFromXML(this._ParamChAuto.ParamObject);
            }
            // Controls are filled only once the form is shown, since the store list and tabs need
            // to exist first; both opening paths hook the same handler.
            this.FindForm().Shown += new EventHandler(this.ParamChAutoModif_Shown);
        }

        private void ParamChAutoModif_Shown(object sender, EventArgs e)
        {
            // _Affecte must run before _ControlAffichage, because _ControlAffichage reads avAction
            // and vCheckFiltre, which _Affecte has just set.
            this._Affecte();
            this._ControlAffichage();
            this.vLibelle.Focus();
        }

        private void _Affecte()
        {
            // When there is no option object, nothing is filled and the controls keep their
            // designer defaults.
            if (this._OptionChAuto != null)
            {
                TOptionChAuto option = this._OptionChAuto;
                this.extractComponent1.XMLFilter = option.DonneeFiltre;
                this.vCheckFiltre.Checked = option.Filtre;
                this.vChAutoPaliers.ValueInt = option.NbPalier;
                this.vChAutoRepate.Checked = option.Repeat;
                this.vSansRemise.Checked = option.SansRemise;
                this.vSansFedilisation.Checked = option.SansFidelite;
                this.vCheckArtErr.Checked = option.ArtErr;
                this.avAction.SelectedItem = option.TypeChAuto;
                this.avOptionCalcul.SelectedItem = option.CalculChAuto;
                // Rounding is read and written under the same lock as in Implementation.
                lock (this.controlArrondi1)
                {
                    this.controlArrondi1.Arrondi = option.Arrondi;
                }
                // Clearing first means that a second fill replaces the rows instead of appending
                // to them.
                this.ListeChAutoSeuil.Items.Clear();
                for (int i = 0; i < option.Paliers.Count; i++)
                {
                    // The first column is the 1-based tier number; the saved threshold and reward
                    // follow.
                    this.ListeChAutoSeuil.Items.Add(new BListViewItem(new object[] { i + 1, option.Paliers[i].Seuil, option.Paliers[i].Remise }));
                }
                // Makes the row count match the tier count, adding or removing rows when stored
                // tiers and NbPalier disagree.
                this._Controle_listeChAuto(this.ListeChAutoSeuil);
                // The grid gets a further clone of the working list, so browsing and editing never
                // change _SelecteurChAutos itself.
                this.TWListeChAutoArticle.ClassWrites = (TClassWrites)this._SelecteurChAutos.Clone();
                // Builds the article grid rows from the list just assigned.
                this.TWListeChAutoArticle.GeneListe();
            }
        }

        /// <summary>
        /// Keeps one row per tier: extra rows are taken from the end, and missing ones are added
        /// with a threshold and reward of zero. With 3 rows and a count of 5, rows 4 and 5 are
        /// added as (4, 0, 0) and (5, 0, 0).
        /// </summary>
        private void _Controle_listeChAuto(BListView liste)
        {
            // At most one of the two loops runs. When the counts are equal the grid is left
            // untouched; a count of 0 empties the grid.
            if (liste.Items.Count > this.vChAutoPaliers.ValueInt)
            {
                while (liste.Items.Count > this.vChAutoPaliers.ValueInt)
                {
                    // Rows are removed from the end, so the remaining rows keep their 1-based
                    // numbers in sequence.
                    liste.Items.RemoveAt(liste.Items.Count - 1);
                }
            }
            else if (liste.Items.Count < this.vChAutoPaliers.ValueInt)
            {
                while (liste.Items.Count < this.vChAutoPaliers.ValueInt)
                {
                    // The new row number is Count + 1, read before the add, so numbering carries
                    // on from the last row. Threshold and reward start as the int 0, which
                    // CheckData rejects as a zero threshold until the user edits them.
                    liste.Items.Add(new BListViewItem(new object[] { liste.Items.Count + 1, 0, 0 }));
                }
            }
        }

        protected override void Implementation(TClassWrite TModule)
        {
            TParamChAuto chAuto = (TParamChAuto)TModule;
            // The option object from opening is updated in place rather than replaced, so any of
            // its fields not assigned below keep their current values.
            TOptionChAuto option = this._OptionChAuto;
            option.DonneeFiltre = this.extractComponent1.XMLFilter;
            option.Filtre = this.vCheckFiltre.Checked;
            option.NbPalier = this.vChAutoPaliers.ValueInt;
            option.Repeat = this.vChAutoRepate.Checked;
            option.SansRemise = this.vSansRemise.Checked;
            option.SansFidelite = this.vSansFedilisation.Checked;
            option.ArtErr = this.vCheckArtErr.Checked;
            option.TypeChAuto = (TypeChAuto)this.avAction.SelectedItem;
            option.CalculChAuto = (CalculChAuto)this.avOptionCalcul.SelectedItem;
            lock (this.controlArrondi1)
            {
                option.Arrondi = this.controlArrondi1.Arrondi;
            }
            // Tiers are rebuilt from the grid rows in order, so the saved tier list always follows
            // the grid.
            option.Paliers.Clear();
            // Example: grid rows (1, 100, 5) and (2, 250, 10) become the tiers (100, 5) and (250,
            // 10). The row number in column 0 is not saved.
            for (int i = 0; i < this.ListeChAutoSeuil.Items.Count; i++)
            {
                option.Paliers.Add(new TOptionChAuto.TPaliers(Convert.ToDecimal(this.ListeChAutoSeuil.Items[i].data[1].donnee), Convert.ToDecimal(this.ListeChAutoSeuil.Items[i].data[2].donnee)));
            }
            // The record's selectors are updated from the grid's own list, which holds the user's
            // edits, not from _SelecteurChAutos.
            chAuto.SelecteurChAutos.Implementation(this.TWListeChAutoArticle.ClassWrites);
            chAuto.Libelle = this.vLibelle.Text;
            // Options are serialised only after every field above is set, so the XML matches the
            // screen.
            chAuto.ParamObject = option.ToXml();
            // Every selector and store link is tagged with this record's internal number so that
            // they are saved under it.
            string no_Interne = chAuto.No_Interne;
            foreach (TSelecteurChAuto selecteur in chAuto.SelecteurChAutos)
            {
                selecteur.No_ParamChAuto = no_Interne;
            }
            // Store links are rebuilt from the current choice rather than merged, so stores that
            // were unticked are dropped.
            chAuto.ParamChAutoMagasins.Clear();
            // GetListMags returns the store numbers ticked now, and each one becomes one link row.
            foreach (string noMagasin in this.avMultiMagasin.GetListMags())
            {
                TParamChAutoMagasin paramChAutoMagasin = new TParamChAutoMagasin
                {
                    No_Magasin = noMagasin,
                    No_ParamChAuto = no_Interne
                };
                chAuto.ParamChAutoMagasins.Add(paramChAutoMagasin);
            }
        }

        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // Deletion is built by the shared GestionBase.Delete helper from the record key and
            // the quarantine value.
            return GestionBase.Delete.ParamChAuto(reference, Quarantaine);
        }

        /// <summary>
        /// Shows only the tabs that apply to the chosen reward type. No: tiers are disabled and the
        /// filter, articles and rounding tabs are hidden. Remise: tier reward column only.
        /// Pourcentage: adds rounding. Article: hides the reward column and shows the article
        /// selection tab.
        /// </summary>
        private void _ControlAffichage()
        {
            // Every tab is added only after IndexOf finds it missing and removed only after
            // IndexOf finds it, so calling this method any number of times never duplicates a tab
            // or removes one twice.
            if (((TypeChAuto)this.avAction.SelectedItem) == TypeChAuto.Aucun)
            {
                this.avOptionCalcul.Enabled = false;
                this.vSansFedilisation.Enabled = false;
                this.vSansRemise.Enabled = false;
                this.vChAutoPaliers.Enabled = false;
                this.vChAutoRepate.Enabled = false;
                this.ListeChAutoSeuil.Enabled = false;
                if (this.vTabTypeCarte.TabPages.IndexOf(this.vFiltre) >= 0)
                {
                    this.vTabTypeCarte.TabPages.Remove(this.vFiltre);
                }
                if (this.vTabTypeCarte.TabPages.IndexOf(this.vSArticles) >= 0)
                {
                    this.vTabTypeCarte.TabPages.Remove(this.vSArticles);
                }
                if (this.vTabTypeCarte.TabPages.IndexOf(this.vTArrondi) >= 0)
                {
                    this.vTabTypeCarte.TabPages.Remove(this.vTArrondi);
                }
            }
            else
            {
                this.avOptionCalcul.Enabled = true;
                this.vSansFedilisation.Enabled = true;
                this.vSansRemise.Enabled = true;
                this.vChAutoPaliers.Enabled = true;
                this.vChAutoRepate.Enabled = true;
                this.ListeChAutoSeuil.Enabled = true;
                // Adding a page puts it at the end of the tab strip, so a tab that comes back can
                // sit in a different place than in the designer layout.
                if (this.vTabTypeCarte.TabPages.IndexOf(this.vFiltre) < 0)
                {
                    this.vTabTypeCarte.TabPages.Add(this.vFiltre);
                }
            }
            // This second branch runs after the one above, so with a reward type chosen the filter
            // tab is already present and only the article and rounding tabs change here.
            if (((TypeChAuto)this.avAction.SelectedItem) == TypeChAuto.Montant)
            {
                // bChPalier is the reward column of the tier grid; its header text follows the
                // chosen reward type.
                this.bChPalier.Montrer();
                this.bChPalier.Text = LoadPack.Translate("Remise");
                if (this.vTabTypeCarte.TabPages.IndexOf(this.vSArticles) >= 0)
                {
                    this.vTabTypeCarte.TabPages.Remove(this.vSArticles);
                }
                if (this.vTabTypeCarte.TabPages.IndexOf(this.vTArrondi) >= 0)
                {
                    this.vTabTypeCarte.TabPages.Remove(this.vTArrondi);
                }
                // Repaints the tier grid so the new header and column visibility show at once.
                this.ListeChAutoSeuil.Invalidate();
            }
            else if (((TypeChAuto)this.avAction.SelectedItem) == TypeChAuto.PourcentageDebit)
            {
                this.bChPalier.Montrer();
                this.bChPalier.Text = LoadPack.Translate("Pourcentage de remise");
                if (this.vTabTypeCarte.TabPages.IndexOf(this.vSArticles) >= 0)
                {
                    this.vTabTypeCarte.TabPages.Remove(this.vSArticles);
                }
                if (this.vTabTypeCarte.TabPages.IndexOf(this.vTArrondi) < 0)
                {
                    this.vTabTypeCarte.TabPages.Add(this.vTArrondi);
                }
                this.ListeChAutoSeuil.Invalidate();
            }
            else if (((TypeChAuto)this.avAction.SelectedItem) == TypeChAuto.SelonArticle)
            {
                // SelonArticle hides the reward column. CheckData matches this by accepting zero
                // rewards for this type only.
                this.bChPalier.Cacher();
                if (this.vTabTypeCarte.TabPages.IndexOf(this.vSArticles) < 0)
                {
                    this.vTabTypeCarte.TabPages.Add(this.vSArticles);
                }
                if (this.vTabTypeCarte.TabPages.IndexOf(this.vTArrondi) >= 0)
                {
                    this.vTabTypeCarte.TabPages.Remove(this.vTArrondi);
                }
                this.ListeChAutoSeuil.Invalidate();
            }
            // The filter control and the error-article option are usable only while filtering is
            // ticked. Implementation still saves their values when they are disabled.
            if (this.vCheckFiltre.Checked)
            {
                this.filters.Enabled = true;
                this.vCheckArtErr.Enabled = true;
            }
            else
            {
                this.filters.Enabled = false;
                this.vCheckArtErr.Enabled = false;
            }
            // Per-model entry needs a saved record number, so it stays disabled while the record
            // has no reference.
            if ((string)this._Reference == "")
            {
                this.vSModele.Enabled = false;
            }
            else
            {
                this.vSModele.Enabled = true;
            }
        }

        private void _DataChanged(object sender, EventArgs e)
        {
            // Wired to the type combo, the calculation combo and the filter tick box, so a change
            // in any of them reshapes the screen at once.
            this._ControlAffichage();
        }

        /// <summary>
        /// A new setup starts with every store chosen; an existing one reloads its saved stores.
        /// </summary>
        private void avMultiMagasin_BrowseGenerated(object sender, EventArgs e)
        {
            // A new setup starts with every store ticked. An existing one rebuilds its ticks from
            // the saved store links of _ParamChAuto.
            if (base.IsInCreation)
            {
                this.avMultiMagasin.SelectTousMagasin();
            }
            else
            {
                List<string> noMagasins = new List<string>();
                foreach (TParamChAutoMagasin magasin in this._ParamChAuto.ParamChAutoMagasins)
                {
                    noMagasins.Add(magasin.No_Magasin);
                }
                this.avMultiMagasin.LoadListMags(noMagasins);
            }
            this.vLibelle.Focus();
        }

        private void vChAutoPaliers_DataChanged(object sender, EventArgs e)
        {
            // Changing the tier count pads or trims the grid at once and keeps the rows already
            // entered.
            this._Controle_listeChAuto(this.ListeChAutoSeuil);
        }

        /// <summary>
        /// Creation, modification and deletion all pass the current selector list to the entry form
        /// as context.
        /// </summary>
        private void TWListeChAutoArticle_EventCreation(object sender, BrowseEventDataArgs e)
        {
            // The context array holds one item: the grid's current list, not _SelecteurChAutos.
            e.BrowseContext = new object[] { this.TWListeChAutoArticle.ClassWrites };
        }

        private void vSModele_Click(object sender, EventArgs e)
        {
            // The per-model entry screen receives the internal number of the loaded record and
            // opens owned by the current form.
            SaisieModeleChAuto saisieModele = new SaisieModeleChAuto
            {
                No_Ent = this._ParamChAuto.No_Interne
            };
            saisieModele.ShowOwned(this.FindForm());
        }

        private void _SuppErreur()
        {
            // Only spots that are still open get closed; null entries and spots already closed are
            // skipped.
            foreach (VCtrlHotSpot spotErr in this._ListeErreur)
            {
                if ((spotErr != null) && !spotErr.Closed)
                {
                    spotErr.Close();
                }
            }
        }

        /// <summary>
        /// Called once the scan is done. Earlier marks are closed before the new result is shown,
        /// so a clean scan clears the tab mark.
        /// </summary>
        private void reader_DatasReady(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            this._SuppErreur();
            // reader_DatasTraitment sets ContextReturnData to a bool on every path through it, so
            // this cast holds once that handler has finished.
            this._ErreurCoherence = (bool)Reader.ContextReturnData;
            if (this._ErreurCoherence)
            {
                this._ListeErreur.Add(new VCtrlHotSpot(this.vTabTypeCarte, 150994977));
            }
        }

        /// <summary>
        /// Runs on the reader while rows arrive. An article number seen twice means two selections
        /// overlap; the scan stops there and returns true.
        /// </summary>
        private void reader_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            // Keys are the article numbers seen so far in this result set; the bool values are not
            // used.
            Dictionary<string, bool> articles = new Dictionary<string, bool>();
            while (SqlDataResult.DataReader.Read())
            {
                // Lets the user cancel a long scan between rows.
                Reader.CancelCheck();
                // Column 0 is a.no_article in every UNION part of the query.
                string noArticle = SqlDataResult.DataReader.GetString(0);
                if (articles.ContainsKey(noArticle))
                {
                    // Example: selector 1 returns articles A and B, and selector 2 returns B. When
                    // B arrives the second time, the result is set to true and reading stops.
                    Reader.ContextReturnData = true;
                    return;
                }
                articles.Add(noArticle, true);
            }
            // Reaching the end of the rows with no repeat means the selections do not overlap.
            Reader.ContextReturnData = false;
        }

        private void _RechercheSelecteur(TSelecteurChAutos Selecteurs)
        {
            // In design mode no query is built or run.
            if (!Parametre.Params.DesignMode)
            {
                string requete = "";
                FrontEndFilterComponent frontEnd = new FrontEndFilterComponent();
                // Only the column list is set here; each selector below builds its own query, with
                // the selector's 1-based position as the second selected column.
                frontEnd.FilterQuery(string.Format("SELECT a.no_article, {0} FROM article AS a LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele)", 0));
                int indexSelecteur = 0;
                // indexSelecteur counts every selector, including those in quarantine, so a selector keeps
                // the same position whether or not earlier ones are skipped.
                foreach (TSelecteurChAuto selecteur in Selecteurs)
                {
                    indexSelecteur++;
                    // Only selectors whose Quarantaine is 0 take part in the overlap check.
                    if (selecteur.Quarantaine == 0)
                    {
                        // One filter component is reused, turning each selector's XML filter into
                        // a SQL condition in turn.
                        frontEnd.XMLFilter = selecteur.ParamSelecteur;
                        string sqlFilter = frontEnd.SQLFilter;
                        string requeteSelecteur = "";
                        // An empty SQL filter means the selector takes every article, so its query
                        // has no WHERE clause.
                        if (sqlFilter != "")
                        {
                            requeteSelecteur = string.Format("{0} WHERE {1}", string.Format("SELECT a.no_article, {0} FROM article AS a LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele)", indexSelecteur), sqlFilter);
                        }
                        else
                        {
                            requeteSelecteur += string.Format("SELECT a.no_article, {0} FROM article AS a LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele)", indexSelecteur);
                        }
                        if (requete == "")
                        {
                            requete = requeteSelecteur;
                        }
                        else
                        {
                            // The selections are joined with UNION so the reader below sees one
                            // article number per row per selector. With selectors 1 and 2 both
                            // holding article A, A comes back twice, once with 1 and once with 2.
                            requete = requete + " UNION " + requeteSelecteur;
                        }
                        // A selector whose value is zero raises the coherence mark at once and
                        // returns before any query is run.
                        if (selecteur.Donnee == 0M)
                        {
                            // This zero check runs after the selector's query has been appended,
                            // but returning here drops the whole combined query, so no scan runs.
                            this._SuppErreur();
                            this._ErreurCoherence = true;
                            if (this._ErreurCoherence)
                            {
                                this._ListeErreur.Add(new VCtrlHotSpot(this.vTabTypeCarte, 150994977));
                            }
                            return;
                        }
                    }
                }
                // Nothing is queried when no selector is active, and an earlier coherence mark
                // then stays as it was.
                if (requete != "")
                {
                    // A new reader is created for each scan, with its own handlers attached.
                    SQLReader reader = new SQLReader(requete);
                    reader.DatasTraitment += new SQLReader.DataTraitmentEventHandler(this.reader_DatasTraitment);
                    reader.DatasReady += new SQLReader.DataReadyEventHandler(this.reader_DatasReady);
                    // The query runs asynchronously against the form; the result is reported
                    // through reader_DatasTraitment and then reader_DatasReady.
                    reader.BeginExecute(this.FindForm(), new object[0]);
                }
            }
        }

        private void TWListeChAutoArticle_EventApresValidation(object sender, EventArgs e)
        {
            // Runs after each validated create, edit or delete in the article grid, so the overlap
            // check follows every selector change.
            this._RechercheSelecteur((TSelecteurChAutos)this.TWListeChAutoArticle.ClassWrites);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; the base form handles the
            // rest.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. It has five tab pages: Commun, Magasins, Filtre, Sélection
        /// des articles and Arrondi. The tier grid has editable threshold and reward columns. The
        /// selector grid opens Clients.Carte.ParamFiltreChAuto as its entry form. This method also
        /// wires the events used by _DataChanged, vChAutoPaliers_DataChanged,
        /// avMultiMagasin_BrowseGenerated and the selector grid handlers. The tier spinner runs
        /// from 0 to 100 and starts at 0, and both exclusion tick boxes start ticked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ParamChAutoModif));
            this.vLibelle = new SchemaTextBox();
            this.vLabel1 = new VLabel();
            this.extractComponent1 = new FrontEndFilterComponent(this.components);
            this.vFiltre = new VTabPage();
            this.vCheckArtErr = new VCheckBox();
            this.vCheckFiltre = new VCheckBox();
            this.filters = new FiltersControl();
            this.vmMagasin = new VTabPage();
            this.avMultiMagasin = new AvMultiMag();
            this.vCommun = new VTabPage();
            this.avOptionCalcul = new AvComboBoxEnum();
            this.vLabel3 = new VLabel();
            this.vSansRemise = new VCheckBox();
            this.vChAutoPaliers = new VNumericUpDown();
            this.vLabel7 = new VLabel();
            this.vSeparator3 = new VSeparator();
            this.vSansFedilisation = new VCheckBox();
            this.vLabel2 = new VLabel();
            this.avAction = new AvComboBoxEnum();
            this.vChAutoRepate = new VCheckBox();
            this.ListeChAutoSeuil = new BListView();
            this.bColumnHeader1 = new BColumnHeader();
            this.bChAutoSeuil = new BColumnHeader();
            this.bChPalier = new BColumnHeader();
            this.vTabTypeCarte = new VTabControl();
            this.vSArticles = new VTabPage();
            this.vSModele = new VButton();
            this.vBFASup = new VButtonTemplate();
            this.vBFAModif = new VButtonTemplate();
            this.vBFACreate = new VButtonTemplate();
            this.TWListeChAutoArticle = new BrowseClassWrites();
            this.bColumnHeader6 = new BColumnHeader();
            this.bType = new BColumnHeader();
            this.bValeur = new BColumnHeader();
            this.vTArrondi = new VTabPage();
            this.controlArrondi1 = new ControlArrondi();
            this.vFiltre.SuspendLayout();
            this.vmMagasin.SuspendLayout();
            this.vCommun.SuspendLayout();
            this.vTabTypeCarte.SuspendLayout();
            this.vSArticles.SuspendLayout();
            this.vTArrondi.SuspendLayout();
            base.SuspendLayout();
            this.vLibelle.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.vLibelle.Champs = "libelle";
            this.vLibelle.Location = new Point(0x14d, 3);
            this.vLibelle.Name = "vLibelle";
            this.vLibelle.Size = new Size(0x115, 20);
            this.vLibelle.TabIndex = 1;
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = Color.Transparent;
            this.vLabel1.ForeColor = SystemColors.WindowText;
            this.vLabel1.Location = new Point(3, 6);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new Size(0x124, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Nom de la génération des chèques cadeaux en automatique";
            this.extractComponent1.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            this.extractComponent1.Name_OwnedFilter = "";
            this.extractComponent1.No_OwnedFilter = "";
            this.extractComponent1.XMLFilter = "";
            this.vFiltre.Controls.Add(this.vCheckArtErr);
            this.vFiltre.Controls.Add(this.vCheckFiltre);
            this.vFiltre.Controls.Add(this.filters);
            this.vFiltre.Location = new Point(4, 0x16);
            this.vFiltre.Name = "vFiltre";
            this.vFiltre.Size = new Size(0x25a, 320);
            this.vFiltre.TabIndex = 4;
            this.vFiltre.Text = "Filtre";
            this.vCheckArtErr.AutoSize = true;
            this.vCheckArtErr.BackColor = Color.Transparent;
            this.vCheckArtErr.ImageFromIconPack = null;
            this.vCheckArtErr.Location = new Point(0x149, 3);
            this.vCheckArtErr.Name = "vCheckArtErr";
            this.vCheckArtErr.Size = new Size(0xf4, 0x11);
            this.vCheckArtErr.TabIndex = 2;
            this.vCheckArtErr.Text = "Tenir compte des ventes des articles en erreur";
            this.vCheckArtErr.UseVisualStyleBackColor = true;
            this.vCheckFiltre.BackColor = Color.Transparent;
            this.vCheckFiltre.ImageFromIconPack = null;
            this.vCheckFiltre.Location = new Point(2, 3);
            this.vCheckFiltre.Name = "vCheckFiltre";
            this.vCheckFiltre.Size = new Size(0xf9, 0x11);
            this.vCheckFiltre.TabIndex = 0;
            this.vCheckFiltre.Text = "Filtrer les articles vendus";
            this.vCheckFiltre.UseVisualStyleBackColor = true;
            this.vCheckFiltre.DataChanged += new EventHandler(this._DataChanged);
            this.filters.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.filters.BackColor = SystemColors.Control;
            this.filters.ExtractComponent = this.extractComponent1;
            this.filters.Location = new Point(2, 0x1a);
            this.filters.MinimumSize = new Size(0x1fb, 0x87);
            this.filters.Name = "filters";
            this.filters.QuarantaineDisabled = true;
            this.filters.Size = new Size(600, 0x126);
            this.filters.TabIndex = 1;
            this.vmMagasin.Controls.Add(this.avMultiMagasin);
            this.vmMagasin.Location = new Point(4, 0x16);
            this.vmMagasin.Name = "vmMagasin";
            this.vmMagasin.Size = new Size(0x25a, 320);
            this.vmMagasin.TabIndex = 5;
            this.vmMagasin.Text = "Magasins";
            this.avMultiMagasin.BackColor = SystemColors.Control;
            this.avMultiMagasin.Dock = DockStyle.Fill;
            this.avMultiMagasin.Location = new Point(0, 0);
            this.avMultiMagasin.Name = "avMultiMagasin";
            this.avMultiMagasin.Size = new Size(0x25a, 320);
            this.avMultiMagasin.TabIndex = 0;
            this.avMultiMagasin.BrowseGenerated += new EventHandler(this.avMultiMagasin_BrowseGenerated);
            this.vCommun.Controls.Add(this.avOptionCalcul);
            this.vCommun.Controls.Add(this.vLabel3);
            this.vCommun.Controls.Add(this.vSansRemise);
            this.vCommun.Controls.Add(this.vChAutoPaliers);
            this.vCommun.Controls.Add(this.vLabel7);
            this.vCommun.Controls.Add(this.vSeparator3);
            this.vCommun.Controls.Add(this.vSansFedilisation);
            this.vCommun.Controls.Add(this.vLabel2);
            this.vCommun.Controls.Add(this.avAction);
            this.vCommun.Controls.Add(this.vChAutoRepate);
            this.vCommun.Controls.Add(this.ListeChAutoSeuil);
            this.vCommun.Location = new Point(4, 0x16);
            this.vCommun.Name = "vCommun";
            this.vCommun.Size = new Size(0x25a, 320);
            this.vCommun.TabIndex = 0;
            this.vCommun.Text = "Commun";
            this.avOptionCalcul.BackColor_ligne1 = Color.FromArgb(220, 0xe8, 0xff);
            this.avOptionCalcul.BackColor_ligne2 = SystemColors.Window;
            this.avOptionCalcul.DrawMode = DrawMode.OwnerDrawFixed;
            this.avOptionCalcul.DropDownStyle = ComboBoxStyle.DropDownList;
            this.avOptionCalcul.DropDownWidth = 360;
            this.avOptionCalcul.Enumeration = "GestionBase.Carte.CalculChAuto,GestionBase";
            this.avOptionCalcul.ForeColor_ligne1 = SystemColors.WindowText;
            this.avOptionCalcul.ForeColor_ligne2 = SystemColors.WindowText;
            this.avOptionCalcul.FormattingEnabled = true;
            this.avOptionCalcul.Location = new Point(9, 0x5d);
            this.avOptionCalcul.Name = "avOptionCalcul";
            this.avOptionCalcul.Size = new Size(0x12a, 0x15);
            this.avOptionCalcul.TabIndex = 3;
            this.avOptionCalcul.DataChanged += new EventHandler(this._DataChanged);
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = Color.Transparent;
            this.vLabel3.ForeColor = SystemColors.WindowText;
            this.vLabel3.Location = new Point(6, 0x44);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new Size(0x59, 13);
            this.vLabel3.TabIndex = 2;
            this.vLabel3.Text = "Options de calcul";
            this.vSansRemise.BackColor = Color.Transparent;
            this.vSansRemise.Checked = true;
            this.vSansRemise.CheckState = CheckState.Checked;
            this.vSansRemise.ImageFromIconPack = null;
            this.vSansRemise.Location = new Point(9, 0xb5);
            this.vSansRemise.Name = "vSansRemise";
            this.vSansRemise.Size = new Size(0x12a, 30);
            this.vSansRemise.TabIndex = 5;
            this.vSansRemise.Text = "Ne pas générer de chèques cadeaux si une remise caisse est saisie";
            this.vSansRemise.UseVisualStyleBackColor = true;
            this.vChAutoPaliers.BackColor = SystemColors.Window;
            this.vChAutoPaliers.ForeColor = SystemColors.WindowText;
            this.vChAutoPaliers.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.vChAutoPaliers.Location = new Point(0x1d8, 8);
            this.vChAutoPaliers.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.vChAutoPaliers.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.vChAutoPaliers.Name = "vChAutoPaliers";
            this.vChAutoPaliers.SelectionLength = 1;
            this.vChAutoPaliers.SelectionStart = 0;
            this.vChAutoPaliers.Size = new Size(0x73, 0x15);
            this.vChAutoPaliers.TabIndex = 8;
            this.vChAutoPaliers.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.vChAutoPaliers.ValueDouble = 0.0;
            this.vChAutoPaliers.ValueInt = 0;
            this.vChAutoPaliers.DataChanged += new EventHandler(this.vChAutoPaliers_DataChanged);
            this.vLabel7.BackColor = Color.Transparent;
            this.vLabel7.ForeColor = SystemColors.WindowText;
            this.vLabel7.Location = new Point(0x146, 8);
            this.vLabel7.Name = "vLabel7";
            this.vLabel7.Size = new Size(0x65, 0x15);
            this.vLabel7.TabIndex = 7;
            this.vLabel7.Text = "Nombre de paliers";
            this.vLabel7.TextAlign = ContentAlignment.MiddleLeft;
            this.vSeparator3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Top;
            this.vSeparator3.BackColor = SystemColors.Control;
            this.vSeparator3.ColorEnd = SystemColors.Control;
            this.vSeparator3.ColorStart = SystemColors.Control;
            this.vSeparator3.Location = new Point(0x139, 0);
            this.vSeparator3.Name = "vSeparator3";
            this.vSeparator3.Size = new Size(10, 0x13d);
            this.vSeparator3.TabIndex = 6;
            this.vSeparator3.TabStop = false;
            this.vSeparator3.VerticalSeparator = true;
            this.vSansFedilisation.BackColor = Color.Transparent;
            this.vSansFedilisation.Checked = true;
            this.vSansFedilisation.CheckState = CheckState.Checked;
            this.vSansFedilisation.ImageFromIconPack = null;
            this.vSansFedilisation.Location = new Point(9, 0x85);
            this.vSansFedilisation.Name = "vSansFedilisation";
            this.vSansFedilisation.Size = new Size(0x12a, 30);
            this.vSansFedilisation.TabIndex = 4;
            this.vSansFedilisation.Text = "Ne pas générer de chèques cadeaux si un autre système de fidélisation est utilisé lors de la vente";
            this.vSansFedilisation.UseVisualStyleBackColor = true;
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = Color.Transparent;
            this.vLabel2.ForeColor = SystemColors.WindowText;
            this.vLabel2.Location = new Point(6, 12);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new Size(0x116, 13);
            this.vLabel2.TabIndex = 0;
            this.vLabel2.Text = "Type de génération de chèques cadeaux en automatique";
            this.avAction.BackColor_ligne1 = Color.FromArgb(220, 0xe8, 0xff);
            this.avAction.BackColor_ligne2 = SystemColors.Window;
            this.avAction.DrawMode = DrawMode.OwnerDrawFixed;
            this.avAction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.avAction.DropDownWidth = 0xc0;
            this.avAction.Enumeration = "GestionBase.Carte.TypeChAuto,GestionBase";
            this.avAction.ForeColor_ligne1 = SystemColors.WindowText;
            this.avAction.ForeColor_ligne2 = SystemColors.WindowText;
            this.avAction.FormattingEnabled = true;
            this.avAction.Location = new Point(9, 0x23);
            this.avAction.Name = "avAction";
            this.avAction.Size = new Size(0x12a, 0x15);
            this.avAction.TabIndex = 1;
            this.avAction.DataChanged += new EventHandler(this._DataChanged);
            this.vChAutoRepate.BackColor = Color.Transparent;
            this.vChAutoRepate.ImageFromIconPack = null;
            this.vChAutoRepate.Location = new Point(0x149, 300);
            this.vChAutoRepate.Name = "vChAutoRepate";
            this.vChAutoRepate.Size = new Size(0x111, 0x11);
            this.vChAutoRepate.TabIndex = 10;
            this.vChAutoRepate.Text = "Répéter X fois le palier maximum";
            this.vChAutoRepate.UseVisualStyleBackColor = true;
            this.ListeChAutoSeuil.AllowDrop = true;
            this.ListeChAutoSeuil.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.ListeChAutoSeuil.BackColor_ligne1 = Color.FromArgb(220, 0xe8, 0xff);
            this.ListeChAutoSeuil.BackColor_ligne2 = SystemColors.Window;
            this.ListeChAutoSeuil.ColorDisable = SystemColors.GrayText;
            this.ListeChAutoSeuil.ColorFondTotal = SystemColors.Window;
            this.ListeChAutoSeuil.ColorGrille = Color.LightGray;
            this.ListeChAutoSeuil.ColorPreSelectFond = Color.FromArgb(0xe7, 0xed, 0xf5);
            this.ListeChAutoSeuil.ColorSelectContour = SystemColors.Highlight;
            this.ListeChAutoSeuil.ColorSelectFond = Color.FromArgb(0xb9, 0xcb, 0xe7);
            this.ListeChAutoSeuil.ColorTotal = SystemColors.WindowText;
            this.ListeChAutoSeuil.Columns.AddRange(new BColumnHeader[] { this.bColumnHeader1, this.bChAutoSeuil, this.bChPalier });
            this.ListeChAutoSeuil.DropBeforeItem = null;
            this.ListeChAutoSeuil.ForeColor_ligne1 = SystemColors.WindowText;
            this.ListeChAutoSeuil.ForeColor_ligne2 = SystemColors.WindowText;
            this.ListeChAutoSeuil.Location = new Point(0x149, 0x23);
            this.ListeChAutoSeuil.Name = "ListeChAutoSeuil";
            this.ListeChAutoSeuil.SaisieBox = true;
            this.ListeChAutoSeuil.Size = new Size(0x102, 0x106);
            this.ListeChAutoSeuil.TabIndex = 9;
            this.ListeChAutoSeuil.TailleHeader = 20;
            this.ListeChAutoSeuil.Tailleligne = 0x12;
            this.ListeChAutoSeuil.Text = "bListView1";
            this.ListeChAutoSeuil.TreeColumn = null;
            this.bColumnHeader1.AutoTrie = false;
            this.bColumnHeader1.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bColumnHeader1.ColForeColor = Color.Black;
            this.bColumnHeader1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bColumnHeader1.ForeColor = SystemColors.ControlText;
            this.bColumnHeader1.FormatChamp = ColumnCasing.Numeric;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this.ListeChAutoSeuil;
            this.bColumnHeader1.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.PosIndex = 0;
            this.bColumnHeader1.Text = "Paliers";
            this.bColumnHeader1.Width = 50;
            this.bChAutoSeuil.AutoTrie = false;
            this.bChAutoSeuil.ColAlign = ContentAlignment.MiddleRight;
            this.bChAutoSeuil.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bChAutoSeuil.ColForeColor = Color.Black;
            this.bChAutoSeuil.ColonneEdit = true;
            this.bChAutoSeuil.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bChAutoSeuil.ForeColor = SystemColors.ControlText;
            this.bChAutoSeuil.FormatChamp = ColumnCasing.Monetaire;
            this.bChAutoSeuil.IconPackImg = null;
            this.bChAutoSeuil.ListView = this.ListeChAutoSeuil;
            this.bChAutoSeuil.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.bChAutoSeuil.PosIndex = 1;
            this.bChAutoSeuil.Text = "Seuil";
            this.bChAutoSeuil.TypeSaisie = 1;
            this.bChAutoSeuil.Width = 90;
            this.bChPalier.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bChPalier.ColForeColor = Color.Black;
            this.bChPalier.ColonneEdit = true;
            this.bChPalier.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bChPalier.ForeColor = SystemColors.ControlText;
            this.bChPalier.FormatChamp = ColumnCasing.Monetaire;
            this.bChPalier.IconPackImg = null;
            this.bChPalier.ListView = this.ListeChAutoSeuil;
            this.bChPalier.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.bChPalier.PosIndex = 2;
            this.bChPalier.Text = "Remise";
            this.bChPalier.TypeSaisie = 1;
            this.bChPalier.Width = 90;
            this.vTabTypeCarte.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.vTabTypeCarte.Controls.Add(this.vCommun);
            this.vTabTypeCarte.Controls.Add(this.vmMagasin);
            this.vTabTypeCarte.Controls.Add(this.vFiltre);
            this.vTabTypeCarte.Controls.Add(this.vSArticles);
            this.vTabTypeCarte.Controls.Add(this.vTArrondi);
            this.vTabTypeCarte.Location = new Point(0, 30);
            this.vTabTypeCarte.Name = "vTabTypeCarte";
            this.vTabTypeCarte.SelectedIndex = 0;
            this.vTabTypeCarte.Size = new Size(610, 0x15a);
            this.vTabTypeCarte.TabIndex = 0;
            this.vSArticles.Controls.Add(this.vSModele);
            this.vSArticles.Controls.Add(this.vBFASup);
            this.vSArticles.Controls.Add(this.vBFAModif);
            this.vSArticles.Controls.Add(this.vBFACreate);
            this.vSArticles.Controls.Add(this.TWListeChAutoArticle);
            this.vSArticles.Location = new Point(4, 0x16);
            this.vSArticles.Name = "vSArticles";
            this.vSArticles.Size = new Size(0x25a, 320);
            this.vSArticles.TabIndex = 6;
            this.vSArticles.Text = "Sélection des articles";
            this.vSModele.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vSModele.IconSize = 0x20;
            this.vSModele.ImageFromIconPack = null;
            this.vSModele.Location = new Point(0x1a9, 0x12a);
            this.vSModele.MultiLineLabel = true;
            this.vSModele.Name = "vSModele";
            this.vSModele.Size = new Size(0xb2, 0x16);
            this.vSModele.TabIndex = 4;
            this.vSModele.Text = "Saisie modèles par modèles";
            this.vToolTip.SetToolTip(this.vSModele, "Saisie modèle par modèle des remises");
            this.vSModele.UseVisualStyleBackColor = true;
            this.vSModele.Click += new EventHandler(this.vSModele_Click);
            this.vBFASup.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.vBFASup.ButtonTemplate = VButtonTemplateType.Delete;
            this.vBFASup.IconSize = 0x20;
            this.vBFASup.Image = null;
            this.vBFASup.ImageAlign = ContentAlignment.MiddleLeft;
            this.vBFASup.ImageFromIconPack = "Supprimer";
            this.vBFASup.Location = new Point(0xa1, 0x12a);
            this.vBFASup.MultiLineLabel = true;
            this.vBFASup.Name = "vBFASup";
            this.vBFASup.Size = new Size(0x53, 0x17);
            this.vBFASup.TabIndex = 3;
            this.vBFASup.Text = "&Supprimer";
            this.vBFASup.UseVisualStyleBackColor = true;
            this.vBFAModif.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.vBFAModif.ButtonTemplate = VButtonTemplateType.Modify;
            this.vBFAModif.IconSize = 0x20;
            this.vBFAModif.Image = null;
            this.vBFAModif.ImageAlign = ContentAlignment.MiddleLeft;
            this.vBFAModif.ImageFromIconPack = "Modifier";
            this.vBFAModif.Location = new Point(80, 0x12a);
            this.vBFAModif.MultiLineLabel = true;
            this.vBFAModif.Name = "vBFAModif";
            this.vBFAModif.Size = new Size(0x4b, 0x17);
            this.vBFAModif.TabIndex = 2;
            this.vBFAModif.Text = "&Modifier";
            this.vBFAModif.UseVisualStyleBackColor = true;
            this.vBFACreate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.vBFACreate.ButtonTemplate = VButtonTemplateType.Create;
            this.vBFACreate.IconSize = 0x20;
            this.vBFACreate.Image = null;
            this.vBFACreate.ImageAlign = ContentAlignment.MiddleLeft;
            this.vBFACreate.ImageFromIconPack = "Creer";
            this.vBFACreate.Location = new Point(-1, 0x12a);
            this.vBFACreate.MultiLineLabel = true;
            this.vBFACreate.Name = "vBFACreate";
            this.vBFACreate.Size = new Size(0x4b, 0x17);
            this.vBFACreate.TabIndex = 1;
            this.vBFACreate.Text = "&Créer";
            this.vBFACreate.UseVisualStyleBackColor = true;
            this.TWListeChAutoArticle.ActiveLecture = false;
            this.TWListeChAutoArticle.AllowDrop = true;
            this.TWListeChAutoArticle.BackColor_ligne1 = Color.FromArgb(220, 0xe8, 0xff);
            this.TWListeChAutoArticle.BackColor_ligne2 = SystemColors.Window;
            this.TWListeChAutoArticle.BCreer = this.vBFACreate;
            this.TWListeChAutoArticle.BModifier = this.vBFAModif;
            this.TWListeChAutoArticle.BSelect = null;
            this.TWListeChAutoArticle.BSupprimer = this.vBFASup;
            this.TWListeChAutoArticle.ClassWrites = null;
            this.TWListeChAutoArticle.ColorDisable = SystemColors.GrayText;
            this.TWListeChAutoArticle.ColorFondTotal = SystemColors.Window;
            this.TWListeChAutoArticle.ColorGrille = Color.LightGray;
            this.TWListeChAutoArticle.ColorPreSelectFond = Color.FromArgb(0xe7, 0xed, 0xf5);
            this.TWListeChAutoArticle.ColorSelectContour = SystemColors.Highlight;
            this.TWListeChAutoArticle.ColorSelectFond = Color.FromArgb(0xb9, 0xcb, 0xe7);
            this.TWListeChAutoArticle.ColorTotal = SystemColors.WindowText;
            this.TWListeChAutoArticle.Columns.AddRange(new BColumnHeader[] { this.bColumnHeader6, this.bType, this.bValeur });
            this.TWListeChAutoArticle.DropBeforeItem = null;
            this.TWListeChAutoArticle.ForeColor_ligne1 = SystemColors.WindowText;
            this.TWListeChAutoArticle.ForeColor_ligne2 = SystemColors.WindowText;
            this.TWListeChAutoArticle.Location = new Point(0, 0);
            this.TWListeChAutoArticle.Name = "TWListeChAutoArticle";
            this.TWListeChAutoArticle.Size = new Size(0x25b, 0x124);
            this.TWListeChAutoArticle.TabIndex = 0;
            this.TWListeChAutoArticle.TailleHeader = 20;
            this.TWListeChAutoArticle.Tailleligne = 0x12;
            this.TWListeChAutoArticle.TreeColumn = null;
            this.TWListeChAutoArticle.TypeFormSaisie = "Clients.Carte.ParamFiltreChAuto, Clients";
            this.TWListeChAutoArticle.EventApresValidation += new EventHandler(this.TWListeChAutoArticle_EventApresValidation);
            this.TWListeChAutoArticle.EventModification += new EventData(this.TWListeChAutoArticle_EventCreation);
            this.TWListeChAutoArticle.EventCreation += new EventData(this.TWListeChAutoArticle_EventCreation);
            this.TWListeChAutoArticle.EventSuppression += new EventData(this.TWListeChAutoArticle_EventCreation);
            this.bColumnHeader6.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bColumnHeader6.ColForeColor = Color.Black;
            this.bColumnHeader6.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bColumnHeader6.ForeColor = SystemColors.ControlText;
            this.bColumnHeader6.IconPackImg = null;
            this.bColumnHeader6.ListView = this.TWListeChAutoArticle;
            this.bColumnHeader6.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.bColumnHeader6.PosIndex = 0;
            this.bColumnHeader6.Text = "Libellé";
            this.bColumnHeader6.Width = 90;
            this.bType.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bType.ColForeColor = Color.Black;
            this.bType.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bType.ForeColor = SystemColors.ControlText;
            this.bType.FormatChamp = ColumnCasing.Normal;
            this.bType.IconPackImg = null;
            this.bType.ListView = this.TWListeChAutoArticle;
            this.bType.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.bType.PosIndex = 1;
            this.bType.Text = "Type ";
            this.bType.Width = 90;
            this.bValeur.ColAlign = ContentAlignment.MiddleRight;
            this.bValeur.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bValeur.ColForeColor = Color.Black;
            this.bValeur.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bValeur.ForeColor = SystemColors.ControlText;
            this.bValeur.FormatChamp = ColumnCasing.ProcString;
            this.bValeur.IconPackImg = null;
            this.bValeur.ListView = this.TWListeChAutoArticle;
            this.bValeur.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.bValeur.PosIndex = 2;
            this.bValeur.Text = "Valeur";
            this.bValeur.Width = 50;
            this.vTArrondi.Controls.Add(this.controlArrondi1);
            this.vTArrondi.Location = new Point(4, 0x16);
            this.vTArrondi.Name = "vTArrondi";
            this.vTArrondi.Size = new Size(0x25a, 320);
            this.vTArrondi.TabIndex = 7;
            this.vTArrondi.Text = "Arrondi";
            this.controlArrondi1.Arrondi = (Arrondi)resources.GetObject("controlArrondi1.Arrondi");
            this.controlArrondi1.BackColor = SystemColors.Control;
            this.controlArrondi1.Dock = DockStyle.Fill;
            this.controlArrondi1.Location = new Point(0, 0);
            this.controlArrondi1.Name = "controlArrondi1";
            this.controlArrondi1.Size = new Size(0x25a, 320);
            this.controlArrondi1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.Controls.Add(this.vTabTypeCarte);
            base.Controls.Add(this.vLabel1);
            base.Controls.Add(this.vLibelle);
            base.Name = "ParamChAutoModif";
            base.Size = new Size(610, 0x178);
            this.vFiltre.ResumeLayout(false);
            this.vFiltre.PerformLayout();
            this.vmMagasin.ResumeLayout(false);
            this.vCommun.ResumeLayout(false);
            this.vCommun.PerformLayout();
            this.vTabTypeCarte.ResumeLayout(false);
            this.vSArticles.ResumeLayout(false);
            this.vTArrondi.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
