/*
 * Provides a composite control for choosing one seller or all sellers: a checkbox standing for all
 * sellers, a search field bound to the seller table, and previous/next buttons that step through
 * the seller list. Outside design mode, the Load event starts a Traitment run that fills the
 * seller list, and its completion calls InitialisationDemarrage, which selects the next active
 * seller. Buttons, Home/End and PageUp/PageDown skip sellers marked inactive in _VendeursActif,
 * and sellers missing from that dictionary count as active. Selection changes made through
 * SelectedVendeur or the checkbox raise AvantDataChanged before the change and DataChanged after
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using InfosReaders;
using TemplateObjet.API;
using TemplateObjet;
using MelnoBex;
using logger;
using Browse;
using Listes;
using Filters;
using LoadResources;
using DesignProgress;
using LienSGBDM;
using ExtractionWindow;

namespace RenraLix
{
	/// <summary>
	/// Description résumée de AvVendeur.
	/// </summary>
	public class AvVendeur : MelnoBex.VUserControl, MelnoBex.IHotModifiableCtrl
	{
		//
		// Génération design
		//
		private System.ComponentModel.Container components;
		VCheckBox	vCheckBox1;
		VButton		vPrecedent;
		VButton		vSuivant;
		private AvRechFile avSimpleVd1;
		//
		// Variables de la classe
		//
		private InfosVendeurs	_VendeursDispo	= null;
		/// <summary>
		/// Holds only explicit activity flags, so an empty dictionary means every seller is active;
		/// each access locks on the dictionary itself.
		/// </summary>
		private Dictionary<string, bool>	_VendeursActif	= new Dictionary<string,bool>();	// Key=NoVendeur, Value=Actif
		private bool			_bHideCheckBox	= false;
		
		/// <summary>
		/// Current selection, or null; navigation starts from it and Choix reads its number.
		/// </summary>
		private	InfosVendeur	_SelectedVd		= null;
		/// <summary>
		/// Text shown in the search field while the all-sellers box is checked; Intitule replaces
		/// it.
		/// </summary>
		private	string			_DefaultValue	= LoadPack.Translate("T&ous les vendeurs");

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public InfosVendeurs VendeursDispo
		{
			get { return _VendeursDispo; }
		}

		/// <summary>
		/// Déclenché lorsque le client sélectionne un nouvelle donnée
		/// </summary>
		[Browsable(true), Description("Evénement produit lors du changement de la sélection"), Category("Rensaren Event")]
			public event System.EventHandler DataChanged;

		/// <summary>
		/// Déclenché avant que le client sélectionne un nouvelle donnée
		/// </summary>
		[Browsable(true), Description("Evénement produit avant le changement de la sélection"), Category("Rensaren Event")]
			public event System.EventHandler AvantDataChanged;

		/// <summary>
		/// Retourne ou définit si tous les vendeurs sont sélectionnés
		/// </summary>
		[Browsable(true), DefaultValue(false), Category("Base"), Description("Retourne ou définit si tous les vendeurs sont sélectionnés")]
		public bool Checked{
			get {return vCheckBox1.Checked;}
			set {
				if(vCheckBox1.Checked != value)
				{
					// The handler is detached during the assignment and then called once by hand,
					// so enabling, selection and both events run a single time; the guard above
					// skips all of this when the value does not change.
					vCheckBox1.CheckedChanged -= new System.EventHandler(this.vCheckBox1_CheckedChanged);
					vCheckBox1.Checked = value;
					vCheckBox1.CheckedChanged += new System.EventHandler(this.vCheckBox1_CheckedChanged);
					vCheckBox1_CheckedChanged(vCheckBox1, EventArgs.Empty);
				}
			}
		}
		
		/// <summary>
		/// Retourne ou définit si le checkbox de sélection de tous les vendeurs doit être caché
		/// </summary>
		[Browsable(true), DefaultValue(false), Category("Base"), Description("Retourne ou définit si le checkbox de sélection de tous les vendeurs doit être caché")]
		public bool HideCheckBox{
			get {return _bHideCheckBox;}
			set 
			{ 
				_bHideCheckBox	= value; 
				//
				if (_bHideCheckBox)
				{
					vCheckBox1.Visible	= false;
					vCheckBox1.TabStop	= false;
					// A width of 0 tells ResizeFromCheckBox to start the search field at the left
					// edge.
					ResizeFromCheckBox(0);
				}
				else
				{
					vCheckBox1.Visible = true;
					vCheckBox1.TabStop = true;
					ResizeFromCheckBox(vCheckBox1.Width);					
				}
				//
				_UpdateUI();
				Invalidate();
			}
		}
		/// <summary>
		/// Retourne ou définit l'intitulé du checkbox
		/// </summary>
		[Browsable(true), DefaultValue("Tous les vendeurs"), Category("Base"), Description("Retourne ou définit l'intitulé du checkbox")]
		public string Intitule{
			get {return vCheckBox1.Text;}
			set 
			{ 
				// An empty label restores the translated default text.
				if (value == "")
					_DefaultValue = LoadPack.Translate("T&ous les vendeurs");
				else
					_DefaultValue = value;
				vCheckBox1.Text = _DefaultValue;
				// While checked, the field shows the new label at once, passed through
				// FiltreEtCommercial.
				if (vCheckBox1.Checked) avSimpleVd1.Text = FormatString.FiltreEtCommercial(_DefaultValue);
			}
		}
		/// <summary>
		/// Retourne ou définit la longueur du checkbox
		/// </summary>
		[Browsable(true), DefaultValue(124), Category("Base"), Description("Retourne ou définit la longueur de l'intitulé du checkbox (en px)")]
		public int LongueurIntitule{
			get {return vCheckBox1.Width;}
			set 
			{ 
				vCheckBox1.Width = value;
				// Relayout keeps the search field starting just right of the resized checkbox.
				ResizeFromCheckBox(value); 
			}
		}
		//
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Choix
		{
			get { return (_SelectedVd == null ? null : _SelectedVd.NoVendeur); }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public InfosVendeur SelectedVendeur
		{
			get { return _SelectedVd; }
			set
			{
				// A different object for the same seller, according to IsSameEntity, is ignored
				// too, so events fire only on a real change; setting null over a selection passes
				// both checks and clears it with events.
				if (!object.ReferenceEquals(_SelectedVd, value))
				{
					if (value != null && value.IsSameEntity(_SelectedVd)) return;
					//
					if (AvantDataChanged != null) AvantDataChanged(this, System.EventArgs.Empty);
					//
					this.SetVendeurSelectedWithoutEvenement(value);
					//
					if (DataChanged != null) DataChanged(this, System.EventArgs.Empty);
				}
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Libelle
		{
			get { return avSimpleVd1.Text; }
		}
		//
		public AvVendeur()
		{
			// Designer
			InitializeComponent();
			base.SetStyle(ControlStyles.FixedWidth | ControlStyles.FixedHeight, true);
			base.SetStyle(ControlStyles.ContainerControl, true);
			// The header is only used to obtain the SQL field and style that AutoFormat sets for
			// the seller format.
			BrowseColumnHeader	entete	= new BrowseColumnHeader();	// Juste pour les AutoFormat
			AutoFormat.ForceFormat
				(entete, FormatHeaderType.Vendeur, "v");
			avSimpleVd1.Filtre = this;
			// Empty placeholder list, so VendeursDispo is not null before loading finishes and
			// navigation over it finds no seller.
			_VendeursDispo	= new InfosVendeurs(); // juste utilisé pour l'autoformat
			// On met à jour le champ du select de l'autoformat
			avSimpleVd1.Champ	= entete.ChampSQL;
			// On lui passe la procstyle de l'autoformat
			avSimpleVd1.ProStyle = entete.procStyle;
			// Chargement des vendeurs
			if (!Parametre.Params.DesignMode)
			{
				// Loading is hooked only at run time, so the designer never queries the seller
				// list.
				this.Load += new EventHandler(AvVendeur_Load);
			}
		}
		private void AvVendeur_Load(object sender, EventArgs e)
		{
			Traitment chargementVendeurs = new Traitment();
			chargementVendeurs.TraitmentProc += new Traitment.TraitmentEventHandler(chargementVendeurs_TraitmentProc);
			chargementVendeurs.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(chargementVendeurs_TraitmentComplete);
			chargementVendeurs.BeginExecute(base.FindForm(), new object[0]);
		}
		private void chargementVendeurs_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			// Replaces the whole list with the sellers built for the profile over all connections
			// and stores, without the quarantined ones.
			_VendeursDispo = new InfosVendeurs(
				InfosVendeur.CreateFromBaseForProfil(Source, SGBDM.ListeConnexions, SGBDM.Magasins, new FrontEndFilterComponent())
					.GetWithoutQuarantaine());
		}
		private void chargementVendeurs_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			// Runs after the load run finishes and selects the first active seller.
			InitialisationDemarrage();
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur de composants
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.vCheckBox1 = new MelnoBex.VCheckBox();
			this.vPrecedent = new MelnoBex.VButton();
			this.vSuivant = new MelnoBex.VButton();
			this.avSimpleVd1 = new AvRechFile();
			this.SuspendLayout();
			// 
			// vCheckBox1
			// 
			this.vCheckBox1.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBox1.ImageFromIconPack = null;
			this.vCheckBox1.Location = new System.Drawing.Point(0, 0);
			this.vCheckBox1.Name = "vCheckBox1";
			this.vCheckBox1.Size = new System.Drawing.Size(124, 21);
			this.vCheckBox1.TabIndex = 0;
			this.vCheckBox1.Text = "Tous les vendeurs";
			this.vCheckBox1.UseVisualStyleBackColor = false;
			this.vCheckBox1.CheckedChanged += new System.EventHandler(this.vCheckBox1_CheckedChanged);
			// 
			// vPrecedent
			// 
			this.vPrecedent.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.vPrecedent.IconSize = 32;
			this.vPrecedent.ImageFromIconPack = "sqlpc_slow";
			this.vPrecedent.Location = new System.Drawing.Point(231, 0);
			this.vPrecedent.MultiLineLabel = true;
			this.vPrecedent.Name = "vPrecedent";
			this.vPrecedent.Size = new System.Drawing.Size(21, 21);
			this.vPrecedent.TabIndex = 2;
			this.vPrecedent.TabStop = false;
			this.vPrecedent.Click += new System.EventHandler(this.vPrecedent_Click);
			// 
			// vSuivant
			// 
			this.vSuivant.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.vSuivant.IconSize = 32;
			this.vSuivant.ImageFromIconPack = "sqlpc_fast";
			this.vSuivant.Location = new System.Drawing.Point(252, 0);
			this.vSuivant.MultiLineLabel = true;
			this.vSuivant.Name = "vSuivant";
			this.vSuivant.Size = new System.Drawing.Size(21, 21);
			this.vSuivant.TabIndex = 3;
			this.vSuivant.TabStop = false;
			this.vSuivant.Click += new System.EventHandler(this.vSuivant_Click);
			// 
			// avSimpleVd1
			// 
			this.avSimpleVd1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.avSimpleVd1.BackColor = System.Drawing.SystemColors.Control;
			this.avSimpleVd1.FormSize = new System.Drawing.Size(0, 0);
			this.avSimpleVd1.IgnoreRef = "";
			this.avSimpleVd1.Location = new System.Drawing.Point(124, 0);
			this.avSimpleVd1.Name = "avSimpleVd1";
			this.avSimpleVd1.Size = new System.Drawing.Size(105, 21);
			this.avSimpleVd1.TabIndex = 1;
			this.avSimpleVd1.TableToUse = AvRechFile.table.Vendeur;
			this.avSimpleVd1.Titre = "";
			this.avSimpleVd1.DataValidated += new System.EventHandler(this.avSimpleMag1_ValideSelection);
			// 
			// AvVendeur
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.avSimpleVd1);
			this.Controls.Add(this.vSuivant);
			this.Controls.Add(this.vPrecedent);
			this.Controls.Add(this.vCheckBox1);
			this.Name = "AvVendeur";
			this.Size = new System.Drawing.Size(273, 21);
			this.ResumeLayout(false);

		}
		#endregion
		//
		public bool IsActif(InfosVendeur vendeur)
		{
			// A null seller is never active.
			if (vendeur == null) return false;
			//
			lock (_VendeursActif)
			{
				if (_VendeursActif.ContainsKey(vendeur.NoVendeur))
					return _VendeursActif[vendeur.NoVendeur];
			}
			// A seller with no recorded flag counts as active.
			return true;
		}
		public void SetAllVendeurActive()
		{
			lock (_VendeursActif)
			{
				_VendeursActif.Clear();
			}
		}
		/// <summary>
		/// Adds or overwrites the flag for the seller's number; the seller must not be null because
		/// NoVendeur is read.
		/// </summary>
		public void SetActivity(InfosVendeur vendeur, bool Actif)
		{
			lock (_VendeursActif)
			{
				if (_VendeursActif.ContainsKey(vendeur.NoVendeur))
					_VendeursActif[vendeur.NoVendeur] = Actif;
				else
					_VendeursActif.Add(vendeur.NoVendeur, Actif);
			}
		}
		public void SetActivity(List<string> nos_vendeurs_actifs)
		{
			lock (_VendeursActif)
			{
				// Clears and then records a flag for every available seller, so sellers absent
				// from the list become explicitly inactive; with sellers A and B and the list
				// {"A"}, A is stored true and B false. The nested locks are on the same object and
				// re-enter.
				SetAllVendeurActive();
				foreach (InfosVendeur vendeur in VendeursDispo)
				{
					this.SetActivity(vendeur, nos_vendeurs_actifs.Contains(vendeur.NoVendeur));
				}
			}
		}
		public void SetActivity(string[] nos_vendeurs_actifs)
		{
			// The array is copied into a list so the list overload can check membership with
			// Contains.
			List<string> noActifs = new List<string>();
			noActifs.AddRange(nos_vendeurs_actifs);
			SetActivity(noActifs);
		}
		//
		private void SetVendeurSelectedWithoutEvenement(InfosVendeur vendeur)
		{
			// Updates the selection and the search field without raising events; the setter and
			// the checkbox handler wrap it with their own events.
			if (vendeur != null)
			{
				_SelectedVd		= vendeur;
				avSimpleVd1.Choix = vendeur.NoVendeur;
				// The displayed text is formatted with the current user's parameters.
				avSimpleVd1.Text = vendeur.ToString(Parametre.CurrentUser.Params);
			}
			else
			{
				_SelectedVd		= null;
				avSimpleVd1.Choix = "";
				avSimpleVd1.Text = "";
			}
		}
		private void vCheckBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// The field and both buttons are disabled while all sellers are selected.
			vPrecedent.Enabled			= ! vCheckBox1.Checked;
			vSuivant.Enabled			= ! vCheckBox1.Checked;
			avSimpleVd1.Enabled		= ! vCheckBox1.Checked;
			//
			if (AvantDataChanged != null) AvantDataChanged(this, EventArgs.Empty);
			//
			if (! vCheckBox1.Checked)	// on met un truc dans la textbox
			{
				if (!Parametre.Params.DesignMode)
				{
					InfosVendeurs vendeurs = this._VendeursDispo;
					InfosVendeur vendeur = this._SelectedVd;
					int index = 0;
					// Finds the position of the current seller; if none matches, index ends at
					// vendeurs.Count and the search starts from the beginning of the list.
					for (index = 0; index < vendeurs.Count; index++)
					{
						if (vendeur != null && vendeur.NoVendeur == vendeurs[index].NoVendeur)
						{
							break;
						}
					}
					//
					if (index >= vendeurs.Count || !IsActif(vendeurs[index]))
					{
						while (index < vendeurs.Count && !IsActif(vendeurs[index]))
						{
							index++;
							if (index >= vendeurs.Count)
								break;
						}
						//
						if (index >= vendeurs.Count)
						{
							index = 0;
							while (index < vendeurs.Count && !IsActif(vendeurs[index]))
							{
								index++;
								if (index >= vendeurs.Count)
									break;
							}
						}
						//
						if (index >= vendeurs.Count)
						{
							// With no active seller, the selection is cleared and the field shows
							// the translated "Aucun vendeur"; the method returns before
							// DataChanged although AvantDataChanged was already raised.
							SetVendeurSelectedWithoutEvenement(null);
							avSimpleVd1.Text = LoadPack.Translate("Aucun vendeur");
							avSimpleVd1.SelectAll();
							return;
						}
						else
						{
							vendeur = vendeurs[index];
						}
					}
					SetVendeurSelectedWithoutEvenement(vendeur);
				}
				avSimpleVd1.SelectAll();
			}
			else
			{
				// The selected seller is kept while checked, so unchecking returns to it if it is
				// still active.
				avSimpleVd1.Text = FormatString.FiltreEtCommercial(_DefaultValue);
			}
			if (DataChanged != null) DataChanged(this, EventArgs.Empty);
		}
		private void avSimpleMag1_ValideSelection(object sender, System.EventArgs e)
		{
			// Looks up the typed number and assigns through the setter, so both events fire on a
			// real change.
			SelectedVendeur = _VendeursDispo.GetByNo(avSimpleVd1.Choix);
		}
		private void vPrecedent_Click(object sender, System.EventArgs e)
		{
			InfosVendeurs vendeurs = this._VendeursDispo;
			int index = 0;
			bool bStart = false;
			bool bAlreadyDone = false;
			//
			for (index = 0; index < vendeurs.Count; index++)
			{
				// When nothing matches, index ends at Count, so the first step back lands on the
				// last seller.
				if (vendeurs[index].IsSameEntity(_SelectedVd))
					break;
			}
			//
			if (vendeurs.Count > 0) // evite les boucles sans fin ;o)
			{
				// Steps backward, wrapping once to the last seller; dropping below zero a second
				// time means no active seller was found, and the selection stays unchanged. With
				// three sellers and index 0 selected, the step to -1 wraps to 2, which is chosen
				// if active.
				do
				{
					index--;
					if (index < 0)
					{
						if (bStart)
						{
							bAlreadyDone = true;
							break;
						}
						else
						{
							index = vendeurs.Count - 1;
							bStart = true;
						}
					}
				}
				while (!IsActif(vendeurs[index]));
				//
				if (!bAlreadyDone)
				{
					SelectedVendeur = vendeurs[index];
					avSimpleVd1.SelectAll();
				}
			}
		}
		private void vSuivant_Click(object sender, System.EventArgs e)
		{
			InfosVendeurs vendeurs = this._VendeursDispo;
			int index = 0;
			bool bStart = false;
			bool bAlreadyDone = false;
			//
			for (index = 0; index < vendeurs.Count; index++)
			{
				// When nothing matches, index ends at Count, so the first step forward wraps to
				// index 0 and the first active seller is chosen.
				if (vendeurs[index].IsSameEntity(_SelectedVd))
					break;
			}
			//
			if (vendeurs.Count > 0) // evite les boucles sans fin ;o)
			{
				// Steps forward, wrapping once to index 0; passing the end a second time sets
				// bAlreadyDone and leaves the selection unchanged. With three sellers and index 2
				// selected, index 3 wraps to 0.
				do // We loop through the available sellers
				{
					index++;
					if (index >= vendeurs.Count)
					{
						if (bStart)
						{
							bAlreadyDone = true;
							break;
						}
						else
						{
							index = 0;
							bStart = true;
						}
					}
				}
				while (!IsActif(vendeurs[index]));
				//
				if (!bAlreadyDone)
				{
					SelectedVendeur = vendeurs[index];
					avSimpleVd1.SelectAll();
				}
			}
		}
		private void InitialisationDemarrage()
		{
			// Moves to the next active seller after the current one, or the first active one,
			// through the setter, so both events fire.
			this.vSuivant_Click(this, new System.EventArgs());
			//
			vPrecedent.Enabled = ! vCheckBox1.Checked;
			vSuivant.Enabled = ! vCheckBox1.Checked;
			avSimpleVd1.Enabled = ! vCheckBox1.Checked;
			//
			if (! vCheckBox1.Checked)	// on met un truc dans la textbox
			{
				avSimpleVd1.SelectAll();
			}
			else
			{
				avSimpleVd1.Text = FormatString.FiltreEtCommercial(_DefaultValue);
			}
		}
		private void ResizeFromCheckBox(int larg)
		{
			int left;
			//
			if (larg == 0)	// Checkbox caché ? On affiche qu'une listbox !
			{
				// Hidden checkbox layout: the buttons sit at the right edge and the field fills
				// the rest from x = 0 minus a 2 px gap; at the default width of 273 the buttons go
				// to 252 and 231 and the field gets width 229.
				left = this.Width;
				//
				left -= vSuivant.Width;
				vSuivant.Location = new Point(left, vSuivant.Location.Y);
				left -= vPrecedent.Width;
				vPrecedent.Location = new Point(left, vPrecedent.Location.Y);
				left -= 2;
				avSimpleVd1.Location = new Point(0, avSimpleVd1.Location.Y);
				avSimpleVd1.Width = left;
				return;
			}
			//
			int	newMinWidth = 10 + larg + vPrecedent.Width + vSuivant.Width + 2;
			int	newListbWidth = this.Width - newMinWidth;
			this.MinimumSize = new Size(newMinWidth, this.MinimumSize.Height);
			vCheckBox1.Width = larg;
			//
			left = this.Width;
			//
			left -= vSuivant.Width;
			vSuivant.Location = new Point(left, vSuivant.Location.Y);
			left -= vPrecedent.Width;
			vPrecedent.Location = new Point(left, vPrecedent.Location.Y);
			left -= 2;
			avSimpleVd1.Location = new Point(larg, avSimpleVd1.Location.Y);
			avSimpleVd1.Width = newListbWidth + 10;
		}

		private void _UpdateUI()
		{ 
			try
			{
				base.SuspendLayout();
				// The field and buttons stay usable when the checkbox is hidden or unchecked.
				bool bEnabled	= (_bHideCheckBox || ! vCheckBox1.Checked);
				avSimpleVd1.Enabled		= bEnabled;
				vPrecedent.Enabled		= bEnabled;
				vSuivant.Enabled		= bEnabled;
			}
			finally { base.ResumeLayout(); }
		}

		#region Raccourcis du Vendeur		
		/// <summary>
		/// PageUp -> Fait un clic sur vSuivant
		/// PageDown -> Fait un clic sur vPrecedent
		/// Home -> premier vendeur actif de la liste
		/// End -> dernier vendeur actif de la liste
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			InfosVendeurs vendeurs = this._VendeursDispo;
			// Event avant et après modif du Vendeur
			switch (keyData) 
			{
				case Keys.Home:
					// Starting at -1 makes the first step test index 0, so Home picks the first
					// active seller; these variables are shared with the End case, which resets
					// them.
					int index = -1;
					bool bStart = false;
					bool bAlreadyDone = false;
					//
					if (vendeurs.Count > 0) // evite les boucles sans fin ;o)
					{
						do
						{
							index++;			
							if (index >= vendeurs.Count)
							{
								if (bStart)
								{
									bAlreadyDone = true;
									break;
								}
								else
								{
									index = 0;
									bStart = true;
								}
							}
						}
						while (!IsActif(vendeurs[index]));
						//
						if (!bAlreadyDone)
						{
							SelectedVendeur = vendeurs[index];
							avSimpleVd1.SelectAll();
						}
					}
					return true;            
				case Keys.End:
					// Starting at Count makes the first step test the last seller, so End picks
					// the last active one.
					index		= vendeurs.Count;
					bStart		= false;
					bAlreadyDone = false;
					//
					if (vendeurs.Count > 0) // evite les boucles sans fin ;o)
					{
						do
						{
							index--;
							if (index < 0)
							{
								if (bStart)
								{
									bAlreadyDone = true;
									break;
								}
								else
								{
									index = vendeurs.Count - 1;
									bStart = true;
								}
							}
						}
						while (!IsActif(vendeurs[index]));
						//
						if (!bAlreadyDone)
						{
							SelectedVendeur = vendeurs[index];
							avSimpleVd1.SelectAll();
						}
					}
					return true;
				// PageUp moves to the next seller and PageDown to the previous one, and the key is
				// consumed.
				case Keys.Prior:
					vSuivant.PerformClick();
					return true;
				case Keys.Next:
					vPrecedent.PerformClick();
					return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}//eof ProcessCmdKey
		#endregion
		#region Code pour AvFiltre
		/// <summary>
		/// These members forward to the search field.
		/// </summary>
		public void SelectToCorrect(){
			this.avSimpleVd1.SelectToCorrect();
		}
		public bool CheckMustExist(bool bAlert){
			return this.avSimpleVd1.CheckMustExist(bAlert);
		}//eof CheckMustExist
		public void ResetObject(){
			this.avSimpleVd1.ResetObject();
		}//eof ResetObject
		#endregion
		#region SetNoVendeur = Changement du vendeur AVEC appel événements
		public void SetNoVendeur(string numeroVendeur)
		{
			// Unchecking first runs the checkbox handler, which may select a seller and raise
			// events, before the requested seller is assigned with its own events.
			Checked = false;	// Enleve le tous les vendeurs
			SelectedVendeur = _VendeursDispo.GetByNo(numeroVendeur); // Appel event
		}
		#endregion
		public void OnDataChanged()
		{
			// Lets callers raise DataChanged without a selection change.
			if(DataChanged != null) DataChanged(this, EventArgs.Empty);
		}
	}//eof class
}// eof namespace
