/*
 * Drives a parcel-shipping window whose list shows parcels joined to their customer order,
 * preparer and carrier. A tab switch changes the SQL filter between unsent parcels and all
 * parcels, and the row selection decides which action buttons are enabled. Sending, receipt,
 * non-receipt, delivery-note and invoice actions each wrap their work in a Traitment. The click
 * handler registers a proc, and sometimes a completion callback, then calls BeginExecute. Data
 * reaches the proc through ContextData and comes back through ContextReturnData. Each proc turns
 * list rows into business objects by reloading the customer order from its number and then finding
 * the parcel inside it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Listes;
using MelnoBex;
using Browse;
using RepGestionSQL;
using TemplateObjet;
using ObnoTor;
using LoadResources;
using VReport;
using logger;
using LienSGBDM;
using LienSGBDM.Impressions;
using Parametre;

using DesignProgress;
using EditionsSpec.Facture;
using InfosReaders;
using RepGestionBase.Utilitaire;
using sydaZo.Bons;
using sydaZo.GestionCdes;
using RepCommon;


namespace iCatalog.UserInterface
{
    public partial class SendColis : VForm
    {
        #region Inits

        /// <summary>
        /// Constructeur
        /// </summary>
        public SendColis()
        {
            // InitializeComponent must run first, because the lines below use controls that it
            // creates.
            InitializeComponent();

            // Formatage
            AutoFormat.ForceFormat(this.bColumnColisNoCde, FormatHeaderType.Code_CommandeInternet, new string[] { "e" });

            // Menu réception
            vMenuItemColisRecu.Click += new EventHandler(vMenuItemColisRecu_Click);
            // These two menu items get their Click handlers here, not in the designer code.
            vMenuItemColisNonRecu.Click += new EventHandler(vMenuItemColisNonRecu_Click);
        }

        #endregion

        #region Actions formulaire

        /// <summary>
        /// Gestion de la réception. <br></br>
        /// Affiche le menu de réception pour les colis sélectionnés.
        /// </summary>
        void vButtonReception_Click(object sender, System.EventArgs e)
        {
            // The menu opens only when the browse reports a valid selection, so the receipt procs
            // always have rows to work on.
            if (browseColis.SelectValide())
            {
                // The point is relative to the button, so the menu opens at the button's top-left
                // corner.
                vContextMenuReceptionColis.Show(vButtonReception, new Point(0, 0));
            }
        }

        /// <summary>
        /// Déclenchement du processus avec le colis non reçu
        /// </summary>
        void vMenuItemColisNonRecu_Click(object sender, EventArgs e)
        {
            try
            {
                // Setup errors are logged instead of shown; errors raised inside the proc itself
                // are handled by Traitment, not by this catch.
                Traitment task = new Traitment();
                task.TraitmentProc += new Traitment.TraitmentEventHandler(nonReceivedColis_TraitmentProc);
                task.BeginExecute(this);
            }
            catch (Exception ex)
            {
                RensarenLogs.logs.AddError(ex);
            }
        }
        
        /// <summary>
        /// Déclenchement du processus avec le colis reçu
        /// </summary>
        void vMenuItemColisRecu_Click(object sender, EventArgs e)
        {
            try
            {
                Traitment task = new Traitment();
                task.TraitmentProc += new Traitment.TraitmentEventHandler(receivedColis_TraitmentProc);
                task.BeginExecute(this);
            }
            catch (Exception ex)
            {
                RensarenLogs.logs.AddError(ex);
            }
        }

        /// <summary>
        /// Méthode interne effectuant le processus c'est à dire la confirmation de la réception du colis.
        /// </summary>
        void receivedColis_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            string noCde;
            string noColis;
            CommandeClient cdeClient;
            Colis col;
            object[] istrNomenCde;

            // Each selected row is handled on its own. If two rows belong to the same order, that
            // order is loaded, changed and recorded twice.
            foreach (BListViewItem item in browseColis.GetMultiSelect())
            {
                // The first data cell holds an object array whose first element is the order
                // number; the seventh cell holds the value passed to FindColisByNo.
                istrNomenCde = (object[])item.data[0].donnee;

                noCde = Convert.ToString(istrNomenCde[0]);
                noColis = Convert.ToString(item.data[6].donnee);

                // This uses the shared connection list, while the send path loads orders through a
                // SqlDirectConnection.
                cdeClient = CommandeClient.CreateFromNoCdeClient(Source, SGBDM.ListeConnexions, Parametre.CurrentUser.Params, noCde);
                col = cdeClient.FindColisByNo(noColis);
                col.ConfirmationReception();

                // The order is recorded after the parcel's state changes, so the change is saved
                // along with the order.
                PrepareCde.RecordCommande(null, Source, cdeClient, false);
            }
        }

        /// <summary>
        /// Méthode interne effectuant le processus c'est à dire la confirmation de la non réception du colis.
        /// </summary>
        void nonReceivedColis_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            object[] istrNomenCde;
            string noCde;
            string noColis;

            CommandeClient cdeClient;
            Colis col;

            // The row-to-order lookup here is the same as in receivedColis_TraitmentProc; only the
            // confirmation call on the parcel differs.
            foreach (BListViewItem item in browseColis.GetMultiSelect())
            {
                istrNomenCde = (object[])item.data[0].donnee;

                noCde = Convert.ToString(istrNomenCde[0]);
                noColis = Convert.ToString(item.data[6].donnee);
				
                cdeClient = CommandeClient.CreateFromNoCdeClient(Source, SGBDM.ListeConnexions, Parametre.CurrentUser.Params, noCde);
                col = cdeClient.FindColisByNo(noColis);
                col.ConfirmationNonReception();

                PrepareCde.RecordCommande(null, Source, cdeClient, false);
            }

        }

        /// <summary>
        /// Evènement changement d'onglet liste des colis avec filtre sur envoi et requête SQL.
        /// </summary>
        void vTabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A control can have only one parent. Adding the browse to the new tab takes it off
            // the old tab, so one list serves both tabs.
            vTabControl1.SelectedTab.Controls.Add(this.browseColis);

            // Tab 0 shows only unsent parcels (date_envoi null) and allows sending. Tab 1 clears
            // the filter to show every parcel and turns off sending. GeneListe then reloads the
            // list with the new filter.
            switch (vTabControl1.SelectedIndex)
            {
                case 0:
                    this.browseColis.SqlAddWhere = "c.date_envoi is null"; 
                    vButtonEnvoyer.Enabled = true;
                    break;

                case 1:
                    this.browseColis.SqlAddWhere = "";
                    vButtonEnvoyer.Enabled = false;
                    break;
            }
            browseColis.GeneListe();
        }

        /// <summary>
        /// Filtrage pour autoriser le bouton envoyer seulement sur les colis non envoyés
        /// </summary>
        void browseColis_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Custom data 1 lines up with c.date_envoi in SqlAddColSelect. DBNull means the parcel
            // has not been sent, so Envoyer follows the selection only for unsent rows.
            bool selected = browseColis.SelectValide();

            if (browseColis.GetCustomData(1) is DBNull)
                vButtonEnvoyer.Enabled = selected;
            else
                vButtonEnvoyer.Enabled = false;

            vButtonBL.Enabled = selected;
            vButtonBonCde.Enabled = selected;
            vButtonEtiquette.Enabled = selected;

            if (selected)
            {
                // Custom data 0 is the COALESCE on c.no_ligvte, which gives '0' when that column
                // is null. For example, a row with no_ligvte null yields "0" and leaves Facture
                // disabled.
                if (Convert.ToString(browseColis.GetCustomData(0)) != "0")
                    vButtonFacture.Enabled = true;
                else
                    vButtonFacture.Enabled = false;
            }
            else
            {
                vButtonFacture.Enabled = false;
            }

        }

        /// <summary>
        /// Envoi des colis multiselectés
        /// </summary>
        void vButtonEnvoyer_Click(object sender, System.EventArgs e)
        {
            this.EnvoiColis(browseColis.GetMultiSelect());
        }

        /// <summary>
        /// Saisie direct du colis
        /// </summary>
        void vTextBoxIdColis_Validated(object sender, System.EventArgs e)
        {
            // Text typed into the box is trimmed. A blank entry does nothing, and so does an ID
            // not found in the list.
            string strIdColis = vTextBoxIdColis.Text.Trim();

            if (strIdColis == "")
                return;

            // Only rows loaded under the current tab filter are searched. The match is an exact
            // string compare against the second cell, the ID Colis column, and only the first
            // matching row is sent.
            foreach (BListViewItem elem in (ArrayList)browseColis.Items)
            {
                string strIdColisRow = Convert.ToString(elem.data[1].donnee);
                if (strIdColisRow == strIdColis)
                {
                    List<BListViewItem> col = new List<BListViewItem>();
                    col.Add(elem);

                    this.EnvoiColis(col);
                    break;
                }
            }
        }

        /// <summary>
        /// Méthode interne effectuant le processus c'est à dire la confirmation de l'envoi du ou des colis
        /// </summary>
        void EnvoiColis(List<BListViewItem> items)
        {
            // The rows travel to the proc through ContextData. The completion handler then
            // refreshes the list and shows any invoices.
            try
            {
                Traitment task = new Traitment();
                task.TraitmentProc += new Traitment.TraitmentEventHandler(sendColis_TraitmentProc);
                task.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(sendColis_TraitmentComplete);
                task.ContextData = items;
                task.BeginExecute(this);
            }
            catch (Exception ex)
            {
                RensarenLogs.logs.AddError(ex);

            }
        }

        /// <summary>
        /// Méthode interne effectuant le processus c'est à dire la confirmation de l'envoi du ou des colis
        /// </summary>
        void sendColis_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            IDbConnection connect;
            SqlDirectConnection directConnect;

            List<Colis> colis = new List<Colis>();
            List<CommandeClient> commandesClient = new List<CommandeClient>();
            Colis col;

            // The connection is taken for this Traitment and released with Delock in the finally
            // blocks, so it is handed back even if a confirmation throws.
            connect = SGBDM.ListeConnexions.GetConnection(Source);
            directConnect = new SqlDirectConnection(SGBDM.ListeConnexions, connect);

            //Mise à jour de tous les colis
            try
            {
                // First pass: each parcel is confirmed as sent on its own order. Rows whose parcel
                // cannot be found are skipped.
                foreach (BListViewItem item in (List<BListViewItem>)Source.ContextData)
                {
                    col = GetColis(item, Source, directConnect);
                    if (col != null)
                    {
                        col.Commande.ConfirmationEnvoiColis(Source, Parametre.CurrentUser.Params, SGBDM.ListeConnexions, col);
                        colis.Add(col);
                        commandesClient.Add(col.Commande);
                    }
                }

            }
            finally
            {
                SGBDM.ListeConnexions.Delock(connect);
            }

            //Enregistrement des commandes associées pour la re-synchronisation du serveur
            foreach (CommandeClient cdeClient in commandesClient)
            {
                PrepareCde.RecordCommande(null, Source, cdeClient, false);
            }

            //Génération des factures eventuelles
            EditionsSpec.Facture.Factures facture;
            Factures reportFacture = null;

            bool isAutoGenerateFacture = Parametre.CurrentUser.Params.GetBool("AutoGenerateFacture");
            try
            {
                // Second pass: GetColis runs again, so each parcel comes from a freshly loaded
                // order instead of the objects changed in the first pass.
                foreach (BListViewItem item in (List<BListViewItem>)Source.ContextData)
                {
                    col = GetColis(item, Source, directConnect);

                    if (col != null)
                    {
                        // Invoices are built only when the user's AutoGenerateFacture setting is
                        // true.
                        if (isAutoGenerateFacture)
                        {
                            facture = col.GetFactures(Source, Parametre.CurrentUser.Params, SGBDM.ListeConnexions);

                            if (facture != null)
                            {
                                // All invoices are merged into one report. For example, if three
                                // parcels give invoices A, null and C, the report is A with C
                                // joined to it.
                                if (reportFacture == null)
                                    reportFacture = facture;
                                else
                                    reportFacture.Join(facture);

                            }
                        }

                        // Whether or not invoices are enabled, any dispatch e-mail the parcel
                        // returns is queued on the replicator.
                        RepEMail mailSav = col.GetMailEnvoi(Source, Parametre.CurrentUser.Params, SGBDM.ListeConnexions);
                        if (mailSav != null) SGBDM.Replicateur.EnqueueWork(Source, mailSav);
                    }

                }
            }
            finally
            {
                SGBDM.ListeConnexions.Delock(connect);
            }

            // The result is null when no invoice was produced, and sendColis_TraitmentComplete
            // checks for exactly that.
            Source.ContextReturnData = reportFacture;
        }

        /// <summary>
        /// Création du colis à partir des données du browse
        /// </summary>
        Colis GetColis(BListViewItem item, Traitment Source, SqlDirectConnection directConnect)
        {
            CommandeClient cdeClient = null;

            // The row layout is the same as in the receipt procs: the order number is inside the
            // first cell and the parcel key is in the seventh.
            object[] istrNomenCde = (object[])item.data[0].donnee;
            string noCde = Convert.ToString(istrNomenCde[0]);
            string noColis = Convert.ToString(item.data[6].donnee);

            cdeClient = CommandeClient.CreateFromNoCdeClient(Source, directConnect, Parametre.CurrentUser.Params, noCde);
            // The result can be null; callers check it before use.
            return cdeClient.FindColisByNo(noColis);
        }

        /// <summary>
        /// Rafraichissement de la liste
        /// </summary>
        void sendColis_TraitmentComplete(Traitment Source, System.Exception Error, ref bool ExceptionHandled)
        {
            // On failure nothing is refreshed. On success the list is regenerated, so on tab 0 the
            // sent parcels drop out because of the date_envoi filter.
            if (Error == null)
            {
                vTextBoxIdColis.Text = "";
                browseColis.GeneListe();

                if (Source.ContextReturnData != null)
                    VReporter.BuildAndPreview(this, (VReport.VReport)Source.ContextReturnData, LoadPack.CurrentCulture);

            }
        }

        /// <summary>
        /// Retourne un tableau de colis pour édition
        /// </summary>
        Colis[] GetColisSelected(Traitment Source, SqlDirectConnection directConnect)
        {

            List<Colis> colis = new List<Colis>();
            object[] strNomenCde;
            string noCde;
            string noColis;
            CommandeClient cdeClient;

            // The result has one entry per selected row, in selection order, for the delivery-note
            // report.
            foreach (BListViewItem item in browseColis.GetMultiSelect())
            {
                strNomenCde = (object[])item.data[0].donnee;

                noCde = Convert.ToString(strNomenCde[0]);
                noColis = Convert.ToString(item.data[6].donnee);

                cdeClient = CommandeClient.CreateFromNoCdeClient(Source, directConnect, Parametre.CurrentUser.Params, noCde);
                cdeClient.FindColisByNo(noColis);
                colis.Add(cdeClient.FindColisByNo(noColis));
            }

            return colis.ToArray();
        }


        /// <summary>
        /// Impression bon de livraison
        /// </summary>
        void vButtonBL_Click(object sender, EventArgs e)
        {
            try
            {
                Traitment task = new Traitment();
                task.TraitmentProc += new Traitment.TraitmentEventHandler(editBL_TraitmentProc);
                task.BeginExecute(this);
            }
            catch (Exception ex)
            {
                RensarenLogs.logs.AddError(ex);
            }
        }

        /// <summary>
        /// Méthode interne prêt à lancer l'édition du bon de livraison
        /// </summary>
        void editBL_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            IDbConnection connect = SGBDM.ListeConnexions.GetConnection(Source);
            SqlDirectConnection directConnect = new SqlDirectConnection(SGBDM.ListeConnexions, connect);

            // The store details come from the current replication service's store number and go on
            // the delivery notes.
            InfosMagasin infosMag = InfosMagasin.CreateFromNo(Source, directConnect, SGBDM.Replicateur.CurrentService.NoMagasin);

            // The selected parcels are loaded through the same direct connection that was used for
            // the store lookup.
            BonsLivraisonClient BL = new BonsLivraisonClient(Parametre.CurrentUser.Params, infosMag, GetColisSelected(Source, directConnect));
            VReporter.BuildAndPreview(this, BL, LoadPack.CurrentCulture);
        }

        /// <summary>
        /// Impression de la facture
        /// </summary>
        void vButtonFacture_Click(object sender, System.EventArgs e)
        {
            //Impression directement pour ce bouton

            Traitment task = new Traitment();

            task.TraitmentProc += new Traitment.TraitmentEventHandler(printFacture_TraitmentProc);
            task.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(printFacture_TraitmentComplete);

            // The order numbers are read from the selection on the UI side before the task starts,
            // and the proc gets them through ContextData.
            task.ContextData = GetNosCommandes();
            task.BeginExecute(this);
        }

        /// <summary>
        /// Impression du rapport si la méthode outil a renvoyé une facture
        /// </summary>
        void printFacture_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // Error is not checked here. Any null result is logged as an error, whether it comes
            // from a failure or from no order having an invoice.
            if (Source.ContextReturnData != null)
                VReporter.BuildAndPreview(this, (VReport.VReport)Source.ContextReturnData, LoadPack.CurrentCulture);
            else
                RensarenLogs.logs.AddError(new UEG_Exception(33554615));
        }

        /// <summary>
        /// Méthode interne de la génération de l'édition
        /// </summary>
        void printFacture_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            Factures reportFacture = null;
            string[] nosCdes = (string[])Source.ContextData;

            // All distinct orders are loaded in one call. Only orders with HavingFacture set add
            // an invoice, and these are merged into one report as in the send path.
            foreach (CommandeClient commande in CommandeClient.CreateFromNoCdesClient(Source,
                                                                                SGBDM.ListeConnexions,
                                                                                Parametre.CurrentUser.Params,
                                                                                nosCdes))
            {
                if (commande.HavingFacture)
                {
                    Factures facture = commande.GetFactures(Source,
                                                            Parametre.CurrentUser.Params,
                                                            SGBDM.ListeConnexions,
                                                            new Colis[0]);

                    if (facture != null)
                    {
                        if (reportFacture == null)
                            reportFacture = facture;
                        else
                            reportFacture.Join(facture);
                    }
                }

            }

            Source.ContextReturnData = reportFacture;
        }

        /// <summary>
        /// Retourne un tableau des no de commandes pour edition
        /// </summary>
        string[] GetNosCommandes()
        {
            List<string> res = new List<string>();

            object[] strNomenCde;
            string noCde;

            foreach (BListViewItem item in browseColis.GetMultiSelect())
            {
                strNomenCde = (object[])item.data[0].donnee;
                noCde = Convert.ToString(strNomenCde[0]);
                // Duplicates are dropped while keeping the order first seen. For example, rows for
                // orders 12, 12 and 15 give {"12", "15"}.
                if (!res.Contains(noCde))
                    res.Add(noCde);
            }

            return res.ToArray();
        }

        /// <summary>
        /// Impression des bons de commandes
        /// </summary>
        void vButtonBonCde_Click(object sender, System.EventArgs e)
        {
            // This runs straight on the UI thread with no Traitment, passing the distinct order
            // numbers of the selection.
            BonsCommandeClient BC = new BonsCommandeClient(Parametre.CurrentUser.Params, GetNosCommandes());

            VReporter.BuildAndPreview(this, BC, LoadPack.CurrentCulture);
        }

        /// <summary>
        /// Impression groupée des étiquettes du colis
        /// </summary>
        void vButtonEtiquette_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Fermeture de la fenêtre
        /// </summary>
        void vButtonFermer_Click(object sender, System.EventArgs e)
        {
            // The Cancel DialogResult alone closes the form only when it is shown modally. Calling
            // Close also covers the modeless case, and Escape reaches this handler through
            // CancelButton.
            this.Close();
        }

        #endregion
    }
}
