/*
 * Shows one customer order for preparation: its detail lines, its parcels and its payments, with
 * actions to modify, cancel, assign, ship, invoice and print it. Loading runs in a background
 * Traitment: LoadCommande rebuilds _CdeClient from the database, then hands RefreshData to the UI
 * thread, which regenerates the three lists and sets which buttons are enabled. The lists are
 * filled by the DisplayDetailsCde, DisplayColis and DisplayReglements callbacks, which read
 * _CdeClient. Each action that writes data runs in a Traitment and ends in RecordCommande, which
 * saves the order and reloads it. After a reload, _CdeClient is a new object, so parcels are
 * looked up again by number.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using MelnoBex;
using Listes;
using Browse;

using InfosReaders;
using DesignProgress;
using RepGestionBase;
using RepGestionSQL;
using RepCommon;
using TemplateObjet;

using logger;
using LoadResources;
using LienSGBDM;

using sydaZo.GestionCdes;
using sydaZo.Bons;
using EditionsSpec.Facture;
using SqlPhotosCollection;

using VReport;
using RenraLix;
using sydaZo;

#endregion

namespace iCatalog.UserInterface
{
    public partial class PrepareCde : ObnoTor.VForm
    {
        /// <summary>
        /// Order shown by the form; it is replaced by a new object on every LoadCommande, so
        /// nothing should keep references to its parcels across a reload.
        /// </summary>
        private CommandeClient _CdeClient = null;
        /// <summary>
        /// True while the "Reste à préparer" tab is selected; DisplayDetailsCde then lists only the
        /// lines not fully shipped.
        /// </summary>
        private bool _bFiltreCdes = false;

        /// <summary>
        /// Starts as Empty and is filled by the first LoadCommande only (when NoMagasin is still an
        /// empty string); later reloads keep the same store.
        /// </summary>
        InfosMagasin _CurrentMagasin = InfosMagasin.Empty;
        /// <summary>
        /// Order number passed to the string constructor; the load is deferred to the Shown event.
        /// </summary>
        string _NoEntCdeCli = "";

        /// <summary>
        /// The overloads chain here. This one pre-selects the current user's profile in the
        /// assignment picker and hooks the list fill callbacks. It also hooks the context menu
        /// items, which the designer code leaves unwired, and forces price formatting on the three
        /// money columns.
        /// </summary>
        public PrepareCde()
        {
            InitializeComponent();

            avRechFileProfil.Choix = Parametre.CurrentUser.Params.No_Profil;

            // Each list calls its delegate when GeneListe runs, so the lists stay empty until an
            // order is loaded and RefreshData regenerates them.
            this.browseCde.ThreadStart = new Listes.ListeAvecBouton.ListDelegateOrder(this.DisplayDetailsCde);
            this.browseColis.ThreadStart = new Listes.ListeAvecBouton.ListDelegateOrder(this.DisplayColis);
            this.browseRegl.ThreadStart = new Listes.ListeAvecBouton.ListDelegateOrder(this.DisplayReglements);

            this.vMenuItemChgFacturation.Click += new System.EventHandler(this.vMenuItemChgFacturation_Click);
            this.vMenuItemChgLivraison.Click += new System.EventHandler(this.vMenuItemChgLivraison_Click);
            this.vMenuItemEditionFacture.Click += new System.EventHandler(this.vMenuItemEditionFacture_Click);
            this.vMenuItemEditionBonCde.Click += new System.EventHandler(this.vMenuItemEditionBonCde_Click);
            this.vMenuItemEditionBonPrepa.Click += new System.EventHandler(this.vMenuItemEditionBonPrepa_Click);

            Browse.AutoFormat.ForceFormat(this.bColCdePrix, FormatHeaderType.Prix, new string[] { "" });
            Browse.AutoFormat.ForceFormat(this.bColCdeMontant, FormatHeaderType.Prix, new string[] { "" });
            Browse.AutoFormat.ForceFormat(this.bColReglMontant, FormatHeaderType.Prix, new string[] { "" });

            // When the fraud result control asks for a refresh, the order is reloaded, but only if
            // it already has a number.
            fiaNetSACResult1.NeedRefreshCde += (sender, e) =>
            {
            	if (_CdeClient.NoCde != "")
                    BeginLoadCommande(_CdeClient.NoCde);
            };
        }

        /// <summary>
        /// Only stores the number here; PrepareCde_Shown starts the load, so the progress display
        /// has a visible window to attach to.
        /// </summary>
        public PrepareCde(string no_entcdecli)
            : this()
        {
            _NoEntCdeCli = no_entcdecli;
        }
        /// <summary>
        /// An empty number means the form was opened without an order to load, so nothing is
        /// loaded.
        /// </summary>
        private void PrepareCde_Shown(object sender, System.EventArgs e)
        {
            if (_NoEntCdeCli != "")
                BeginLoadCommande(_NoEntCdeCli);
        }
        
        public CommandeClient CurrentCde
        {
            get { return _CdeClient; }
        }

        /// <summary>
        /// Used for an order that has not been saved yet: the parcel and payment groups stay
        /// disabled until RefreshData runs after a load and enables them.
        /// </summary>
        public PrepareCde(CommandeClient CommandeClient) : this()
        {
            _CdeClient = CommandeClient;

            this.Text = LoadPack.Translate("Préparation d'une nouvelle commande");
            this.vGroupBoxCde.Text = LoadPack.Translate("Gestion d'une nouvelle commande");

            // La section Colis n'est pas disponible dans le cas d'une nouvelle commande
            vGroupBoxColis.Enabled = false;
            vGroupBoxReglements.Enabled = false;
        }

        /// <summary>
        /// Runs on the Traitment's thread, never directly from UI handlers. The connection taken
        /// from the pool is released in the finally block even if loading fails. The steps are:
        /// build the order, load its bar codes, attach the replicator's current user profile as
        /// working profile, and load the store once.
        /// </summary>
        private void LoadCommande(TemplateObjet.ProgressTraitment LoadTraitment, string no_entcdecli)
        {
        	System.Data.IDbConnection dbConnection = LienSGBDM.SGBDM.ListeConnexions.GetConnection(LoadTraitment);
        	try
        	{
        		SqlDirectConnection SqlConnection = new SqlDirectConnection(LienSGBDM.SGBDM.ListeConnexions, dbConnection);

        		_CdeClient = CommandeClient.CreateFromNoCdeClient(LoadTraitment,
        		                                                  SqlConnection,
        		                                                  Parametre.CurrentUser.Params,
        		                                                  no_entcdecli);
        		
        		_CdeClient.LoadBarCodes(LoadTraitment, SqlConnection);

        		_CdeClient.SetProfilDeTravail(InfosProfil.CreateFromNo(LoadTraitment, SqlConnection, LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil));
        		
        		if (_CurrentMagasin.NoMagasin == string.Empty)
        			_CurrentMagasin = InfosMagasin.CreateFromNo(LoadTraitment, SqlConnection, LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin);
        
        		// The controls are touched only through Invoke, because this method runs off the
        		// UI thread and RefreshData regenerates lists and changes Enabled states.
        		this.Invoke( (System.Threading.ThreadStart) delegate( )
        		            {
        		            	RefreshData();
        		            } );
        	}
        	finally
        	{
        		// The release happens after the Invoke has returned, so the connection stays
        		// locked for the whole refresh.
        		LienSGBDM.SGBDM.ListeConnexions.Delock(dbConnection);
        	}
        }

        /// <summary>
        /// Errors raised while starting the Traitment are logged here; errors inside LoadCommande
        /// are left to the Traitment itself.
        /// </summary>
        private void BeginLoadCommande(string no_entcdecli)
        {
            try
            {
                DesignProgress.Traitment loadTrt = new Traitment ();
                loadTrt.TraitmentProc += delegate(DesignProgress.Traitment Source, ProgressStats Stats)
                {
                	LoadCommande(Source, no_entcdecli);
                };
                loadTrt.BeginExecute (this);
            }
            catch (Exception e)
            {
                RensarenLogs.logs.AddError(e);
            }
        }

        /// <summary>
        /// Needs a loaded _CdeClient. It sets titles, regenerates the three lists, then recomputes
        /// button states from the order's state and balance. Any exception is logged instead of
        /// propagated, so a failed refresh can leave the previous button states in place.
        /// </summary>
        private void RefreshData()
        {
            try
            {
                this.Text = LoadPack.StringFormat("Préparation de la commande : {0}", _CdeClient.CodeCdeFormated);

                this.vGroupBoxCde.Text = LoadPack.StringFormat("Gestion de la commande : {0} / {1}",
                                                               _CdeClient.CodeCdeFormated,
                                                               EnumDescription.ReturnDescription(_CdeClient.Etat));

                // La section Colis n'est disponible que dans le cas d'une commande existante
                vGroupBoxColis.Enabled = true;
                vGroupBoxReglements.Enabled = true;

                	// The fraud result panel is hidden first; ShowForCde below decides whether it
                	// reappears for this order.
                	this.fiaNetSACResult1.Visible = false;
                    this.browseCde.GeneListe();
                
                    this.browseColis.GeneListe();
                
                    this.browseRegl.GeneListe();

                    try
                    {
                        this.SuspendLayout();

                        // Valeur par défaut
                        vButtonModifCde.Enabled = true;
                        vButtonChgAdresse.Enabled = true;
                        // Parcels can be created only when nothing is left to pay: a balance of
                        // 0.00 enables the button, 0.01 disables it.
                        vButtonCreerColis.Enabled = (_CdeClient.ResteAPayer == 0);
                        vGroupBoxReglements.Enabled = true;
                        
                        // Total cancellation stays enabled only when the order has no parcel at
                        // all; the loop body runs once per parcel and each pass disables it.
                        vButtonAnnulationTotale.Enabled = true;
                        foreach (Colis colis in _CdeClient.GetColis())
                        {
                            vButtonAnnulationTotale.Enabled = false;
                        }

                        this.fiaNetSACResult1.ShowForCde(_CdeClient);

                        // Cas d'une commande validée / acompte versée
                        if ((_CdeClient.Etat == CdeClientState.AttentePaiement) || (_CdeClient.Etat == CdeClientState.PaiementPartiel))
                        {
                            vButtonModifCde.Enabled = false;
                            // In the awaiting-payment or partial-payment states, payments can
                            // still be added only while a balance remains.
                            vGroupBoxReglements.Enabled = (_CdeClient.ResteAPayer != 0);
                            vButtonAnnulationTotale.Enabled = false;

                            // This test repeats the enclosing one, so inside this block address
                            // change and parcel creation are always disabled.
                            if ((_CdeClient.Etat == CdeClientState.AttentePaiement) ||
                                (_CdeClient.Etat == CdeClientState.PaiementPartiel))
                            {
                        		vButtonChgAdresse.Enabled = false;
                            	vButtonCreerColis.Enabled = false;
                            }
                        }
                    }
                    finally
                    {
                        this.ResumeLayout();
                    }

                    // Builds the format with the configured decimal count. With TailleDecimal 2 it
                    // becomes "Port: {1:F2} {0} - Remise cde. : {2:F2} {0} - Reste à payer :
                    // {3:F2} {0}", where {0} is the currency symbol. Port 5.9 and balance 12.5
                    // then show as 5.90 and 12.50, with the culture's decimal separator.
                    string formatResteAPayer = string.Concat(new object[] {
                                                               "Port: {1:F", Parametre.CurrentUser.Params.Comportement.TailleDecimal,
                                                               "} {0} - Remise cde. : {2:F", Parametre.CurrentUser.Params.Comportement.TailleDecimal,
                                                               "} {0} - Reste à payer : {3:F", Parametre.CurrentUser.Params.Comportement.TailleDecimal,
                                                               "} {0}" });

                    vLabelResteAPayer.Text = string.Format(formatResteAPayer,
                                                           new object[] {
                                                               _CurrentMagasin.Monnaie.Symbole,
                                                               _CdeClient.TotalFraisDePortTTC,
                                                               _CdeClient.TotalRemise,
                                                               _CdeClient.ResteAPayer });

                    // The invoice print item tracks HavingFacture on every refresh; it is never
                    // left enabled from a previous order state.
                    if (_CdeClient.HavingFacture)
                    {
                        vMenuItemEditionFacture.Enabled = true;
                    }
                    else
                    {
                        vMenuItemEditionFacture.Enabled = false;
                    }

                this.Invalidate();
            }
            catch (System.Exception e)
            {
                RensarenLogs.logs.AddError(e);
            }
        }



        /// <summary>
        /// Saves the order through a front-end context and returns the replication result. It
        /// reloads the order into the window only when asked to, when the order has a number after
        /// saving, and when a window is given. The reload runs on the caller's thread, so it must
        /// be a Traitment thread, because LoadCommande invokes back to the UI.
        /// </summary>
        public static RepGestionBase.Replication.NoReturns RecordCommande(PrepareCde WindowParent, TemplateObjet.ProgressTraitment Source, CommandeClient CdeClient, bool Recharge)
        {
            ContexteMetier ExtendedContext = new ContexteFrontEnd(Source);

            RepGestionBase.Replication.NoReturns resultat = CdeClient.Sauvegarde(ExtendedContext);
            
            if (Recharge && (CdeClient.NoCde != "") && (WindowParent != null))
                WindowParent.LoadCommande(Source, CdeClient.NoCde);
                
            return resultat;
        }

        /// <summary>
        /// Instance form: always reloads this window's order after saving, which replaces
        /// _CdeClient.
        /// </summary>
        public RepGestionBase.Replication.NoReturns RecordCommande(TemplateObjet.ProgressTraitment Source)
        {
            return PrepareCde.RecordCommande(this, Source, _CdeClient, true);
        }
        #region Onglet Commande

        /// <summary>
        /// Fill callback for the order list. It adds one row per detail whose active quantity
        /// (ordered minus cancelled) is positive. The cells follow the column order set in the
        /// designer: product, size, unit price, ordered quantity, shipped quantity, amount.
        /// </summary>
        private void DisplayDetailsCde(ref Listes.BListViewItem Selected,
                                      Listes.BListViewItemCollection Items)
        {
            if (_CdeClient == null) return;
            
            foreach (LigneCommandeClient ligneCde in _CdeClient)
            {
                	foreach (DetailLigneCommandeClient detCde in ligneCde)
                	{
                        if (detCde.Qte_cde - detCde.Qte_annul > 0)
                        {
                        	Listes.BListViewItem CurrentItem = new Listes.BListViewItem(browseCde.Columns.Count);
                            CurrentItem.Tag = detCde;
                
                            int IndexData = 0;
                            CurrentItem.data[IndexData++].donnee = ligneCde.Produit.ToString();
                
                            CurrentItem.data[IndexData++].donnee = detCde.Taille.Libelle;
                            
                            CurrentItem.data[IndexData++].donnee = new object[] { detCde.Pvuttc, _CdeClient.SiteInternet.Magasin.Monnaie.Symbole };
                            
                            CurrentItem.data[IndexData++].donnee = detCde.Qte_cde;
                            CurrentItem.data[IndexData++].donnee = detCde.Qte_exp;
                            // Amount uses the active quantity: price 20 with 3 ordered and 1
                            // cancelled gives 40.
                            CurrentItem.data[IndexData++].donnee = new object[] { detCde.Pvuttc * (detCde.Qte_cde - detCde.Qte_annul), _CdeClient.SiteInternet.Magasin.Monnaie.Symbole };
                
                            // On the remaining-to-prepare tab, rows are kept when ordered and
                            // shipped quantities differ. The cancelled quantity is not part of
                            // this test, so 3 ordered, 1 cancelled and 2 shipped is still listed.
                            if (_bFiltreCdes)
                            {
                                if (detCde.Qte_cde != detCde.Qte_exp)
                                {
                                    Items.Add(CurrentItem);
                                }
                            }
                            else
                            {
                                Items.Add(CurrentItem);
                            }                        	
                        }
                    }                	
                }
        }

        /// <summary>
        /// The row Tag holds the DetailLigneCommandeClient set in DisplayDetailsCde. The slideshow
        /// changes only when the product has a photo sequence number, which must parse as a 64-bit
        /// integer; otherwise the previous photos stay shown.
        /// </summary>
        private void browseCde_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (browseCde.SelectValide())
            {
                DetailLigneCommandeClient CurrentData = (DetailLigneCommandeClient) browseCde.Items[browseCde.Selected].Tag;

                // Affichage de la photo du produit le cas échéant !
                if (CurrentData.LigneCdeClient.Produit.NoSequencePhoto != "")
                    diaporama1.NoDiaporama = System.Convert.ToInt64(CurrentData.LigneCdeClient.Produit.NoSequencePhoto);
            }
        }

        /// <summary>
        /// Both tabs share the single browseCde control. Adding it to the selected page moves it
        /// there, because a control has only one parent. The tab index then selects the filter, and
        /// the list is regenerated.
        /// </summary>
        private void vTabControlCde_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Conservation du contrôle dans l'onglet courant comme dans un tableau bord.
            vTabControlCde.SelectedTab.Controls.Add(browseCde);

            switch (vTabControlCde.SelectedIndex)
            {
                case 0:
                    _bFiltreCdes = false;
                    break;
                case 1:
                    _bFiltreCdes = true;
                    break;
            }

            browseCde.GeneListe();
        }

        /// <summary>
        /// Opens the modification window owned by this form; the reload decision is taken when this
        /// form is reactivated.
        /// </summary>
        private void vButtonModifCde_Click(object sender, System.EventArgs e)
        {
            ModifCde frm = new ModifCde(_CdeClient);
            frm.ApresParentReactive += new System.EventHandler(modifCde_ApresParentReactive);
            frm.ShowOwned(this);
        }

        /// <summary>
        /// Reloads when the child window closed with anything other than OK and the order has a
        /// number. This picks up changes other windows may have saved meanwhile.
        /// </summary>
        void modifCde_ApresParentReactive(object sender, EventArgs e)
        {
            ModifCde modifCdeWindow = (ModifCde)sender;
            if ((modifCdeWindow.DialogResult != DialogResult.OK)
                && (_CdeClient.NoCde != ""))
            {
                // On recharge la commande pour récupérer les modifications possibles par les autres fenêtres (ex: AdresseChange, etc)
        		BeginLoadCommande(_CdeClient.NoCde);
            }
        }

        /// <summary>
        /// The confirmation defaults to "No" (Button2), so pressing Enter does not cancel the
        /// order.
        /// </summary>
        private void vButtonAnnulationTotale_Click(object sender, System.EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Vous êtes sur le point d'annuler la totalité de la commande. Souhaitez-vous continuer ?",
                                                     "Attention !",
                                                     System.Windows.Forms.MessageBoxButtons.YesNo,
                                                     System.Windows.Forms.MessageBoxIcon.Warning,
                                                     System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    DesignProgress.Traitment cancelCdeTrt = new Traitment ();
                    cancelCdeTrt.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler (this.cancelCde_TraitmentProc);
                    cancelCdeTrt.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(this.cancelCde_TraitmentComplete);
                    cancelCdeTrt.BeginExecute (this);
                }
                catch (Exception e2)
                {
                    RensarenLogs.logs.AddError(e2);
                }
            }
        }

        /// <summary>
        /// The reader's RawTraitement callback performs the cancellation on the reader's own
        /// connection. The order is then saved and reloaded, and that reload also refreshes the
        /// screen.
        /// </summary>
        private void cancelCde_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            SQLDirectReader selectSQL = new SQLDirectReader (LienSGBDM.SGBDM.ListeConnexions);
            selectSQL.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(cancelTrait_RawTraitement);
            selectSQL.Execute(Source);

            this.RecordCommande(Source);
        }

        void cancelTrait_RawTraitement(SQLDirectReader Reader)
        {
            _CdeClient.Annulation(Reader, Reader.SQLConnection, Parametre.CurrentUser.Params);
        }

        /// <summary>
        /// The button is disabled only on success; after a failure it stays usable so the user can
        /// retry.
        /// </summary>
        private void cancelCde_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
                vButtonAnnulationTotale.Enabled = false;
        }

        /// <summary>
        /// The print menu opens at the button's top-left corner.
        /// </summary>
        private void vButtonEditionBons_Click(object sender, System.EventArgs e)
        {
            vContextMenuEditionBons.Show(vButtonEditionBons, new System.Drawing.Point(0, 0));
        }

        /// <summary>
        /// The report classes take an array of orders; here it always holds just the current order.
        /// </summary>
        private void vMenuItemEditionBonPrepa_Click(object sender, System.EventArgs e)
        {
            BonsPreparation BonPreparation = new BonsPreparation(Parametre.CurrentUser.Params, new CommandeClient[] { _CdeClient });
            LienSGBDM.Impressions.VReporter.BuildAndPreview(this, BonPreparation, LoadPack.CurrentCulture);
        }

        private void vMenuItemEditionBonCde_Click(object sender, System.EventArgs e)
        {
            BonsCommandeClient BonCommande = new BonsCommandeClient(Parametre.CurrentUser.Params, new CommandeClient[] { _CdeClient });
            LienSGBDM.Impressions.VReporter.BuildAndPreview(this, BonCommande, LoadPack.CurrentCulture);
        }

        /// <summary>
        /// The invoice is built in a titled Traitment. Proc and completion exchange the result
        /// through ContextReturnData.
        /// </summary>
        private void vMenuItemEditionFacture_Click(object sender, System.EventArgs e)
        {
            DesignProgress.Traitment executeEditFact = new Traitment(LoadPack.Translate("Génération de la facture"));
            executeEditFact.TraitmentProc += new Traitment.TraitmentEventHandler(this.editionFacture_TraitmentProc);
            executeEditFact.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(this.editionFacture_TraitmentComplete);
            executeEditFact.BeginExecute (this);
        }

        /// <summary>
        /// Passes an empty parcel array to GetFactures.
        /// </summary>
        private void editionFacture_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            Source.ContextReturnData = _CdeClient.GetFactures(Source
                                                              , Parametre.CurrentUser.Params
                                                              , LienSGBDM.SGBDM.ListeConnexions
            												  , new Colis[0] {});
        }

        /// <summary>
        /// A null result with no error is logged under a fixed error code instead of showing an
        /// empty preview.
        /// </summary>
        private void editionFacture_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                if (Source.ContextReturnData != null)
                {
                    LienSGBDM.Impressions.VReporter.BuildAndPreview(this, (Factures)Source.ContextReturnData, LoadPack.CurrentCulture);
                }
                else
                {
                    RensarenLogs.logs.AddError(new logger.UEG_Exception(33554615));
                }
            }
        }

        #endregion

        #region Onglet Adresses

        /// <summary>
        /// Shows the menu that chooses which address of the order to change.
        /// </summary>
        private void vButtonChgAdresse_Click(object sender, System.EventArgs e)
        {
            vContextMenuChgAdresse.Show(vButtonChgAdresse, new System.Drawing.Point(0, 0));
        }

        /// <summary>
        /// Opens the delivery address editor on the current order object; this form sets no reload
        /// hook for it.
        /// </summary>
        private void vMenuItemChgLivraison_Click(object sender, System.EventArgs e)
        {
            ChangeAdresse frm = new ChangeAdresse(TypeAdresse.Livraison, _CdeClient);
            frm.ShowOwned(this);
        }

        private void vMenuItemChgFacturation_Click(object sender, System.EventArgs e)
        {
            ChangeAdresse frm = new ChangeAdresse(TypeAdresse.Facturation, _CdeClient);
            frm.ShowOwned(this);
        }

        #endregion

        #region Onglet Règlements

        /// <summary>
        /// Fill callback for payments, one row per payment: short label, date, amount with the
        /// order's currency symbol, transaction id.
        /// </summary>
        private void DisplayReglements(ref Listes.BListViewItem Selected,
                                        Listes.BListViewItemCollection Items)
        {
            if (_CdeClient == null) return;

            foreach (InfosCdeCliReglement regl in _CdeClient.Reglements)
            {
                Listes.BListViewItem CurrentItem = new Listes.BListViewItem(browseRegl.Columns.Count);

                int IndexData = 0;
                CurrentItem.data[IndexData++].donnee = regl.ShortLibelle;
                CurrentItem.data[IndexData++].donnee = regl.DateReg;
                CurrentItem.data[IndexData++].donnee = new object[] { regl.Montant, _CdeClient.SiteInternet.Magasin.Monnaie.Symbole };
                CurrentItem.data[IndexData++].donnee = regl.TransacID;
                
                Items.Add(CurrentItem);
            }
        }

        /// <summary>
        /// Opens the payment entry window for the current order; this form sets no reload hook for
        /// it.
        /// </summary>
        private void vButtonNewRegl_Click(object sender, System.EventArgs e)
        {
            AddReglement frm = new AddReglement(_CdeClient);
            frm.ShowOwned(this);
        }

        #endregion

        #region Onglet Colis

        /// <summary>
        /// Fill callback for parcels. Each row has six cells for the five columns; the last cell
        /// and the Tag both hold the Colis. A date equal to 1 January 2000 is treated as unset, and
        /// its cell is left empty.
        /// </summary>
        private void DisplayColis(ref Listes.BListViewItem Selected,
                                      Listes.BListViewItemCollection Items)
        {
            if (_CdeClient == null) return;

            foreach (Colis colis in _CdeClient.GetColis())
            {
                Listes.BListViewItem CurrentItem = new Listes.BListViewItem(6);
                CurrentItem.Tag = colis;

                CurrentItem.data[0].donnee = colis.IdColis;
                CurrentItem.data[1].donnee = colis.ProfilExpediteur.Username;
                if (colis.DateEnvoi != new System.DateTime(2000, 1, 1))
                    CurrentItem.data[2].donnee = Convert.ToDateTime(colis.DateEnvoi);
                if (colis.DateReception != new System.DateTime(2000, 1, 1))
                    CurrentItem.data[3].donnee = colis.DateReception;
                CurrentItem.data[4].donnee = colis.Transporteur.Nom;
                CurrentItem.data[5].donnee = colis;

                Items.Add(CurrentItem);
            }
        }

        /// <summary>
        /// Button states follow the focused row only, while browseColis allows multiple selection.
        /// The delivery note works for any parcel, but modify, cancel and send are enabled only for
        /// parcels not yet sent.
        /// </summary>
        private void browseColis_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (browseColis.SelectValide())
            {
                Colis currentColis = (Colis)browseColis.Items[browseColis.Selected].Tag;

                vButtonBL.Enabled = true;
                if (!currentColis.IsSent)
                {
                    vButtonModifierColis.Enabled = true;
                    vButtonAnnulColis.Enabled = true;
                    vButtonEnvoiColis.Enabled = true;
                    
                }
                else
                {
                    vButtonModifierColis.Enabled = false;
                    vButtonAnnulColis.Enabled = false;
                    vButtonEnvoiColis.Enabled = false;
                }
            }
            else
            {
                vButtonBL.Enabled = false;
                vButtonModifierColis.Enabled = false;
                vButtonAnnulColis.Enabled = false;
                vButtonEnvoiColis.Enabled = false;
            }
        }

        /// <summary>
        /// Creates a parcel for the order and store; the reload decision is taken in
        /// prepColis_ApresParentReactive.
        /// </summary>
        private void vButtonCreerColis_Click(object sender, System.EventArgs e)
        {
            PrepareColis frm = new PrepareColis(_CdeClient, _CurrentMagasin);
            frm.ApresParentReactive += new System.EventHandler(prepColis_ApresParentReactive);
            frm.ShowOwned(this);
        }

        /// <summary>
        /// Edits the focused parcel, taken from the row Tag.
        /// </summary>
        private void vButtonModifierColis_Click(object sender, System.EventArgs e)
        {
            PrepareColis frm = new PrepareColis(_CdeClient, _CurrentMagasin, (Colis) browseColis.Items[browseColis.Selected].Tag );
            frm.ApresParentReactive += new System.EventHandler(prepColis_ApresParentReactive);
            frm.ShowOwned(this);
        }

        /// <summary>
        /// Reloads the order when the parcel window did not close with OK. This test does not check
        /// for an empty order number.
        /// </summary>
        void prepColis_ApresParentReactive(object sender, EventArgs e)
        {
            PrepareColis prepColisWindow = (PrepareColis)sender;
            if (prepColisWindow.DialogResult != DialogResult.OK)
            {
                BeginLoadCommande(_CdeClient.NoCde);
            }
        }

        /// <summary>
        /// Needs a valid selection, then confirms shipment of every selected parcel in the
        /// background.
        /// </summary>
        private void vButtonEnvoiColis_Click(object sender, System.EventArgs e)
        {
            if (browseColis.SelectValide())
            {
                try
                {
                    DesignProgress.Traitment sendColisTrt = new Traitment ();
                    sendColisTrt.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler (this.sendColis_TraitmentProc);
                    sendColisTrt.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(this.sendColis_TraitmentComplete);
                    sendColisTrt.BeginExecute (this);
                }
                catch (Exception e2)
                {
                    RensarenLogs.logs.AddError(e2);
                }
            }
        }

        /// <summary>
        /// Previews the invoices built during shipment, if automatic invoicing produced any.
        /// </summary>
        private void sendColis_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if ((Error == null) && (Source.ContextReturnData != null))
            {
                LienSGBDM.Impressions.VReporter.BuildAndPreview(
                    this,
                    (Factures)Source.ContextReturnData,
                    LoadPack.CurrentCulture);
            }
        }

        /// <summary>
        /// Confirms each selected parcel, saves, then builds invoices and notification mails. Each
        /// row's parcel is looked up again by number in the current order before confirmation.
        /// RecordCommande reloads and replaces _CdeClient, so the second loop looks each parcel up
        /// again in the reloaded order.
        /// </summary>
        private void sendColis_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            List<Colis> affectedColis = new List<Colis>();
            
            foreach (BListViewItem item in browseColis.GetMultiSelect())
            {
                // Only parcels found in the order are kept for invoicing and mail; the
                // confirmation call below is made for every selected row.
                Colis colis = _CdeClient.FindColisByNo(((Colis)item.Tag).NoColis);
                if (colis != null)
                    affectedColis.Add(colis);
                
            	_CdeClient.ConfirmationEnvoiColis(Source,
                                                  Parametre.CurrentUser.Params,
                                                  LienSGBDM.SGBDM.ListeConnexions ,
            									  colis );
            }
            
            this.RecordCommande(Source);
            
            // Facturation autogénérable au cas ou ?
            bool bAutoGenerateFacture = Parametre.CurrentUser.Params.GetBool("AutoGenerateFacture");
            // The first invoice built becomes the accumulator and later ones are joined into it.
            // If no invoice is built, ContextReturnData ends up null.
            Factures Facture = null;
            
            foreach (Colis curColis in affectedColis)
	            {
	                Colis CommandeColis = _CdeClient.FindColisByNo(curColis.NoColis);
	                if (CommandeColis != null)
	                {
	                    if (bAutoGenerateFacture)
	                    {
	                        Factures buildFacture = CommandeColis.GetFactures(Source
	                                                                          , Parametre.CurrentUser.Params
	                                                                          , LienSGBDM.SGBDM.ListeConnexions );
	                        if (buildFacture != null)
	                        {
	                            if (Facture == null)
	                            {
	                                Facture = buildFacture;
                            }
	                            else
	                            {
	                                Facture.Join(buildFacture);
	                            }
	                        }
	                    }
	
	                    // Envoi des avertissements !
	                    RepGestionBase.Utilitaire.RepEMail notification = CommandeColis.GetMailEnvoi(Source,
	                                                                                                 Parametre.CurrentUser.Params,
	                                                                                                 LienSGBDM.SGBDM.ListeConnexions );
	                    
	                    if (notification != null)
	                    {
	                        // Mail notifications are queued on the replicator instead of being
	                        // sent from this thread.
	                        LienSGBDM.SGBDM.Replicateur.EnqueueWork(Source, notification);
	                    }
	                }
	            }

                Source.ContextReturnData = Facture;
        }

        /// <summary>
        /// Cancels every selected parcel in the background; no completion handler is attached.
        /// </summary>
        private void vButtonAnnulColis_Click(object sender, System.EventArgs e)
        {
            if (browseColis.SelectValide())
            {
                 try
                 {
                     DesignProgress.Traitment cancelColisTrt = new Traitment ();
                     cancelColisTrt.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler (this.cancelColis_TraitmentProc);
            		 cancelColisTrt.BeginExecute (this);
                 }
                 catch (Exception e2)
                 {
                     RensarenLogs.logs.AddError(e2);
                 }
            }
        }

        /// <summary>
        /// Maps the selected rows to the order's own parcel objects by number before cancelling,
        /// then saves and reloads.
        /// </summary>
        private void cancelColis_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            List<Colis> selectedColis = new List<Colis>();
            foreach (BListViewItem item in browseColis.GetMultiSelect())
            	selectedColis.Add(_CdeClient.FindColisByNo(((Colis)item.Tag).NoColis));

            _CdeClient.CancelColis(selectedColis);

            this.RecordCommande(Source);
        }
        /// <summary>
        /// Returns the order's parcel objects for all selected rows, in selection order.
        /// </summary>
        private Colis[] GetColisSelected()
        {
        	List<Colis> res = new List<Colis>();
        	
            foreach (BListViewItem item in browseColis.GetMultiSelect())
            	res.Add ( _CdeClient.FindColisByNo(((Colis)item.Tag).NoColis) );
            
            return res.ToArray();
        }
        /// <summary>
        /// Prints delivery notes for the selected parcels, using the store loaded with the order.
        /// </summary>
        private void vButtonBL_Click(object sender, System.EventArgs e)
        {
            BonsLivraisonClient BonsLivraison = new BonsLivraisonClient(Parametre.CurrentUser.Params, 
                                                                        _CurrentMagasin,
                                                                        GetColisSelected());
            LienSGBDM.Impressions.VReporter.BuildAndPreview(this, BonsLivraison, LoadPack.CurrentCulture);
        }

        /// <summary>
        /// Runs only when the picker holds an existing profile. The chosen profile number travels
        /// to the worker thread through ContextData.
        /// </summary>
        private void vButtonAffecter_Click(object sender, System.EventArgs e)
        {
            if (avRechFileProfil.CheckMustExist(true))
            {
                try
                {
                    DesignProgress.Traitment affectUserTrt = new Traitment ();
                    affectUserTrt.ContextData = avRechFileProfil.Choix; 
                    affectUserTrt.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler (this.affectProfile_TraitmentProc);
                    affectUserTrt.BeginExecute (this);
                }
                catch (Exception e2)
                {
                    RensarenLogs.logs.AddError(e2);
                }
            }
        }

        /// <summary>
        /// Rebuilds the profile from the number string, assigns the order to it, then saves and
        /// reloads.
        /// </summary>
        void affectProfile_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            InfosProfil infosProfil = InfosProfil.CreateFromNo((ProgressTraitment)Source,
                                                    LienSGBDM.SGBDM.ListeConnexions,
                                                    System.Convert.ToString(((ProgressTraitment)Source).ContextData));

            _CdeClient.AffecteCommande(infosProfil);

            this.RecordCommande(Source);
        }

        #endregion

        /// <summary>
        /// Closes the form; unsaved changes to the order object are not written here.
        /// </summary>
        private void vButtonClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}
