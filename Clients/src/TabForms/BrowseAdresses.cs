/*
 * Lists addresses in the browse1 grid, narrowed by a SQL filter built from a member number or from
 * the control that hosts this tab, and lets the user make the selected address the principal one.
 * Each LoadFromTabForm overload stores the member number and filter, writes the filter to
 * browse1.SqlAddWhere, then regenerates the list. The principal-address button starts a Traitment
 * whose worker reads through a SQLDirectReader, builds Instructions with TAdresses.EnPrincipale
 * and sends them to the replicator. On success, this list and any parent browse are regenerated.
 */
using System;
using LoadResources;
using Browse;
using System.Windows.Forms;
using RepCommon;
using RepGestionBase;
using Listes;
using RepGestionBase.Replication;
using DesignProgress;
using JaldaNex;
using LienSGBDM;
using Filters;
using TemplateObjet;
using System.Data.SqlClient;
using RepGestionSQL;
using RepClient;
using MelnoBex;
using GestionBase.ClassWrite;

namespace Clients.TabForms
{
    public partial class BrowseAdresses : VUserControl
    {
        /// <summary>
        /// Last filter written to browse1.SqlAddWhere; stays empty until a LoadFromTabForm overload
        /// runs.
        /// </summary>
        string _cacheRef = "";
        public string CacheRef
        {
            get
            {
                return _cacheRef;
            }
        }

        string _No_Membre = "";

        Browse.Browse _BrowseParent;
        public Browse.Browse BrowseParent
        {
            get
            {
                return _BrowseParent;
            }
            set
            {
                _BrowseParent = value;
            }
        }


        public BrowseAdresses()
        {
            this.InitializeComponent();
            // Binds the country, phone and fax columns to the "p" (pays) and "ad" (adresses)
            // aliases used in SqlAddTable.
            AutoFormat.ForceFormat(this.bpays, FormatHeaderType.Pays, "p");
            AutoFormat.ForceFormat(this.browseColumnHeader9, FormatHeaderType.Telephone1, "ad");
            AutoFormat.ForceFormat(this.browseColumnHeader10, FormatHeaderType.Fax, "ad");
            bType.procStyle = new ProcedureFormatage.PTransform(ProcedureFormatage.CEnum<TypeAdresses>.PEnum);
        }

        /// <summary>
        /// Wired to both the creation and modification events, so the edit form receives the
        /// current member number either way.
        /// </summary>
        private void browse1_EventCreation(object sender, BrowseEventDataArgs e)
        {
            e.BrowseContext = _No_Membre;
        }

        /// <summary>
        /// Keeps the principal-address button disabled while the list has no rows.
        /// </summary>
        private void browse1_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            if(e.Items.Count > 0) this.vBPrincipal.Enabled = true;
            else this.vBPrincipal.Enabled = false;
        }

        private void vBPrincipal_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this.FindForm(), LoadPack.Translate("Voulez-vous réellement faire de cette adresse l'adresse principale?"), LoadPack.Translate("Modification?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Traitment t = new Traitment();
                // Carries the selected row's ChampDeReference (ad.no_adresses per
                // SqlChampDeReference) to the worker thread.
                t.ContextData = this.browse1.ChampDeReference;
                t.TraitmentProc += new Traitment.TraitmentEventHandler(Traitment_TraitmentProc);
                t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(Traitment_TraitmentComplete);
                t.BeginExecute(this.FindForm());
            }
        }

        void Traitment_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            SQLDirectReader sqldr = new SQLDirectReader(SGBDM.ListeConnexions);
            sqldr.ContextData = Source.ContextData;
            sqldr.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(readall_RawTraitement);
            sqldr.Execute(Source);

            Instructions instTable = (Instructions)sqldr.ContextReturnData;
            RepMessage msg = SGBDM.SendToReplicateur(Source, instTable);
            // Any answer code other than 250 is raised as a RepException.
            if ((int)msg.AnswerCode != 250)
            {
                throw new RepException(msg);
            }
        }

        void readall_RawTraitement(SQLDirectReader Reader)
        {
            // Passes the address reference and the open reader to EnPrincipale; the returned
            // Instructions go back through ContextReturnData to Traitment_TraitmentProc.
            Instructions iTable = TAdresses.EnPrincipale((string)Reader.ContextData, Reader);
            Reader.ContextReturnData = iTable;
        }

        /// <summary>
        /// Refreshes only on success; the parent browse is regenerated too.
        /// </summary>
        void Traitment_TraitmentComplete(Traitment Source, System.Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                this.browse1.GeneListe();
                if (_BrowseParent != null)
                {
                    _BrowseParent.GeneListe();
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a '...' literal, e.g. O'Neil becomes
        /// O''Neil; a null value becomes an empty string.
        /// </summary>
        static string EchapperSql(object Valeur)
        {
            return Convert.ToString(Valeur).Replace("'", "''");
        }

        public void LoadFromTabForm(string NoMembre)
        {
            // Matches addresses owned by the member plus the address referenced by the member's
            // family (familleclient.no_adresses).
            string Ref = string.Format("ad.no_adresses IN (select ba.no_adresses from membre as bm left join familleclient as bf on (bf.no_familleclient = bm.no_familleclient), adresses AS ba where bm.no_membre = '{0}' and (ba.no_membre = bm.no_membre or ba.no_adresses = bf.no_adresses))", EchapperSql(NoMembre));

            _No_Membre = NoMembre;
            _cacheRef = Ref;
            this.browse1.SqlAddWhere = Ref;
            this.browse1.GeneListe();
        }

        /// <summary>
        /// If ContextControl is none of the three handled types, Ref stays empty, which clears the
        /// filter, and _No_Membre keeps its previous value.
        /// </summary>
        public void LoadFromTabForm(Control ContextControl)
        {
            string Ref = "";

            if (ContextControl is Browse.Browse)
            {
                Browse.Browse Parametrebrowse = ContextControl as Browse.Browse;
                _BrowseParent = Parametrebrowse;

                // With no valid selection, Ref stays empty and _No_Membre is left unchanged.
                if (Parametrebrowse.SelectValide())
                {
                    // Assumes the browse sits on a ListeClients form; any other form makes this
                    // cast throw InvalidCastException.
                    ListeClients ListeClient = (ListeClients)ContextControl.FindForm();


                    // When vCheckBoxChefs is checked, only the selected member is listed;
                    // otherwise the filter covers every member of that member's family.
                    if (ListeClient.vCheckBoxChefs.Checked)
                    {
                        Ref = string.Format("m.no_membre = '{0}'", EchapperSql(Parametrebrowse.ChampDeReference));
                    }
                    else
                    {
                        Ref = string.Format("m.no_membre IN (SELECT m1.no_membre FROM membre AS m1 WHERE m1.no_familleclient IN(SELECT a1.no_familleclient FROM membre AS a1 WHERE a1.no_membre = '{0}'))", EchapperSql(Parametrebrowse.ChampDeReference));
                    }
                    _No_Membre = Convert.ToString(Parametrebrowse.ChampDeReference);
                }
                this.vBPrincipal.Visible = true;
            }
            else if (ContextControl is ClientsModif)
            {
                ClientsModif Parametremodif = ContextControl as ClientsModif;

                // The sense is reversed from the Browse case: a checked vCheckCompte widens the
                // filter to the whole family.
                if (Parametremodif.vCheckCompte.Checked)
                {
                    Ref = string.Format("m.no_membre IN (SELECT m1.no_membre FROM membre AS m1 WHERE m1.no_familleclient IN(SELECT a1.no_familleclient FROM membre AS a1 WHERE a1.no_membre = '{0}'))", EchapperSql(Parametremodif.Reference));
                }
                else
                {
                    Ref = string.Format("m.no_membre = '{0}'", EchapperSql(Parametremodif.Reference));
                }
                _No_Membre = Parametremodif.Reference;
                this.vBPrincipal.Visible = false;
            }
            else if (ContextControl is MembreModif)
            {
                MembreModif Parametremodif = ContextControl as MembreModif;
                Ref = string.Format("m.no_membre = '{0}'", EchapperSql(Parametremodif.Reference));

                _No_Membre = Parametremodif.Reference;
                this.vBPrincipal.Visible = false;
            }
            _cacheRef = Ref;
            this.browse1.SqlAddWhere = Ref;
            this.browse1.GeneListe();
        }

        public bool ShowButtonAdrPrincipale
        {
            get
            {
                return this.vBPrincipal.Visible;
            }
            set
            {
                this.vBPrincipal.Visible = value;
            }
        }

    }
}
