/*
 * Lets the user enter barcodes, each with a sale price, under a price-change header held in
 * _DatasChg, and edit that header. The constructor copies the header into the controls and filters
 * the list on the header's Reference. Leaving the price field calls CheckDatas and then RecordCB,
 * which sends an add or update instruction to the replicator. ApresSauvegardeCB then picks up any
 * new header number, rebuilds the filter and reloads the list. _RefCodeBarres decides between add
 * and update. On closing, a background task sends one more header update and refreshes the owning
 * list.
 */
using System;
using System.Windows.Forms;
//
using TemplateObjet;
using RepClient;
using RepGestionBase;
using logger;
using LoadResources;
using LienSGBDM;
using RepCommon;
using LectureCodeBarres;
using RenraLix;
using ObnoTor;
using GestionBase;
using RepGestionBase.Replication;
using Browse;
using Listes;
using DesignProgress;

namespace SaisieCodeBarres.ChangementPrix
{
	public partial class SaisieChgPrix : VForm
    {
        /// <summary>
        /// This default instance is replaced by the constructor argument before any other code
        /// reads it.
        /// </summary>
        private DatasChg _DatasChg = new DatasChg();
        /// <summary>
        /// Empty means the next save adds a barcode. browseCb_EventModification sets it to the
        /// selected row's reference so RecordCB updates that row instead. Every successful save and
        /// ReInitCBFields clear it again.
        /// </summary>
        private string _RefCodeBarres = "";

        public SaisieChgPrix(DatasChg datas)
        {
            // Must run before RefreshEntete, which writes into the controls created here.
            InitializeComponent();
            _DatasChg = datas;
            RefreshEntete();

            // si c'est une nouvelle saisie on évite les retours
            if (_DatasChg.Reference == "")
            {
                // With no header reference yet, the list is filtered on '0' rather than left
                // unfiltered.
                browseCb.SqlAddWhere = "p.no_entprixbar = '0'";
            }
            else
            {
                // Single quotes are doubled because the reference is inlined into SQL.
                // ApresSauvegardeCB rebuilds the same filter, so both copies must stay identical.
                browseCb.SqlAddWhere = string.Format("p.no_entprixbar = '{0}' AND ({1} OR c.type IS NULL) AND p.quarantaine = 0",
                            (datas.Reference ?? "").Replace("'", "''"),
                            ConditionCode.RetourWhereArticle("c"));
            }
            // The first load of the list waits until the window is shown.
            Shown += new EventHandler(SaisieReception_Shown);

            // forcer les colonnes pleines d'id
            Browse.AutoFormat.ForceFormat(bColCodeModele, FormatHeaderType.Code_Modele, new string[] { "mod" });
            Browse.AutoFormat.ForceFormat(bColLibModele, FormatHeaderType.Modele, new string[] { "mod" });
            Browse.AutoFormat.ForceFormat(bColLibCritere, FormatHeaderType.Critere, new string[] { "crit" });
            Browse.AutoFormat.ForceFormat(bColRFS, FormatHeaderType.Sous_famille, new string[] { "rfs" });
            Browse.AutoFormat.ForceFormat(bColMarque, FormatHeaderType.Marque, new string[] { "marq" });
            Browse.AutoFormat.ForceFormat(bColNiv1, FormatHeaderType.Niveau1, new string[] { "n1" });
            Browse.AutoFormat.ForceFormat(bColNiv2, FormatHeaderType.Niveau2, new string[] { "n2" });
            Browse.AutoFormat.ForceFormat(bColNiv3, FormatHeaderType.Niveau3, new string[] { "n3" });
            Browse.AutoFormat.ForceFormat(bColNiv4, FormatHeaderType.Niveau4, new string[] { "n4" });
            Browse.AutoFormat.ForceFormat(bColCat1, FormatHeaderType.Categorie1, new string[] { "c1" });
            Browse.AutoFormat.ForceFormat(bColCat2, FormatHeaderType.Categorie2, new string[] { "c2" });
            Browse.AutoFormat.ForceFormat(bColCat3, FormatHeaderType.Categorie3, new string[] { "c3" });
            Browse.AutoFormat.ForceFormat(bColCat4, FormatHeaderType.Categorie4, new string[] { "c4" });
            // prix avec monnaie
            bColPV.FormatChamp = ColumnCasing.Prix;
            bColPV.procStyle = RepCommon.ProcedureFormatage.PPrix;
            // Adding the currency symbol to the price column makes its cell data an array.
            // browseCb_EventModification reads element 0 of that array as the price.
            bColPV.ChampSQL += ", COALESCE(mon.symbole, '')";
        }

        private void SaisieReception_Shown(object sender, EventArgs e)
        {
            // Runs the list query with the SqlAddWhere set in the constructor, then puts the
            // cursor in the barcode field.
            browseCb.GeneListe();
            controlCodeBarres.Focus();
        }

        #region Fonctions communes

        /// <summary>
        /// Any answer code other than 250 is raised as a UEG_Exception carrying StrErr. It is the
        /// header-update callback and the failure branch of ApresSauvegardeCB.
        /// </summary>
        private void WritingResult(RepMessage Message)
        {
            if ((int)Message.AnswerCode != 250)
            {
                throw new UEG_Exception(16777221, Message.StrErr);
            }
        }
        #endregion

        #region Entête
        /// <summary>
        /// Empty header fields are read as "all stores" and "not on sale", matching what
        /// ModifEntete stores.
        /// </summary>
        private void RefreshEntete()
        {
            avDate.Date = _DatasChg.Date;
            schemaTextBoxLib.Text = _DatasChg.Libelle;
            avRechFileTarification.Choix = _DatasChg.No_Tarification;
            // ne pas mettre "" sinon si le No_Collection n'existe pas met le champ à 0
            if (_DatasChg.No_Collection == "")
            {
                AvRechFileCollection.ResetObject();
            }
            else
            {
                AvRechFileCollection.Choix = _DatasChg.No_Collection;
            }
            if (_DatasChg.No_Magasin == "")
            {
                // Setting Checked raises vCheckBoxTousMag_CheckedChanged only when the value
                // changes, and that handler enables or clears the store picker.
                vCheckBoxTousMag.Checked = true;
            }
            else
            {
                vCheckBoxTousMag.Checked = false;
                AvRechFileMagasin.Choix = _DatasChg.No_Magasin;
            }
            if (_DatasChg.No_PlanSolde == "")
            {
                // The checkbox already starts unchecked, so setting it to false raises no
                // CheckedChanged. The picker has to be disabled here directly.
                avRechFilePlanSolde.Enabled = false;
                vCheckBoxSolde.Checked = false;
            }
            else
            {
                // Checking the box first lets the handler enable the picker before its value is
                // assigned.
                vCheckBoxSolde.Checked = true;
                avRechFilePlanSolde.Choix = _DatasChg.No_PlanSolde;
            }
            controlCodeBarres.Focus();
        }
        #endregion

        #region Saisie des codes barres
        private void controlCodeBarres_EvRechercheTerminee(object sender, EventArgsSelect e)
        {
            // Only article results are handled. The scanned code is written back into the field
            // for a modification, a typed quantity code, or when the partial option is on;
            // otherwise the field is left as it is.
            if (e.Parametre.TypeInformation == QueVeuxTu.TypeInformation.Article)
            {
                LectureCodeBarres.QueVeuxTu.RetourArticle ret = (LectureCodeBarres.QueVeuxTu.RetourArticle)e.Parametre;
                if (ret.Action == QueVeuxTu.TAction.Modification || ret.TypeCode == TTypeDeCode.QuantiteCodeBarresSaisie ||
                    LectureCodeBarres.ParamCodeBarres.OptionCodeBarres.Partiel)
                {
                    controlCodeBarres.Text = ret.Code;
                }
            }
        }

        /// <summary>
        /// Any change of selection drops a pending edit and empties the entry fields.
        /// </summary>
        private void browseCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReInitCBFields();
        }

        private void vCheckBoxTousMag_CheckedChanged(object sender, EventArgs e)
        {
            AvRechFileMagasin.Enabled = !vCheckBoxTousMag.Checked;
            vLabelMag.Enabled = !vCheckBoxTousMag.Checked;
            if (vCheckBoxTousMag.Checked)
            {
                AvRechFileMagasin.ResetObject();
            }
        }

        private void vCheckBoxSolde_CheckedChanged(object sender, EventArgs e)
        {
            avRechFilePlanSolde.Enabled = vCheckBoxSolde.Checked;
            vLabelPlanSolde.Enabled = vCheckBoxSolde.Checked;
            if (!vCheckBoxSolde.Checked)
            {
                avRechFilePlanSolde.ResetObject();
            }
        }

        /// <summary>
        /// Column 0 holds the barcode and column 1 the price array. The row's reference is kept so
        /// the next save becomes an update.
        /// </summary>
        private void browseCb_EventModification(object sender, BrowseEventDataArgs e)
        {
            BListViewItem item = ((BListView)browseCb).Items[((BListView)browseCb).Selected];
            controlCodeBarres.Text = item.data[0].donnee.ToString();
            schemaNumUpDownPV.Value = System.Convert.ToDecimal(((object[])item.data[1].Donnees)[0]);
            _RefCodeBarres = System.Convert.ToString(browseCb.ChampDeReference);
        }

        /// <summary>
        /// One delete instruction is built per selected internal number, and all are sent as a
        /// single batch. Hidden row data follows the visible columns: with 16 columns, data[16] is
        /// compared to Ref and data[17] gives the header number. If no row matches, noEntPrix stays
        /// empty.
        /// </summary>
        private void browseCb_EventSuppression(object sender, BrowseEventDataArgs e)
        {
            Instructions instructions = new Instructions();
            foreach (string Ref in browseCb.GetSelectedNoInterne())
            {
                string noEntPrix = string.Empty;
                for (int i = 0; i < browseCb.Items.Count; i++)
                {
                    if (browseCb.Items[i].data[browseCb.Columns.Count].donnee.ToString() == Ref)
                    {
                        noEntPrix = System.Convert.ToString(browseCb.Items[i].data[browseCb.Columns.Count + 1].donnee);
                        break;
                    }
                }
                RepGestionBase.Replication.Instruction instruction = GestionBase.Delete.PrixCode(Ref, noEntPrix);
                instructions.Add(instruction);
            }
            // ApresSauvegardeCB also reloads the list after a deletion.
            SGBDM.SendToReplicateur(this, LoadPack.Translate("Suppression de codes barres"), ApresSauvegardeCB, instructions);
        }

        /// <summary>
        /// Validating the price field is what triggers a save: leaving it with a barcode and a
        /// nonzero price records the line.
        /// </summary>
        private void schemaNumUpDownPV_Validated(object sender, EventArgs e)
        {
            if (CheckDatas())
            {
                RecordCB();
            }
        }

        /// <summary>
        /// The barcode is checked first, so an empty barcode is the only error marked. The price is
        /// checked only when a barcode is present, and a price of 0 counts as missing.
        /// </summary>
        private bool CheckDatas()
        {
            bool ret = true;
            if (controlCodeBarres.Text.Trim().Length > 0)
            {
                if (schemaNumUpDownPV.Value == 0)
                {
                    new VCtrlHotSpot(schemaNumUpDownPV, 150994946);
                    ret = false;
                }
            }
            else
            {
                new VCtrlHotSpot(controlCodeBarres, 150994945);
                ret = false;
            }
            return ret;
        }

        private void RecordCB()
        {
            Instruction instruction;
            // With no row being edited, the code is added. DatasChg builds the instruction when
            // there is no header yet; otherwise the code is attached under the existing Reference.
            if (_RefCodeBarres == "")
            {
                if (_DatasChg.Reference == "")
                {
                    instruction = _DatasChg.GetInstructionAdd(controlCodeBarres.Text, schemaNumUpDownPV.Value);
                }
                else
                {
                    instruction = GestionBase.Add.PrixCode(controlCodeBarres.Text, schemaNumUpDownPV.Value, _DatasChg.Reference);
                }
            }
            else
            {
                // Editing an existing row updates it through the reference taken from the list.
                instruction = GestionBase.Update.PrixCode(controlCodeBarres.Text, schemaNumUpDownPV.Value, _DatasChg.Reference, _RefCodeBarres);
            }
            SGBDM.SendToReplicateur(this, LoadPack.Translate("Ajout du code barres à la réception"), ApresSauvegardeCB, instruction);
        }

        /// <summary>
        /// On answer code 250, StrErr carries the XML of the returned internal numbers.
        /// </summary>
        private void ApresSauvegardeCB(RepMessage Message)
        {
            if ((int)Message.AnswerCode == 250)
            {
                // recupérer la ref interne si nouvelle
                NoReturns noreturns = (NoReturns)TemplateObjet.SerializableXml<NoReturns>.LoadFromXML(Message.StrErr);
                // Only the first save of a new entry takes the entprixbar number. After that, the
                // list filter points at the real header instead of '0'.
                if (_DatasChg.Reference == "" && noreturns.ListReturn.Count > 0)
                {
                    _DatasChg.Reference = noreturns.ReturnNo_Interne("entprixbar") ;
                }
                browseCb.SqlAddWhere = string.Format("p.no_entprixbar = '{0}' AND ({1} OR c.type IS NULL) AND p.quarantaine = 0",
                            (_DatasChg.Reference ?? "").Replace("'", "''"),
                            ConditionCode.RetourWhereArticle("c"));
                browseCb.GeneListe();
                _RefCodeBarres = "";
                // The header-modify button starts disabled and becomes usable after the first
                // successful barcode save.
                vButtonEntModif.Enabled = true;
                ReInitCBFields();
            }
            else
            {
                WritingResult(Message);
            }
        }

        /// <summary>
        /// Clears the edit reference too, so the next save is an add.
        /// </summary>
        private void ReInitCBFields()
        {
            _RefCodeBarres = "";
            controlCodeBarres.Text = "";
            controlCodeBarres.Focus();
            schemaNumUpDownPV.Value = 0;
        }

        private void vButtonEntModif_Click(object sender, EventArgs e)
        {
            // While the header is being edited, the barcode panel is disabled, so no codes can be
            // recorded meanwhile.
            vPanelEnteteFields.Enabled = true;
            vButtonEntSave.Enabled = true;
            vPanelSaisieCB.Enabled = false;
        }

        private void vButtonEntSave_Click(object sender, EventArgs e)
        {
            // on vérifie que les champs obligatoires sont saisis
            bool ret = true;
            if (schemaTextBoxLib.Text == "")
            {
                new VCtrlHotSpot(schemaTextBoxLib, 150994945);
                ret = false;
            }
            // A year before 1800 is treated as no date entered.
            if (avDate.Date.Year < 1800)
            {
                new VCtrlHotSpot(avDate, 150994945);
                ret = false;
            }
            if (ret)
            {
                vPanelEnteteFields.Enabled = false;
                vButtonEntSave.Enabled = false;
                ModifEntete();
            }
        }

        /// <summary>
        /// Unchecked boxes store "" so that RefreshEntete reads them back the same way. The barcode
        /// panel is re-enabled before the update is sent, and any failure surfaces through
        /// WritingResult.
        /// </summary>
        private void ModifEntete()
        {
            _DatasChg.Date = avDate.Date;
            _DatasChg.Libelle = schemaTextBoxLib.Text;
            _DatasChg.No_Tarification = avRechFileTarification.Choix;
            _DatasChg.No_Collection = AvRechFileCollection.Choix;
            if (!vCheckBoxTousMag.Checked)
            {
                _DatasChg.No_Magasin = AvRechFileMagasin.Choix;
            }
            else
            {
                _DatasChg.No_Magasin = "";
            }
            if (vCheckBoxSolde.Checked)
            {
                _DatasChg.No_PlanSolde = avRechFilePlanSolde.Choix;
            }
            else
            {
                _DatasChg.No_PlanSolde = "";
            }
            // on valide l'enregistrement dans la géné de la saisie
            vPanelSaisieCB.Enabled = true;
            controlCodeBarres.Focus();
            // on enregistre les données de l'entête
            Instruction instruction = _DatasChg.GetInstructionUpdate();
            SGBDM.SendToReplicateur(this, LoadPack.Translate("Mise à jour de l'entête"), WritingResult, instruction);
        }

        /// <summary>
        /// Runs only for a header that has a reference, and the work is done by a background task.
        /// </summary>
        private void AskMaJChgPrix()
        {
            if (_DatasChg.Reference != "")
            {
                Traitment thread = new Traitment();
                thread.TraitmentProc += new Traitment.TraitmentEventHandler(updateEntete_TraitmentProc);
                thread.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(updateEntete_TraitmentComplete);
                // On the window that stays open (the list): this one closes, which would cancel it.
                thread.BeginExecute(Owner ?? this);
            }
        }

        void updateEntete_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            // Sets the header's maj field to OpMaj.Aucune.
            SGBDM.SendToReplicateur((TemplateObjet.ProgressTraitment)Source, 
                new InstUpdateNoInterne("entprixbar", 
                    new Field[] { new Field("maj", (int)OpMaj.Aucune) }, 
                    _DatasChg.Reference));
        }

        void updateEntete_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // Runs only on success and when an owning list is set: that list's price browse is
            // reloaded and it is asked to update this entry.
            if (Error == null && _DatasChg.ToRefresh != null)
            {
                _DatasChg.ToRefresh.browsePrix.GeneListe();
                _DatasChg.ToRefresh.AskForMAJ(ListeSaisie.ListeSaisieType.ChangementDePrix, _DatasChg.Reference);
            }
        }
        #endregion

        private void vButtonFermer_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Every way of closing the form passes through here, including Fermer and the cancel key.
        /// </summary>
        private void SaisieChgPrix_FormClosing(object sender, FormClosingEventArgs e)
        {
            AskMaJChgPrix();
        }
    }
}
