/*
 * Lists stock inventories in one Browse control that is moved between three tabs, and each tab
 * sets its own SQL filter through SelectWhereCondition before the list is regenerated. The user's
 * rights clear or disable the create, delete and modify buttons and hide the value columns. After
 * every list build, rows in preparation for more than 3 hours get a blocked flag in custom column
 * 2, which the selection handler, EventCanModif and LoadInventaire read. Opening an inventory is
 * asynchronous: LoadInventaire starts an SQLReader, loadInventaire_DatasReady builds the
 * Inventaire, and loadInventaire_TraitmentComplete either runs the action left in _Ouvrir or
 * chooses between count entry and preparation. Child windows and the replicator callback
 * regenerate the list when they finish.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using RepGestionBase.Utilitaire.Inventaires;
using GestionBase;
using MelnoBex.Templates;
using LienSGBDM;
using LanveTo;
using JaldaNex;
using RepCommon;
using RepGestionSQL;
using RepGestionBase;
using logger;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using RepClient;

namespace Inventaires
{
    /// <summary>
    /// Description résumée de Liste_inventaires.
    /// </summary>
    
    public class ListeInventaires : ObnoTor.VForm
    {
        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateCreate;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateClose;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateModif;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateDel;
        /// <summary>
        /// Disabled in the designer, and enabled only by browse1_SelectedIndexChanged according to
        /// the selected row's state and the user's rights.
        /// </summary>
        private MelnoBex.VButton vButtonSaisieDirecte;
        private MelnoBex.VButton vButtonCloture;
        /// <summary>Fenêtre à ouvrir sur l'inventaire que LoadInventaire lit (saisie directe, clôture), au lieu de sa saisie</summary>
        private Action<Inventaire> _Ouvrir;
        /// <summary>
        /// Its three tabs share browse1 and the buttons, which vTabControl1_SelectedIndexChanged
        /// moves onto the selected tab.
        /// </summary>
        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage vTabPageCurrent;
        /// <summary>
        /// SqlAddColSelect gives each row three custom columns, which the handlers read by index: 0
        /// is the state, 1 is the last preparation date and 2 is the blocked flag.
        /// </summary>
        private Browse.Browse browse1;
        private MelnoBex.VTabPage vTabPageClosed;
        private MelnoBex.VTabPage vTabPageAll;
        private Browse.BrowseColumnHeader browseColumnHeaderDate;
        private Browse.BrowseColumnHeader browseColumnHeaderLibelle;
        private Browse.BrowseColumnHeader browseColumnHeaderState;
        private Browse.BrowseColumnHeader browseColumnHeaderStockOrdi;
        private Browse.BrowseColumnHeader browseColumnHeaderStockInvent;
        private Browse.BrowseColumnHeader browseColumnHeaderDiff;
        private Browse.BrowseColumnHeader browseColumnHeaderPStock;
        private Browse.BrowseColumnHeader browseColumnHeaderPInventorie;
        private Browse.BrowseColumnHeader browseColumnHeaderPDiff;
        /// <summary>
        /// Set only by vButtonSelect_Click, so it stays empty unless the user confirms a selection.
        /// </summary>
        private string _No_Inventaire = "";
        /// <summary>
        /// Stored for the caller; the select-mode constructor sets it, and so does the Filename
        /// setter.
        /// </summary>
        private string _Filename = "";
        private MelnoBex.Templates.VButtonTemplate vButtonSelect;
        private Browse.BrowseColumnHeader browseColumnHeaderType;

        /// <summary>
        /// Reference value of the row that was selected when Sélectionner was pressed, or empty.
        /// </summary>
        public string No_Inventaire
        {
            get
            {
                return _No_Inventaire;
            }
        }
        /// <summary>
        /// Returns the file name given to the select-mode constructor, unless the setter has
        /// replaced it.
        /// </summary>
        public string Filename
        {
            get
            {
                return _Filename;
            }
            set
            {
                _Filename = value;
            }
        }
        /// <summary>
        /// The steps follow in order: formatters, first-tab filter, rights checks, the list-built
        /// handler, then hiding the value columns.
        /// </summary>
        public ListeInventaires()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
            //
            // Traitement des styles
            //
            this.browseColumnHeaderState.procStyle = InventaireStatesFormater;
            // "mon" is the alias that SqlAddTable gives the joined monnaies table, so the three
            // value columns are formatted with that joined currency data.
            Browse.AutoFormat.ForceFormat(this.browseColumnHeaderPDiff, Browse.FormatHeaderType.MonnaieMag, new string[] { "mon" });
            Browse.AutoFormat.ForceFormat(this.browseColumnHeaderPInventorie, Browse.FormatHeaderType.MonnaieMag, new string[] { "mon" });
            Browse.AutoFormat.ForceFormat(this.browseColumnHeaderPStock, Browse.FormatHeaderType.MonnaieMag, new string[] { "mon" });
            // The type column uses ProcString formatting, so its text comes from FormatInvPriv,
            // not from the raw i.priv value.
            this.browseColumnHeaderType.procStyle = FormatInvPriv;

            // The first tab's filter is set before any list generation, so the initial load
            // already shows current inventories.
            SelectWhereCondition();

            //Interdiction de création et de suppression inventaire sans les droits adequates
            if (!LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.Inventaire_write))
            {
                // Clearing BCreer and BSupprimer unlinks the buttons from the list, so the list
                // cannot enable them again. Disabling them alone would not be enough.
                browse1.BCreer = null;
                // The button is also disabled, so it starts greyed out rather than only being
                // detached from the list.
                vButtonTemplateCreate.Enabled = false;
                browse1.BSupprimer = null;
                vButtonTemplateDel.Enabled = false;
            }
            //Interdiction de modifier inventaire sans les droits adequates
            if (!LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAtLeastOne(CSTRights.Inventaire_saisie, CSTRights.Inventaire_write))
            {
                // Modification needs either the entry right or the finalisation right.
                browse1.BModifier = null;
                vButtonTemplateModif.Enabled = false;
            }

            // Hooked in the constructor, so every GeneListe call, including the first, recomputes
            // the blocked flags.
            this.browse1.ApresConstructionListe += new Listes.EventBrowse(browse1_ApresConstructionListe);

            //Interdiction de voir les prix des inventaires sans les droits nécessaires
            if (!LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.PaFicheST))
            {
                // Only the display is hidden; the value columns are still formatted and still
                // selected by the list query.
                this.browseColumnHeaderPStock.NonVisible = true;
                this.browseColumnHeaderPInventorie.NonVisible = true;
                this.browseColumnHeaderPDiff.NonVisible = true;
            }
        }

        #region méthode de formatage des style

        /// <summary>
        /// data[0] is i.priv, the only field in this column's ChampSQL. For example, a value of 1
        /// gives "Privé", and 0 gives "Public".
        /// </summary>
        private string FormatInvPriv(ParamsControl.ParamsValues UserParams, object[] data)
        {
            // Any non-zero i.priv is shown as private, and 0 as public.
            if (Convert.ToInt32(data[0]) != 0)
            {
                return LoadResources.LoadPack.Translate("Privé");
            }
            else
            {
                return LoadResources.LoadPack.Translate("Public");
            }
        }

        /// <summary>
        /// e.Items holds the rows of the freshly built list, and each one carries 0 in custom
        /// column 2 from the SQL constant until this handler raises it.
        /// </summary>
        private void browse1_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
        {

            // Row index in e.Items, passed to SetCustomData because that call addresses rows by
            // position.
            int i = 0;
            //Vérifier si l'inventaire possède un statut en préparation et qu'il est actif depuis + de 3h

            foreach (Listes.BListViewItem row in e.Items)
            {
                // Custom data comes from SqlAddColSelect in order: 0 is i.state, 1 is the last
                // preparation date, 2 is a constant 0 that this loop turns into the "blocked"
                // flag.
                InventaireStates _state = (InventaireStates) Enum.Parse(typeof(InventaireStates), this.browse1.GetCustomData(row, 0).ToString());
                // Rows in any other state keep their flag at 0, so only preparations can ever be
                // blocked.
                if (_state == InventaireStates.Opening)
                {


                    // Both sides are converted to UTC before subtracting, so the elapsed time
                    // compares like with like. For example, a last action at 09:00 and a current
                    // time of 12:30 give 3.5 h, which is flagged.
                    DateTime _dateLastAction = StringSQL.FromSQLDateTime(this.browse1.GetCustomData(row, 1).ToString());
                    DateTime lastAction = _dateLastAction.ToUniversalTime();
                    TimeSpan test = DateTime.Now.ToUniversalTime() - lastAction;

                    // This 3-hour threshold must match the one in InventaireStatesFormater, or a
                    // row could read "Bloquée" without being flagged, or the reverse.
                    if (test.TotalHours > 3)
                    {
                        // Sets custom column 2 of row i to 1. The selection handler, EventCanModif
                        // and LoadInventaire read this flag, so it must be set before any of them
                        // runs.
                        this.browse1.SetCustomData(e.Items, 2, i, 1);
                    }
                }
                
                // i must advance for every row, not only flagged ones, so it stays equal to the
                // row's index in e.Items.
                i++; 
            }
        }

        #endregion

        /// <summary>
        /// Calls the default constructor first, so the rights checks and the first-tab filter also
        /// apply in select mode.
        /// </summary>
        public ListeInventaires(bool showSelect, string libelle, string filename)
            : this()
        {
            // In select mode, the caller reads No_Inventaire and Filename after the window closes.
            if (showSelect)
            {
                // The window title is the translated prompt followed by the libelle passed by the
                // caller.
                this.Text = LoadResources.LoadPack.Translate("Choisir un inventaire pour la saisie : ") + libelle;
                this._Filename = filename;

                // vButtonSelect sits on the "En cours" tab only, and the tab change handler puts
                // it back only on that tab.
                vButtonSelect.Show();
            }
            else
            {
                vButtonSelect.Hide();
            }
        }

        /// <summary>
        /// Computes the status text shown in the Statut column from three raw fields. Its 3-hour
        /// rule gives the same result as browse1_ApresConstructionListe for the same row.
        /// </summary>
        private string InventaireStatesFormater(ParamsControl.ParamsValues UserParams, object[] RawData)
        {
            // RawData follows the state column's ChampSQL: 0 is state, 1 is percentprepa, 2 is the
            // last preparation date.
            InventaireStates state = (InventaireStates)Enum.Parse(typeof(InventaireStates), RawData[0].ToString());

            if (state == InventaireStates.Opening)
            {
                // RawData[2] is the UPPER() text of date_derniere_prepa, which FromSQLDateTime
                // parses back into a DateTime.
                DateTime _dateLastAction = StringSQL.FromSQLDateTime(RawData[2].ToString());
                DateTime lastAction = _dateLastAction.ToUniversalTime();
                TimeSpan test = DateTime.Now.ToUniversalTime() - lastAction;

                if (test.TotalHours > 3)
                {
                    return LoadResources.LoadPack.Translate("Bloquée !!");
                }
                else
                {
                    // The percentage is shown as an integer, for example "En préparation (40%)".
                    return LoadResources.LoadPack.StringFormat("En préparation ({0}%)", Convert.ToInt32(RawData[1]));
                }
            }
            else
            {
                // Every state other than Opening shows the description attached to its enum value.
                return TemplateObjet.EnumDescription.ReturnDescription(state);
            }
        }

        #region construction de la liste

        /// <summary>
        /// Only sets browse1.SqlAddWhere and never regenerates the list, so callers must call
        /// GeneListe afterwards when the list is already shown.
        /// </summary>
        private void SelectWhereCondition()
        {

            if (vTabControl1.SelectedTab == vTabPageCurrent)
            {
                // States are compared as their integer values written as text. "En cours" covers
                // entry and open inventories.
                browse1.SqlAddWhere = "i.state = '" + Convert.ToString(Convert.ToInt32(InventaireStates.Open))
                    + "' OR i.state = '" + Convert.ToString(Convert.ToInt32(InventaireStates.New)) + "'";
            }
            else
            {
                // "Clôturés" shows only inventories in the Closed state.
                if (vTabControl1.SelectedTab == vTabPageClosed)
                {
                    browse1.SqlAddWhere = "i.state = '" + Convert.ToString(Convert.ToInt32(InventaireStates.Closed)) + "'";
                }
                else
                {
                    if (vTabControl1.SelectedTab == vTabPageAll)
                    {
                        // The "all" tab, and any unknown tab, uses no extra condition.
                        browse1.SqlAddWhere = "";
                    }
                    else
                    {
                        browse1.SqlAddWhere = "";
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// One Browse and one set of buttons serve all three tabs, so changing tab moves them and
        /// then reloads the list with the new filter.
        /// </summary>
        private void vTabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The one list and its buttons are moved onto whichever tab is selected. Layout is
            // suspended so the move does not repaint in steps.
            this.SuspendLayout();
            try
            {
                TabPage current = this.vTabControl1.SelectedTab;
                if (current != null)
                {
                    // Adding a control to another collection takes it out of its old parent, so
                    // the previous tab ends up empty after the AddRange below.
                    current.Controls.Clear();
                    current.Controls.AddRange(new Control[] 
                    {
                        this.browse1,
                        this.vButtonTemplateCreate,
                        this.vButtonTemplateModif,
                        this.vButtonTemplateDel,
                        this.vButtonSaisieDirecte,
                        this.vButtonCloture
                    });
                    // The select button belongs to "En cours" only; the Clear above removed it.
                    if (current == this.vTabPageCurrent)
                    {
                        current.Controls.Add(this.vButtonSelect);
                    }
                }
            }
            finally
            {
                this.ResumeLayout();
            }

            // The filter must be set before GeneListe, or the list would load with the previous
            // tab's condition.
            SelectWhereCondition();
            // Regenerating also fires ApresConstructionListe, so the blocked flags are recomputed
            // for the new rows.
            browse1.GeneListe();
        }

        private void vButtonTemplateClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Both extra buttons are reset first and then enabled again only when a valid row allows
        /// it, so they never keep the state left by an earlier selection.
        /// </summary>
        private void browse1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With no inventory chosen neither acts, as Supprimer.
            vButtonSaisieDirecte.Enabled = vButtonCloture.Enabled = false;
            // Guards the custom data reads below; with no valid selection, both extra buttons stay
            // disabled.
            if (browse1.SelectValide())
            {
                // Reads custom column 0, the state of the selected row.
                InventaireStates _CurrentState = (InventaireStates)Enum.Parse(typeof(InventaireStates), Convert.ToString(this.browse1.GetCustomData(0)));
                // Direct entry counts an open inventory and shows a closed one's adjustments; closing
                // (adjusting its differences) takes an open one and the finalisation right.
                vButtonSaisieDirecte.Enabled = (_CurrentState == InventaireStates.Open || _CurrentState == InventaireStates.Closed)
                    && LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.Inventaire_saisie);
                // For example, an Open inventory seen by a user with Inventaire_write but not
                // Inventaire_saisie gets Clôturer enabled and Saisie directe disabled.
                vButtonCloture.Enabled = _CurrentState == InventaireStates.Open
                    && LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.Inventaire_write);

                // BModifier can be null when the constructor detached it for lack of rights, hence
                // the null checks in both branches.
                if (_CurrentState == InventaireStates.Opening && this.browse1.BModifier != null)
                {                    
                    // A blocked preparation stays editable only for users with the finalisation
                    // right. Everyone else gets the modify button disabled.
                    if (Convert.ToInt32(this.browse1.GetCustomData(browse1.Selected, 2)) == 1
                        && LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAtLeastOne(CSTRights.Inventaire_write))
                    {
                        // Returning leaves the modify button as it already is, so a blocked row
                        // stays editable for this user.
                        return;
                    }
                    this.browse1.BModifier.Enabled = false;
                }
                else if (this.browse1.BModifier != null)
                {
                    // Re-enables modify for non-preparation rows, undoing a disable made when an
                    // earlier row was selected.
                    this.browse1.BModifier.Enabled = true;                        
                }
            }
        }

        /// <summary>
        /// A new, empty Inventaire goes to the preparation window; the list is refreshed only if
        /// that window marks it modified.
        /// </summary>
        private void browse1_EventCreation(object sender, Listes.BrowseEventDataArgs e)
        {
            Preparation prepa = new Preparation(new Inventaire());
            prepa.ApresParentReactive += prepa_ApresParentReactive;
            // Owner is set before ShowOwned, so the child window is tied to this list.
            prepa.Owner = this;
            prepa.ShowOwned();
        }

        void prepa_ApresParentReactive(object sender, EventArgs e)
        {
            Preparation prepa = (Preparation)sender;
            // The list is regenerated only if the preparation window changed the inventory.
            if (prepa.Inventaire.HaveBeenModified)
            {
                browse1.GeneListe();
            }
        }

        /// <summary>
        /// Entry can change quantities, so the list is always regenerated after it.
        /// </summary>
        void saisieInventaire_ApresParentReactive(object sender, EventArgs e)
        {
            browse1.GeneListe();
        }

        /// <summary>
        /// _Ouvrir is null here unless a load is still pending, so LoadInventaire normally ends in
        /// the default choice between entry and preparation.
        /// </summary>
        private void browse1_EventModification(object sender, Listes.BrowseEventDataArgs e)
        {
                LoadInventaire();
        }

        /// <summary>
        /// The window to open is stored first and then created in loadInventaire_TraitmentComplete,
        /// once the inventory has been read.
        /// </summary>
        private void vButtonSaisieDirecte_Click(object sender, EventArgs e)
        {
            _Ouvrir = delegate (Inventaire Inventaire)
            {
                // The second argument is true only for a Closed inventory.
                SaisieDirecte saisie = new SaisieDirecte(Inventaire, Inventaire.State == InventaireStates.Closed);
                saisie.ApresParentReactive += saisieInventaire_ApresParentReactive;
                saisie.Owner = this;
                saisie.ShowOwned();
            };
            LoadInventaire();
        }

        /// <summary>
        /// Same deferred pattern as direct entry, but it opens the automatic adjustments window on
        /// the loaded inventory.
        /// </summary>
        private void vButtonCloture_Click(object sender, EventArgs e)
        {
            _Ouvrir = delegate (Inventaire Inventaire)
            {
                AjustementsAuto ajustements = new AjustementsAuto();
                ajustements.Inventaire = Inventaire;
                ajustements.ApresParentReactive += saisieInventaire_ApresParentReactive;
                ajustements.Owner = this;
                ajustements.ShowOwned();
            };
            LoadInventaire();
        }

        //Validation de l'autorisation modification inventaire EN COURS
        private void browse1_EventCanModif(Listes.ListeAvecBouton Source, Listes.ListeAvecBouton.EventCanModifEventArgs Args)
        {
            // Args.Ligne is checked against the item count before custom column 2 is read at that
            // index.
            if (Args.Ligne >= 0 && Args.Ligne < browse1.Items.Count)
            {

                // For a blocked row, modification is always refused here. Opening happens only
                // through the authorisation callback, once the finalisation right is confirmed.
                if (Convert.ToInt32(this.browse1.GetCustomData(Args.Ligne, 2)) == 1)
                {
                    // The prompt asks for Inventaire_write and calls
                    // ValideDemandeAutorisationReactive on success; refusing here stops the list's
                    // own modify path from also opening the row.
                    LanveTo.VBVerrou.Autorisation(CSTRights.Inventaire_write, this,
                        new RepGestionBase.Utilitaire.MessageLog.MsgLogin(), ValideDemandeAutorisationReactive);
                    Args.CanModify = false;
                }
            }
            else
            {
                // Row indexes outside the list, including -1 when nothing is selected, never allow
                // modification.
                Args.CanModify = false;
            }
        }

        /// <summary>
        /// Called after the authorisation prompt succeeds. It reloads the selected inventory, which
        /// still carries its blocked flag.
        /// </summary>
        protected virtual void ValideDemandeAutorisationReactive(params object[] Paramtre)
        {
            //On a les droits donc on peut effectuer l'action demandé
            LoadInventaire();
        }

        #region chargement de l'inventaire

        /// <summary>
        /// Reads the selected row's reference; _Ouvrir is a single shared field, so the latest
        /// button click decides what opens when the load completes.
        /// </summary>
        private void LoadInventaire()
        {
            // Quotes in the reference are doubled so that the value stays inside the SQL string
            // literal.
            SQLReader LoadInventaire = new SQLReader(string.Format(
                  "SELECT i.no_invent, i.libelle, i.date, i.filtre, i.state, i.no_monnaies, e.entmulti, i.priv " +
                  "FROM invent AS i " +
                  "LEFT JOIN entmvt AS e ON (e.no_entmvt = i.no_entmvt) " +
                  "WHERE i.no_invent = '{0}'", Convert.ToString(this.browse1.ChampDeReference).Replace("'", "''")));

            // Passes the row's blocked flag (0 or 1) to loadInventaire_DatasReady through the
            // reader.
            LoadInventaire.ContextData = Convert.ToInt32(this.browse1.GetCustomData(this.browse1.Selected, 2));

            // Both handlers are attached before BeginExecute, so neither event can fire before it
            // has a handler.
            LoadInventaire.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(loadInventaire_TraitmentComplete);
            LoadInventaire.DatasReady += new SQLReader.DataReadyEventHandler(loadInventaire_DatasReady);

            // Runs asynchronously; the two handlers above continue the work once the query ends.
            LoadInventaire.BeginExecute(this);
        }

        /// <summary>
        /// Builds the Inventaire from the query result and hands it to TraitmentComplete through
        /// ContextReturnData.
        /// </summary>
        private void loadInventaire_DatasReady(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            Inventaire LoadedInventaire = new Inventaire();

            // The object is attached before reading. If no row matches, TraitmentComplete still
            // receives an empty Inventaire.
            Reader.ContextReturnData = LoadedInventaire;

            // If several rows matched, the last row's values would remain, since each pass
            // overwrites the same object.
            while (SqlDataResult.DataReader.Read())
            {
                // Lets a cancelled load stop between rows.
                Reader.CancelCheck();

                LoadedInventaire.NoInvent = SqlDataResult.DataReader.GetString(0);
                LoadedInventaire.Name = SqlDataResult.DataReader.GetString(1);
                LoadedInventaire.Date = RepCommon.StringSQL.FromSQLDateTime(SqlDataResult.DataReader.GetString(2));
                LoadedInventaire.XMLFilter = SqlDataResult.DataReader.GetString(3);
                // The stored integer is cast to InventaireStates as is, with no range check.
                LoadedInventaire.State = (InventaireStates)SqlDataResult.DataReader.GetInt32(4);
                LoadedInventaire.NoMonnaies = SqlDataResult.DataReader.GetString(5);
                LoadedInventaire.Ajust_NoEntMulti = SqlDataResult.DataReader.GetString(6);
                // Keeps Ajust_NoEntMulti non-null when the LEFT JOIN finds no movement.
                if (LoadedInventaire.Ajust_NoEntMulti == null)
                {
                    LoadedInventaire.Ajust_NoEntMulti = "";
                }
                // Any non-zero priv becomes true, the same rule FormatInvPriv uses for display.
                LoadedInventaire.Private = Convert.ToBoolean(SqlDataResult.DataReader.GetInt32(7));
            }

            //Si l'inventaire est bloqué et que l'utilisateur a demandé à le debloquer alors on change son status à OUVERT
            if ((int)Reader.ContextData == 1 && LoadedInventaire.State == InventaireStates.Opening)
            {
                // Example: a flagged preparation that the user has been authorised to open becomes
                // New here, so TraitmentComplete takes the preparation branch instead of opening
                // entry.
                LoadedInventaire.State = InventaireStates.New;
            }
        }

        /// <summary>
        /// Decides which window opens once the inventory load has finished, or rebuilds the list if
        /// the load failed.
        /// </summary>
        private void loadInventaire_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            Action<Inventaire> ouvrir = _Ouvrir;
            // Cleared before use, even on error, so a later Modifier load does not reuse a stale
            // direct entry or closure action.
            _Ouvrir = null;
            if (Error == null && ouvrir != null)
            {
                ouvrir((Inventaire)((SQLReader)Source).ContextReturnData);
            }
            else if (Error == null)
            {
                // Without a pending action, the loaded state and rights decide between count entry
                // and preparation.
                Inventaire LoadedInventaire = (Inventaire)((SQLReader)Source).ContextReturnData;
                // Entry is opened only for inventories that are not Ouvert and when the user holds
                // the entry right. Every other case reopens preparation.
                if (LoadedInventaire.State != InventaireStates.New &&
                    LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.Inventaire_saisie))
                {
                    // The count entry is made for one store, asked first (the service's store
                    // preset; the box stays open until a store is found). Nothing is opened when
                    // it is cancelled; the entry opens once this list is enabled again.
                    AskMagasin askMagasin = new AskMagasin();
                    // The handler runs when the store dialog returns control to this form.
                    askMagasin.ApresParentReactive += delegate
                    {
                        // Any result other than OK, such as a cancel, opens nothing.
                        if (askMagasin.DialogResult == DialogResult.OK)
                            BeginInvoke((MethodInvoker)delegate
                            {
                                // The entry window gets the loaded inventory and the store number
                                // chosen in the dialog.
                                SaisieInventaire saisieInventaire = new SaisieInventaire(LoadedInventaire, askMagasin.No_Magasin);
                                saisieInventaire.ApresParentReactive += saisieInventaire_ApresParentReactive;
                                saisieInventaire.Owner = this;
                                saisieInventaire.ShowOwned();
                            });
                    };
                    askMagasin.ShowOwned(this);
                }
                else
                {
                    // Reached for New inventories, including unblocked ones, and for users without
                    // Inventaire_saisie.
                    Preparation prepa = new Preparation(LoadedInventaire);
                    prepa.ApresParentReactive += prepa_ApresParentReactive;
                    prepa.Owner = this;
                    prepa.ShowOwned();
                }
               

            }
            else
            {
                // On a load error, the list is rebuilt so that it shows the current database
                // state.
                browse1.GeneListe();
            }
        }

        #endregion

        #region suppression de l'inventaire

        /// <summary>
        /// Builds one quarantine instruction per selected inventory and sends them all to the
        /// replicator in a single request.
        /// </summary>
        private void browse1_EventSuppression(object sender, Listes.BrowseEventDataArgs e)
        {
            RepGestionBase.Replication.Instructions instructions = new RepGestionBase.Replication.Instructions();

            // ChampsDeSelection and Quarantaines are paired by index and must have the same
            // length.
            for (int i = 0; i < e.ChampsDeSelection.Length; i++)
            {
                // Each instruction pairs the row reference with its quarantine value at the same
                // index.
                instructions.Add((RepGestionBase.Replication.Instruction)
                    Delete.Invent(e.ChampsDeSelection[i].ToString(), e.Quarantaines[i].ToString()));
            }

            // Nothing is sent to the replicator when the selection is empty.
            if (instructions.Count > 0)
            {
                // Sent at medium priority; DelInvEnd receives the answer.
                LienSGBDM.SGBDM.SendToReplicateur(this, LoadResources.LoadPack.Translate("Mise en quarantaine de l'inventaire"),
                    RepCommon.Constantes.RepPriorities.Medium, DelInvEnd, instructions);
            }
                       
        }

        /// <summary>
        /// Runs when the replicator answers the quarantine request.
        /// </summary>
        private void DelInvEnd(RepMessage msg)
        {
            // The list is refreshed only when the replicator answers OK. Any other answer is
            // logged, and the list stays as it was.
            if (msg.AnswerCode == RepClient.RepMessaging.RepProtocol.OK)
            {
                browse1.GeneListe();
            }
            else
            {
                // The answer is wrapped in a RepException so the logger receives it as an error.
                RepGestionBase.RepException reponse = new RepGestionBase.RepException(msg);
                RensarenLogs.logs.AddError(reponse);
            }
        }

        #endregion

        /// <summary>
        /// Records the selected row's reference for the caller and closes the window.
        /// </summary>
        private void vButtonSelect_Click(object sender, EventArgs e)
        {
            // No_Inventaire stays empty if the window is closed without using this button.
            this._No_Inventaire = Convert.ToString(browse1.GetChampDeReference(browse1.Selected));
            
            Close();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on explicit disposal, then lets the base form
            // release its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vButtonTemplateCreate = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateClose = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateModif = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateDel = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonSaisieDirecte = new MelnoBex.VButton();
            this.vButtonCloture = new MelnoBex.VButton();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPageCurrent = new MelnoBex.VTabPage();
            this.vButtonSelect = new MelnoBex.Templates.VButtonTemplate();
            this.browse1 = new Browse.Browse();
            this.browseColumnHeaderDate = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderLibelle = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderState = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderStockOrdi = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderStockInvent = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderDiff = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderPStock = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderPInventorie = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderPDiff = new Browse.BrowseColumnHeader();
            this.vTabPageClosed = new MelnoBex.VTabPage();
            this.vTabPageAll = new MelnoBex.VTabPage();
            this.browseColumnHeaderType = new Browse.BrowseColumnHeader();
            this.vTabControl1.SuspendLayout();
            this.vTabPageCurrent.SuspendLayout();
            this.SuspendLayout();
            // 
            // vButtonTemplateCreate
            // 
            this.vButtonTemplateCreate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.vButtonTemplateCreate.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
            this.vButtonTemplateCreate.IconSize = 32;
            this.vButtonTemplateCreate.Image = null;
            this.vButtonTemplateCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateCreate.ImageFromIconPack = "Creer";
            this.vButtonTemplateCreate.Location = new System.Drawing.Point(3, 302);
            this.vButtonTemplateCreate.MultiLineLabel = true;
            this.vButtonTemplateCreate.Name = "vButtonTemplateCreate";
            this.vButtonTemplateCreate.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCreate.TabIndex = 0;
            this.vButtonTemplateCreate.Text = "&Créer";
            this.vToolTip.SetToolTip(this.vButtonTemplateCreate, "Crée un nouvel enregistrement");
            this.vButtonTemplateCreate.UseVisualStyleBackColor = true;
            // 
            // vButtonTemplateClose
            // 
            this.vButtonTemplateClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonTemplateClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplateClose.IconSize = 32;
            this.vButtonTemplateClose.Image = null;
            this.vButtonTemplateClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateClose.ImageFromIconPack = "Fermer";
            this.vButtonTemplateClose.Location = new System.Drawing.Point(685, 374);
            this.vButtonTemplateClose.MultiLineLabel = true;
            this.vButtonTemplateClose.Name = "vButtonTemplateClose";
            this.vButtonTemplateClose.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateClose.TabIndex = 1;
            this.vButtonTemplateClose.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonTemplateClose, "Ferme la fenêtre");
            this.vButtonTemplateClose.UseVisualStyleBackColor = true;
            this.vButtonTemplateClose.Click += new System.EventHandler(this.vButtonTemplateClose_Click);
            // 
            // vButtonTemplateModif
            // 
            this.vButtonTemplateModif.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.vButtonTemplateModif.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            this.vButtonTemplateModif.IconSize = 32;
            this.vButtonTemplateModif.Image = null;
            this.vButtonTemplateModif.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateModif.ImageFromIconPack = "Modifier";
            this.vButtonTemplateModif.Location = new System.Drawing.Point(84, 302);
            this.vButtonTemplateModif.MultiLineLabel = true;
            this.vButtonTemplateModif.Name = "vButtonTemplateModif";
            this.vButtonTemplateModif.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateModif.TabIndex = 2;
            this.vButtonTemplateModif.Text = "&Modifier";
            this.vToolTip.SetToolTip(this.vButtonTemplateModif, "Modifie l\'enregistrement actuellement sélectionné");
            this.vButtonTemplateModif.UseVisualStyleBackColor = true;
            // 
            // vButtonTemplateDel
            // 
            this.vButtonTemplateDel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.vButtonTemplateDel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonTemplateDel.IconSize = 32;
            this.vButtonTemplateDel.Image = null;
            this.vButtonTemplateDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateDel.ImageFromIconPack = "Supprimer";
            this.vButtonTemplateDel.Location = new System.Drawing.Point(165, 302);
            this.vButtonTemplateDel.MultiLineLabel = true;
            this.vButtonTemplateDel.Name = "vButtonTemplateDel";
            this.vButtonTemplateDel.Size = new System.Drawing.Size(83, 23);
            this.vButtonTemplateDel.TabIndex = 3;
            this.vButtonTemplateDel.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vButtonTemplateDel, "Supprime l\'enregistrement actuellement sélectionné");
            this.vButtonTemplateDel.UseVisualStyleBackColor = true;
            // 
            // vButtonSaisieDirecte
            // 
            this.vButtonSaisieDirecte.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.vButtonSaisieDirecte.Enabled = false;
            this.vButtonSaisieDirecte.Location = new System.Drawing.Point(254, 302);
            this.vButtonSaisieDirecte.Name = "vButtonSaisieDirecte";
            this.vButtonSaisieDirecte.Size = new System.Drawing.Size(95, 23);
            this.vButtonSaisieDirecte.TabIndex = 5;
            this.vButtonSaisieDirecte.Text = "Saisie &directe";
            this.vToolTip.SetToolTip(this.vButtonSaisieDirecte, "Saisit les quantités inventoriées par modèle et par taille, ou montre les ajustements d'un inventaire clôturé");
            this.vButtonSaisieDirecte.Click += new System.EventHandler(this.vButtonSaisieDirecte_Click);
            // 
            // vButtonCloture
            // 
            this.vButtonCloture.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.vButtonCloture.Enabled = false;
            this.vButtonCloture.Location = new System.Drawing.Point(355, 302);
            this.vButtonCloture.Name = "vButtonCloture";
            this.vButtonCloture.Size = new System.Drawing.Size(75, 23);
            this.vButtonCloture.TabIndex = 6;
            this.vButtonCloture.Text = "C&lôturer";
            this.vToolTip.SetToolTip(this.vButtonCloture, "Ajuste le stock des différences de l'inventaire et le clôture");
            this.vButtonCloture.Click += new System.EventHandler(this.vButtonCloture_Click);
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.vTabPageCurrent);
            this.vTabControl1.Controls.Add(this.vTabPageClosed);
            this.vTabControl1.Controls.Add(this.vTabPageAll);
            this.vTabControl1.Location = new System.Drawing.Point(12, 12);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(748, 356);
            this.vTabControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            this.vTabControl1.SelectedIndexChanged += new System.EventHandler(this.vTabControl1_SelectedIndexChanged);
            // 
            // vTabPageCurrent
            // 
            this.vTabPageCurrent.Controls.Add(this.vButtonSelect);
            this.vTabPageCurrent.Controls.Add(this.browse1);
            this.vTabPageCurrent.Controls.Add(this.vButtonTemplateDel);
            this.vTabPageCurrent.Controls.Add(this.vButtonTemplateCreate);
            this.vTabPageCurrent.Controls.Add(this.vButtonTemplateModif);
            this.vTabPageCurrent.Controls.Add(this.vButtonSaisieDirecte);
            this.vTabPageCurrent.Controls.Add(this.vButtonCloture);
            this.vTabPageCurrent.Location = new System.Drawing.Point(4, 22);
            this.vTabPageCurrent.Name = "vTabPageCurrent";
            this.vTabPageCurrent.Size = new System.Drawing.Size(740, 330);
            this.vTabPageCurrent.TabIndex = 1;
            this.vTabPageCurrent.Text = "En cours";
            this.vToolTip.SetToolTip(this.vTabPageCurrent, "");
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButtonSelect.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonSelect.IconSize = 32;
            this.vButtonSelect.Image = null;
            this.vButtonSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonSelect.ImageFromIconPack = "Ok";
            this.vButtonSelect.Location = new System.Drawing.Point(646, 302);
            this.vButtonSelect.MultiLineLabel = true;
            this.vButtonSelect.Name = "vButtonSelect";
            this.vButtonSelect.Size = new System.Drawing.Size(91, 23);
            this.vButtonSelect.TabIndex = 4;
            this.vButtonSelect.Text = "Sé&lectionner";
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            this.vButtonSelect.UseVisualStyleBackColor = true;
            this.vButtonSelect.Visible = false;
            this.vButtonSelect.Click += new System.EventHandler(this.vButtonSelect_Click);
            // 
            // browse1
            // 
            this.browse1.AllowDrop = true;
            this.browse1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.browse1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse1.BCreer = this.vButtonTemplateCreate;
            this.browse1.BLien = null;
            this.browse1.BModifier = this.vButtonTemplateModif;
            this.browse1.BSelect = null;
            this.browse1.BSupprimer = this.vButtonTemplateDel;
            this.browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse1.ColorGrille = System.Drawing.Color.LightGray;
            this.browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeaderDate,
            this.browseColumnHeaderLibelle,
            this.browseColumnHeaderState,
            this.browseColumnHeaderType,
            this.browseColumnHeaderStockOrdi,
            this.browseColumnHeaderStockInvent,
            this.browseColumnHeaderDiff,
            this.browseColumnHeaderPStock,
            this.browseColumnHeaderPInventorie,
            this.browseColumnHeaderPDiff});
            this.browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse1.LinkedTabForms = null;
            this.browse1.Location = new System.Drawing.Point(0, 0);
            this.browse1.Name = "browse1";
            this.browse1.SelectNiveauTree = 0;
            this.browse1.Size = new System.Drawing.Size(737, 296);
            this.browse1.SqlAddColSelect = "i.state, UPPER(i.date_derniere_prepa), 0";
            this.browse1.SqlAddTable = "invent AS i LEFT JOIN monnaies AS mon ON (mon.no_monnaies = i.no_monnaies)";
            this.browse1.SqlAddWhereAvancer = "";
            this.browse1.SqlChampDeReference = "i.no_invent";
            this.browse1.SqlHavingFiltre = "";
            this.browse1.SQLLien = "";
            this.browse1.SupportLocalization = false;
            this.browse1.TabIndex = 1;
            this.browse1.TailleHeader = 20;
            this.browse1.Tailleligne = 18;
            this.browse1.TailleSupHeader = 20;
            this.browse1.Text = "browse1";
            this.vToolTip.SetToolTip(this.browse1, "");
            this.browse1.TreeColumn = null;
            this.browse1.TypeFormSaisie = "";
            // 
            // browse1
            // 
            this.browse1.EventCanModif += new Listes.ListeAvecBouton.EventCanModifEventHandler(this.browse1_EventCanModif);
            this.browse1.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browse1_SelectedIndexChanged);
            this.browse1.EventModification += new Listes.EventData(this.browse1_EventModification);
            this.browse1.EventCreation += new Listes.EventData(this.browse1_EventCreation);
            this.browse1.EventSuppression += new Listes.EventData(this.browse1_EventSuppression);
            // 
            // browseColumnHeaderDate
            // 
            this.browseColumnHeaderDate.ChampSQL = "i.date";
            this.browseColumnHeaderDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderDate.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderDate.FormatChamp = Listes.ColumnCasing.DateOnly;
            this.browseColumnHeaderDate.IconPackImg = null;
            this.browseColumnHeaderDate.ImageIndex = 0;
            this.browseColumnHeaderDate.InfoToolTip = "Date de l\'inventaire";
            this.browseColumnHeaderDate.ListView = this.browse1;
            this.browseColumnHeaderDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderDate.Text = "Date";
            this.browseColumnHeaderDate.Width = 90;
            // 
            // browseColumnHeaderLibelle
            // 
            this.browseColumnHeaderLibelle.ChampSQL = "i.libelle";
            this.browseColumnHeaderLibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderLibelle.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderLibelle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderLibelle.IconPackImg = null;
            this.browseColumnHeaderLibelle.ListView = this.browse1;
            this.browseColumnHeaderLibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderLibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderLibelle.Text = "Libellé de l\'inventaire";
            this.browseColumnHeaderLibelle.Width = 200;
            // 
            // browseColumnHeaderState
            // 
            this.browseColumnHeaderState.ChampSQL = "i.state, i.percentprepa, UPPER(i.date_derniere_prepa)";
            this.browseColumnHeaderState.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderState.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderState.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderState.FormatChamp = Listes.ColumnCasing.ProcString;
            this.browseColumnHeaderState.IconPackImg = null;
            this.browseColumnHeaderState.ListView = this.browse1;
            this.browseColumnHeaderState.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderState.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderState.Text = "Statut";
            this.browseColumnHeaderState.Width = 90;
            // 
            // browseColumnHeaderStockOrdi
            // 
            this.browseColumnHeaderStockOrdi.ChampSQL = "i.tqsr";
            this.browseColumnHeaderStockOrdi.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeaderStockOrdi.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderStockOrdi.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderStockOrdi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderStockOrdi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderStockOrdi.FormatChamp = Listes.ColumnCasing.Numeric;
            this.browseColumnHeaderStockOrdi.IconPackImg = null;
            this.browseColumnHeaderStockOrdi.InfoToolTip = "Quantité en stock";
            this.browseColumnHeaderStockOrdi.ListView = this.browse1;
            this.browseColumnHeaderStockOrdi.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderStockOrdi.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderStockOrdi.Text = "Stock";
            this.browseColumnHeaderStockOrdi.Width = 60;
            // 
            // browseColumnHeaderStockInvent
            // 
            this.browseColumnHeaderStockInvent.ChampSQL = "i.tqsi";
            this.browseColumnHeaderStockInvent.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeaderStockInvent.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderStockInvent.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderStockInvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderStockInvent.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderStockInvent.FormatChamp = Listes.ColumnCasing.Numeric;
            this.browseColumnHeaderStockInvent.IconPackImg = null;
            this.browseColumnHeaderStockInvent.InfoToolTip = "Stock inventorié";
            this.browseColumnHeaderStockInvent.ListView = this.browse1;
            this.browseColumnHeaderStockInvent.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderStockInvent.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderStockInvent.Text = "Inventorié";
            this.browseColumnHeaderStockInvent.Width = 60;
            // 
            // browseColumnHeaderDiff
            // 
            this.browseColumnHeaderDiff.ChampSQL = "i.tqsr-i.tqsi";
            this.browseColumnHeaderDiff.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeaderDiff.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderDiff.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderDiff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderDiff.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderDiff.FormatChamp = Listes.ColumnCasing.Numeric;
            this.browseColumnHeaderDiff.IconPackImg = null;
            this.browseColumnHeaderDiff.InfoToolTip = "Différence d\'inventaire";
            this.browseColumnHeaderDiff.ListView = this.browse1;
            this.browseColumnHeaderDiff.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderDiff.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderDiff.Text = "Différence";
            this.browseColumnHeaderDiff.Width = 60;
            // 
            // browseColumnHeaderPStock
            // 
            this.browseColumnHeaderPStock.ChampSQL = "i.tpqsr";
            this.browseColumnHeaderPStock.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeaderPStock.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderPStock.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderPStock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderPStock.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderPStock.FormatChamp = Listes.ColumnCasing.Decimal3;
            this.browseColumnHeaderPStock.IconPackImg = null;
            this.browseColumnHeaderPStock.InfoToolTip = "Valeur du stock";
            this.browseColumnHeaderPStock.ListView = this.browse1;
            this.browseColumnHeaderPStock.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderPStock.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderPStock.Text = "Valeur Stock";
            this.browseColumnHeaderPStock.Width = 90;
            // 
            // browseColumnHeaderPInventorie
            // 
            this.browseColumnHeaderPInventorie.ChampSQL = "i.tpqsi";
            this.browseColumnHeaderPInventorie.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeaderPInventorie.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderPInventorie.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderPInventorie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderPInventorie.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderPInventorie.FormatChamp = Listes.ColumnCasing.Decimal3;
            this.browseColumnHeaderPInventorie.IconPackImg = null;
            this.browseColumnHeaderPInventorie.InfoToolTip = "Valeur du stock inventorié";
            this.browseColumnHeaderPInventorie.ListView = this.browse1;
            this.browseColumnHeaderPInventorie.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderPInventorie.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderPInventorie.Text = "Valeur Inventoriée";
            this.browseColumnHeaderPInventorie.Width = 90;
            // 
            // browseColumnHeaderPDiff
            // 
            this.browseColumnHeaderPDiff.ChampSQL = "i.tpqsr - i.tpqsi";
            this.browseColumnHeaderPDiff.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeaderPDiff.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderPDiff.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderPDiff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderPDiff.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderPDiff.FormatChamp = Listes.ColumnCasing.Decimal3;
            this.browseColumnHeaderPDiff.IconPackImg = null;
            this.browseColumnHeaderPDiff.InfoToolTip = "Différence en valeur";
            this.browseColumnHeaderPDiff.ListView = this.browse1;
            this.browseColumnHeaderPDiff.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderPDiff.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderPDiff.Text = "Différence en valeur";
            this.browseColumnHeaderPDiff.Width = 90;
            // 
            // vTabPageClosed
            // 
            this.vTabPageClosed.Location = new System.Drawing.Point(4, 22);
            this.vTabPageClosed.Name = "vTabPageClosed";
            this.vTabPageClosed.Size = new System.Drawing.Size(740, 330);
            this.vTabPageClosed.TabIndex = 2;
            this.vTabPageClosed.Text = "Clôturés";
            this.vToolTip.SetToolTip(this.vTabPageClosed, "");
            // 
            // vTabPageAll
            // 
            this.vTabPageAll.Location = new System.Drawing.Point(4, 22);
            this.vTabPageAll.Name = "vTabPageAll";
            this.vTabPageAll.Size = new System.Drawing.Size(740, 330);
            this.vTabPageAll.TabIndex = 3;
            this.vTabPageAll.Text = "Tous";
            this.vToolTip.SetToolTip(this.vTabPageAll, "");
            // 
            // browseColumnHeaderType
            // 
            this.browseColumnHeaderType.ChampSQL = "i.priv";
            this.browseColumnHeaderType.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderType.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderType.FormatChamp = Listes.ColumnCasing.ProcString;
            this.browseColumnHeaderType.IconPackImg = null;
            this.browseColumnHeaderType.ListView = this.browse1;
            this.browseColumnHeaderType.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderType.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderType.Text = "Type";
            this.browseColumnHeaderType.Width = 90;
            // 
            // ListeInventaires
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 409);
            this.Controls.Add(this.vButtonTemplateClose);
            this.Controls.Add(this.vTabControl1);
            this.Name = "ListeInventaires";
            this.Text = "Liste des Inventaires";
            this.vToolTip.SetToolTip(this, "");
            this.vTabControl1.ResumeLayout(false);
            this.vTabPageCurrent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
