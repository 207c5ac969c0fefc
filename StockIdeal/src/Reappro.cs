/*
 * A settings panel for a restocking task. LoadFromString fills the controls from a ReapproArgs
 * read from XML. On Load, a background Traitment reloads stores and suppliers and merges in the
 * priorities already held in those arguments. The user can reorder and tick stores and suppliers,
 * CheckOptions validates the choices, and SaveToString writes every control back into the same
 * ReapproArgs and returns its XML. SaveToString also starts sending the store and supplier
 * priorities to the replicator. All of these methods share _Reappro_args and the two priority
 * managers, so LoadFromString must run before Load if the saved priorities are to be merged into
 * the reloaded lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LoadResources;
using MelnoBex;
using RepGestionBase;
using RepGestionBase.Replication;
using RepClient;
using DesignProgress;
using RepGestionSQL;
using LienSGBDM;
using norteRo.StockMini;
using Parametre;
using Filters;
using ObnoTor;

namespace StockIdeal
{
    public partial class Reappro : VUserControl, RepGestionBase.Utilitaire.TacheCron.ICronConfControl
    {
        /// <summary>
        /// The settings object shared by every method. LoadFromString replaces it, Reappro_Load
        /// reads its saved priorities, and SaveToString overwrites its fields and serialises it.
        /// Fields that SaveToString does not assign keep whatever the last load put there.
        /// </summary>
        private ReapproArgs _Reappro_args = new ReapproArgs();

        /// <summary>
        /// Store priorities, in separate emitter (E) and receiver (R) orders.
        /// loadPrios_TraitmentProc replaces the whole object after each load, so never keep a
        /// reference to the old instance.
        /// </summary>
        private ManagePrioMag _ManagePrioMags = new ManagePrioMag();
        /// <summary>
        /// Supplier priorities. Like the store manager, loadPrios_TraitmentProc replaces the whole
        /// object after each load.
        /// </summary>
        private ManagePrioFourn _ManagePrioFourns = new ManagePrioFourn();

        #region Constructeurs
        public Reappro()
        {
            InitializeComponent();

            // Every store column, including the two on the filter tab, gets the store header
            // format before its text is replaced by the translated title below.
            Browse.AutoFormat.ForceFormat(
                bColMagPrioE,
                Browse.FormatHeaderType.Magasin,
                string.Empty);
            Browse.AutoFormat.ForceFormat(
                bColMagPrioR,
                Browse.FormatHeaderType.Magasin,
                string.Empty);
            Browse.AutoFormat.ForceFormat(
                bColMagPrioE2,
                Browse.FormatHeaderType.Magasin,
                string.Empty);
            Browse.AutoFormat.ForceFormat(
                bColMagPrioR2,
                Browse.FormatHeaderType.Magasin,
                string.Empty);

            bColMagPrioE.Text = LoadPack.Translate("Magasins émetteurs");
            bColMagPrioR.Text = LoadPack.Translate("Magasins récepteurs");
            bColMagPrioE2.Text = LoadPack.Translate("Magasins émetteurs");
            bColMagPrioR2.Text = LoadPack.Translate("Magasins récepteurs");

            // The filter button works on the base restocking query built for the current user's
            // parameters.
            frontEndFilterComponent1.FilterQuery(ManageReappro.GetBaseQuery(CurrentUser.Params));

            // The transfer-type combo is given the TD and DT values of RepCommon.OpTra as its
            // filter.
            avComboBoxEnumTypeTra.Filter(RepCommon.OpTra.TD, RepCommon.OpTra.DT);
        }
        #endregion

        #region Chargement des magasins & fournisseurs
        /// <summary>
        /// Starts the load as a Traitment that blocks windowToBlock. The two old priority sets are
        /// passed as context in the order supplier then store, and loadPrios_TraitmentProc reads
        /// them back at indexes 0 and 1, so that order must not change.
        /// </summary>
        public void LoadMagsAndFourns(Form windowToBlock, ManagePrioFourn OldPrioFourn, ManagePrioMag OldPrioMag)
        {
            this._ParentWindow = windowToBlock;
            Traitment Chargement = new Traitment();
            Chargement.TraitmentProc += new Traitment.TraitmentEventHandler(loadPrios_TraitmentProc);
            Chargement.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(loadPrios_TraitmentComplete);
            Chargement.BeginExecute(windowToBlock, OldPrioFourn, OldPrioMag);
        }

        /// <summary>
        /// Builds fresh managers from the database using the current session filter and merges in
        /// the old priorities. It assigns the fields only at the end, so the lists keep their
        /// previous data until loadPrios_TraitmentComplete refreshes them.
        /// </summary>
        private void loadPrios_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            ManagePrioMag ToFill = new ManagePrioMag();
            ManagePrioFourn FournsToFill = new ManagePrioFourn();

            ManagePrioFourn OldFournsToFill = (ManagePrioFourn)((object[])Source.ContextDatas)[0];
            ManagePrioMag OldMagsToFill = (ManagePrioMag)((object[])Source.ContextDatas)[1];

            ToFill.LoadAllMags(Source, CurrentUser.Params, ExtractionWindow.FrontEndFilterComponent.CurrentSessionFF.ToXML(), SGBDM.ListeConnexions);
            FournsToFill.LoadAllFourns(Source, CurrentUser.Params, ExtractionWindow.FrontEndFilterComponent.CurrentSessionFF.ToXML(), SGBDM.ListeConnexions);

            // An empty old supplier set is not merged, so a fresh load keeps the order
            // LoadAllFourns produced.
            if (OldFournsToFill != null && OldFournsToFill.Fournisseurs.Count > 0)
                FournsToFill.MergePrio(OldFournsToFill);

            // Old store priorities are merged only when both the emitter and receiver sets are
            // non-empty; if either is empty, nothing old is kept.
            if (OldMagsToFill != null && OldMagsToFill.MagasinsE.Count > 0 && OldMagsToFill.MagasinsR.Count > 0)
                ToFill.MergePrio(OldMagsToFill);

            this._ManagePrioMags = ToFill;
            this._ManagePrioFourns = FournsToFill;
        }

        /// <summary>
        /// Rebuilds all five lists from the managers. Stores are sorted by priority and then
        /// renumbered from zero with no gaps, writing the new numbers back into the Magasin
        /// objects. For example, E priorities 3, 7 and 12 become 0, 1 and 2. Each sorted list is
        /// shared by two browsers, so ticking a store on either tab changes the same object.
        /// </summary>
        private void RefreshPrioList()
        {
            List<Magasin> SortedE = new List<Magasin>(this._ManagePrioMags.MagasinsE.Values);
            SortedE.Sort(Magasin.SortByPrioriteE);
            int NoPrioE = 0;
            foreach (Magasin M in SortedE)
                M.PrioriteE = NoPrioE++;
            this.listeAvecBoutonPrioMagsE.Liste = SortedE;
            this.listeAvecBoutonPrioMagsE.GeneListeNonThread();

            this.browseMagE.Liste = SortedE;
            this.browseMagE.GeneListeNonThread();

            List<Magasin> SortedR = new List<Magasin>(this._ManagePrioMags.MagasinsR.Values);
            SortedR.Sort(Magasin.SortByPrioriteR);
            int NoPrioR = 0;
            foreach (Magasin M in SortedR)
                M.PrioriteR = NoPrioR++;
            this.listeAvecBoutonPrioMagsR.Liste = SortedR;
            this.listeAvecBoutonPrioMagsR.GeneListeNonThread();

            this.browseMagR.Liste = SortedR;
            this.browseMagR.GeneListeNonThread();

            // Suppliers are shown in the manager's own order, with no sort or renumbering here.
            this.listeAvecBoutonPrioFourn.Liste = this._ManagePrioFourns.Fournisseurs;
            this.listeAvecBoutonPrioFourn.GeneListeNonThread();

            // Reapplies the enabled state and visible tabs, because the generated lists do not
            // keep the state set by the radio buttons.
            this.TypePrioChanged();
        }

        private void loadPrios_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // When the load failed, the lists keep their current contents and no refresh runs.
            if (Error == null)
                RefreshPrioList();
        }

        #endregion

        #region Events

        /// <summary>
        /// Shared by the three safety-margin radio buttons. Both numeric boxes are disabled first,
        /// then only the one for the checked mode is enabled. The "none" mode therefore leaves both
        /// disabled.
        /// </summary>
        private void vRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.vNumericUpDownFixe.Enabled = false;
            this.vNumericUpDownPercent.Enabled = false;
            if (this.vRadioButtonFixe.Checked)
                this.vNumericUpDownFixe.Enabled = true;
            if (this.vRadioButtonPourcent.Checked)
                this.vNumericUpDownPercent.Enabled = true;
        }

        private void vCheckBoxTransferts_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking a method closes the "choose at least one method" hotspot that CheckOptions
            // may have shown.
            if (this._WarningTypeReappro != null && this.vCheckBoxTransferts.Checked)
                this._WarningTypeReappro.Close();

            // The depot-spreading option can only be used with transfers.
            if (this.vCheckBoxTransferts.Checked)
                this.vCheckBoxDepotSpecial.Enabled = true;
            else
                this.vCheckBoxDepotSpecial.Enabled = false;
        }

        private void vCheckBoxCommandes_CheckedChanged(object sender, EventArgs e)
        {
            if (this._WarningTypeReappro != null && this.vCheckBoxCommandes.Checked)
                this._WarningTypeReappro.Close();

            // Ticking orders resets the planned delivery date to now. This is why LoadFromString
            // sets the date after the method checkboxes.
            if (this.vCheckBoxCommandes.Checked)
            {
                this.avDatePrev.Date = DateTime.Now;
                this.listeAvecBoutonPrioFourn.Enabled = true;
            }
            else
                this.listeAvecBoutonPrioFourn.Enabled = false;

            this.vLabelDatePrev.Enabled = this.vCheckBoxCommandes.Checked;
            this.avDatePrev.Enabled = this.vCheckBoxCommandes.Checked;
        }

        /// <summary>
        /// Runs every check and does not stop at the first failure, so all the problems are shown
        /// at once, each as a hotspot on its control. The method hotspot and the store hotspots are
        /// kept in fields so that the matching change handlers can close them.
        /// </summary>
        public bool CheckOptions()
        {
            bool ToutBon = true;

            if (!this.vCheckBoxCommandes.Checked
                && !this.vCheckBoxTransferts.Checked)
            {
                ToutBon = false;
                this._WarningTypeReappro = new VCtrlHotSpot(this.vGroupBoxMethReappro, 0x0900003B);
            }

            // A percentage margin must be strictly positive; zero fails the check.
            if (this.vRadioButtonPourcent.Checked && this.vNumericUpDownPercent.Value <= 0)
            {
                ToutBon = false;
                new VCtrlHotSpot(this.vNumericUpDownPercent, 0x09000002);
            }

            #region dont au moins un fournisseur et un magasin à réappro
            // Store lists are checked only when transfers are chosen and store priorities are set
            // by hand. At least one active store is needed on each side.
            if (this.vCheckBoxTransferts.Checked
                && this.vRadioButtonForcePrioMag.Checked)
            {
                int NoMag = 0;
                Magasin M;
                foreach (Listes.BListViewItem BM in this.listeAvecBoutonPrioMagsE.Items)
                {
                    // The loop breaks at the first active store, so NoMag can only be 0 or 1.
                    M = (Magasin)this.listeAvecBoutonPrioMagsE.GetChampDeReference(BM);
                    if (M.ActifE)
                    {
                        NoMag++;
                        break;
                    }
                }

                if (NoMag == 0)
                {
                    ToutBon = false;
                    this._VMagE = new VCtrlHotSpot(this.listeAvecBoutonPrioMagsE, 0x09000001);
                }

                NoMag = 0;
                foreach (Listes.BListViewItem BM in this.listeAvecBoutonPrioMagsR.Items)
                {
                    M = (Magasin)this.listeAvecBoutonPrioMagsR.GetChampDeReference(BM);
                    if (M.ActifR)
                    {
                        NoMag++;
                        break;
                    }
                }

                if (NoMag == 0)
                {
                    ToutBon = false;
                    this._VMagR = new VCtrlHotSpot(this.listeAvecBoutonPrioMagsR, 0x09000001);
                }

                // This case shows hotspots on the fixed-margin button and on the forced
                // alert-stock box, but it does not change ToutBon.
                if (this.vCheckBoxRedifStockMini.Checked && this.vNumericUpDownForceStockAlerte.Value == 0 && !this.vRadioButtonFixe.Checked)
                {
                    new VCtrlHotSpot(this.vRadioButtonFixe, 0x09000021);
                    new VCtrlHotSpot(this.vNumericUpDownForceStockAlerte, 0x09000021);
                }

            }
            #endregion

            return ToutBon;
        }


        #region Prio magasin
        /// <summary>
        /// Moves the selected emitter store up. It calls UpdatePrioMagE with -1, and
        /// RefreshPrioList then renumbers all stores from zero, so the priorities stay consecutive.
        /// Nothing happens when the list has no valid selection.
        /// </summary>
        private void vButtonPrioMagE_Up_Click(object sender, EventArgs e)
        {
            if (this.listeAvecBoutonPrioMagsE.SelectValide())
            {
                int IndexSelect = this.listeAvecBoutonPrioMagsE.Selected;
                // The Magasin object is read from the item's data slot at index Columns.Count,
                // after the slots used for the visible columns.
                Magasin Mag = (Magasin)this.listeAvecBoutonPrioMagsE.Items[IndexSelect].data[this.listeAvecBoutonPrioMagsE.Columns.Count].donnee;
                this._ManagePrioMags.UpdatePrioMagE(Mag, -1);
                this.RefreshPrioList();
                this.listeAvecBoutonPrioMagsE.GeneListeNonThread(Mag);
            }
        }

        /// <summary>
        /// Same as the Up handler, but passes +1 to move the selected emitter store down.
        /// </summary>
        private void vButtonPrioMagE_Down_Click(object sender, EventArgs e)
        {
            if (this.listeAvecBoutonPrioMagsE.SelectValide())
            {
                int IndexSelect = this.listeAvecBoutonPrioMagsE.Selected;
                Magasin Mag = (Magasin)this.listeAvecBoutonPrioMagsE.Items[IndexSelect].data[this.listeAvecBoutonPrioMagsE.Columns.Count].donnee;
                this._ManagePrioMags.UpdatePrioMagE(Mag, 1);
                this.RefreshPrioList();
                this.listeAvecBoutonPrioMagsE.GeneListeNonThread(Mag);
            }
        }

        /// <summary>
        /// The receiver list works like the emitter list, calling UpdatePrioMagR with -1 to move
        /// the store up.
        /// </summary>
        private void vButtonPrioMagR_Up_Click(object sender, EventArgs e)
        {
            if (this.listeAvecBoutonPrioMagsR.SelectValide())
            {
                int IndexSelect = this.listeAvecBoutonPrioMagsR.Selected;
                Magasin Mag = (Magasin)this.listeAvecBoutonPrioMagsR.Items[IndexSelect].data[this.listeAvecBoutonPrioMagsR.Columns.Count].donnee;
                this._ManagePrioMags.UpdatePrioMagR(Mag, -1);
                this.RefreshPrioList();
                this.listeAvecBoutonPrioMagsR.GeneListeNonThread(Mag);
            }
        }

        /// <summary>
        /// Moves the selected receiver store down, passing +1 to UpdatePrioMagR.
        /// </summary>
        private void vButtonPrioMagR_Down_Click(object sender, EventArgs e)
        {
            if (this.listeAvecBoutonPrioMagsR.SelectValide())
            {
                int IndexSelect = this.listeAvecBoutonPrioMagsR.Selected;
                Magasin Mag = (Magasin)this.listeAvecBoutonPrioMagsR.Items[IndexSelect].data[this.listeAvecBoutonPrioMagsR.Columns.Count].donnee;
                this._ManagePrioMags.UpdatePrioMagR(Mag, 1);
                this.RefreshPrioList();
                this.listeAvecBoutonPrioMagsR.GeneListeNonThread(Mag);
            }
        }
        #endregion

        #region Prio fourn
        /// <summary>
        /// Moves the selected supplier up. Unlike the store handlers, it does not call
        /// RefreshPrioList: it only regenerates the supplier list with GeneListe, so supplier
        /// priorities are not renumbered here.
        /// </summary>
        private void vButtonPrioFourn_Up_Click(object sender, EventArgs e)
        {
            if (this.listeAvecBoutonPrioFourn.SelectValide())
            {
                int IndexSelect = this.listeAvecBoutonPrioFourn.Selected;
                Fournisseur Fourn = (Fournisseur)this.listeAvecBoutonPrioFourn.Items[IndexSelect].data[this.listeAvecBoutonPrioFourn.Columns.Count].donnee;
                this._ManagePrioFourns.UpdatePrioFournisseur(Fourn, -1);
                this.listeAvecBoutonPrioFourn.GeneListe(Fourn);
            }
        }

        /// <summary>
        /// Moves the selected supplier down, passing +1 to UpdatePrioFournisseur.
        /// </summary>
        private void vButtonPrioFourn_Down_Click(object sender, EventArgs e)
        {
            if (this.listeAvecBoutonPrioFourn.SelectValide())
            {
                int IndexSelect = this.listeAvecBoutonPrioFourn.Selected;
                Fournisseur Fourn = (Fournisseur)this.listeAvecBoutonPrioFourn.Items[IndexSelect].data[this.listeAvecBoutonPrioFourn.Columns.Count].donnee;
                this._ManagePrioFourns.UpdatePrioFournisseur(Fourn, 1);
                this.listeAvecBoutonPrioFourn.GeneListe(Fourn);
            }
        }
        #endregion
        #endregion

        #region Gestion de la sauvegarde

        /// <summary>
        /// Runs the save as a background Traitment. savePriorities_TraitmentProc passes that
        /// Traitment to the overload below.
        /// </summary>
        public void SavePriorities()
        {
            Traitment Sauvegarde = new Traitment(LoadPack.Translate("Sauvegarde des priorités..."));
            Sauvegarde.TraitmentProc += new Traitment.TraitmentEventHandler(savePriorities_TraitmentProc);
            // On the window that stays open (the owner): the form saves its options as it closes,
            // and closing would cancel a task run on it.
            Sauvegarde.BeginExecute(this.FindForm().Owner ?? this.FindForm());
        }

        /// <summary>
        /// Sends store priorities first, then supplier priorities, each as its own batch. A null or
        /// empty batch is skipped. A non-OK reply throws a RepException, so a failed store save
        /// means supplier priorities are never sent.
        /// </summary>
        public void SavePriorities(TemplateObjet.ProgressTraitment SaveTraitment)
        {
            Instructions Instrs = this._ManagePrioMags.GetSavePrioriteMagsInstructions(SaveTraitment, CurrentUser.Params);
            if (Instrs != null && Instrs.Count > 0)
            {
                RepMessage Answer = SGBDM.SendToReplicateur(SaveTraitment, Instrs);
                if (Answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    throw new RepException(Answer);
            }

            Instrs = this._ManagePrioFourns.GetSavePrioriteFournsInstructions(SaveTraitment, CurrentUser.Params);
            if (Instrs != null && Instrs.Count > 0)
            {
                RepMessage Answer = SGBDM.SendToReplicateur(SaveTraitment, Instrs);
                if (Answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    throw new RepException(Answer);
            }
        }

        private void savePriorities_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            this.SavePriorities((TemplateObjet.ProgressTraitment)Source);
        }

        #endregion

        #region Chargement à partir d'une serialisation xml
        /// <summary>
        /// Restores the controls from XML. If LoadFromXML returns null, default arguments are used.
        /// Ticking the checkboxes and radio buttons here fires their change handlers, so dependent
        /// controls are enabled as if the user had clicked.
        /// </summary>
        public void LoadFromString(string XML)
        {
            this._Reappro_args = ReapproArgs.LoadFromXML(XML);
            if (this._Reappro_args == null)
                this._Reappro_args = new ReapproArgs();

            // A safety-margin type outside the three handled values throws
            // NotImplementedException.
            switch (this._Reappro_args.StockSecuType)
            {
                case ManageReappro.StockSecu.Aucun:
                    this.vRadioButtonAucun.Checked = true;
                    this.vNumericUpDownPercent.Enabled = false;
                    this.vNumericUpDownFixe.Enabled = false;
                    break;
                case ManageReappro.StockSecu.Fixe:
                    this.vRadioButtonAucun.Checked = false;
                    this.vRadioButtonFixe.Checked = true;
                    this.vRadioButtonPourcent.Checked = false;
                    this.vNumericUpDownFixe.Enabled = true;
                    this.vNumericUpDownPercent.Enabled = false;
                    this.vNumericUpDownFixe.Value = this._Reappro_args.StockSecuValue;
                    break;
                case ManageReappro.StockSecu.Pourcentage:
                    this.vRadioButtonAucun.Checked = false;
                    this.vRadioButtonFixe.Checked = false;
                    this.vRadioButtonPourcent.Checked = true;
                    this.vNumericUpDownPercent.Enabled = true;
                    this.vNumericUpDownFixe.Enabled = false;
                    this.vNumericUpDownPercent.Value = this._Reappro_args.StockSecuValue;
                    break;
                default:
                    throw new NotImplementedException();
            }

            // This switch has no default branch, so an unknown method leaves both checkboxes as
            // they were.
            switch (this._Reappro_args.MethodeReappro)
            {
                case ManageReappro.MethReappro.Both:
                    this.vCheckBoxTransferts.Checked = true;
                    this.vCheckBoxCommandes.Checked = true;
                    this.listeAvecBoutonPrioFourn.Enabled = true;
                    break;
                case ManageReappro.MethReappro.Cde:
                    this.vCheckBoxTransferts.Checked = false;
                    this.vCheckBoxCommandes.Checked = true;
                    this.listeAvecBoutonPrioFourn.Enabled = true;
                    break;
                case ManageReappro.MethReappro.Tra:
                    this.vCheckBoxTransferts.Checked = true;
                    this.vCheckBoxCommandes.Checked = false;
                    this.listeAvecBoutonPrioFourn.Enabled = false;
                    break;
            }

            // Set after the method, as ticking orders resets the date to now.
            avDatePrev.Date = this._Reappro_args.DatePrevLivraison;

            // TypePriorite is stored as an int and cast back to TypePrio. Any other value throws.
            switch ((TypePrio)this._Reappro_args.TypePriorite)
            {
                case TypePrio.AutoPrio:
                    this.vRadioButtonAutoCalcPrio.Checked = true;
                    break;

                case TypePrio.ForcedPrio:
                    this.vRadioButtonForcePrioMag.Checked = true;
                    break;

                case TypePrio.SavedPrio:
                    this.vRadioButtonUseSavedPrio.Checked = true;
                    break;

                default:
                    throw new NotImplementedException("Type de priorité inconnue !!!");
            }

            // redéfinition du stock mini si demandé
            if (this._Reappro_args.ForcedStockMini != -1)
            {
                this.vCheckBoxRedifStockMini.Checked = true;
                this.vNumericUpDownForceStockAlerte.Value = this._Reappro_args.ForcedStockMini;
            }
            else
                this.vCheckBoxRedifStockMini.Checked = false;

            this.vLissage.Checked = this._Reappro_args.Lissage;

            // When ForceStockMiniInfA is -1, the condition checkbox is left as it was and is not
            // unchecked.
            if (this._Reappro_args.ForceStockMiniInfA != -1)
            {
                this.vCheckBoxConditionForce.Checked = true;
                this.vNumericUpDownForceCondition.Value = this._Reappro_args.ForceStockMiniInfA;
            }
            this.vCheckBoxRedifIfNull.Checked = this._Reappro_args.ForceStockMiniWhen0;

            // The stored ints are cast back to their enums, so a value outside the enum selects an
            // item the combo may not contain.
            this.avComboBoxEnumTypeCalcPrioReappro.SelectedItem = (ModeCalculPrioReappro)this._Reappro_args.ModeCalculPrioReappro;

            this.avComboBoxEnumTypeTra.SelectedItem = (RepCommon.OpTra)this._Reappro_args.ModeTransfert;

            this.vCheckBoxDepotSpecial.Checked = this._Reappro_args.DepotSpecial;

            this.frontEndFilterComponent1.XMLFilter = this._Reappro_args.XMLFilter;

            // Applies the priority mode to the tabs and lists once all the radio buttons are set.
            this.TypePrioChanged();
        }

        public void PostData(string NoProfil)
        {
        }
        #endregion

        #region Sauvegarde sous forme sérialisée
        /// <returns>La sauvegarde de la config en string.</returns>
        public string SaveToString()
        {
            // This only starts the background priority save; the XML below is built without
            // waiting for it to finish.
            SavePriorities();

            this._Reappro_args.DatePrevLivraison = avDatePrev.Date;

            // contruction du stock de sécu
            if (!this.vRadioButtonAucun.Checked)
            {
                // When "none" is checked, only the type is reset and StockSecuValue keeps its last
                // value.
                if (this.vRadioButtonFixe.Checked)
                {
                    this._Reappro_args.StockSecuType = ManageReappro.StockSecu.Fixe;
                    this._Reappro_args.StockSecuValue = Convert.ToInt32(this.vNumericUpDownFixe.Value);
                }
                else if (this.vRadioButtonPourcent.Checked)
                {
                    this._Reappro_args.StockSecuType = ManageReappro.StockSecu.Pourcentage;
                    this._Reappro_args.StockSecuValue = Convert.ToInt32(this.vNumericUpDownPercent.Value);
                }
            }
            else
            {
                this._Reappro_args.StockSecuType = ManageReappro.StockSecu.Aucun;
            }

            // méthode de réappro :
            if (this.vCheckBoxTransferts.Checked && this.vCheckBoxCommandes.Checked)
                this._Reappro_args.MethodeReappro = ManageReappro.MethReappro.Both;
            else if (this.vCheckBoxTransferts.Checked && !this.vCheckBoxCommandes.Checked)
                this._Reappro_args.MethodeReappro = ManageReappro.MethReappro.Tra;
            else if (!this.vCheckBoxTransferts.Checked && this.vCheckBoxCommandes.Checked)
                this._Reappro_args.MethodeReappro = ManageReappro.MethReappro.Cde;

            // définition du stock mini si demandé
            if (this.vCheckBoxRedifStockMini.Checked && this.vNumericUpDownForceStockAlerte.Value >= 0)
                this._Reappro_args.ForcedStockMini = (int)this.vNumericUpDownForceStockAlerte.Value;
            else
                this._Reappro_args.ForcedStockMini = -1;

            if (this.vLissage.Checked)
                this._Reappro_args.Lissage = true;
            else
                this._Reappro_args.Lissage = false;

            // The condition value is written only when the box is ticked and the value is above
            // zero. Otherwise the previous value in _Reappro_args is kept.
            if (this.vCheckBoxConditionForce.Checked && this.vNumericUpDownForceCondition.Value > 0)
            {
                this._Reappro_args.ForceStockMiniInfA = (int)this.vNumericUpDownForceCondition.Value;
            }
            this._Reappro_args.ForceStockMiniWhen0 = this.vCheckBoxRedifIfNull.Checked;

            this._Reappro_args.ModeTransfert = (int)this.avComboBoxEnumTypeTra.SelectedItem;

            this._Reappro_args.XMLFilter = this.frontEndFilterComponent1.XMLFilter;

            // priorités
            this._Reappro_args.PrioritesFournisseur = this._ManagePrioFourns;
            this._Reappro_args.PrioritesMagasin = this._ManagePrioMags;

            this._Reappro_args.DepotSpecial = this.vCheckBoxDepotSpecial.Checked;
            this._Reappro_args.DateRefMvt = this.avDateMvt.Date;
            this._Reappro_args.DateRefVte = this.avDateVte.Date;

            // The combo item is unboxed to its enum type first, then converted to the int that
            // ReapproArgs holds.
            this._Reappro_args.ModeCalculPrioReappro = (int)(ModeCalculPrioReappro)this.avComboBoxEnumTypeCalcPrioReappro.SelectedItem;

            if (this.vRadioButtonAutoCalcPrio.Checked)
                this._Reappro_args.TypePriorite = (int)TypePrio.AutoPrio;
            else if (this.vRadioButtonForcePrioMag.Checked)
                this._Reappro_args.TypePriorite = (int)TypePrio.ForcedPrio;
            else if (this.vRadioButtonUseSavedPrio.Checked)
                this._Reappro_args.TypePriorite = (int)TypePrio.SavedPrio;

            // If no priority radio button is checked, TypePriorite keeps its previous value.
            return this._Reappro_args.ToXml();
        }
        #endregion

        /// <summary>
        /// Copies each changed row's checkbox (data slot 0) into the supplier's Actif flag. It then
        /// closes any supplier hotspot and clears the field so that it is not closed twice.
        /// </summary>
        private void listeAvecBoutonPrioFourn_EventCheckBoxChange(object sender, Listes.EventArgsCheckBox e)
        {
            Fournisseur Fourn;
            foreach (Listes.BListViewItem Bli in e.Items)
            {
                Fourn = (Fournisseur)this.listeAvecBoutonPrioFourn.GetChampDeReference(Bli);
                Fourn.Actif = (Bli.data[0].Check == CheckState.Checked);
            }
            if (this._VFour != null)
                this._VFour.Close();
            this._VFour = null;
        }

        /// <summary>
        /// Shared by all four store lists. The sender's MagR flag decides whether a tick sets
        /// ActifR or ActifE. Because the lists share Magasin objects, a tick on the filter tab also
        /// changes the priority tab, and the other way round.
        /// </summary>
        private void listeAvecBoutonPrioMagsE_EventCheckBoxChange(object sender, Listes.EventArgsCheckBox e)
        {
            BrowseMag blist = (BrowseMag)sender;

            Magasin M;
            foreach (Listes.BListViewItem Bli in e.Items)
            {
                M = (Magasin)blist.GetChampDeReference(Bli);
                if (blist.MagR)
                    M.ActifR = (Bli.data[0].Check == CheckState.Checked);
                else
                    M.ActifE = (Bli.data[0].Check == CheckState.Checked);
            }

            // Only the hotspot for the side that changed is closed, so a warning on the other list
            // stays visible.
            if (blist.MagR)
            {
                if (this._VMagR != null)
                    this._VMagR.Close();
                this._VMagR = null;
            }
            else
            {
                if (this._VMagE != null)
                    this._VMagE.Close();
                this._VMagE = null;
            }
        }

        private void vRadioButtonUseSavedPrio_CheckedChanged(object sender, EventArgs e)
        {
            this.TypePrioChanged();
        }

        private void vRadioButtonAutoCalcPrio_CheckedChanged(object sender, EventArgs e)
        {
            this.TypePrioChanged();
        }

        private void vRadioButtonForcePrioMag_CheckedChanged(object sender, EventArgs e)
        {
            this.TypePrioChanged();
        }

        /// <summary>
        /// Shows controls for the checked priority mode. Saved and automatic modes disable the
        /// manual store lists and show the filter tab in place of the priority tab; only automatic
        /// mode enables the reference dates and the calculation combo. Manual mode does the
        /// reverse. Pages are inserted at index 0 only when absent, so repeated calls never add a
        /// tab twice. If no button is checked, no branch runs.
        /// </summary>
        private void TypePrioChanged()
        {
            if (this.vRadioButtonUseSavedPrio.Checked)
            {
                #region masquage du choix des magasins
                this.listeAvecBoutonPrioMagsE.Enabled = false;
                this.vButtonPrioMagE_Up.Enabled = false;
                this.vButtonPrioMagE_Down.Enabled = false;
                this.listeAvecBoutonPrioMagsR.Enabled = false;
                this.vButtonPrioMagR_Up.Enabled = false;
                this.vButtonPrioMagR_Down.Enabled = false;
                this.vTabControlPriorites.TabPages.Remove(this.tabPagePrioMags);
                // A page inserted here is also selected, so the tab that just appeared is the one
                // shown.
                if (!this.vTabControlPriorites.TabPages.Contains(this.tabPageUseMags))
                {
                    this.vTabControlPriorites.TabPages.Insert(0, this.tabPageUseMags);
                    this.vTabControlPriorites.SelectedTab = this.tabPageUseMags;
                }

                this.avDateMvt.Enabled = false;
                this.avDateVte.Enabled = false;
                #endregion
            }
            else if (this.vRadioButtonAutoCalcPrio.Checked)
            {
                #region masquage du choix des magasins
                this.listeAvecBoutonPrioMagsE.Enabled = false;
                this.vButtonPrioMagE_Up.Enabled = false;
                this.vButtonPrioMagE_Down.Enabled = false;
                this.listeAvecBoutonPrioMagsR.Enabled = false;
                this.vButtonPrioMagR_Up.Enabled = false;
                this.vButtonPrioMagR_Down.Enabled = false;
                this.avComboBoxEnumTypeCalcPrioReappro.Enabled = true;
                this.vTabControlPriorites.TabPages.Remove(this.tabPagePrioMags);
                if (!this.vTabControlPriorites.TabPages.Contains(this.tabPageUseMags))
                {
                    this.vTabControlPriorites.TabPages.Insert(0, this.tabPageUseMags);
                    this.vTabControlPriorites.SelectedTab = this.tabPageUseMags;
                }

                this.avDateMvt.Enabled = true;
                this.avDateVte.Enabled = true;
                #endregion
            }
            else if (this.vRadioButtonForcePrioMag.Checked)
            {
                #region affichage du choix des magasins
                this.listeAvecBoutonPrioMagsE.Enabled = true;
                this.vButtonPrioMagE_Up.Enabled = true;
                this.vButtonPrioMagE_Down.Enabled = true;
                this.listeAvecBoutonPrioMagsR.Enabled = true;
                this.vButtonPrioMagR_Up.Enabled = true;
                this.vButtonPrioMagR_Down.Enabled = true;
                if (!this.vTabControlPriorites.TabPages.Contains(this.tabPagePrioMags))
                {
                    this.vTabControlPriorites.TabPages.Insert(0, this.tabPagePrioMags);
                    this.vTabControlPriorites.SelectedTab = this.tabPagePrioMags;
                }
                this.vTabControlPriorites.TabPages.Remove(this.tabPageUseMags);

                this.avComboBoxEnumTypeCalcPrioReappro.Enabled = false;

                this.avDateMvt.Enabled = false;
                this.avDateVte.Enabled = false;
                #endregion
            }
            // Mono shows no page that takes the place of the selected page removed above: the
            // place is selected again, which shows its page.
            int Selection = this.vTabControlPriorites.SelectedIndex;
            this.vTabControlPriorites.SelectedIndex = -1;
            this.vTabControlPriorites.SelectedIndex = Selection;
        }

        /// <summary>
        /// Skipped in the designer, so no database load runs there.
        /// </summary>
        private void Reappro_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;

            // The manual store lists start disabled. RefreshPrioList enables them through
            // TypePrioChanged once the load has finished and manual mode is checked.
            this.listeAvecBoutonPrioMagsE.Enabled = false;
            this.listeAvecBoutonPrioMagsR.Enabled = false;

            // The sales and movements reference dates default to three months ago.
            this.avDateVte.Date = DateTime.Now.AddMonths(-3);
            this.avDateMvt.Date = DateTime.Now.AddMonths(-3);
            
            // This uses the priorities that LoadFromString put into _Reappro_args. If
            // LoadFromString had not run, the defaults are passed and nothing is merged.
            this.LoadMagsAndFourns(this.FindForm(), this._Reappro_args.PrioritesFournisseur, this._Reappro_args.PrioritesMagasin);
        }

        /// <summary>
        /// Hotspot shown by CheckOptions when no method is ticked, and closed by either method
        /// checkbox.
        /// </summary>
        private ObnoTor.VCtrlHotSpot _WarningTypeReappro;
        private ObnoTor.VCtrlHotSpot _VFour;
        /// <summary>
        /// Warnings on the emitter and receiver lists, closed and cleared by the store check
        /// handler.
        /// </summary>
        private ObnoTor.VCtrlHotSpot _VMagE;
        private ObnoTor.VCtrlHotSpot _VMagR;
        private Form _ParentWindow;


        /// <summary>
        /// Clef de ligne d'article
        /// </summary>
        private struct ArticleKey
        {
            /// <summary>
            /// A key made of the criterion, store and size numbers for an article line.
            /// </summary>
            public ArticleKey(string NoCrit, string NoMag, string NoTaille)
            {
                this.NoCritmod = NoCrit;
                this.NoMagasin = NoMag;
                this.NoLibTaille = NoTaille;
            }
            public string NoCritmod;
            public string NoMagasin;
            public string NoLibTaille;
            /// <summary>
            /// Prints only the criterion and the size; the store number is left out of the text.
            /// </summary>
            public override string ToString()
            {
                return string.Format("Crit {0} | Taille {1}", this.NoCritmod, this.NoLibTaille);
            }
        }
    }
}
