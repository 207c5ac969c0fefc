using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Filters;
using Filters.Extractor;
using ExtractionWindow;
using RenraLix;
using cyvaVia;
using Browse;
using Listes;

namespace Gueltes
{
    using ObnoTor;
    using DesignProgress;
    using LienSGBDM;
    using PlugIns;
    using RepClient;
    using RepGestionBase;
    using RepGestionSQL;
    using TemplateObjet;
    using TemplateRecord;
    using MelnoBex;

    /// <summary>
    /// Describes the 'Definition of Gueltes' window
    /// </summary>
    public partial class DefinePlan : RecordObjectControl, IPluggable
    {
        Browse.Browse _BrowseToRefresh = null;

        /// <summary>
        /// Gueltes saving class
        /// </summary>
        ManageGuelte _ManageGuelte = new ManageGuelte(Parametre.CurrentUser.Params);

        // Paliers de gueltes
        List<Palier> _PaliersTries = new List<Palier>(); // Copie triée de la liste ce _Paliers (pour affichage et traitement)
        Dictionary<int, Palier> _Paliers = new Dictionary<int, Palier>();

        /// <summary>
        /// Default constructor
        /// </summary>
        public DefinePlan()
        {
            InitializeComponent();
            // Sets the tables that the sales filter is built on.
            frontEndFilterComponent1.FilterQuery("FROM modele, magasin, vendeur, membre, libtaille, detvte, critmod");
            frontEndFilterComponent1.SelectionChanged += new System.EventHandler(frontEndFilterComponent1_SelectionChanged);

            // Two numeric input controls, one for the quantity column and one for the gain column.
            this.listPaliers.ControlSaisies.Add(new RenraLix.AvRControlNumerique());
            this.listPaliers.ControlSaisies.Add(new RenraLix.AvRControlNumerique());
            this.listPaliers.ThreadStart = new ListeAvecBouton.ListDelegateOrder(this.LoadListePaliers);
        }

        /// <summary>
        /// To update checkbox "options de vente si e filtre change"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frontEndFilterComponent1_SelectionChanged(object sender, EventArgs e)
        {
            // Assignment is skipped when the value already matches, since setting Checked raises
            // CheckedChanged, which writes back into the filter.
            bool chekByte = this.getIgnoreRemisesCaisse();
            if (vCheckBoxOptVteRemise.Checked != chekByte)
                vCheckBoxOptVteRemise.Checked = chekByte;
            bool chekSoldes = this.getIgnoreRemisesSoldes();
            if (vCheckBoxOptVteSolde.Checked !=chekSoldes)
                vCheckBoxOptVteSolde.Checked = chekSoldes;
        }

        /// <summary>
        /// Gets the title of the non modal window on creation
        /// </summary>
        /// <returns></returns>
        protected override string GetTitleOnCreate()
        {
            return "Création d'un plan de gueltes";
        }

        /// <summary>
        /// Gets the title of the non modal window on update
        /// </summary>
        /// <returns></returns>
        protected override string GetTitleOnUpdate()
        {
            return "Modification d'un plan de guelte";
        }

        /// <summary>
        /// Sets the Linked Browse component on current window
        /// </summary>
        public override void SetBrowseContext(object Data)
        {
            // Data must be an object array holding the plan number (string) and the browse to
            // refresh.
            object[] tabElements = (object[])Data;
            string noPlan = (string)tabElements[0];
            _BrowseToRefresh = (Browse.Browse)tabElements[1];

            // An empty plan number means a new plan, so there is nothing to load.
            if (noPlan != "")
            {
                Traitment treatment = new Traitment();
                treatment.ContextData = noPlan;
                treatment.TraitmentProc += new Traitment.TraitmentEventHandler(this.loadPlanGuelte_TraitmentProc);
                treatment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(this.loadPlanGuelte_TraitmentComplete);
                treatment.BeginExecute(this.FindForm());
            }
        }

        /// <summary>
        /// Called by Traitment class on processing charger un plan de guelte
        /// donnees.
        /// </summary>
        void loadPlanGuelte_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            this._ManageGuelte.LoadFromNoPlanGuelte(Source, SGBDM.ListeConnexions, Convert.ToString(Source.ContextData));
        }

        /// <summary>
        /// Called by Traitment class after processing charger un plan de guelte
        /// donnees complete.
        /// </summary>
        void loadPlanGuelte_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            //On met à jour les composants graphiques (Dates, Filtres, libelle, les evts déclanchers et remises cumulables .
            this.vTextBoxGuelteName.Text = _ManageGuelte.LibellePlan;

            this.avDateDebut.Date = _ManageGuelte.DateDebut;
            // DateTime(1, 1, 1) is the stored marker for "no end date". SaveData writes the same
            // value when the end date is unused, so both sides must change together.
            if (_ManageGuelte.DateFin == new DateTime(1, 1, 1))
            {
                this.avDateFin.IsUsed = false;
            }
            else
            {
                this.avDateFin.IsUsed = true;
                this.avDateFin.Date = _ManageGuelte.DateFin;
            }

            this.frontEndFilterComponent1.XMLFilter = _ManageGuelte.FiltreXML;

            // The checkboxes are read back from the loaded filter rather than stored separately,
            // so the filter is the single source for both options.
            this.vCheckBoxOptVteRemise.Checked = getIgnoreRemisesCaisse();
            this.vCheckBoxOptVteSolde.Checked = getIgnoreRemisesSoldes();

            this.avComboBoxEnumDeclencheurs.SelectedItem = _ManageGuelte.TypeDeclencheur;

            this.avComboBoxEnumGains.SelectedItem = _ManageGuelte.TypeGain;

            // Chargement paliers
            foreach(Palier p in _ManageGuelte.ListPaliers)
            {
                this.AddPalier(p);
            }
            this.listPaliers.GeneListe();
        }

        /// <summary>
        /// MAD de la liste des paliers
        /// </summary>
        /// <param name="IndexDeSelection"></param>
        /// <param name="Items"></param>
        private void LoadListePaliers(ref BListViewItem IndexDeSelection, BListViewItemCollection Items)
        {
            // Sorts by quantity on every refresh, so tiers added or edited out of order are listed
            // ascending.
            this._PaliersTries.Sort(Palier.SortByQte);
            foreach (Palier p in this._PaliersTries)
            {
                // Tiers flagged Deleted stay in memory for the save but are hidden from the list.
                if (!p.Deleted)
                {
                    BListViewItem it = new BListViewItem(2);
                    it.data[0].donnee = p.Valeur;
                    it.data[1].donnee = p.Gain;
                    it.Tag = p;
                    Items.Add(it);
                }
            }
        }

        /// <summary>
        /// Update pourcentage Gain ou montant Gain pour un palier.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listePaliers_ValideEdit(object sender, EventArgsEdit e)
        {
            // The edit only counts if the input control accepts the value and the row index is
            // within the list.
            if (this.listPaliers.ControlSaisies[this.listPaliers.Columns[e.Colonne].TypeSaisie].OnValidating() && e.Ligne >= 0 && e.Ligne < this.listPaliers.Items.Count)
            {
                Palier editPalier = (Palier)this.listPaliers.Items[e.Ligne].Tag;
                switch (e.Colonne)
                {
                    case 0: // Modif Numéro Palier
                        // Column 0 uses TypeSaisie 1, so its value is read from ControlSaisies[1];
                        // the gain column uses TypeSaisie 2 and reads ControlSaisies[2].
                        int newNoPalier = Convert.ToInt32(this.listPaliers.ControlSaisies[1].Donnee);
                        int oldNoPalier = Convert.ToInt32(this.listPaliers.Items[e.Ligne].data[e.Colonne].donnee);
                        // _Paliers is keyed by tier quantity, so a quantity already held by
                        // another tier is refused. Re-entering the tier's own quantity is allowed.
                        if (this._Paliers.ContainsKey(newNoPalier)
                            && newNoPalier != oldNoPalier)
                        {
                            e.Valide = false; // Le numéro de palier existe on peut pas le rentrer comme nouveau
                            break;
                        }
                        editPalier.Valeur = newNoPalier;
                        // The tier is re-keyed under its new quantity. _PaliersTries holds the
                        // same object, so it picks up the change and is re-sorted on the next
                        // GeneListe.
                        this._Paliers.Remove(oldNoPalier);
                        this._Paliers[newNoPalier] = editPalier;
                        break;
                    case 1: // Modif du gain
                        editPalier.Gain = Convert.ToDecimal(this.listPaliers.ControlSaisies[2].Donnee);
                        break;
                }
            }
        }

        /// <summary>
        /// Activement / desactivemt le bouton "supprimer"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listPaliers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete is enabled only when a row is selected and at least one tier exists.
            if (this.listPaliers.SelectValide() && this._Paliers.Count > 0)
            {
                this.vButtonSuppPalier.Enabled = true;
            }
            else
            {
                this.vButtonSuppPalier.Enabled = false;
            }
        }

        /// <summary>
        /// Ajouter un palier à la liste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vButtonAddPalier_Click(object sender, EventArgs e)
        {
            int p1 = 0;
            int p0 = 0;
            foreach (Palier p in this._PaliersTries)
            {
                p0 = p1;
                p1 = p.Valeur;
            }
            // Next step repeats the gap between the last two tiers in list order. Example: tiers
            // 10 and 15 give 15 + 5 = 20. With one tier of 10 the gap is 10, so 20. With no tiers
            // both values stay 0 and the result becomes 1.
            int valeur = p1 + Convert.ToInt32(System.Math.Abs(p1 - p0));
            if (valeur == 0)
                valeur = 1;
            Palier np = new Palier(valeur);
            this.AddPalier(np);
        }

        /// <summary>
        /// Update les collection de palier après l'ajout d'un nouveau
        /// </summary>
        /// <param name="p"></param>
        void AddPalier(Palier p)
        {
            if (!this._Paliers.ContainsKey(p.Valeur))
            {
                this._Paliers.Add(p.Valeur, p);
                this._PaliersTries.Add(p);   // Ajouter au DataSource pour mise à jour
                this.listPaliers.GeneListe();
            }
        }

        /// <summary>
        /// Supprimer le palier sélectionner de la liste.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vButtonSuppPalier_Click(object sender, EventArgs e)
        {
            if (this.listPaliers.SelectValide())
            {
                Palier p = (Palier)this.listPaliers.Items[this.listPaliers.Selected].Tag;
                // A tier with a NoPalier is only flagged Deleted and stays in both collections, so
                // the save still carries it. A tier never saved is dropped outright.
                if (p.NoPalier != "")
                    p.Deleted = true;
                else
                    this.RemovePalier(p);
                this.listPaliers.GeneListe();
            }
        }

        /// <summary>
        /// Update les collection de palier après la suppression
        /// </summary>
        /// <param name="p"></param>
        void RemovePalier(Palier p)
        {
            if (this._Paliers.ContainsKey(p.Valeur))
            {
                this._Paliers.Remove(p.Valeur);
                this._PaliersTries.Remove(p);   // Retirer du DataSource pour mise à jour
            }
        }

        /// <summary>
        /// Ventes en remises cumulable.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vCheckBoxOptVteRemise_CheckedChanged(object sender, EventArgs e)
        {
            this.setIgnoreRemisesCaisse(this.vCheckBoxOptVteRemise.Checked);
        }

        /// <summary>
        /// Ventes non solées possible.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vCheckBoxOptVteSolde_CheckedChanged(object sender, EventArgs e)
        {
            this.setIgnoreRemisesSoldes(this.vCheckBoxOptVteSolde.Checked);
        }

        /// <summary>
        /// Checks fields before save
        /// </summary>
        /// <returns></returns>
        protected override bool CheckData()
        {
            bool cok = true; // Info if OK

            if (this.vTextBoxGuelteName.Text.Trim() == "")
            {
                new VCtrlHotSpot(this.vTextBoxGuelteName, 150994945);
                cok = false;
            }

            DateTime date = this.avDateDebut.Date;
            // Dates before year 1800 are treated as unset or invalid.
            if (date.Year < 1800)
            {
                new VCtrlHotSpot(this.avDateDebut, 150994945);
                cok = false;
            }
            if (this.avDateFin.IsUsed)
            {
                if (this.avDateFin.Date.Year < 1800)
                {
                    new VCtrlHotSpot(this.avDateFin, 150994945);
                    cok = false;
                }
            }
            // At least one tier is required. This count includes tiers flagged Deleted.
            if (this._PaliersTries.Count == 0)
            {
                new VCtrlHotSpot(this.listPaliers, 150994945);
                cok = false;
            }
            // A filter that covers stores using more than one currency is refused.
            if (CheckMonnaies())
            {
                cok = false;
            }

            return cok;
        }
        public bool CheckMonnaies()
        {
            if (SGBDM.Magasins.IsMultiMonnaie(this.frontEndFilterComponent1))
            {
                new VCtrlHotSpot(this.vButtonFiltre, 150995010);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Save data
        /// </summary>
        public override void SaveData()
        {
            // Nothing is copied into _ManageGuelte unless every check passes.
            if (!this.CheckData())
                return;

            this._ManageGuelte.LibellePlan  = this.vTextBoxGuelteName.Text;
            this._ManageGuelte.DateDebut    = this.avDateDebut.Date;
            if (this.avDateFin.IsUsed)
                this._ManageGuelte.DateFin  = this.avDateFin.Date;
            else
                this._ManageGuelte.DateFin  = new DateTime(1, 1, 1);
            this._ManageGuelte.FiltreXML    = frontEndFilterComponent1.XMLFilter;

            this._ManageGuelte.TypeDeclencheur = (TypeDeclencheur)(this.avComboBoxEnumDeclencheurs.SelectedItem);

            this._ManageGuelte.TypeGain = (TypeGain)(this.avComboBoxEnumGains.SelectedItem);

            // Passes the shared list itself, so deleted-flagged tiers are handed to the save too.
            this._ManageGuelte.ListPaliers = _PaliersTries;

            Traitment treatment = new Traitment();
            treatment.TraitmentProc += new Traitment.TraitmentEventHandler(this.saveDatas_TraitmentProc);
            treatment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(this.saveDatas_TraitmentComplete);
            treatment.BeginExecute(this.FindForm());
        }

        /// <summary>
        /// Sauvegarde du plan de guelte en local et envoi au replicateur.
        /// Called by the Traitment class to save data.
        /// </summary>
        void saveDatas_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            RepMessage reponse = SGBDM.SendToReplicateur(Source, _ManageGuelte.SavePlanGueltes(Source));
            // Any answer code other than 250 from the replication server is thrown as an error.
            // The completion handler then leaves the window open.
            if ((int)reponse.AnswerCode != 250)
            {
                throw new RepException(reponse);
            }
        }

        /// <summary>
        /// Saves guelte infos and create filter
        /// </summary>
        void saveDatas_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // The linked browse is refreshed and the window closed only when the save raised no
            // error.
            if (Error == null)
            {
                if (this._BrowseToRefresh != null)
                {
                    this._BrowseToRefresh.GeneListe();
                }
                this.FindForm().Close();
            }
        }
        /// <summary>
        /// Etat si l'option de ventes en remise est cumulable.
        /// </summary>
        /// <returns></returns>
        public bool getIgnoreRemisesCaisse()
        {
            return this.frontEndFilterComponent1.RAWFilter.IsFiltered("RemisesCaisse", "false");
        }
        public bool getIgnoreRemisesSoldes()
        {
            return this.frontEndFilterComponent1.RAWFilter.IsFiltered("Soldes", "false");
        }
        public void setIgnoreRemisesCaisse(bool value)
        {
            // Nothing is done when the filter already matches the requested state. That also ends
            // the loop between the checkbox and the filter's SelectionChanged.
            if (getIgnoreRemisesCaisse() != value)
            {
                // Clears any partial selection on the field first, so that afterwards the only
                // exclusion is the "false" value or none at all.
                this.frontEndFilterComponent1.IncludeAll("RemisesCaisse");
                if (value)
                    this.frontEndFilterComponent1.Exclude("RemisesCaisse", "false");
            }
        }
        public void setIgnoreRemisesSoldes(bool value)
        {
            if (getIgnoreRemisesSoldes() != value)
            {
                this.frontEndFilterComponent1.IncludeAll("Soldes");
                if (value)
                    this.frontEndFilterComponent1.Exclude("Soldes", "false");
            }
        }

        #region IPluggable Membres

        EventHandler Evplugin = null;
        public event EventHandler EvPlugIn
        {
            add { Evplugin+=value; }
            remove { Evplugin-=value; }
        }

        public void RunPlug(PluginEntry Options, object Param)
        {
            object[] p = (object[])Param;
            // Only acts when called with a filter parameter. The filter passed in p[1] is copied
            // into the new plan's filter.
            if ((PluginSelectList.TypeParam)p[0] != ((PluginSelectList)Options).TypeDonnees) // En appel de filtre
                return;
            // Create the window (that really contains the object) and place it on the desktop
            VForm window = CreateRecordWindow(null);
            window.Owner = null;
            this.frontEndFilterComponent1.XMLFilter = ((FilterComponent)p[1]).XMLFilter;
            // An empty plan number opens the window as a new plan.
            this.LoadData("");
            if (Evplugin != null)
                Evplugin(this, EventArgs.Empty);
        }

        #endregion
    }
}
