/*
 * Edits a mailing as a list of search filters. Each filter combines criteria over members, loyalty
 * cards, purchases, non-purchases, accounts, vouchers and earlier mailings, and on validation the
 * filters become SQL that picks member numbers and syncs the mailing's recipient rows. Selecting a
 * filter in browseFiltreMailing1 loads it into the checkboxes, label, mode combo and seven
 * extraction components through _Affichage, and leaving it copies the controls back through
 * _SauveFiltre; _AfficherModification stops a load from writing back into the filter. An existing
 * mailing is read through LoadingData and its completion handler, while a new one starts from
 * EnCreation. vOk_Click validates with _CheckData, then _WriteMailing runs wmailing_TraitmentProc,
 * which saves the entmail row, runs the selection query, diffs it against existing climailing
 * rows, sends inserts, deletes and quarantines in batches, and stores the counts.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;



using MelnoBex;
using MelnoBex.Templates;
using Filters;
using Listes;
using ExtractionWindow;
using RepClient;
using LienSGBDM;
using TemplateObjet;
using ObnoTor;
using LoadResources;
using GestionBase;
using Filters.Extractor;
using RepGestionBase.Replication;
using RepCommon;
using DesignProgress;
using logger;
using RepGestionSQL;



namespace Mailing
{
    public partial class RechercheMailing : TemplateRecord.BrowseForm
    {
        /// <summary>
        /// Filters being edited. EnCreation or the load completion replaces this collection, and it
        /// must be set before vCreate_Click adds to it.
        /// </summary>
        private FiltreMailings _FiltreMailings;

        /// <summary>
        /// Each base query returns distinct member numbers from one table, with {0} left for the
        /// WHERE clause an extraction component produces. They configure the tab editors in the
        /// constructor and are reused as IN or NOT IN subqueries in wmailing_TraitmentProc.
        /// </summary>
        private string _SQLClient = "SELECT DISTINCT m.no_membre FROM membre AS m LEFT JOIN familleclient AS fc ON(fc.no_familleclient = m.no_familleclient) LEFT JOIN adresses AS ad ON(ad.no_adresses = fc.no_adresses OR ad.no_membre = m.no_membre) LEFT JOIN secteurcom AS sc ON(sc.no_secteurcom = fc.no_secteurcom) WHERE {0}";
        private string _SQLCarte = "SELECT DISTINCT c.no_membre FROM carte AS c WHERE {0}";
        private string _SQLAchats = "SELECT DISTINCT a.no_membre FROM achats AS a LEFT JOIN modcrit AS mc ON(mc.no_modcrit = a.no_modcrit) WHERE {0}";
        /// <summary>
        /// Same text as the purchase query; the difference is in its use, since its result is
        /// wrapped in NOT IN so matches are removed rather than kept.
        /// </summary>
        private string _SQLNonAchats = "SELECT DISTINCT a.no_membre FROM achats AS a LEFT JOIN modcrit AS mc ON(mc.no_modcrit = a.no_modcrit) WHERE {0}";
        private string _SQLCompte = "SELECT DISTINCT co.no_membre FROM compte AS co WHERE {0}";
        private string _SQLBon = "SELECT DISTINCT b.no_membre FROM bon AS b WHERE {0}";
        /// <summary>
        /// Takes two placeholders: {0} is the current mailing number, so its own recipients are
        /// left out, and {1} is the filter clause; only rows with a linked member count.
        /// </summary>
        private string _SQLEntMail = "SELECT DISTINCT cl.no_membre FROM entmail AS ma LEFT JOIN climailing AS cl ON(cl.no_entmail = ma.no_entmail) WHERE cl.no_membre IS NOT NULL AND ma.no_entmail <> '{0}' AND ({1})";

        /// <summary>
        /// Wraps one filter's combined criteria into a member-number subquery.
        /// </summary>
        private string _Query1 = "SELECT DISTINCT m.no_membre FROM membre AS m WHERE {0}";
        /// <summary>
        /// Runs the final selection. Rows are ordered by family so readermembre_DatasTraitment can
        /// count families by spotting changes, and the third column repeats the total row count of
        /// membre on every row.
        /// </summary>
        private string _Query2 = "SELECT DISTINCT m.no_membre, m.no_familleclient,(SELECT count(*) FROM membre) FROM membre AS m WHERE {0} ORDER BY m.no_familleclient";
        /// <summary>
        /// Receives a member-number query as {0} and repeats it in each subquery, so the inner
        /// query is evaluated in several places and the result is driven by the families of the
        /// selected members rather than by the members alone. Used when a filter asks for the other
        /// family members.
        /// </summary>
        private string _Query3 = "SELECT m.no_membre FROM membre AS m WHERE m.no_familleclient  IN (SELECT no_familleclient FROM membre WHERE  no_familleclient IN(SELECT no_familleclient FROM membre WHERE no_membre IN ({0})) GROUP BY no_familleclient HAVING  COUNT(no_familleclient) = 1) UNION SELECT m.no_membre FROM membre AS m WHERE m.no_familleclient IN(SELECT no_familleclient FROM membre WHERE no_membre IN ({0})) AND m.no_membre NOT IN({0}) OR (SELECT m1.no_familleclient FROM membre AS m1 WHERE m1.no_membre IN ({0}) AND m1.no_membre != m.no_membre AND m1.no_familleclient = m.no_familleclient LIMIT 1) IS NOT null";

        /// <summary>
        /// While false, the change handlers of the checkboxes, label box and mode combo do not
        /// write into the selected filter, so values pushed into those controls by _Affichage are
        /// not copied back half-way through.
        /// </summary>
        private bool _AfficherModification = true;

        /// <summary>
        /// Builds the controls, then, outside design mode, gives each extraction component its base
        /// query and the identifiers it should leave out.
        /// </summary>
        public RechercheMailing()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            if (Parametre.Params.DesignMode == false)
            {
                // The client tab works on the membre table directly, so it is told which table
                // backs Client instead of excluding it.
                vExtractionClients.PreciseTableToUse("Client", "membre");
                vExtractionClients.FilterQuery(_SQLClient);

                // The other tabs exclude the Client identifier; cards and vouchers also exclude
                // VteCli, purchases and non-purchases Modele. Each base query already returns
                // no_membre for its own table.
                vExtractionCartes.ExcludeId.Add("Client");
                vExtractionCartes.ExcludeId.Add("VteCli");
                vExtractionCartes.FilterQuery(_SQLCarte);

                vExtractionAchats.ExcludeId.Add("Client");
                vExtractionAchats.ExcludeId.Add("Modele");
                vExtractionAchats.FilterQuery(_SQLAchats);

                vExtractionNonAchats.ExcludeId.Add("Client");
                vExtractionNonAchats.ExcludeId.Add("Modele");
                vExtractionNonAchats.FilterQuery(_SQLNonAchats);

                vExtractionComptes.ExcludeId.Add("Client");
                vExtractionComptes.FilterQuery(_SQLCompte);

                vExtractionBons.ExcludeId.Add("Client");
                vExtractionBons.ExcludeId.Add("VteCli");
                vExtractionBons.FilterQuery(_SQLBon);

                vExtractionMailing.ExcludeId.Add("Client");
                vExtractionMailing.FilterQuery(_SQLEntMail);
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. l'été
        /// becomes l''été; a null value becomes an empty string through Convert.ToString.
        /// </summary>
        private static string _ProtegeSql(object Valeur)
        {
            return Convert.ToString(Valeur).Replace("'", "''");
        }

        #region Bouton de validation de modification ou création

        /// <summary>
        /// Closes the form without saving the filters.
        /// </summary>
        private void vClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Redefinition de fonctions BrowseForm

        /// <summary>
        /// Deleting a mailing from the browse form goes through the EntMail delete instruction with
        /// the given reference and quarantine flag.
        /// </summary>
        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            return Delete.EntMail(reference, Quarantaine);
        }

        /// <summary>
        /// Starts a new mailing with one default filter named from the translated "Nouvelle
        /// sélection...", builds the list synchronously and shows that filter.
        /// </summary>
        public override void EnCreation()
        {
            _FiltreMailings = new FiltreMailings();
            _FiltreMailings.Add(new FiltreMailing());
            _FiltreMailings[0].Libelle = LoadPack.Translate("Nouvelle sélection...");
            // Cleared before the list is rebuilt; _Affichage at the end of this method sets it
            // back to true.
            _AfficherModification = false;
            browseFiltreMailing1.Liste = _FiltreMailings;
            browseFiltreMailing1.GeneListeNonThread();
            _Affichage(_FiltreMailings[0]);
        }

        /// <summary>
        /// Reads the stored filters XML, date and label of the mailing numbered _No_Interne.
        /// reader_DatasTraitment packs them into an array and ReadingTraitment_TraitmentComplete
        /// applies them to the form; the completion handler is attached before Execute so it is in
        /// place when the treatment finishes.
        /// </summary>
        protected override object LoadingData(Traitment ReadingTraitment)
        {
            ReadingTraitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(ReadingTraitment_TraitmentComplete);
            SQLReader reader = new SQLReader(string.Format("SELECT filtres, date_exp, libelle FROM entmail WHERE no_entmail = '{0}'", _ProtegeSql(_No_Interne)));
            reader.DatasTraitment += new SQLReader.DataTraitmentEventHandler(reader_DatasTraitment);
            reader.ThrowErrors = true;
            reader.Execute(ReadingTraitment);
            ReadingTraitment.ContextReturnData = (object[])reader.ContextReturnDatas;

            return (object[])reader.ContextReturnDatas;
        }

        /// <summary>
        /// Applies the loaded mailing only when no error occurred: index 0 is the deserialized
        /// filter set, 1 the date, 2 the label, matching the order built in reader_DatasTraitment.
        /// </summary>
        void ReadingTraitment_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                _AfficherModification = false;
                this._FiltreMailings = ((FiltreMailingXML)((object[])Source.ContextReturnDatas)[0]).FiltreMailings;
                this.avDate.Date = (DateTime)((object[])Source.ContextReturnDatas)[1];
                this.avLibelle.Text = (string)((object[])Source.ContextReturnDatas)[2];

                browseFiltreMailing1.Liste = _FiltreMailings;
                browseFiltreMailing1.GeneListeNonThread();
                
                // A mailing saved with no filters leaves the editors as they are.
                if (_FiltreMailings.Count > 0)
                {
                    _Affichage((FiltreMailing)_FiltreMailings[0]);
                }
                // Re-enabled only after the list and the first filter are shown.
                _AfficherModification = true;
            }
        }

        /// <summary>
        /// Called with the result of the entmail query; the array layout built here is what
        /// LoadingData and ReadingTraitment_TraitmentComplete expect.
        /// </summary>
        void reader_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            if (SqlDataResult.DataReader.Read() == false)
            {
                UEG_Exception exp = new UEG_Exception(16777307);
            }
            // Column 0 holds the serialized FiltreMailingXML, column 1 the date, column 2 the
            // label.
            Reader.ContextReturnData = new object[]{
                SerializableXml<FiltreMailingXML>.LoadFromXML(SqlDataResult.DataReader.GetString(0)),
                SqlDataResult.DataReader.GetDateTime(1),
                SqlDataResult.DataReader.GetString(2)
            };
        }

        #endregion

        #region _Affichage de la ligne selectionne et evenement sur les composant
        /// <summary>
        /// Copies one filter into the editors. Assigning Checked, Text and SelectedItem raises the
        /// controls' change events, which is why _AfficherModification is cleared first.
        /// </summary>
        private void _Affichage(FiltreMailing FiltreMailing)
        {
            this._AfficherModification = false;

            this.vCheckClient.Checked = FiltreMailing.ActiveClient;
            this.vCheckCarte.Checked = FiltreMailing.ActiveCarte;
            this.vCheckAchat.Checked = FiltreMailing.ActiveAchats;
            this.vCheckNonAchat.Checked = FiltreMailing.ActiveNonAchats;
            this.vCheckCompte.Checked = FiltreMailing.ActiveCompte;
            this.vCheckBon.Checked = FiltreMailing.ActiveBon;
            this.vCheckMembre.Checked = FiltreMailing.ActiveAutreMembre;
            this.vCheckMailing.Checked = FiltreMailing.ActiveMailling;

            this.vLibelle.Text = FiltreMailing.Libelle;
            this.avComboBoxEnum1.SelectedItem = FiltreMailing.FilterMode;

            this.vExtractionClients.XMLFilter = FiltreMailing.FiltreXMLClient;
            // A filter with no client XML gets MailingClient set through Exclude with false and
            // Include with true on the client extraction component.
            if (FiltreMailing.FiltreXMLClient == "")
            {
                vExtractionClients.Exclude("MailingClient", "false");
                vExtractionClients.Include("MailingClient", "true");
            }
            this.vExtractionCartes.XMLFilter = FiltreMailing.FiltreXMLCarte;
            this.vExtractionAchats.XMLFilter = FiltreMailing.FiltreXMLAchats;
            this.vExtractionNonAchats.XMLFilter = FiltreMailing.FiltreXMLNonAchats;
            this.vExtractionComptes.XMLFilter = FiltreMailing.FiltreXMLCompte;
            this.vExtractionBons.XMLFilter = FiltreMailing.FiltreXMLBon;
            this.vExtractionMailing.XMLFilter = FiltreMailing.FiltreXMLMailling;
            // With the flag back on, the parameterless _Affichage writes the control state into
            // the selected filter and updates tab visibility, the list label and the row
            // appearance.
            this._AfficherModification = true;
            _Affichage();
        }

        /// <summary>
        /// Shared by every checkbox in both group boxes except vCheckMembre, which has no change
        /// handler.
        /// </summary>
        private void vCheckClient_CheckedChanged(object sender, EventArgs e)
        {
            _ControlAffichageFiltre();
        }

        /// <summary>
        /// Runs the three write-back steps in order; each one does nothing unless a row is selected
        /// and the flag is on.
        /// </summary>
        private void _Affichage()
        {
            _ControlAffichageFiltre();
            _AffichageText();
            _AffichageEnum();
        }

        /// <summary>
        /// Writes the eight checkbox states into the selected filter, then shows the tab of each
        /// active criterion at the index passed (1 for clients through 7 for previous mailings,
        /// after Général) and hides the others. OnNewSelect is called on each editor that is shown.
        /// </summary>
        private void _ControlAffichageFiltre()
        {
            if (browseFiltreMailing1.SelectValide() == true && this._AfficherModification == true)
            {
                FiltreMailing Filtre = (FiltreMailing)browseFiltreMailing1.ChampDeReference;

                Filtre.ActiveClient = this.vCheckClient.Checked;
                Filtre.ActiveCarte = this.vCheckCarte.Checked;
                Filtre.ActiveAchats = this.vCheckAchat.Checked;
                Filtre.ActiveNonAchats = this.vCheckNonAchat.Checked;
                Filtre.ActiveCompte = this.vCheckCompte.Checked;
                Filtre.ActiveBon = this.vCheckBon.Checked;
                Filtre.ActiveAutreMembre = this.vCheckMembre.Checked;
                Filtre.ActiveMailling = this.vCheckMailing.Checked;
                if (Filtre.ActiveClient == true)
                {
                    vClients.Show(vTabControl1, 1);
                    vFiltreClient.OnNewSelect();
                }
                else
                    vClients.Hide(vTabControl1);
                if (Filtre.ActiveCarte == true)
                {
                    vCartes.Show(vTabControl1, 2);
                    vFiltreCartes.OnNewSelect();
                }
                else
                    vCartes.Hide(vTabControl1);
                if (Filtre.ActiveAchats == true )
                {
                    vAchats.Show(vTabControl1, 3);
                    vFiltreAchats.OnNewSelect();
                }
                else
                    vAchats.Hide(vTabControl1);
                if (Filtre.ActiveNonAchats == true)
                {
                    vNonachats.Show(vTabControl1, 4);
                    vFiltreNonAchats.OnNewSelect();
                }
                else
                    vNonachats.Hide(vTabControl1);
                if (Filtre.ActiveCompte == true)
                {
                    vComptes.Show(vTabControl1, 5);
                    vFiltreComptes.OnNewSelect();
                }
                else
                    vComptes.Hide(vTabControl1);
                if (Filtre.ActiveBon == true)
                {
                    vBons.Show(vTabControl1, 6);
                    vFiltreBons.OnNewSelect();
                }
                else
                    vBons.Hide(vTabControl1);
                if (Filtre.ActiveMailling == true)
                {
                    vMailing.Show(vTabControl1, 7);
                    vFiltersMailing.OnNewSelect();
                }
                else
                    vMailing.Hide(vTabControl1);
            }
        }

        /// <summary>
        /// Mirrors the label box into the filter and into the first cell of the selected list row,
        /// then repaints so the list shows the new name while typing.
        /// </summary>
        private void _AffichageText()
        {
            if (browseFiltreMailing1.SelectValide() == true && this._AfficherModification == true)
            {
                FiltreMailing Filtre = (FiltreMailing)browseFiltreMailing1.ChampDeReference;

                Filtre.Libelle = this.vLibelle.Text;
                browseFiltreMailing1.Items[browseFiltreMailing1.Selected].data[0].donnee = Filtre.Libelle;
                browseFiltreMailing1.Invalidate();
            }
        }

        private void vLibelle_TextChanged(object sender, EventArgs e)
        {
            _AffichageText();
        }

        private void avComboBoxEnum1_SelectedIndexChanged(object sender, EventArgs e)
        {
            _AffichageEnum();
        }

        /// <summary>
        /// Stores the chosen mode and sets the selected row's first-cell appearance: 2 for Include,
        /// 3 for any other mode.
        /// </summary>
        private void _AffichageEnum()
        {
            if (browseFiltreMailing1.SelectValide() == true && this._AfficherModification == true)
            {
                FiltreMailing Filtre = (FiltreMailing)browseFiltreMailing1.ChampDeReference;

                Filtre.FilterMode = (Filter.FilterMode)this.avComboBoxEnum1.SelectedItem;
                if (Filtre.FilterMode == Filter.FilterMode.Include)
                {
                    browseFiltreMailing1.Items[browseFiltreMailing1.Selected].data[0].Apparence = 2;
                }
                else
                {
                    browseFiltreMailing1.Items[browseFiltreMailing1.Selected].data[0].Apparence = 3;
                }
                browseFiltreMailing1.Invalidate();
            }
        }

        /// <summary>
        /// Adds a new filter to the collection and a matching row to the list, fills the row from
        /// the filter and selects it. The tab control is enabled again because an empty list
        /// disables it in browseFiltreMailing1_ApresConstructionListe.
        /// </summary>
        private void vCreate_Click(object sender, EventArgs e)
        {
            FiltreMailing F = new FiltreMailing();
            F.Libelle = LoadResources.LoadPack.Translate("Nouvelle sélection...");
            this._FiltreMailings.Add(F);
            browseFiltreMailing1.Items.Add(new BListViewItem(2));
            browseFiltreMailing1._AppelLigneParLigne(_FiltreMailings, F, browseFiltreMailing1.Items[browseFiltreMailing1.Items.Count - 1]);
            browseFiltreMailing1.Selected = browseFiltreMailing1.Items.Count - 1;
            vTabControl1.Enabled = true;
        }

        /// <summary>
        /// Runs after the selection moves; the previous filter was already saved by
        /// browseFiltreMailing1_EvAvantSelectedIndexChanged.
        /// </summary>
        private void browseFiltreMailing1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (browseFiltreMailing1.SelectValide() == true)
            {
                FiltreMailing Filtre = (FiltreMailing)browseFiltreMailing1.ChampDeReference;
                _Affichage(Filtre);
            }
        }

        /// <summary>
        /// Removes the selected filter from the collection that gets saved, then lets the list
        /// refresh itself.
        /// </summary>
        private void browseFiltreMailing1_EventSuppression(object sender, BrowseEventDataArgs e)
        {
            if (browseFiltreMailing1.SelectValide() == true)
            {
                FiltreMailing Filtre = (FiltreMailing)browseFiltreMailing1.ChampDeReference;
                this._FiltreMailings.Remove(Filtre);
                browseFiltreMailing1.RefreshAfterDelete(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Editors are disabled while the list holds no filter to edit.
        /// </summary>
        private void browseFiltreMailing1_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            if (browseFiltreMailing1.Items.Count == 0)
            {
                vTabControl1.Enabled = false;
            }
            else
            {
                vTabControl1.Enabled = true;
            }
        }

        #endregion

        #region Sauvegarde des donnees filtre courant

        /// <summary>
        /// Raised before the selection changes, so the outgoing filter captures the editors' XML
        /// and checkboxes before the next filter is loaded over them.
        /// </summary>
        private void browseFiltreMailing1_EvAvantSelectedIndexChanged(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this._SauveFiltre();
        }

        /// <summary>
        /// Unlike the change handlers this ignores _AfficherModification and also copies the seven
        /// XML filters, which are read back from the extraction components only here.
        /// </summary>
        private void _SauveFiltre()
        {
            if (browseFiltreMailing1.SelectValide() == true)
            {
                FiltreMailing Filtre = (FiltreMailing)browseFiltreMailing1.ChampDeReference;
                Filtre.FiltreXMLClient = vExtractionClients.XMLFilter;
                Filtre.FiltreXMLCarte = vExtractionCartes.XMLFilter;
                Filtre.FiltreXMLAchats = vExtractionAchats.XMLFilter;
                Filtre.FiltreXMLNonAchats = vExtractionNonAchats.XMLFilter;
                Filtre.FiltreXMLCompte = vExtractionComptes.XMLFilter;
                Filtre.FiltreXMLBon = vExtractionBons.XMLFilter;
                Filtre.FiltreXMLMailling = vExtractionMailing.XMLFilter;

                Filtre.ActiveClient = this.vCheckClient.Checked;
                Filtre.ActiveCarte = this.vCheckCarte.Checked;
                Filtre.ActiveAchats = this.vCheckAchat.Checked;
                Filtre.ActiveNonAchats = this.vCheckNonAchat.Checked;
                Filtre.ActiveCompte = this.vCheckCompte.Checked;
                Filtre.ActiveBon = this.vCheckBon.Checked;
                Filtre.ActiveAutreMembre = this.vCheckMembre.Checked;
                Filtre.ActiveMailling = this.vCheckMailing.Checked;
            }
        }

        #endregion

        #region Evenement sur les boutons de valdiations

        /// <summary>
        /// Returns true when something is wrong, so callers proceed on false. An empty mailing name
        /// raises a hot spot on avLibelle; an active client, purchase, voucher, account or
        /// non-purchase tab whose CheckMonnaies returns true also fails the check.
        /// </summary>
        private bool _CheckData()
        {
            bool Result = false;
            if (this.avLibelle.Text == "")
            {
                VCtrlHotSpot h = new VCtrlHotSpot(this.avLibelle, 150994945);
                Result = true;
            }
            
            if (vCheckClient.Checked == true && this.vFiltreClient.CheckMonnaies() == true)
                Result = true;
            if (vCheckAchat.Checked == true && this.vFiltreAchats.CheckMonnaies() == true)
                Result = true;
            if (vCheckBon.Checked == true && this.vFiltreBons.CheckMonnaies() == true)
                Result = true;
            if (vCheckCompte.Checked == true && this.vFiltreComptes.CheckMonnaies() == true)
                Result = true;
            if (vCheckNonAchat.Checked == true && this.vFiltreNonAchats.CheckMonnaies() == true)
                Result = true;
            return Result;
        }

        /// <summary>
        /// Saves the editor state into the selected filter first, since the selection-change save
        /// only runs when leaving a row.
        /// </summary>
        private void vOk_Click(object sender, EventArgs e)
        {
            if (!_CheckData())
            {
                _SauveFiltre();
                _WriteMailing(((string)this._No_Interne), this._FiltreMailings, this.avLibelle.Text, this.avDate.Date, this);
            }
        }

        #endregion

        #region Traitement appel serveur

        /// <summary>
        /// Sets up a two-step progress treatment (search, then recording) and starts it with the
        /// arguments that wmailing_TraitmentProc reads back from ContextDatas in the same order:
        /// number, filters, label, date.
        /// </summary>
        private void _WriteMailing(string No_Interne, FiltreMailings FiltreMailings, string Libelle, DateTime Date, Form Form)
        {
            Traitment t = new Traitment();
            t.Stats.AddStep(new ProgressStep(LoadPack.Translate("Recherche"), LoadPack.Translate("Sélection des clients du mailing"), false));
            t.Stats.AddStep(new ProgressStep(LoadPack.Translate("Enregistrement"), LoadPack.Translate("Enregistrement dans la base de données des clients du mailing"), true));
            t.TraitmentProc += new Traitment.TraitmentEventHandler(wmailing_TraitmentProc);
            t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(wmailing_TraitmentComplete);
            t.BeginExecute(Form, No_Interne, FiltreMailings, Libelle, Date);
        }

        /// <summary>
        /// Marks the edit as done and closes the form; this runs whether or not Error is set.
        /// </summary>
        void wmailing_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            _EngOk = true;
            this.Close();
        }


        /// <summary>
        /// Saves the mailing row, builds one SQL query from all filters, then brings climailing in
        /// line with the result. An empty No_Interne means creation: the insert returns the new
        /// number, which is stored in _No_Interne so later saves update. The row gets flag -1 at
        /// the start and flag 2 with the counts at the end; on an exception it is set to 1 when a
        /// number exists, and the original exception is thrown again.
        /// </summary>
        void wmailing_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            Source.Stats.ChangeToStep(0, 0);
            FiltreMailingXML Filtres = new FiltreMailingXML();
            string No_Interne = (string)((object[])Source.ContextDatas)[0];
            Filtres.FiltreMailings = (FiltreMailings)((object[])Source.ContextDatas)[1];
            string Libelle = (string)((object[])Source.ContextDatas)[2];
            DateTime Date = (DateTime)((object[])Source.ContextDatas)[3];

            Source.CancelCheck();
            try
            {
                ///////////////////////////CREATION///////////////////////////
                if (No_Interne == "")
                {
                    // The label is stored lower-cased, and filtres carries the whole filter set as
                    // XML so LoadingData can rebuild it.
                    InstructionInsert Inst = new InstructionInsert(
                            "entmail",
                            new Field("libelle", Libelle.ToLower()),
                            new Field("date_exp", Date),
                            new Field("flag", -1),
                            new RefXMLField("filtres", Filtres.ToXml())
                        );
                    RepMessage R = SGBDM.SendToReplicateur(Source, Inst);
                    if (R.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                        throw new RepGestionBase.RepException(R);
                    // The replicator reply carries the generated keys as XML in StrErr; the
                    // entmail key is taken from it.
                    NoReturns N = SerializableXml<NoReturns>.LoadFromXML(R.StrErr);
                    No_Interne = N.ReturnNo_Interne("entmail");
                    _No_Interne = No_Interne;
                }
                else
                {///////////////////////////UPDATE///////////////////////////
                    InstructionUpdate Inst = new InstructionUpdate(
                            "entmail",
                            new Field[] { new Field("libelle", Libelle.ToLower()),
                            new Field("date_exp", Date),
                            new Field("flag", -1),
                            new RefXMLField("filtres", Filtres.ToXml()) },
                            No_Interne
                        );
                    RepMessage R = SGBDM.SendToReplicateur(Source, Inst);
                    if (R.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                        throw new RepGestionBase.RepException(R);
                }
                // Collects one " AND m.no_membre IN(...)" or NOT IN term per filter; a filter with
                // no active tab adds nothing.
                string NoMembre_Exclure = "";
                foreach (FiltreMailing Fil in Filtres.FiltreMailings)
                {
                    Source.CancelCheck();
                    // Within one filter, every active tab adds a term joined by AND. Example:
                    // clients and cards active give " AND m.no_membre IN(clients) AND m.no_membre
                    // IN(cards)".
                    string Query = "";
                    if (Fil.ActiveClient == true)//Client
                    {
                        // A fresh component rebuilds the SQL from the saved XML, apart from the
                        // on-screen editors; ActiveHaving lets aggregate criteria come back as a
                        // HAVING clause.
                        FrontEndFilterComponent Extract = new FrontEndFilterComponent();
                        Extract.ActiveHaving = true;
                        Extract.XMLFilter = Fil.FiltreXMLClient;
                        Extract.PreciseTableToUse("Client", "membre");
                        Extract.FilterQuery(_SQLClient);
                        string SQL = _SQLClient;
                        // Aggregate criteria need grouping per member: a HAVING text X turns the
                        // query into "... WHERE {0} GROUP BY m.no_membre HAVING X", and {0} is
                        // filled with the filter on the next line.
                        if(Extract.SQLFilterHaving != "")
                            SQL += string.Format(" GROUP BY m.no_membre HAVING {0}", Extract.SQLFilterHaving);

                        Query += string.Format(" AND m.no_membre IN({0})", string.Format(SQL, Extract.SQLFilter));
                    }
                    if (Fil.ActiveCarte == true)//Carte
                    {
                        FrontEndFilterComponent Extract = new FrontEndFilterComponent();
                        Extract.ActiveHaving = true;
                        Extract.XMLFilter = Fil.FiltreXMLCarte;
                        Extract.FilterQuery(_SQLCarte);
                        string SQL = _SQLCarte;
                        if (Extract.SQLFilterHaving != "")
                            SQL += string.Format(" GROUP BY c.no_membre HAVING {0}", Extract.SQLFilterHaving);

                        Query += string.Format(" AND m.no_membre IN({0})", string.Format(SQL, Extract.SQLFilter));
                    }
                    if (Fil.ActiveAchats == true)//Achats
                    {
                        FrontEndFilterComponent Extract = new FrontEndFilterComponent();
                        Extract.ActiveHaving = true;
                        Extract.XMLFilter = Fil.FiltreXMLAchats;
                        Extract.FilterQuery(_SQLAchats);
                        string SQL = _SQLAchats;
                        if (Extract.SQLFilterHaving != "")
                            SQL += string.Format(" GROUP BY a.no_membre HAVING {0}", Extract.SQLFilterHaving);

                        Query += string.Format(" AND m.no_membre IN({0})", string.Format(SQL, Extract.SQLFilter));
                    }
                    if (Fil.ActiveNonAchats == true)//Non achats
                    {
                        FrontEndFilterComponent Extract = new FrontEndFilterComponent();
                        Extract.ActiveHaving = true;
                        Extract.XMLFilter = Fil.FiltreXMLNonAchats;
                        Extract.FilterQuery(_SQLNonAchats);
                        string SQL = _SQLNonAchats;
                        if (Extract.SQLFilterHaving != "")
                            SQL += string.Format(" GROUP BY a.no_membre HAVING {0}", Extract.SQLFilterHaving);

                        // Non-purchases reuse the purchase query but remove its matches.
                        Query += string.Format(" AND m.no_membre NOT IN({0})", string.Format(SQL, Extract.SQLFilter));
                    }
                    if (Fil.ActiveCompte == true)//Compte
                    {
                        FrontEndFilterComponent Extract = new FrontEndFilterComponent();
                        Extract.ActiveHaving = true;
                        Extract.XMLFilter = Fil.FiltreXMLCompte;
                        Extract.FilterQuery(_SQLCompte);
                        string SQL = _SQLCompte;
                        if (Extract.SQLFilterHaving != "")
                            SQL += string.Format(" GROUP BY co.no_membre HAVING {0}", Extract.SQLFilterHaving);

                        Query += string.Format(" AND m.no_membre IN({0})", string.Format(SQL, Extract.SQLFilter));
                    }
                    if (Fil.ActiveBon == true)//Bon
                    {
                        FrontEndFilterComponent Extract = new FrontEndFilterComponent();
                        Extract.ActiveHaving = true;
                        Extract.XMLFilter = Fil.FiltreXMLBon;
                        Extract.FilterQuery(_SQLBon);
                        string SQL = _SQLBon;
                        if (Extract.SQLFilterHaving != "")
                            SQL += string.Format(" GROUP BY b.no_membre HAVING {0}", Extract.SQLFilterHaving);

                        Query += string.Format(" AND m.no_membre IN({0})", string.Format(SQL, Extract.SQLFilter));
                    }
                    if (Fil.ActiveMailling == true)//Mailing
                    {
                        FrontEndFilterComponent Extract = new FrontEndFilterComponent();
                        Extract.ActiveHaving = true;
                        Extract.XMLFilter = Fil.FiltreXMLMailling;
                        Extract.FilterQuery(_SQLEntMail);
                        string SQL = _SQLEntMail;
                        if (Extract.SQLFilterHaving != "")
                            SQL += string.Format(" GROUP BY cl.no_membre HAVING {0}", Extract.SQLFilterHaving);

                        // The mailing number fills {0} so the current mailing's own recipients
                        // never count as a previous mailing; the filter text fills {1}.
                        Query += string.Format(" AND m.no_membre NOT IN({0})", string.Format(SQL, _ProtegeSql(No_Interne), Extract.SQLFilter));
                    }

                    // Stripping the leading " AND" (4 characters) leaves a condition list _Query1
                    // can take.
                    if (Query != "")
                    {
                        Query = Query.Substring(" AND".Length);
                        string TotalQuery = string.Format(_Query1, Query);
                        // The other-members option wraps the member query in _Query3.
                        if (Fil.ActiveAutreMembre == true)
                        {
                            TotalQuery = string.Format(_Query3, TotalQuery);
                        }
                        // Include filters narrow the final set, while other modes remove their
                        // members from it. Terms from different filters are joined by AND, so each
                        // filter applies on top of the previous ones.
                        if (Fil.FilterMode == Filters.Extractor.Filter.FilterMode.Include)
                        {
                            NoMembre_Exclure += string.Format(" AND m.no_membre IN({0})", TotalQuery);
                        }
                        else
                        {
                            NoMembre_Exclure += string.Format(" AND m.no_membre NOT IN({0})", TotalQuery);
                        }
                    }
                }
                long n_cl_lus = 0;
                long n_fam_sel = 0;
                long n_cl_sel = 0;
                // With no effective filter no selection query runs, climailing is left unchanged
                // and the three counts stay 0.
                if (NoMembre_Exclure != "")
                {
                    // Same leading " AND" removal before the combined condition goes into _Query2.
                    NoMembre_Exclure = NoMembre_Exclure.Substring(" AND".Length);
                    string TotalQuery = string.Format(_Query2, NoMembre_Exclure);
                    SQLReader reader = new SQLReader(TotalQuery);
                    reader.DatasTraitment += new SQLReader.DataTraitmentEventHandler(readermembre_DatasTraitment);
                    reader.ThrowErrors = true;
                    reader.Execute(Source);
                    // The reader returns the member list, the total row count of membre and the
                    // number of families.
                    List<string> Liste = (List<string>)((object[])reader.ContextReturnDatas)[0];
                    n_cl_lus = (long)((object[])reader.ContextReturnDatas)[1];
                    n_fam_sel = (long)((object[])reader.ContextReturnDatas)[2];

                    n_cl_sel = Liste.Count;

                    // Loads the current recipients keyed by member number, with their climailing
                    // key and optional voucher.
                    SQLReader readerExistant = new SQLReader(string.Format("SELECT no_climailing, no_membre, no_bon FROM climailing WHERE no_entmail = '{0}'", _ProtegeSql(No_Interne)));
                    readerExistant.DatasReady += new SQLReader.DataReadyEventHandler(readerexistant_DatasReady);
                    readerExistant.ThrowErrors = true;
                    readerExistant.Execute(Source);

                    Dictionary<string, _DonneeCliMailing> CliMailings = (Dictionary<string, _DonneeCliMailing>)readerExistant.ContextReturnData;

                    Instructions Insts = new Instructions();
                    // Diffs the new selection against the existing recipients: a member present in
                    // both is removed from the dictionary and left alone, and a new member is
                    // inserted. Example: existing {A, B} and selected {B, C} insert C and leave A
                    // for deletion.
                    foreach (string NoMembre in Liste)
                    {
                        Source.CancelCheck();
                        if (CliMailings.ContainsKey(NoMembre) == true)
                        {
                            CliMailings.Remove(NoMembre);
                        }
                        else
                        {
                            InstructionInsert Inst = new InstructionInsert(
                                "climailing",
                                new Field("no_membre", NoMembre),
                                new Field("no_entmail", No_Interne)
                            );
                            Insts.Add(Inst);
                        }
                    }

                    // Whatever is left belonged only to the old selection; its row is deleted, and
                    // any voucher attached to it is put into quarantine.
                    foreach (_DonneeCliMailing CliMailing in CliMailings.Values)
                    {
                        Source.CancelCheck();
                        InstructionDelete InstDel = new InstructionDelete("climailing", CliMailing.No_CliMailing);
                        Insts.Add(InstDel);
                        if (CliMailing.No_Bon != "")
                        {
                            InstructionQuarantaine InstQuarantaine = new InstructionQuarantaine("bon", CliMailing.No_Bon, TypeQuarantaine.Enable);
                            Insts.Add(InstQuarantaine);
                        }
                    }
                    // The recording step's total is the number of queued instructions.
                    Source.Stats.ChangeToStep(1, Insts.Count);
                    ///Appel toutes les 20 lignes
                    Instructions Insts2 = new Instructions();
                    // Instructions go out in batches: a batch is sent once it holds more than 20,
                    // and the remainder is sent after the loop. Each reply must be OK, or a
                    // RepException stops the process and leads to the error flag.
                    foreach (Instruction Inst in Insts)
                    {
                        Source.CancelCheck();
                        Insts2.Add(Inst);
                        if (Insts2.Count > 20)
                        {
                            RepMessage R = SGBDM.SendToReplicateur(Source, Insts2);
                            if (R.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                                throw new RepGestionBase.RepException(R);
                            Source.Stats.CurrentNbMade += 20;
                            Insts2.Clear();
                        }
                    }
                    if (Insts2.Count > 0)
                    {
                        Source.CancelCheck();
                        RepMessage R = SGBDM.SendToReplicateur(Source, Insts2);
                        if (R.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                            throw new RepGestionBase.RepException(R);
                        Source.Stats.CurrentNbMade += Insts2.Count;
                        Insts2.Clear();
                    }
                }
                //Sauvegarde le nombre de ligne
                InstructionUpdate Instr = new InstructionUpdate(
                            "entmail",
                            new Field[] { new Field("n_cl_lus", n_cl_lus),
                            new Field("n_fam_sel", n_fam_sel),
                            new Field("n_cl_sel", n_cl_sel),
                            new Field("flag", 2) },
                            No_Interne
                        );
                // Stores the counts and flag 2 even when no filter produced a query.
                RepMessage Rp = SGBDM.SendToReplicateur(Source, Instr);
                if (Rp.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    throw new RepGestionBase.RepException(Rp);
            }
            catch (Exception exp)
            {
                //Flag en erreur
                try
                {
                    // The error flag is written only when the entmail row exists; a failure here
                    // is swallowed so the original exception is the one thrown again.
                    if (No_Interne != "")
                    {
                        InstructionUpdate Inst = new InstructionUpdate(
                            "entmail",
                            new Field[] { new Field("flag", 1) },
                            No_Interne
                        );
                        RepMessage R = SGBDM.SendToReplicateur(Source, Inst);
                        if (R.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                            throw new RepGestionBase.RepException(R);
                    }
                }
                catch 
                {
                }
                throw exp;
            }
        }

        /// <summary>
        /// Builds the member-to-recipient dictionary. A row whose read or Add throws, such as a
        /// second row for the same member, is skipped, so at most one row per member is tracked.
        /// </summary>
        void readerexistant_DatasReady(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, _DonneeCliMailing> Result = new Dictionary<string,_DonneeCliMailing>();
            while(SqlDataResult.DataReader.Read() == true)
            {
                Reader.CancelCheck();
                try
                {
                    _DonneeCliMailing Donnee = new _DonneeCliMailing();
                    Donnee.No_CliMailing = SqlDataResult.DataReader.GetString(0);
                    // A null voucher leaves No_Bon empty, which the delete loop reads as no
                    // voucher to quarantine.
                    if (!SqlDataResult.DataReader.IsDBNull(2))
                    {
                        Donnee.No_Bon = SqlDataResult.DataReader.GetString(2);
                    }
                    Result.Add(SqlDataResult.DataReader.GetString(1), Donnee);
                }
                catch
                {
                }
            }
            Reader.ContextReturnData = Result;
        }

        /// <summary>
        /// Collects member numbers in query order and counts families by changes in the family
        /// column, which relies on _Query2 ordering by family. Example: families F1, F1, F2 give 2.
        /// NbreLigne takes the repeated count column and stays 0 when no row comes back.
        /// </summary>
        void readermembre_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            List<string> Result = new List<string>();
            long NbreLigne = 0;
            long NbreFamilleClient = 0;
            string NoFamille = "";
            while (SqlDataResult.DataReader.Read() == true)
            {
                Reader.CancelCheck();
                Result.Add(SqlDataResult.DataReader.GetString(0));
                string No_Famille = SqlDataResult.DataReader.GetString(1);
                if (NoFamille != No_Famille)
                {
                    NoFamille = No_Famille;
                    NbreFamilleClient += 1;
                }
                NbreLigne = SqlDataResult.DataReader.GetInt64(2);
            }
            Reader.ContextReturnData = new object[]{Result, NbreLigne, NbreFamilleClient};
        }

        #endregion


        /// <summary>
        /// Disposes the designer container, which the extraction components and fileMailing were
        /// created with, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Existing climailing row for one member: its key, and its voucher number, which is empty
        /// when there is none.
        /// </summary>
        private class _DonneeCliMailing
        {
            public string No_CliMailing = "";
            public string No_Bon = "";
        }
    }
}
