/*
 * Adds a block of context-menu entries to a BListView for the model selected in it: show it in the
 * latest open stock sheet or a new one, edit its barcodes or alert stocks, and start, close or
 * drop a transfer. Subclasses supply the selected model number through _No_Critmod, and each
 * action checks for a valid selection and a non-empty number first. The menu's Popup handler
 * recomputes enabled and visible states each time, from the selection, the shared static list of
 * open stock sheets and the user's profile. The running transfer lives in TransfertEnCours until
 * ReInitTransfertMenu clears it, and Clean detaches the menu handlers and removes the items.
 */
using System;
using System.Windows.Forms;
using Listes;
using PlugIns;
using ObnoTor;
using System.Collections.Generic;
using LoadResources;
using DesignProgress;
using LienSGBDM;
using SqlPhotosCollection.MiniPhoto;
using logger;
using zenbeVex;
using Filters;
using ExtractionWindow;
using MelnoBex;
using RepClient;
using RepGestionBase;
using JaldaNex;

namespace TelleLio.Lieur
{
	/// <summary>
	/// Description résumée de LieurFiche.
	/// </summary>
	public abstract class LieurFiche
	{
		#region Déclarations

		protected BListView _Liste;

		private VMenuItem	_FicheStock;
		private VMenuItem	_NewFicheStock;
		private VMenuItem	_Separateur;
		private VMenuItem	_MGencods;
		private VMenuItem	_StockIdeaux;

		private VMenuItem	_GenerateTransfert;
		private VMenuItem	_CloturerTransfert;
		private VMenuItem	_FermerTransfert;

        public ManageTransfert TransfertEnCours;
		public VForm WindowLinesTra;
		public VForm WindowSaisieTra;

        /// <summary>
        /// Shared by every instance; entries can be disposed forms until _ControlList prunes them,
        /// and the last entry is the sheet targeted by "fiche stock en cours".
        /// </summary>
        public static List<IFormLier> FicheEncours = new List<IFormLier>();

		#endregion

		#region Cosntructeur
		public LieurFiche(Listes.BListView Liste)
		{
			this._Liste = Liste;
			// Selecting a row refreshes the small photos for the model.
			this._Liste.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(_Liste_SelectedIndexChanged);

			/* rendre sélectionnable exclusivement par clic droit */
			_Liste.SelectParClickDroit = true;
						
			this._Separateur = new VMenuItem("-");
			this._FicheStock = new VMenuItem(LoadResources.LoadPack.Translate("Voir le modèle dans la fiche stock en &cours"));
			this._NewFicheStock = new VMenuItem(LoadResources.LoadPack.Translate("Voir le modèle dans une &nouvelle fiche stock"));
			this._MGencods = new VMenuItem(LoadResources.LoadPack.Translate("Saisie des gencods du modèle"));
			this._StockIdeaux = new VMenuItem(LoadResources.LoadPack.Translate("Saisie des stocks d'alerte du modèle"));
			this._GenerateTransfert = new VMenuItem(LoadResources.LoadPack.Translate("Transférer ce modèle"));
			this._CloturerTransfert = new VMenuItem(LoadResources.LoadPack.Translate("Clôturer le transfert en cours"));
			this._FermerTransfert = new VMenuItem(LoadResources.LoadPack.Translate("Fermer le transfert en cours"));
			// Closing or dropping a transfer starts disabled; AllowCloturerTransfert enables them
			// once a transfer exists.
			this._CloturerTransfert.Enabled = false;
			this._FermerTransfert.Enabled = false;

			this._Liste.MBrowse.MenuItems.AddRange(new VMenuItem[]{
																  this._Separateur, 
																  this._FicheStock,
																  this._NewFicheStock,
																  this._MGencods,
																  this._StockIdeaux,
																  this._GenerateTransfert,
																  this._CloturerTransfert,
																  this._FermerTransfert});
			// Setting Index moves each item within the menu, so the block sits at positions 0 to 7
			// in this order, ahead of any items the list already had.
			this._Separateur.Index = 0;
			this._FicheStock.Index = 1;
			this._NewFicheStock.Index = 2;
			this._MGencods.Index = 3;
			this._StockIdeaux.Index = 4;
			this._GenerateTransfert.Index = 5;
			this._CloturerTransfert.Index = 6;
			this._FermerTransfert.Index = 7;
			this._FicheStock.Click	+= new EventHandler(_FicheStock_Click);
			this._NewFicheStock.Click += new EventHandler(_NewFicheStock_Click);
			this._MGencods.Click += new EventHandler(_MGencods_Click);
			this._Liste.MBrowse.Popup	+= new EventHandler(MBrowse_Popup);
			_StockIdeaux.Click += new EventHandler(_StockIdeaux_Click);
			_GenerateTransfert.Click += new EventHandler(_GenerateTransfert_Click);
			_CloturerTransfert.Click += new EventHandler(_CloturerTransfert_Click);
			_FermerTransfert.Click += new EventHandler(_FermerTransfert_Click);
		}

		#region transfert

        /// <summary>
        /// Called when the header window is cancelled, after a successful close and on "Fermer"; it
        /// clears the transfer, disables both transfer items and closes any transfer windows still
        /// open.
        /// </summary>
        public void ReInitTransfertMenu()
        {
            TransfertEnCours = null;
            _CloturerTransfert.Enabled = false;
            _FermerTransfert.Enabled = false;
            if (WindowSaisieTra != null)
                WindowSaisieTra.Close();
            if (WindowLinesTra != null)
                WindowLinesTra.Close();
            WindowLinesTra = null;
            WindowSaisieTra = null;
        }

        /// <summary>
        /// Type TD allows both close and drop, VD and CO allow only drop, and any other type or a
        /// null transfer leaves both items as they were.
        /// </summary>
        public void AllowCloturerTransfert()
        {
            if (TransfertEnCours != null)
            {
                switch (TransfertEnCours.TypeTransfert)
                {
                    case RepCommon.OpTra.TD: _CloturerTransfert.Enabled = true; _FermerTransfert.Enabled = true; break;
                    case RepCommon.OpTra.VD:
                    case RepCommon.OpTra.CO: _CloturerTransfert.Enabled = false; _FermerTransfert.Enabled = true; break;
                    default: break;
                }
            }
        }

		private void _GenerateTransfert_Click(object sender, EventArgs e)
		{
            // The filter is narrowed to the selected model alone: every model excluded, then this
            // one included.
            if (this._Liste.SelectValide() && _No_Critmod != null && _No_Critmod != "")
            {
                FrontEndFilterComponent FilterModele = new FrontEndFilterComponent();
                FilterModele.ExcludeAll("Modele");
                FilterModele.Include("Modele", _No_Critmod);
                FilterModele.FilterQuery("SELECT no_critmod FROM critmod");
                // With no transfer yet, the header window is created by reflection and given this
                // object and the filter as context; its ApresParentReactive handler resets the
                // menu if it ends in Cancel.
                if (TransfertEnCours == null)
                {
                    IBrowseRecordFormTemplate NewEnteteTransfert = Activator.CreateInstance(Type.GetType("Mouvements.EnteteTransfert, Mouvements")) as IBrowseRecordFormTemplate;
                    VForm window = NewEnteteTransfert.CreateRecordWindow((VForm)this._Liste.FindForm());
                    window.ApresParentReactive += new EventHandler(windowEnteteTra_ApresParentReactive);
                    NewEnteteTransfert.SetBrowseContext(new object[] { this, FilterModele });
                    NewEnteteTransfert.LoadData(string.Empty);
                }
                else
                {
                    // With a transfer running, any lines window is closed; only the Mag_a_mag
                    // method opens an entry window, kept in WindowSaisieTra so ReInitTransfertMenu
                    // can close it later.
                    if (WindowLinesTra != null)
                        WindowLinesTra.Close();
                    if (TransfertEnCours.MethodeSaisie == RepCommon.TypeTra.Mag_a_mag)
                    {
                        IBrowseRecordFormTemplate NewEnteteTransfert = Activator.CreateInstance(Type.GetType("Mouvements.SaisieMagAMag, Mouvements")) as IBrowseRecordFormTemplate;
                        VForm window = NewEnteteTransfert.CreateRecordWindow(null);
                        this.WindowSaisieTra = window;
                        NewEnteteTransfert.SetBrowseContext(new object[] { this, TransfertEnCours, FilterModele });
                        NewEnteteTransfert.LoadData(string.Empty);
                    }
                }
            }
		}
		private void windowEnteteTra_ApresParentReactive(object sender, EventArgs e)
		{
			VForm window = (VForm)sender;
			if (window.DialogResult == DialogResult.Cancel)
				ReInitTransfertMenu();
		}


		private void _CloturerTransfert_Click(object sender, EventArgs e)
		{
			if (TransfertEnCours != null)
			{
				if (TransfertEnCours.TypeTransfert != RepCommon.OpTra.VD || TransfertEnCours.TypeTransfert != RepCommon.OpTra.CO)
				{
					// Closing runs through a Traitment: cloturer_TraitmentProc sends the request
					// and cloturer_TraitmentComplete resets the menu.
					Traitment Proc = new Traitment();
					Proc.TraitmentProc += new Traitment.TraitmentEventHandler(cloturer_TraitmentProc);
					Proc.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(cloturer_TraitmentComplete);
					Proc.BeginExecute(new VForm(), new object[0]);
				}
			}
		}
		private void cloturer_TraitmentProc(Traitment Source,TemplateObjet.ProgressStats Stats)
		{
			// A reply code other than 250 is thrown as RepException, so the completion handler
			// receives an Error and the transfer is kept.
			RepMessage NewMsg = SGBDM.SendToReplicateur(Source, TransfertEnCours.Cloturer());
			if ((int)NewMsg.AnswerCode != 250)
				throw new RepException(NewMsg);
		}
		private void cloturer_TraitmentComplete(Traitment Source,Exception Error,ref bool ExceptionHandled)
		{
			// The menu is reset only when closing succeeded.
			if (Error == null)
			{
				ReInitTransfertMenu();
			}
		}

		private void _FermerTransfert_Click(object sender, EventArgs e)
		{
			ReInitTransfertMenu();
		}
		#endregion

		#region clean

		/// <summary>
		/// Undoes the constructor's menu wiring; call it before the list outlives this object,
		/// otherwise the items and their handlers stay in the menu.
		/// </summary>
		public void Clean()
		{
			this._FicheStock.Click		-= new EventHandler(_FicheStock_Click);
			this._NewFicheStock.Click	-= new EventHandler(_NewFicheStock_Click);
			this._MGencods.Click		-= new EventHandler(_MGencods_Click);
			this._Liste.MBrowse.Popup	-= new EventHandler(MBrowse_Popup);
			
			_StockIdeaux.Click			-= new EventHandler(_StockIdeaux_Click);
			_GenerateTransfert.Click	-= new EventHandler(_GenerateTransfert_Click);
			_CloturerTransfert.Click	-= new EventHandler(_CloturerTransfert_Click);
			_FermerTransfert.Click		-= new EventHandler(_FermerTransfert_Click);
			
			this._Liste.MBrowse.MenuItems.Remove(this._Separateur);
			this._Liste.MBrowse.MenuItems.Remove(this._FicheStock);
			this._Liste.MBrowse.MenuItems.Remove(this._NewFicheStock);
			this._Liste.MBrowse.MenuItems.Remove(this._MGencods);
			this._Liste.MBrowse.MenuItems.Remove(this._StockIdeaux);
			this._Liste.MBrowse.MenuItems.Remove(this._GenerateTransfert);
			this._Liste.MBrowse.MenuItems.Remove(this._CloturerTransfert);
			this._Liste.MBrowse.MenuItems.Remove(this._FermerTransfert);
		}
		#endregion
		
		#endregion
		#region Fonction / Proc
		private void _StockIdeaux_Click(object sender, EventArgs e)
		{
			if (this._Liste.SelectValide() && this._No_Critmod != null && this._No_Critmod != "")
			{
				// The alert-stock plugin is resolved by type name and launched with the model
				// number.
				var plug = PluginManager.DefaultManager.GetPluginEntry(Type.GetType("StockIdeal.SaisieManuelle, StockIdeal"));
				plug.Launch(_No_Critmod);
			}
		}

		private void _MGencods_Click(object sender, EventArgs e)
		{
			if (this._Liste.SelectValide() && this._No_Critmod != null && this._No_Critmod != "")
			{
				// Opens the barcode window for the model, owned by the list's form.
				TelleLio.Gencod.Gencods ListGencods = new TelleLio.Gencod.Gencods();
				ListGencods.No_CritMod = _No_Critmod;
				ListGencods.ShowOwned(this._Liste.FindForm());
			}
		}

		private void MBrowse_Popup(object sender, EventArgs e)
		{
			// Disposed sheets are pruned first so the count below reflects only open ones.
			_ControlList();
			if(this._Liste.SelectValide() && this._No_Critmod != null && this._No_Critmod != "")
			{
				// "fiche stock en cours" needs at least one open sheet to act on.
				if (FicheEncours.Count == 0 )
					this._FicheStock.Enabled = false;
				else
					this._FicheStock.Enabled = true;

				this._NewFicheStock.Enabled = true;
				this._MGencods.Enabled = true;
				this._GenerateTransfert.Enabled = true;
				AllowCloturerTransfert();
				this._StockIdeaux.Enabled = true;
			}
			else
			{
				this._FicheStock.Enabled = false;
				this._NewFicheStock.Enabled = false;
				this._MGencods.Enabled = false;
				this._GenerateTransfert.Enabled = false;
				_CloturerTransfert.Enabled = false;
				_FermerTransfert.Enabled = false;
				this._StockIdeaux.Enabled = false;
			}

            TokenKind profilToken = SGBDM.Replicateur.CurrentUser.ProfilToken;
            // Showroom and Consultation profiles hide the barcode, alert-stock and transfer items
            // whatever their enabled state; the two stock-sheet items stay visible.
            if (profilToken == TokenKind.Showroom || profilToken == TokenKind.Consultation)
			{
				_MGencods.Visible = false;
				_StockIdeaux.Visible = false;
				_GenerateTransfert.Visible = false;
				_CloturerTransfert.Visible = false;
				_FermerTransfert.Visible = false;
				_StockIdeaux.Visible = false;
			}
			else
			{
				_MGencods.Visible = true;
				_StockIdeaux.Visible = true;
				_GenerateTransfert.Visible = true;
				_CloturerTransfert.Visible = true;
				_FermerTransfert.Visible = true;
				_StockIdeaux.Visible = true;
			}
		}

		private void _NewFicheStock_Click(object sender, EventArgs e)
		{
			if(this._Liste.SelectValide() && this._No_Critmod != null && this._No_Critmod != "")
			{
                // The stock-sheet plugin is resolved by type name and launched with the model
                // number, opening a new sheet.
                var plug = PluginManager.DefaultManager.GetPluginEntry(Type.GetType("FicheStock.FSMere, FicheStock"));
				plug.Launch(_No_Critmod);
			}
		}

		private void _FicheStock_Click(object sender, EventArgs e)
		{
			_ControlList();
			// After pruning, the most recently added open sheet receives the model.
			if(this._Liste.SelectValide() && FicheEncours.Count > 0 && this._No_Critmod != null && this._No_Critmod != "")
			{
				FicheEncours[FicheEncours.Count-1].SelectModele(_No_Critmod);
			}
		}

		private void _Liste_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(this._Liste.SelectValide() && this._No_Critmod != null && this._No_Critmod != "")
			{
				//set les différentes images de pgd, grd et grd+ de la liste
				MiniPhoto.ChangePhotos(_No_Critmod);
			}		
		}

		/// <summary>
		/// Removes disposed forms in place; i advances only when nothing is removed, so the element
		/// shifted into slot i is also checked. Example: [A disposed, B, C disposed] gives i=0
		/// remove A, i=0 keep B, i=1 remove C, leaving [B].
		/// </summary>
		private void _ControlList()
		{
			int i=0;
			while (i< FicheEncours.Count)
			{
				if(FicheEncours[i].IsDisposed)
				{
					FicheEncours.RemoveAt(i);
				}
				else
					i++;
			}
		}
		#endregion

		#region abstract
		/// <summary>
		/// Model number of the current selection; null or empty disables every model action.
		/// </summary>
		public abstract string _No_Critmod { get; }
		#endregion
	}
}
