/*
 * Edits the header of a barcode transfer entry stored in table enttrabar, then hands it to the
 * SaisieTransfert entry screen. The constructor turns the user's missing rights into a list of
 * excluded transfer types. For a new header, LoadData uses that list to preselect a type. For an
 * existing header, LoadData sends a replicator update setting maj to -1, then reads the header and
 * its linked transfers from lientrabar on a background Traitment before filling the controls. The
 * type combo's selection handler decides whether the coefficient and the linked-transfer list can
 * be edited. SaveData validates, sends an update only for a changed existing header, and then
 * opens the entry screen, whose return closes this window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using MelnoBex;
using Browse;
using ObnoTor;
using LienSGBDM;
using LienSGBDM.UIs;
using LoadResources;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using RepClient;
using DesignProgress;
using TemplateObjet;
using TemplateRecord;
using JaldaNex;
using logger;
using GestionBase;

namespace SaisieCodeBarres.Transfert
{
    /// <summary>
    /// Implements IEntBar on top of RecordObjectControl. The base class supplies _Reference,
    /// _ValidatedRecord, TableSchema and the window helpers used below.
    /// </summary>
    public class EnteteTra : RecordObjectControl, IEntBar
    {
        protected override string GetSQLTableName() { return "enttrabar"; }

        #region Variables privés
        /// <summary>
        /// Holds the previously selected type. The selection handler reads it before overwriting
        /// it, so inside the switch it is the type being left, not the one just chosen.
        /// </summary>
        private OpTra _OpTra = OpTra.DT;
        /// <summary>
        /// Despite its name, this lists the types the user may NOT pick. ALL is always in it, and
        /// each type whose consultation right is missing is added. When its Count equals the number
        /// of OpTra values, every type is excluded.
        /// </summary>
        private List<object> _FilteredOpTra;

        /// <summary>
        /// Record as loaded from the database, or the defaults on creation. Its
        /// _NoEnteteTraSelected list is the working list of linked transfers that the add and
        /// remove buttons and the type handler change.
        /// </summary>
        private DatasTra _DatasTra;
        /// <summary>
        /// Built from the controls in SaveData and passed to SaisieTransfert.
        /// SaisieTra_ApresParentReactive later reads its Reference, so it must stay the same
        /// instance the entry screen received.
        /// </summary>
        private DatasTra _LocalDatas = new DatasTra();
        /// <summary>
        /// Set by SetBrowseContext and copied into _LocalDatas.ToRefresh on save, so the entry
        /// screen gets the list it belongs to.
        /// </summary>
        private ListeSaisie _ToRefresh;
        /// <summary>
        /// When false, an update of an existing header also writes maj = 0, and ApresUpdateCBFin
        /// closes this window instead of showing the entry screen.
        /// </summary>
        private bool _OpenSaisie = true;   ///Default

        /// <summary>
        /// Lets the caller choose, before saving, whether the entry screen opens after an update.
        /// </summary>
        public bool OpenSaisie
        {
            get { return _OpenSaisie; }
            set { _OpenSaisie = value; }
        }

        /// <summary>
        /// Values last returned by the coefficient calculator. They are handed back to it on the
        /// next opening so the user sees the previous inputs.
        /// </summary>
        private decimal[] _Values;
        /// <summary>
        /// Written by reference by CalCulCoef.GetValues together with _Values.
        /// </summary>
        private int _TagValues;

        #endregion

        /// <summary>
        /// Control setup must run first, because the lines below fill controls that
        /// InitializeComponent creates.
        /// </summary>
        public EnteteTra()
        {
            InitializeComponent();

            // Must come before the SelectedItem assignment: a selection change runs
            // vCboBxTypeRec_SelectedIndexChanged, which reads _DatasTra.
            _DatasTra = new DatasTra();

            vComboBoxTypeTra.SelectedItem = _DatasTra.Type;
            // Hides ALL until LoadData applies the rights-based filter.
            vComboBoxTypeTra.IFilter(new object[] { OpTra.TA });

            avDate.Date = _DatasTra.Date;
            schemaTextBoxLib.Text = _DatasTra.Libelle;
            AvRechFileCollection.Choix = _DatasTra.No_Collection;
            schemaNumUpDownCoef.Value = _DatasTra.Coeff;

            bColumnCodeEnt.procStyle = ProcedureFormatage.PCode;


            // Rights of the current user, as held by the replicator.
            Rights rt = SGBDM.Replicateur.CurrentRights;

            // Order of the list: TA first, then one entry for each right that is missing. For
            // example, a user who holds only the DT right gets TA, CO, TD, CI, VV, VD.
            _FilteredOpTra = new List<object>();
            // ALL is never offered, whatever the rights.
            _FilteredOpTra.Add(OpTra.TA); // Tous les type retournent le code ALL, pas de droits associés
            
            // Each block below excludes one type when its right is missing. CI is checked against
            // the reprise-client consultation right rather than a SaisieParCodeBarre_Tra right.
            if (!rt.ContainsAtLeastOne(CSTRights.SaisieParCodeBarre_TraC0))
            {
                _FilteredOpTra.Add(OpTra.CO);
            }
            
            if (!rt.ContainsAtLeastOne(CSTRights.SaisieParCodeBarre_TraTD))
            {
                _FilteredOpTra.Add(OpTra.TD);
            }
            
            if (!rt.ContainsAtLeastOne(CSTRights.SaisieParCodeBarre_TraDT))
            {
                _FilteredOpTra.Add(OpTra.DT);
            }
            if (!rt.ContainsAtLeastOne(CSTRights.PLUGIN_SAISIE_BARRES_TRANSFERTS_REPRISE_CLIENT_CONSULTATION))
            {
                _FilteredOpTra.Add(OpTra.CI);
            }
            if (!rt.ContainsAtLeastOne(CSTRights.SaisieParCodeBarre_TraVV))
            {
                _FilteredOpTra.Add(OpTra.VV);
            }
            if (!rt.ContainsAtLeastOne(CSTRights.SaisieParCodeBarre_TraVD))
            {
                _FilteredOpTra.Add(OpTra.VD);
            }
        }

        /// <summary>
        /// Wired to AvantSauvegardXml in InitializeComponent. It stores the preference under
        /// section "Entête de transfert CB", key "Type Tra".
        /// </summary>
        void EnteteTra_AvantSauvegardXml(object sender, EventArgs e)
        {
            // Stores the index, not the OpTra value. A change in the filtered item order changes
            // which type is restored.
            Parametre.CurrentUser.ConfortParams.SetParam("Entête de transfert CB", "Type Tra", (int)vComboBoxTypeTra.SelectedIndex);
        }

        /// <summary>
        /// Setting SelectedIndex runs the selection handler, so the coefficient and the linked-list
        /// state follow the restored type.
        /// </summary>
        void EnteteTra_ApresLectureXml(object sender, EventArgs e)
        {
            // Falls back to index 0 when no preference is saved.
            vComboBoxTypeTra.SelectedIndex = (int)Parametre.CurrentUser.ConfortParams.GetParam("Entête de transfert CB", "Type Tra", 0);
        }

        protected override string GetTitleOnCreate() { return "Création d'une saisie de codes barres"; }

        protected override string GetTitleOnUpdate() { return "Modification d'une saisie de codes barres"; }

        /// <summary>
        /// Data must be a ListeSaisie; any other type makes the cast throw InvalidCastException.
        /// </summary>
        public override void SetBrowseContext(object Data)
        {
            _ToRefresh = (ListeSaisie)Data;
        }

        /// <summary>
        /// Mise en forme des para transf. Sélection du type du transfert
        /// </summary>
        private void vCboBxTypeRec_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Applied on every selection change, including the one LoadData triggers when it sets
            // the loaded type.
            switch ((OpTra)vComboBoxTypeTra.SelectedItem)
            {
                case OpTra.CI:
                case OpTra.DT:
                case OpTra.TD:
                  
                    // These three types never carry linked transfers, so the list is disabled and
                    // emptied.
                    vTabCtrlCde.Enabled = false;
                    // An empty Reference means a new entry. Only new entries of these types let
                    // the coefficient be edited or calculated.
                    if (_DatasTra.Reference == "")
                    {
                        vCal.Enabled = true;
                        schemaNumUpDownCoef.Enabled = true;
                    }
                    else
                    {
                        vCal.Enabled = false;
                        schemaNumUpDownCoef.Enabled = false;
                    }
                    // The list is cleared and the browse re-queried only when something is linked,
                    // which avoids a needless query.
                    if (_DatasTra._NoEnteteTraSelected.Count != 0)
                    {
                        _DatasTra._NoEnteteTraSelected.Clear();
                        UpdateListeTransferts();
                    }
                    break;

                // Reached by CO, VV, VD, TA and any other OpTra value.
                default:
                    
                    vTabCtrlCde.Enabled = true;

                    vCal.Enabled = false;
                    schemaNumUpDownCoef.Enabled = false;
                    if (_DatasTra.Reference == "")
                    {
                        // Types other than the three above use a coefficient of 1 on a new entry.
                        // An existing entry keeps its stored value.
                        schemaNumUpDownCoef.Value = 1;
                    }
                    // Example: previous type VV, new type VD, two linked transfers: both are kept.
                    // Previous type VV, new type CO: the list is cleared by the CO branch.
                    if (_DatasTra._NoEnteteTraSelected.Count != 0)
                    {
                        if ((OpTra)vComboBoxTypeTra.SelectedItem == OpTra.CO)
                        {
                            _DatasTra._NoEnteteTraSelected.Clear();
                            UpdateListeTransferts();
                        }
                        else
                        {
                            // Linked transfers survive a type change only when the new type is not
                            // CPTRANSFERTIN and the previous type was OUVERTURE_DE_STOCK or
                            // CORRECTION_DE_STOCK. Every other switch clears them.
                            if (_OpTra != OpTra.VV && _OpTra != OpTra.VD)
                            {
                                _DatasTra._NoEnteteTraSelected.Clear();
                                UpdateListeTransferts();
                            }
                        }
                    }
                        // Reached by all non-CI/DT/TD types, whether or not anything was cleared.
                        break;
            }
            // Must stay after the switch so the checks above see the old type.
            _OpTra = (OpTra)vComboBoxTypeTra.SelectedItem;
        }

        /// <summary>
        /// Chargement des données dans le bloc Entête pour la modification
        /// </summary>
        public override void LoadData(object Ref)
        {
            // An empty reference means creation. The dialog closes at once when every type is
            // excluded. Otherwise the first allowed type in enum order is preselected.
            if (Ref.ToString() == "")
            {
                // The count includes TA, so this matches only when every type is excluded.
                if (_FilteredOpTra.Count == Enum.GetValues(typeof(OpTra)).Length)
                {
                    MessageBox.Show((IWin32Window)GetWindow(), LoadPack.Translate("Vous n'avez le droit de créer aucun type de transfert !"), LoadPack.Translate("Droits insuffisants"));
                    GetWindow().Close();
                    return;
                }

                // Filters the combo with the final exclusion list, replacing the TA-only filter
                // set in the constructor.
                if (_FilteredOpTra.Count > 0)
                {
                    vComboBoxTypeTra.IFilter(_FilteredOpTra.ToArray());
                }
                // Enum.GetValues returns values sorted by their underlying value. The first value
                // not in the exclusion list becomes the selection, and that selection runs the
                // handler.
                foreach (OpTra opTraType in Enum.GetValues(typeof(OpTra)))
                {
                    if (!_FilteredOpTra.Contains(opTraType))
                    {
                        vComboBoxTypeTra.SelectedItem = opTraType;
                        break;
                    }
                }

                // Creation ends here. Nothing is read from the database and no replicator update
                // is sent.
                base.LoadData(Ref);
                return;
            }
            // The base load runs before the background work starts, so the reads below fill
            // _DatasTra after it.
            base.LoadData(Ref);

            if (Ref.ToString() != "")
            {
                // Filled inside TraitmentProc and read only in TraitmentComplete. It is shared by
                // the two lambdas through the closure.
                List<string> listenttra = new List<string>();
                // ContextData carries the header reference into the worker lambda.
                Traitment Data = new Traitment();
                Data.ContextData = Ref.ToString();

                // Runs on the Traitment's worker. UI controls are only filled in
                // TraitmentComplete.
                Data.TraitmentProc += (Source, Stats) =>
                {
                    // Keeps the raw reference for the replicator instruction, which is built
                    // without the SQL quote doubling.
                    string noentetrabar = Convert.ToString(Source.ContextData);
                    // Doubles single quotes so the reference stays inside the SQL string literal.
                    string noentetrabarSql = noentetrabar.Replace("'", "''");
                    StringBuilder loadRecord = new StringBuilder();
                    // Vérification de l'utilisation
                    loadRecord.Append("SELECT no_enttrabar, no_collection, date, libelle, flag, coef_pa, maj FROM enttrabar ");
                    loadRecord.AppendFormat("WHERE no_enttrabar = '{0}'", noentetrabarSql);
                    
                    // Sets maj to -1 on the header through the replicator before its fields are
                    // read.
                    InstUpdateNoInterne update = new InstUpdateNoInterne("enttrabar",
                        new Field[] { new Field("maj", -1) }, noentetrabar);

                    // Sent before the reads. ApresUpdateCB throws when the replicator answers
                    // anything other than 250.
                    SGBDM.SendToReplicateur(FindForm(), LoadPack.Translate("Utilisation de l'entête"), new SGBDM.SendToReplicateurEndOperationHandler(ApresUpdateCB), update);

                    // Récupération des infos
                    SQLDirectReader reader = new SQLDirectReader(SGBDM.ListeConnexions, loadRecord.ToString());
                    reader.DatasTraitment += (Reader, SqlDataResult) =>
                    {           
                        // Expects at most one row. With no row, _DatasTra keeps its defaults.
                        while (SqlDataResult.DataReader.Read())
                        {
                            Reader.CancelCheck();
                            // Indexes follow the SELECT list: flag at 4 becomes Type, coef_pa at 5
                            // becomes Coeff, and maj at 6 becomes MAJ through an int cast into
                            // OpMaj.
                            _DatasTra.Reference = SqlDataResult.DataReader.GetString(0);
                            // no_collection may be NULL. It is left null here and turned into ""
                            // on completion.
                            if (!SqlDataResult.DataReader.IsDBNull(1))
                                _DatasTra.No_Collection = SqlDataResult.DataReader.GetString(1);
                            _DatasTra.Date = SqlDataResult.DataReader.GetDateTime(2);
                            _DatasTra.Libelle = SqlDataResult.DataReader.GetString(3);
                            _DatasTra.Type = (OpTra)SqlDataResult.DataReader.GetInt32(4);
                            _DatasTra.Coeff = SqlDataResult.DataReader.GetDecimal(5);
                            _DatasTra.MAJ = (OpMaj)SqlDataResult.DataReader.GetInt32(6);
                        }
                    };
                    // Executed with the same Traitment source as the whole background job.
                    reader.Execute(Source);
                
                    // Récupération des infos
                    StringBuilder loadData = new StringBuilder();
                    // Reads the enttra numbers linked to this header in lientrabar.
                    loadData.Append("SELECT no_enttra ");
                    loadData.Append("FROM lientrabar ");
                    loadData.AppendFormat("WHERE no_enttrabar = '{0}' ", noentetrabarSql);

                    SQLDirectReader readerData = new SQLDirectReader(SGBDM.ListeConnexions, loadData.ToString());
                    readerData.DatasTraitment += (Reader, SqlDataResult) =>
                    {
                        while (SqlDataResult.DataReader.Read())
                        {
                            Reader.CancelCheck();
                            // Numbers are kept as strings. The add and remove handlers compare the
                            // list against strings as well.
                            listenttra.Add(SqlDataResult.DataReader.GetString(0));
                        }
                    };
                    readerData.Execute(Source);                   
                };
                // Runs after TraitmentProc. Error is non-null when the background work threw.
                Data.TraitmentComplete += (Traitment Source, Exception Error, ref bool ExceptionHandled) =>
                {
                    // On error nothing is copied to the controls.
                    if (Error == null)
                    {
                        // Rights are checked again for an existing record, so an entry of an
                        // excluded type cannot be modified.
                        if (_FilteredOpTra.Contains(_DatasTra.Type))
                        {
                            // The window is closed before any control is filled, so the record
                            // cannot be edited.
                            MessageBox.Show((IWin32Window)GetWindow(), LoadPack.Translate("Vous n'avez pas le droit de modifier ce type de transfert !"), LoadPack.Translate("Droits insuffisants"));
                            GetWindow().Close();
                            return;
                        }

                        // Applies the exclusion filter just as the creation path does.
                        if (_FilteredOpTra.Count > 0)
                        {
                            vComboBoxTypeTra.IFilter(_FilteredOpTra.ToArray());
                        }
                        if (_DatasTra.No_Collection == null)
                        {
                            // A null collection is replaced by an empty string, which is what the
                            // existing comment relies on.
                            _DatasTra.No_Collection = "";
                            ///Sinon envoi null et plante replicateur
                            AvRechFileCollection.ResetObject();
                        }
                        else
                        {
                            AvRechFileCollection.Choix = _DatasTra.No_Collection;
                        }
                        avDate.Date = _DatasTra.Date;
                        schemaTextBoxLib.Text = _DatasTra.Libelle;
                        // Runs the selection handler while _DatasTra.Reference is already set, so
                        // the coefficient is locked. Because it comes before the linked list is
                        // replaced on the next lines, a clear made by the handler cannot remove
                        // the transfers just read.
                        vComboBoxTypeTra.SelectedItem = _DatasTra.Type;
                        // Shows the stored coefficient. The default branch of the handler resets
                        // it to 1 only for an empty Reference.
                        schemaNumUpDownCoef.Value = _DatasTra.Coeff;
                        // The coefficient is locked for every existing entry, whatever its type.
                        schemaNumUpDownCoef.Enabled = false;
                        vCal.Enabled = false;
                        // The list read from lientrabar becomes the working list. The clone keeps
                        // the original set so that adds and removals can be compared on save.
                        _DatasTra._NoEnteteTraSelected = listenttra;
                        _DatasTra._OldNoEnteteTraSelected = (List<string>)AutoObject.StaticClone(listenttra);
                        // The designer's initial filter already shows an empty list, so the browse
                        // is refreshed only when transfers are linked.
                        if (_DatasTra._NoEnteteTraSelected.Count > 0)
                            UpdateListeTransferts();
                    }
                };
                // Starts the background job owned by the form. LoadData returns before the data
                // arrive.
                Data.BeginExecute(FindForm());
            }        
        }

        /// <summary>
        /// Vérification des données
        /// </summary>
        protected override bool CheckData()
        {
            // Starts true. Each failed check below sets it false, and the confirmation answer can
            // also set it false.
            bool CheckData = true;

            // Only headers already updated at least once (MAJ >= 1) ask for confirmation when
            // their type changes. No is the default button.
            if ((int)_DatasTra.MAJ >= 1)
            {
                if (_DatasTra.Type != (OpTra)vComboBoxTypeTra.SelectedItem)
                {
                    CheckData = (MessageBox.Show(
                        FindForm(),
                        LoadPack.Translate("Vous avez changé le type d'un bon qui a précédemment été mis à jour. Souhaitez-vous conserver ce choix et continuer ?"),
                        LoadPack.Translate("Attention"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes);
                }   
            }


            // Every check runs even after a failure, so all invalid fields get a hotspot at once.
            if (schemaTextBoxLib.Text == "")
            {
                // Marks the empty label field. The number selects the message shown by the
                // hotspot.
                new VCtrlHotSpot(schemaTextBoxLib, 150994945);
                CheckData = false;
            }
            // A year below 1800 is taken as an unset date.
            if (avDate.Date.Year < 1800)
            {
                new VCtrlHotSpot(avDate, 150994945);
                CheckData = false;
            }
            // The coefficient must be strictly positive. Zero is rejected.
            if ((decimal)schemaNumUpDownCoef.Value <= 0)
            {
                new VCtrlHotSpot(schemaNumUpDownCoef, 150994946); 
                CheckData = false;
            }


            return CheckData;
        }

        /// <summary>
        /// Two paths follow: an update through the replicator for a changed existing header, or the
        /// entry screen opened directly.
        /// </summary>
        public override void SaveData()
        {
            // A failed check leaves the window open with its hotspots, and nothing is sent.
            if(!CheckData())
                return;

            // Sauvegarde des données dans local data
            _LocalDatas.Reference = _Reference.ToString();
            _LocalDatas.Type = (OpTra)vComboBoxTypeTra.SelectedItem;
            _LocalDatas.Date = avDate.Date;
            _LocalDatas.Libelle = schemaTextBoxLib.Text;
            _LocalDatas.No_Collection = AvRechFileCollection.Choix;
            _LocalDatas.Coeff = (decimal)schemaNumUpDownCoef.Value;
            // Passed on so the entry screen can refresh the list given by SetBrowseContext.
            _LocalDatas.ToRefresh = _ToRefresh;

            //Les transferts liés
            _LocalDatas._OldNoEnteteTraSelected = _DatasTra._OldNoEnteteTraSelected;
            _LocalDatas._NoEnteteTraSelected = _DatasTra._NoEnteteTraSelected;

            //Check si mise à jour ou non
            if (_Reference.ToString() != "" && !_DatasTra.IsSame(_LocalDatas))
            {
                // On sauvegarde les changements
                _DatasTra = _LocalDatas;                

                // Built from the new values, which now sit in _DatasTra.
                Instruction Instr = _DatasTra.GetInstructionUpdate(true);
                // When the entry screen is not to be opened, maj is reset to 0 in the same update.
                if (!_OpenSaisie)
                {
                    (Instr as InstructionIU).Fields.Add(new Field("maj", 0));
                }
                // ApresUpdateCBFin runs when the replicator answers and opens or skips the entry
                // screen.
                SGBDM.SendToReplicateur(FindForm(), LoadPack.Translate("Modification de l'entête"), new LienSGBDM.SGBDM.SendToReplicateurEndOperationHandler(this.ApresUpdateCBFin), Instr);
            }
            else
            {
                // The owner is read while the window still exists, so the entry screen can be
                // owned by it.
                Form Parent = GetWindow().Owner;

                // Stays false until the entry screen sets a reference on _LocalDatas.
                _ValidatedRecord = false;
                // Hidden while creating, and still visible while editing an unchanged entry, until
                // the entry screen reactivates it.
                GetWindow().Visible = _Reference.ToString() != "";

                // Receives _LocalDatas itself, which is how the reference set by the entry screen
                // reaches SaisieTra_ApresParentReactive.
                VForm inv = new SaisieTransfert(_LocalDatas);
                inv.ApresParentReactive += new EventHandler(SaisieTra_ApresParentReactive);
                inv.ShowOwned(Parent);
            } 
        }

        /// <summary>
        /// Handler for the entry screen opened from SaveData on creation or for an unchanged
        /// existing header.
        /// </summary>
        private void SaisieTra_ApresParentReactive(object sender, EventArgs e)
        {
            // The entry screen fills in the reference of a newly created header. Only then is the
            // record marked validated and given that reference.
            if (_LocalDatas.Reference != "")
            {
                _ValidatedRecord = true;
                _Reference = _LocalDatas.Reference;
            }

            // The window may already be gone when the entry screen returns, hence the null check
            // before Close.
            if (GetWindow() != null)
            {
                GetWindow().Close();
            }
        }

        /// <summary>
        /// Completion handler for the maj = -1 update sent in LoadData.
        /// </summary>
        private void ApresUpdateCB(RepMessage Message)
        {
            // Any answer code other than 250 becomes an exception that carries the replicator's
            // error text.
            if ((int)Message.AnswerCode != 250)
                throw new UEG_Exception(16777246, new object[] { Message.StrErr });
        }

        /// <summary>
        /// Completion handler for the update sent by SaveData for a changed existing header.
        /// </summary>
        private void ApresUpdateCBFin(RepMessage Message)
        {
            if ((int)Message.AnswerCode != 250)
                throw new UEG_Exception(16777246, new object[] { Message.StrErr });

            // The owner is read before the window is hidden or closed, so the entry screen can
            // still be owned by it.
            Form Parent = GetWindow().Owner;

            // Set before the entry screen opens, because the header update has already been
            // accepted.
            _ValidatedRecord = true;
            GetWindow().Visible = false;

            // The entry screen is built even when it is not shown. Only its display depends on
            // _OpenSaisie.
            VForm inv = new SaisieTransfert(_LocalDatas);
            // This handler only closes the window. The existing header already has its reference.
            inv.ApresParentReactive += new EventHandler(SaisieTra_ApresParentReactive2);

            if (_OpenSaisie)
            {
                inv.ShowOwned(Parent);
            }
            else
            {
                if (GetWindow() != null)
                {
                    GetWindow().Close();
                }
            }            
        }

        /// <summary>
        /// Closes this window when the entry screen opened after an update returns.
        /// </summary>
        private void SaisieTra_ApresParentReactive2(object sender, EventArgs e)
        {
            if (GetWindow() != null)
            {
                GetWindow().Close();
            }
        }

        #region Evenements

        /// <summary>
        /// Opens the coefficient calculator as an owned window. The result is applied only when the
        /// calculator ends with OK.
        /// </summary>
        private void vCal_Click(object sender, EventArgs e)
        {
            Mouvements.Utilitaires.CalCulCoef CalCulCoef = new Mouvements.Utilitaires.CalCulCoef();

            CalCulCoef.ApresParentReactive += (sender2, e2) =>
                {
                    if (CalCulCoef.DialogResult == DialogResult.OK)
                    {
                        // Coef replaces the current coefficient. CheckData still rejects values of
                        // zero or below.
                        this.schemaNumUpDownCoef.Value = CalCulCoef.Coef;
                        // _TagValues is filled by reference along with the values.
                        this._Values = CalCulCoef.GetValues(ref this._TagValues);
                    }
                };
            // Called before ShowOwned so the calculator opens with the last values, or with null
            // the first time.
            CalCulCoef.SetValues(_Values);
            CalCulCoef.ShowOwned(FindForm());
        }  

        #region Transferts Liés
        /// <summary>
        /// Opens SelectionTransfert. The linked list changes only when it ends with OK.
        /// </summary>
        private void buttonAddTransfert_Click(object sender, EventArgs e)
        {
            // The selection dialog is restricted to the type currently chosen.
            SelectionTransfert selectTransfert = new SelectionTransfert((OpTra)vComboBoxTypeTra.SelectedItem);

            selectTransfert.ApresParentReactive += (sender2, e2) =>
                {
                    if (selectTransfert.DialogResult == DialogResult.OK)
                    {
                        // A transfer already in the list is not added twice.
                        if (!_DatasTra._NoEnteteTraSelected.Contains(selectTransfert.No_EntTra))
                        {
                            _DatasTra._NoEnteteTraSelected.Add(selectTransfert.No_EntTra);
                            UpdateListeTransferts();
                        }
                    }
                };
            selectTransfert.ShowOwned(FindForm());
        }

        /// <summary>
        /// Rebuilds the browse filter from the working list and re-queries. Every add, removal or
        /// clear goes through here.
        /// </summary>
        private void UpdateListeTransferts()
        {
            if (_DatasTra._NoEnteteTraSelected.Count == 0)
            {
                // -1 matches no row, so an empty selection shows an empty list rather than every
                // transfer.
                browseTransfertsLies.SqlAddWhere = "e.no_enttra = -1";
            }
            else
            {           
                // StringSQL.GenerationIN turns the list of numbers into the IN list.
                this.browseTransfertsLies.SqlAddWhere = String.Format("e.no_enttra IN ({0})",
                    StringSQL.GenerationIN(_DatasTra._NoEnteteTraSelected));
            }
            // Re-runs the browse query with the new filter.
            browseTransfertsLies.GeneListe();
        }

        /// <summary>
        /// Removes the transfer selected in the browse, then refreshes the list.
        /// </summary>
        private void buttonRemoveTransfert_Click(object sender, EventArgs e)
        {
            // The reference field is e.no_enttra, so the value is removed by number. A value not
            // in the list is ignored.
            string current = (string)browseTransfertsLies.GetChampDeReference(browseTransfertsLies.Selected);
            if (_DatasTra._NoEnteteTraSelected.Contains(current))
            {
                _DatasTra._NoEnteteTraSelected.Remove(current);
                UpdateListeTransferts();
            }
        }
        #endregion

        /// <summary>
        /// Builds one delete instruction per reference, lets add-ons act on the batch, and sends it
        /// in a single call.
        /// </summary>
        protected override void DeletingData(Traitment DeleteTraitment, object[] reference, object[] Quarantaine)
        {
            Instructions Blocs = new Instructions();

            // reference and Quarantaine are parallel arrays, so Quarantaine needs at least as many
            // items as reference.
            for (int i = 0; i < reference.Length; ++i)
            {
                // Convert.ToString turns each reference and quarantine value into the strings
                // InstructionsDelete expects.
                Blocs.Add(InstructionsDelete(Convert.ToString(reference[i]), Convert.ToString(Quarantaine[i])));
            }

            // Add-ons may add to or change the blocks before they are sent, so this loop must stay
            // before SendToReplicateur.
            foreach (object oAddon in (object[])GetWindow().LoadedAddons)
            {
                if (oAddon is IRecordInstructionsPlugin)
                {
                    (oAddon as IRecordInstructionsPlugin).OnInstructionsDelete(this, DeleteTraitment, reference, Blocs);
                }
            }

            // All deletions and add-on instructions go out in a single send for the current
            // stores.
            RepMessage Message = SGBDM.SendToReplicateur(DeleteTraitment, Blocs, No_Magasins);

            // Anything other than 250 is raised as a RepException, and the deletion Traitment
            // reports it.
            if ((int)Message.AnswerCode != 250)
                throw new RepException(Message);
        }

        /// <summary>
        /// Public so that one delete instruction for a header can be built outside the batch in
        /// DeletingData.
        /// </summary>
        public Instruction InstructionsDelete(string reference, string Quarantaine)
        {
            return Delete.EntTraBar(reference, Quarantaine);
        }
        #endregion

        #region Déclaration des composants EnteteDat
        /// <summary>
        /// Container disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private VLabel vLabelCoef;
        private VLabel vLabelColl;
        private VLabel vLabelLib;
        private VLabel vLabelDate;
        private VLabel vLabelType;
        /// <summary>
        /// Enum combo over RepCommon.OpTra. IFilter hides the excluded values, and its selection
        /// drives the handler above.
        /// </summary>
        private AvComboBoxEnum vComboBoxTypeTra;
        private SchemaNumericUpDown schemaNumUpDownCoef;
        private RenraLix.AvRechFile AvRechFileCollection;
        private SchemaTextBox schemaTextBoxLib;
        private AvDate avDate;
        private VGroupBox vGroupBoxEntete;
        private VTabControl vTabCtrlCde;
        private VTabPage tabPage1;
        private MelnoBex.Templates.VButtonTemplate buttonRemoveTransfert;
        private MelnoBex.Templates.VButtonTemplate buttonAddTransfert;
        /// <summary>
        /// Lists enttra rows joined to collection. SqlChampDeReference is e.no_enttra, the value
        /// the remove button reads.
        /// </summary>
        private Browse.Browse browseTransfertsLies;
        private BrowseColumnHeader bColumnCodeEnt;
        private BrowseColumnHeader bColumnDate;
        private BrowseColumnHeader bColumnLib;
        private BrowseColumnHeader bColumnColl;
        /// <summary>
        /// Coefficient calculator button. It is enabled only on new headers of type CI, DT or TD.
        /// </summary>
        private VButton vCal;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, then lets the base class release its own resources.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas le contenu de cette méthode 
        /// avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vLabelCoef = new MelnoBex.VLabel();
            this.vLabelColl = new MelnoBex.VLabel();
            this.vLabelLib = new MelnoBex.VLabel();
            this.vLabelDate = new MelnoBex.VLabel();
            this.vLabelType = new MelnoBex.VLabel();
            this.vComboBoxTypeTra = new MelnoBex.AvComboBoxEnum();
            this.schemaNumUpDownCoef = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.AvRechFileCollection = new RenraLix.AvRechFile();
            this.schemaTextBoxLib = new LienSGBDM.UIs.SchemaTextBox();
            this.avDate = new ObnoTor.AvDate();
            this.vGroupBoxEntete = new MelnoBex.VGroupBox();
            this.vCal = new MelnoBex.VButton();
            this.vTabCtrlCde = new MelnoBex.VTabControl();
            this.tabPage1 = new MelnoBex.VTabPage();
            this.buttonRemoveTransfert = new MelnoBex.Templates.VButtonTemplate();
            this.buttonAddTransfert = new MelnoBex.Templates.VButtonTemplate();
            this.browseTransfertsLies = new Browse.Browse();
            this.bColumnCodeEnt = new Browse.BrowseColumnHeader();
            this.bColumnDate = new Browse.BrowseColumnHeader();
            this.bColumnLib = new Browse.BrowseColumnHeader();
            this.bColumnColl = new Browse.BrowseColumnHeader();
            this.vGroupBoxEntete.SuspendLayout();
            this.vTabCtrlCde.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableSchema
            // 
            this.TableSchema.Table = "enttrabar";
            // 
            // vLabelCoef
            // 
            this.vLabelCoef.AutoSize = true;
            this.vLabelCoef.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCoef.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCoef.Location = new System.Drawing.Point(3, 111);
            this.vLabelCoef.Name = "vLabelCoef";
            this.vLabelCoef.Size = new System.Drawing.Size(57, 13);
            this.vLabelCoef.TabIndex = 8;
            this.vLabelCoef.Text = "Coe&fficient";
            // 
            // vLabelColl
            // 
            this.vLabelColl.AutoSize = true;
            this.vLabelColl.BackColor = System.Drawing.Color.Transparent;
            this.vLabelColl.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelColl.Location = new System.Drawing.Point(3, 68);
            this.vLabelColl.Name = "vLabelColl";
            this.vLabelColl.Size = new System.Drawing.Size(53, 13);
            this.vLabelColl.TabIndex = 4;
            this.vLabelColl.Text = "&Collection";
            // 
            // vLabelLib
            // 
            this.vLabelLib.AutoSize = true;
            this.vLabelLib.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLib.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLib.Location = new System.Drawing.Point(184, 68);
            this.vLabelLib.Name = "vLabelLib";
            this.vLabelLib.Size = new System.Drawing.Size(37, 13);
            this.vLabelLib.TabIndex = 6;
            this.vLabelLib.Text = "&Libellé";
            // 
            // vLabelDate
            // 
            this.vLabelDate.AutoSize = true;
            this.vLabelDate.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelDate.Location = new System.Drawing.Point(184, 22);
            this.vLabelDate.Name = "vLabelDate";
            this.vLabelDate.Size = new System.Drawing.Size(30, 13);
            this.vLabelDate.TabIndex = 2;
            this.vLabelDate.Text = "&Date";
            // 
            // vLabelType
            // 
            this.vLabelType.AutoSize = true;
            this.vLabelType.BackColor = System.Drawing.Color.Transparent;
            this.vLabelType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelType.Location = new System.Drawing.Point(3, 22);
            this.vLabelType.Name = "vLabelType";
            this.vLabelType.Size = new System.Drawing.Size(31, 13);
            this.vLabelType.TabIndex = 0;
            this.vLabelType.Text = "&Type";
            // 
            // vComboBoxTypeTra
            // 
            this.vComboBoxTypeTra.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vComboBoxTypeTra.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vComboBoxTypeTra.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vComboBoxTypeTra.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vComboBoxTypeTra.DropDownWidth = 263;
            this.vComboBoxTypeTra.Enumeration = "RepCommon.OpTra, RepCommon";
            this.vComboBoxTypeTra.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxTypeTra.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxTypeTra.FormattingEnabled = true;
            this.vComboBoxTypeTra.Location = new System.Drawing.Point(6, 38);
            this.vComboBoxTypeTra.Name = "vComboBoxTypeTra";
            this.vComboBoxTypeTra.Size = new System.Drawing.Size(160, 21);
            this.vComboBoxTypeTra.TabIndex = 1;
            this.vComboBoxTypeTra.SelectedIndexChanged += new System.EventHandler(this.vCboBxTypeRec_SelectedIndexChanged);
            // 
            // schemaNumUpDownCoef
            // 
            this.schemaNumUpDownCoef.BackColor = System.Drawing.SystemColors.Window;
            this.schemaNumUpDownCoef.Champs = "coef_pa ";
            this.schemaNumUpDownCoef.FileSchema = this.TableSchema;
            this.schemaNumUpDownCoef.ForeColor = System.Drawing.SystemColors.WindowText;
            this.schemaNumUpDownCoef.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.schemaNumUpDownCoef.Location = new System.Drawing.Point(6, 128);
            this.schemaNumUpDownCoef.Name = "schemaNumUpDownCoef";
            this.schemaNumUpDownCoef.Size = new System.Drawing.Size(83, 20);
            this.schemaNumUpDownCoef.TabIndex = 9;
            this.schemaNumUpDownCoef.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // AvRechFileCollection
            // 
            this.AvRechFileCollection.BackColor = System.Drawing.SystemColors.Control;
            this.AvRechFileCollection.FormSize = new System.Drawing.Size(0, 0);
            this.AvRechFileCollection.IgnoreRef = "";
            this.AvRechFileCollection.Location = new System.Drawing.Point(6, 84);
            this.AvRechFileCollection.Name = "AvRechFileCollection";
            this.AvRechFileCollection.PreActiveRechereche = false;
            this.AvRechFileCollection.Size = new System.Drawing.Size(160, 21);
            this.AvRechFileCollection.TabIndex = 5;
            this.AvRechFileCollection.TableToUse = RenraLix.AvRechFile.table.Collection;
            this.AvRechFileCollection.Titre = "";
            // 
            // schemaTextBoxLib
            // 
            this.schemaTextBoxLib.Champs = "libelle";
            this.schemaTextBoxLib.FileSchema = this.TableSchema;
            this.schemaTextBoxLib.ForceColor = false;
            this.schemaTextBoxLib.Location = new System.Drawing.Point(187, 84);
            this.schemaTextBoxLib.Name = "schemaTextBoxLib";
            this.schemaTextBoxLib.Size = new System.Drawing.Size(160, 20);
            this.schemaTextBoxLib.TabIndex = 7;
            // 
            // avDate
            // 
            this.avDate.BackColor = System.Drawing.SystemColors.Control;
            this.avDate.DateMin = null;
            this.avDate.Location = new System.Drawing.Point(187, 38);
            this.avDate.Name = "avDate";
            this.avDate.Size = new System.Drawing.Size(160, 21);
            this.avDate.TabIndex = 3;
            // 
            // vGroupBoxEntete
            // 
            this.vGroupBoxEntete.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxEntete.Controls.Add(this.vCal);
            this.vGroupBoxEntete.Controls.Add(this.vComboBoxTypeTra);
            this.vGroupBoxEntete.Controls.Add(this.avDate);
            this.vGroupBoxEntete.Controls.Add(this.schemaTextBoxLib);
            this.vGroupBoxEntete.Controls.Add(this.AvRechFileCollection);
            this.vGroupBoxEntete.Controls.Add(this.vLabelCoef);
            this.vGroupBoxEntete.Controls.Add(this.schemaNumUpDownCoef);
            this.vGroupBoxEntete.Controls.Add(this.vLabelColl);
            this.vGroupBoxEntete.Controls.Add(this.vLabelType);
            this.vGroupBoxEntete.Controls.Add(this.vLabelLib);
            this.vGroupBoxEntete.Controls.Add(this.vLabelDate);
            this.vGroupBoxEntete.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxEntete.Name = "vGroupBoxEntete";
            this.vGroupBoxEntete.Size = new System.Drawing.Size(355, 159);
            this.vGroupBoxEntete.TabIndex = 0;
            this.vGroupBoxEntete.TabStop = false;
            this.vGroupBoxEntete.Text = "Saisie de l\'entête";
            // 
            // vCal
            // 
            this.vCal.IconSize = 32;
            this.vCal.ImageFromIconPack = "paramCalc16";
            this.vCal.Location = new System.Drawing.Point(95, 128);
            this.vCal.MultiLineLabel = true;
            this.vCal.Name = "vCal";
            this.vCal.Size = new System.Drawing.Size(21, 21);
            this.vCal.TabIndex = 15;
            this.vToolTip.SetToolTip(this.vCal, "Calcul du coefficient sur prix d\'achat");
            this.vCal.UseVisualStyleBackColor = true;
            this.vCal.Click += new System.EventHandler(this.vCal_Click);
            // 
            // vTabCtrlCde
            // 
            this.vTabCtrlCde.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabCtrlCde.Controls.Add(this.tabPage1);
            this.vTabCtrlCde.Enabled = false;
            this.vTabCtrlCde.Location = new System.Drawing.Point(0, 165);
            this.vTabCtrlCde.Name = "vTabCtrlCde";
            this.vTabCtrlCde.SelectedIndex = 0;
            this.vTabCtrlCde.Size = new System.Drawing.Size(355, 225);
            this.vTabCtrlCde.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabCtrlCde, "Liste des transferts liés");
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.buttonRemoveTransfert);
            this.tabPage1.Controls.Add(this.buttonAddTransfert);
            this.tabPage1.Controls.Add(this.browseTransfertsLies);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(347, 199);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Transferts liés";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // buttonRemoveTransfert
            // 
            this.buttonRemoveTransfert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRemoveTransfert.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.buttonRemoveTransfert.IconSize = 32;
            this.buttonRemoveTransfert.Image = null;
            this.buttonRemoveTransfert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRemoveTransfert.ImageFromIconPack = "Supprimer";
            this.buttonRemoveTransfert.Location = new System.Drawing.Point(79, 176);
            this.buttonRemoveTransfert.MultiLineLabel = true;
            this.buttonRemoveTransfert.Name = "buttonRemoveTransfert";
            this.buttonRemoveTransfert.Size = new System.Drawing.Size(83, 23);
            this.buttonRemoveTransfert.TabIndex = 2;
            this.buttonRemoveTransfert.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.buttonRemoveTransfert, "Supprime un transfert");
            this.buttonRemoveTransfert.UseVisualStyleBackColor = true;
            this.buttonRemoveTransfert.Click += new System.EventHandler(this.buttonRemoveTransfert_Click);
            // 
            // buttonAddTransfert
            // 
            this.buttonAddTransfert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddTransfert.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            this.buttonAddTransfert.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonAddTransfert.IconSize = 32;
            this.buttonAddTransfert.Image = null;
            this.buttonAddTransfert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAddTransfert.ImageFromIconPack = "Modifier";
            this.buttonAddTransfert.Location = new System.Drawing.Point(2, 176);
            this.buttonAddTransfert.MultiLineLabel = true;
            this.buttonAddTransfert.Name = "buttonAddTransfert";
            this.buttonAddTransfert.Size = new System.Drawing.Size(75, 23);
            this.buttonAddTransfert.TabIndex = 1;
            this.buttonAddTransfert.Text = "A&jouter";
            this.vToolTip.SetToolTip(this.buttonAddTransfert, "Ajoute un transfert");
            this.buttonAddTransfert.UseVisualStyleBackColor = true;
            this.buttonAddTransfert.Click += new System.EventHandler(this.buttonAddTransfert_Click);
            // 
            // browseTransfertsLies
            // 
            this.browseTransfertsLies.AllowDrop = true;
            this.browseTransfertsLies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browseTransfertsLies.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseTransfertsLies.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseTransfertsLies.BCreer = null;
            this.browseTransfertsLies.BLien = null;
            this.browseTransfertsLies.BModifier = null;
            this.browseTransfertsLies.BSelect = null;
            this.browseTransfertsLies.BSupprimer = null;
            this.browseTransfertsLies.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseTransfertsLies.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseTransfertsLies.ColorGrille = System.Drawing.Color.LightGray;
            this.browseTransfertsLies.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseTransfertsLies.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseTransfertsLies.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseTransfertsLies.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseTransfertsLies.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnCodeEnt,
            this.bColumnDate,
            this.bColumnLib,
            this.bColumnColl});
            this.browseTransfertsLies.DesActiveFiltre = true;
            this.browseTransfertsLies.FenetrePop = false;
            this.browseTransfertsLies.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseTransfertsLies.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseTransfertsLies.LinkedTabForms = null;
            this.browseTransfertsLies.Location = new System.Drawing.Point(2, 0);
            this.browseTransfertsLies.Name = "browseTransfertsLies";
            this.browseTransfertsLies.SelectNiveauTree = 0;
            this.browseTransfertsLies.Size = new System.Drawing.Size(345, 170);
            this.browseTransfertsLies.SqlAddTable = "enttra AS e LEFT JOIN collection AS c ON (e.no_collection = c.no_collection)";
            this.browseTransfertsLies.SqlAddWhere = "e.no_enttra = -1";
            this.browseTransfertsLies.SqlAddWhereAvancer = "";
            this.browseTransfertsLies.SqlChampDeReference = "e.no_enttra";
            this.browseTransfertsLies.SqlHavingFiltre = "";
            this.browseTransfertsLies.SQLLien = "";
            this.browseTransfertsLies.SupportLocalization = false;
            this.browseTransfertsLies.TabIndex = 0;
            this.browseTransfertsLies.TailleHeader = 20;
            this.browseTransfertsLies.Tailleligne = 18;
            this.browseTransfertsLies.TailleSupHeader = 20;
            this.browseTransfertsLies.Text = "browse2";
            this.browseTransfertsLies.TreeColumn = null;
            this.browseTransfertsLies.TypeFormSaisie = "";
            // 
            // bColumnCodeEnt
            // 
            this.bColumnCodeEnt.ChampSQL = "e.code_ent";
            this.bColumnCodeEnt.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCodeEnt.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCodeEnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCodeEnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCodeEnt.FormatChamp = Listes.ColumnCasing.Upper;
            this.bColumnCodeEnt.IconPackImg = null;
            this.bColumnCodeEnt.ImageIndex = 0;
            this.bColumnCodeEnt.InfoToolTip = "Code entête";
            this.bColumnCodeEnt.ListView = this.browseTransfertsLies;
            this.bColumnCodeEnt.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCodeEnt.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCodeEnt.Text = "Code entête";
            this.bColumnCodeEnt.Width = 75;
            // 
            // bColumnDate
            // 
            this.bColumnDate.ChampSQL = "e.date_ent";
            this.bColumnDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnDate.ColForeColor = System.Drawing.Color.Black;
            this.bColumnDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnDate.FormatChamp = Listes.ColumnCasing.Date;
            this.bColumnDate.IconPackImg = null;
            this.bColumnDate.ListView = this.browseTransfertsLies;
            this.bColumnDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnDate.Text = "Date";
            this.bColumnDate.Width = 90;
            // 
            // bColumnLib
            // 
            this.bColumnLib.ChampSQL = "e.libelle";
            this.bColumnLib.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnLib.ColForeColor = System.Drawing.Color.Black;
            this.bColumnLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnLib.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnLib.IconPackImg = null;
            this.bColumnLib.ListView = this.browseTransfertsLies;
            this.bColumnLib.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnLib.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnLib.Text = "Libellé";
            this.bColumnLib.Width = 90;
            // 
            // bColumnColl
            // 
            this.bColumnColl.ChampSQL = "c.libelle";
            this.bColumnColl.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColl.ColForeColor = System.Drawing.Color.Black;
            this.bColumnColl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnColl.IconPackImg = null;
            this.bColumnColl.ListView = this.browseTransfertsLies;
            this.bColumnColl.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnColl.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColl.Text = "Collection";
            this.bColumnColl.Width = 75;
            // 
            // EnteteTra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vTabCtrlCde);
            this.Controls.Add(this.vGroupBoxEntete);
            this.MinimumSize = new System.Drawing.Size(355, 390);
            this.Name = "EnteteTra";
            this.Size = new System.Drawing.Size(355, 390);
            this.ApresLectureXml += new System.EventHandler(this.EnteteTra_ApresLectureXml);
            this.AvantSauvegardXml += new System.EventHandler(this.EnteteTra_AvantSauvegardXml);
            this.vGroupBoxEntete.ResumeLayout(false);
            this.vGroupBoxEntete.PerformLayout();
            this.vTabCtrlCde.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        #endregion
    }
}
