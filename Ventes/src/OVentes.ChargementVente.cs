/*
 * Finishes opening the sale window once the background load of a sale completes. The loaded
 * objects arrive as one object array read by position and are stored in InfoVente and the object's
 * fields. The controls, lists, menus and keys of the window are then wired to this class's
 * handlers. After that, either a debit being modified is restored, with its card points and gift
 * list rebuilt, or a new debit is started. A nested helper imports customer orders in two steps: a
 * background step picks the orders and reads one code for each model and size pair, and a
 * completion step adds the remaining quantities as articles and links each order to the current
 * debit.
 */
namespace Ventes
{
	#region Using Directives
	using LanveTo;
	using ObnoTor;
	using RenraLix;
	using Browse;
	using DesignProgress;
	using GestionBase;
	using GestionBase.Carte;
	using GestionBase.ClassWrite;
	using GestionVte;
	using GestionVte.Lot.GestionPromo;
	using GestionVteBis.Cartepaiement;
	using Listes;
	using LoadResources;
	using logger;
	using LogApplicatif;
	using NetworkLayer;
	using LectureCodeBarres;
	using LienSGBDM;
	using Parametre;
	using Port;
	using ProtConcert;
	using RepCommon;
	using RepGestionBase;
	using RepGestionSQL;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using System.Security.Cryptography;
	using System.Data;
	using TemplateObjet;
	using TemplateRecord;
	using MelnoBex;
	using Filters;
	using ParamXml;
    using sydaZo.GestionCdes;
	#endregion

	public partial class OVentes
	{
		/// <summary>
		/// Requires the translated text to have at least two characters, or Substring throws when
		/// the class is first used.
		/// </summary>
		public static readonly string Abandon = LoadPack.Translate("AB Abandon de la saisie en cours").Substring(0, 2);

		/// <summary>
		/// Static, so one list is shared by every OVentes instance in the process.
		/// </summary>
		public static List<TTypeCarte> LTypeCartes = new List<TTypeCarte>();

		#region Construction
		/// <summary>
		/// Runs when the sale-loading Traitment completes and does nothing when Error is set,
		/// leaving ExceptionHandled as it is. ContextReturnDatas must be an object array of at
		/// least 15 slots: a missing slot throws, while an entry of the wrong type becomes null
		/// through the as casts.
		/// </summary>
		private void ChargementVente_Complete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null)
			{
				// A null slot 0 gives a null SDMonnaie; otherwise the as cast also gives null if
				// the entry is not an LMonnaies.
				if (((object[])Source.ContextReturnDatas)[0] == null)
				{
					this.InfoVente.SDMonnaie = null;
				}
				else
				{
					this.InfoVente.SDMonnaie = ((object[])Source.ContextReturnDatas)[0] as LMonnaies;
				}
				this.InfoVente.TaxeDefaut = ((object[])Source.ContextReturnDatas)[1] as LGroupe_Taxe;
				this.InfoVente.ReglementES = ((object[])Source.ContextReturnDatas)[2] as TReglement;
				this.InfoVente.ReglementRF = ((object[])Source.ContextReturnDatas)[3] as TReglement;
				// Slot 7 is read out of order; slots 5 and 6 hold the debit and seller and are
				// read only in the modification branch further down.
				this.InfoVente.ReglementRA = ((object[])Source.ContextReturnDatas)[7] as TReglement;
				this.InfoVente.ParamChAuto = ((object[])Source.ContextReturnDatas)[4] as TParamChAuto;
				this.InfoVente.Monnaie = ((object[])Source.ContextReturnDatas)[8] as LMonnaies;
				this._Promo = ((object[])Source.ContextReturnDatas)[9] as PromFE;
				this._CartePrePayee = ((object[])Source.ContextReturnDatas)[10] as CartePrePayeeFE;
				this.InfoVente.ReglementCPP = ((object[])Source.ContextReturnDatas)[11] as TReglement;
                this.InfoVente.ReglementRGC = ((object[])Source.ContextReturnDatas)[12] as TReglement;
                this.InfoVente.ReglementAC = ((object[])Source.ContextReturnDatas)[13] as TReglement;
                this.InfoVente.ReglementAR = ((object[])Source.ContextReturnDatas)[14] as TReglement;

                _FenetreVente.SetOVentes(this);
                // {0:d} formats the sale date in the short date pattern of the current culture.
                _FenetreVente.Titre = LoadPack.StringFormat("Journée de vente du {0:d} dans caisse {1} du magasin {2}", new object[] { InfoVente.Date_Vte, InfoVente.Caisse, ProcedureFormatage.NomMagasin(Parametre.CurrentUser.Params, new string[] { InfoVente.Code_Magasin.ToString(), InfoVente.NomMagasin, InfoVente.VilleMagasin, InfoVente.NomSociete }) });

                _FenetreVente.ControlRecherche.PressTabKey += new EventHandler<VTextBox.EventArgTab>(ControlRecherche_PressTabKey);
                // Each time the search box gets the focus, _ControleFT(false) runs and _VerrouFT
                // is cleared, so both are reset on every return to that box.
                _FenetreVente.ControlRecherche.Enter += delegate(object sender, EventArgs e)
                {
                    _ControleFT(false);
                    _VerrouFT = false;
                };
                _FenetreVente.ControlNDebit.PressTabKey += new EventHandler<VTextBox.EventArgTab>(ControlNDebit_PressTabKey);
                // F3 in the debit number box and the list button both call RechercherDebit, giving
                // a keyboard and a mouse path to the same search.
                _FenetreVente.ControlNDebit.KeyDown += delegate(object sender, KeyEventArgs e)
                {
                    if (e.KeyCode == Keys.F3)
                    {
                        RechercherDebit();
                    }
                };
                _FenetreVente.RechercheParListeDebit.Click += delegate(object sender, EventArgs e)
                {
                    RechercherDebit();
                };
                _FenetreVente.ControlNDebit.Validated += new EventHandler(ControlNDebit_Validated);
                _FenetreVente.ControlCaissier.Validated += delegate(object sender, EventArgs e)
                {
                    // Outside a sale (a sale's detail shown, a closing window, whose fields are
                    // validated as it closes: Fermer gives it the Cancel result first) the seller
                    // box starts no sale, whose search the closing window would cancel.
                    if (_PhaseDeVente == PhaseDeVente.EnAttente || _FenetreVente.GetForm().DialogResult == DialogResult.Cancel)
                        return;
                    // The seller number and its displayed name are stored before DebutDeLaVente
                    // runs. With no seller chosen, the box is enabled and focused again so a
                    // seller must be picked before a sale can start.
                    if (_FenetreVente.ValeurCaissier != "")
                    {
                        this._No_Vendeur = _FenetreVente.ValeurCaissier;
                        this._VendeurName = _FenetreVente.ControlCaissier.Text;

                        DebutDeLaVente(_FenetreVente.ValeurCaissier);
                    }
                    else
                    {
                        _FenetreVente.ControlCaissier.Enabled = true;
                        _FenetreVente.ControlCaissier.Focus();
                    }
                };
                _FenetreVente.ControlCaissier.EvFinRecherche += delegate(object sender, EventArgs e)
                {
                    // The text is selected only when automatic seller mode is on and
                    // _PullsRecherche is set; the flag is cleared after every search end, so the
                    // selection happens once for each time the flag is raised.
                    if (InfoVente.OptionsVente.AutoVendeur && _PullsRecherche)
                    {
                        _FenetreVente.ControlCaissier.SelectAll();
                    }
                    _PullsRecherche = false;
                };
                // The detail list builds, checks and acts on each row through these three
                // delegates of this class.
                _FenetreVente.ListDetvte.AppelLigneParLigne = new BrowseClassWrites.TAppelLigneParLigne(_ConstructionDetvte);
                _FenetreVente.ListDetvte.ControleLigneParLigne = new BrowseClassWrites.TControleLigneParLigne(_ControleLigneDetvte);
                _FenetreVente.ListDetvte.Action = new BrowseClassWrites.TAction(_Action);
                AutoFormat.ForceFormat(_FenetreVente.Vendeur, FormatHeaderType.Vendeur, new string[] { "" });
                _FenetreVente.ListDetvte.ApresGenerationList += delegate(object sender, EventArgs e)
                {
                    TotalDetVte = 0;
                };
                _FenetreVente.ListDetvte.ApresConstructionListe += new EventBrowse(ListDetvte_ApresConstructionListe);
                _FenetreVente.ListDetvte.SelectEdit += new BListView.PEdit(ListDetvte_SelectEdit);
                _FenetreVente.ListDetvte.CanEditLine += new BListView.PEdit(ListDetvte_CanEditLine);
                _FenetreVente.ListDetvte.ValideEdit += new BListView.PEdit(ListDetvte_ValideEdit);
                _FenetreVente.ListDetvte.LostFocus += new EventHandler(ListDetvte_LostFocus);
                _FenetreVente.ListDetvte.EvColonneEdit += new BListView.PEdit(ListDetvte_EvColonneEdit);
                _FenetreVente.ListDetvte.SelectedIndexChanged += delegate(object sender, EventArgs e)
                {
                    LecturePhoto();
                };
                // The separator comes first in the context menu. The client, prepaid-card and
                // defect items call ActionKey with the same key combinations as the keyboard
                // shortcuts, so the menu and the keys follow one path.
                VMenuItem q = new VMenuItem("-");
                _SuppListDetvte = new MelnoBex.VMenuItem(LoadPack.Translate("Suppression du détail vente CTRL + S)"));
                _SuppClient1 = new MelnoBex.VMenuItem(LoadPack.Translate("Suppression du client du débit (CTRL + C)"));
                _ModificationOptionCarte = new MelnoBex.VMenuItem(LoadPack.Translate("Modification de la carte pré-payée (CTRL + P)"));
                _ModificationDefectueux = new MelnoBex.VMenuItem(LoadPack.Translate("Motif de l'article défectueux (CTRL + D)"));
                _SuppListDetvte.Click += delegate(object sender, EventArgs e)
                {
                    SuppressionDetVte();
                };
                _SuppClient1.Click += delegate(object sender, EventArgs e)
                {
                    ActionKey(Keys.Control | Keys.C);
                };
                _ModificationOptionCarte.Click += delegate(object sender, EventArgs e)
                {
					ActionKey(Keys.Control | Keys.P);
                };
                _ModificationDefectueux.Click += delegate(object sender, EventArgs e)
                {
					ActionKey(Keys.Control | Keys.D);
                };
                // The declared array size of five must match the five items listed.
                _FenetreVente.ListDetvte.MBrowse.MenuItems.AddRange(new VMenuItem[5]
				{
					q,
					_SuppListDetvte,
					_SuppClient1,
					_ModificationOptionCarte,
					_ModificationDefectueux
				});
				_FenetreVente.ListDetvte.MBrowse.Popup += new EventHandler(MBrowse_PopupListDetvte);
                // In-place editors of the detail list. The loop below hooks ListDetvte_LostFocus
                // to every editor, so it must run after all Add calls: an editor added later would
                // not be hooked.
                _FenetreVente.ListDetvte.ControlSaisies.Add(new EditBoxQte());
				_FenetreVente.ListDetvte.ControlSaisies.Add(new EditBoxP100());
				_FenetreVente.ListDetvte.ControlSaisies.Add(new EditBoxReg());
				_FenetreVente.ListDetvte.ControlSaisies.Add(new EditBoxVendeur());
				_FenetreVente.ListDetvte.ControlSaisies.Add(new AvRControlComboBoxEnum(typeof(StatutVte)));
                _FenetreVente.ListDetvte.ControlSaisies.Add(new AvRControlComboBoxEnum(typeof(CarteDefaut)));
				for (int x = 0; x < _FenetreVente.ListDetvte.ControlSaisies.Count; x++)
				{
					_FenetreVente.ListDetvte.ControlSaisies[x].LostFocus += new EventHandler(ListDetvte_LostFocus);
				}
				_FenetreVente.ListDetvte.SmallImageList = _ImageList;
				// Row styles for the error and correct states of a detail line.
				_FenetreVente.ListDetvte.StyleCase.Add(_bErr);
				_FenetreVente.ListDetvte.StyleCase.Add(_bOk);
                _FenetreVente.ListReglement.ApresGenerationList += delegate(object sender, EventArgs e)
                {
                    TotalReg = 0;
                };
				_FenetreVente.ListReglement.SelectEdit += new BListView.PEdit(ListReglement_SelectEdit);
                _FenetreVente.ListReglement.ValideEdit += new BListView.PEdit(ListReglement_ValideEdit);
				_FenetreVente.ListReglement.CanEditLine += new BListView.PEdit(ListReglement_CanEditLine);
                _FenetreVente.ListReglement.ApresConstructionListe += new EventBrowse(ListReglement_ApresConstructionListe);
				_FenetreVente.ListReglement.AppelLigneParLigne = new BrowseClassWrites.TAppelLigneParLigne(_ConstructionModreg);
				_FenetreVente.ListReglement.ControleLigneParLigne = new BrowseClassWrites.TControleLigneParLigne(_ControleLigneModreg);
                // Settlement data shown in DonneeReg goes through the same transform used by the
                // settlement data editor.
                _FenetreVente.DonneeReg.procStyle = new ProcedureFormatage.PTransform(EditBoxDonneeReg.PTDonneeReg);
                _FenetreVente.DonneeReg.FormatChamp = ColumnCasing.ProcString;
				_FenetreVente.ListReglement.ControlSaisies.Add(new EditBoxReg());
				_FenetreVente.ListReglement.ControlSaisies.Add(new EditBoxDonneeReg());
				VMenuItem menuItem = new VMenuItem("-");
				_SuppListReglement = new MelnoBex.VMenuItem(LoadPack.Translate("Suppression du mode de règlement sélectionné (CTRL + N)"));
				_SuppClient2 = new MelnoBex.VMenuItem(LoadPack.Translate("Suppression du client du débit (CTRL + C)"));
				_SuppListReglement.Click += delegate(object sender, EventArgs e)
				{
					SuppressionReglement();
				};
				_SuppClient2.Click += delegate(object sender, EventArgs e)
				{
					ActionKey(Keys.Control | Keys.C);
				};
                // The declared array size of three must match the separator and the two items.
                _FenetreVente.ListReglement.MBrowse.MenuItems.AddRange(new VMenuItem[3]
				{
					menuItem,
					_SuppListReglement,
					_SuppClient2
				});
				_FenetreVente.ListReglement.MBrowse.Popup += new EventHandler(MBrowse_PopupListReglement);

                _FenetreVente.ActivationCarte.CheckedChanged += new EventHandler(ActivationCarte_CheckedChanged);

                // ControlFermeture receives closing requests through OVentes_FormClosing, while
                // FormClosed handles the window once it is closed.
                _FenetreVente.GetForm().ControlFermeture += new FormClosingEventHandler(OVentes_FormClosing);
                _FenetreVente.GetForm().FormClosed += new FormClosedEventHandler(OVentes_FormClosed);
				// Every command key reaching the window goes to ActionKey, and its result tells
				// the window whether the key was handled.
				_FenetreVente.EventProcessCmdKey += delegate(object sender, EventArgProcessCmdKey e)
				{
					e.Traiter = ActionKey(e.Keys);
				};
				// When the parent form is active again, a parent list is regenerated if there is
				// one; otherwise the owner itself is closed.
				_FenetreVente.GetForm().ApresParentReactive += delegate(object sender, EventArgs e)
				{
					if (_ListeParent != null)
					{
						_ListeParent.GeneListe();
					}
					else
					{
						// The owner is still disabled here (VForm enables it again after this
						// handler) and a disabled form ignores Close.
						_Owner.Enabled = true;
						_Owner.Close();
					}
				};
				// Each change of the note is copied at once into the current debit's Libelle, so
				// _DebitEncours must be set before the note can be edited.
				_FenetreVente.ControlNote.DataChanged += delegate(object sender, EventArgs e)
				{
					_DebitEncours.Libelle = _FenetreVente.Note;
				};
				_FenetreVente.ControlNote.PressTabKey += delegate(object sender, VTextBox.EventArgTab e)
				{
					_FenetreVente.ControlRecherche.Focus();
				};
				// The touch keyboard is opened at load only when the option is set, but keyboard
				// changes are followed in every case.
				if (quaveZa.ParamVente.OptionVente.OpenClavier)
				{
					OpenClavierTactile();
				}
				quaveZa.ParamVente.ChangementDeClavier += new EventHandler(ParamVente_ChangementDeClavier);
				// Modification branch: the debit comes from slot 5 and the seller from slot 6.
				// LigVteAvant is dereferenced at once, so a debit loaded for modification must
				// carry its saved previous version.
				if (EnModif)
				{
					_DebitEncours = (((object[])Source.ContextReturnDatas)[5] as TLigVte);
					_DebitEncours.Annulation = false;
					_DebitEncours.LigVteAvant.Annulation = false;
					this.InfoVente.Vendeur = (((object[])Source.ContextReturnDatas)[6] as LVendeur);
					// The cashier number is taken from the seller's internal number, and pricing
					// falls back to the user's default tarification.
					this.InfoVente.No_Caissier = this.InfoVente.Vendeur.No_Interne;
					this.InfoVente.No_Tarification = Parametre.CurrentUser.Params.Comportement.TarificationDefaut;
					// Both branches give the debit to the promotion object. A debit on hold sets
					// up its card through _NouvelleCarte, while any other debit just assigns its
					// card to InfoVente.
					if (_DebitEncours.DebitEnAttente)
					{
						_Promo.SetDebit(_DebitEncours);
						_NouvelleCarte(_DebitEncours.Carte);
					}
					else
					{
						_Promo.SetDebit(_DebitEncours);
						this.InfoVente.Carte = _DebitEncours.Carte;
					}
					// The debit's card must not be null here, since its member is read without a
					// check.
					this.InfoVente.Membre = _DebitEncours.Carte.Membre;
					// The gift list is emptied so the steps below rebuild it from the debit's
					// current content.
					_DebitEncours.ListCadeaux.Clear();
					_CloneDebit = _DebitEncours.LigVteAvant;
					// For a card whose action is a status change, the points of the saved version
					// are taken off the card before CalCulCarte works the card out again from this
					// debit. For example, a card at 120 points with 20 in the saved version drops
					// to 100 first.
					if (this.InfoVente.Carte != null && this.InfoVente.Carte.ReadOk() && _DebitEncours.LigVteAvant != null && this.InfoVente.Carte.TypeCarte.OptionCarte.ActionCarte == GestionBase.Carte.TypeCarte.ChangementStatut)
					{
						this.InfoVente.Carte.N_Point -= _DebitEncours.LigVteAvant.N_Point;
						// When the debit holds a loyalty discount settlement, its points are set
						// to zero and one gift entry is added, keyed by the amount text. For
						// example, Rg 10 with 20 saved points gives Montant 10, Point -20 and Qte
						// 1. The list was just cleared, so this Add cannot meet a duplicate key.
						TModReg tModReg = _DebitEncours.ModRegs.RechercherRemise(ComportementReglement.Comp_Remise_fidelite);
						if (tModReg != null)
						{
							_DebitEncours.N_Point = 0;
							TLigVte.TInfoCadeaux tInfoCadeaux = new TLigVte.TInfoCadeaux();
							tInfoCadeaux.No_Article = "";
							tInfoCadeaux.Montant = tModReg.Rg;
							tInfoCadeaux.Point = -_DebitEncours.LigVteAvant.N_Point;
							tInfoCadeaux.Qte = 1;
							_DebitEncours.ListCadeaux.Add(tInfoCadeaux.Montant.ToString(), tInfoCadeaux);
						}
						_DebitEncours.CalCulCarte(this.InfoVente.Carte, this.InfoVente.No_Magasin, this.InfoVente.Date_Vte, this.InfoVente.ReglementRF, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
					}
					foreach (TDetVte detVte in _DebitEncours.DetVtes)
					{
						// Defective items and items with no gift points are left out. The key is
						// the article number, so the same article on two lines adds its quantity
						// to the one entry.
						if (detVte.Quarantaine != TypeQuarantaine.Enable && detVte.PointCadeaux != 0)
						{
							// For example, article A on two lines with quantities 1 and 2 gives
							// one entry with Qte 3 and the points of the first line, because
							// continue skips the point assignment.
							if (_DebitEncours.ListCadeaux.ContainsKey(detVte.No_Article))
							{
								_DebitEncours.ListCadeaux[detVte.No_Article].Qte += detVte.QT_Vte;
								continue;
							}
							TLigVte.TInfoCadeaux cadeauArticle = new TLigVte.TInfoCadeaux();
							cadeauArticle.No_Article = detVte.No_Article;
							cadeauArticle.Point = detVte.PointCadeaux;
							cadeauArticle.Qte = detVte.QT_Vte;
							_DebitEncours.ListCadeaux.Add(detVte.No_Article, cadeauArticle);
						}
					}
				}
				// The window is shown only after every handler is wired and the debit is prepared.
				// After that, the debit is either displayed or created, and touch mode is applied
				// last.
				_FenetreVente.ShowOwned(_Owner);
				if (EnModif)
				{
					_FenetreVente.ControlNDebit.Enabled = true;
					AfficheDebit(_DebitEncours);
				}
				else
				{
					InitNewDebit();
				}
				Tactile();
			}
		}
		#endregion

        /// <summary>
        /// Identifies a debit by register, number, store code and number, sale date and country.
        /// Strings start as "" and the date as MinValue, so unset fields are never null.
        /// </summary>
        private class InfoDebit
        {
            public int Caisse;
            public string No_LigVte = "";
            public int Code_Magasin;
            public string No_Magasin = "";
			public DateTime Date_Vte = DateTime.MinValue;
			public string No_Pays = "";
		}

		private class TypeSA
		{
			public decimal Donnee;
			public int type = -1;
		}

		/// <summary>
		/// Adds an amount, a card number and a member number to RechercheCode, with the strings
		/// starting as "".
		/// </summary>
		private class RechercheCodeMontant : RechercheCode
		{
			public decimal Montant;
			public string No_CP_Carte = "";
			public string No_Membre = "";
		}

		/// <summary>
		/// The caller sets e, dic, source and Owner before ChargementCommandes runs as background
		/// work and ChargementCommandes_Complete runs on completion. ccs carries the retained
		/// orders from one step to the other, and dic carries the code found for each model-size
		/// key.
		/// </summary>
		private sealed class ImportCdesClient
		{
			public CommandeClient[] ccs;
			public Dictionary<string, string> dic;
			public object source;
			public BrowseEventDataArgs e;
			public OVentes Owner;

			/// <summary>
			/// Each selected field is turned into an order number. Only Negoce and Reservation
			/// orders are kept, collecting the model of each of their lines and the size of each
			/// detail with a remaining quantity. Duplicates may appear in both lists.
			/// </summary>
			public void ChargementCommandes(Traitment Source, ProgressStats Stats)
			{
				List<string> noCdes = new List<string>();
				foreach (object champ in (object[])e.ChampsDeSelection)
				{
					noCdes.Add(Convert.ToString(champ));
				}
				ccs = CommandeClient.CreateFromNoCdesClient(Source, SGBDM.ListeConnexions, Parametre.CurrentUser.Params, noCdes.ToArray());

				List<CommandeClient> retenues = new List<CommandeClient>();
				List<string> critmods = new List<string>();
				List<string> tailles = new List<string>();
				foreach (CommandeClient cc in ccs)
				{
					if (cc.CdeClient == TypeCdeClient.Negoce || cc.CdeClient == TypeCdeClient.Reservation)
					{
						retenues.Add(cc);
						foreach (LigneCommandeClient ligne in cc)
						{
							critmods.Add(ligne.Produit.NoCritmod);
							foreach (DetailLigneCommandeClient detail in ligne)
							{
								if (detail.Qte_restante > 0)
								{
									tailles.Add(detail.Taille.NoLibTaille);
								}
							}
						}
					}
				}
				ccs = retenues.ToArray();
				// With no retained order, no model or no size with a remaining quantity, ccs
				// becomes null and the completion step returns without changes.
				if (ccs.Length == 0 || critmods.Count == 0 || tailles.Count == 0)
				{
					ccs = null;
					return;
				}

				// For each pair of model and size found in the lists, the query returns the
				// smallest code linked to it.
				StringBuilder sql = new StringBuilder();
				sql.Append("SELECT DISTINCT MIN(c.code), cc.no_libtaille, cc.no_critmod ");
				sql.Append("FROM code AS c ");
				sql.Append("LEFT JOIN critcode AS cc ON(c.no_code = cc.no_code) ");
				sql.Append("WHERE ");
				sql.AppendFormat("cc.no_critmod IN({0}) AND ", StringSQL.GenerationIN(critmods));
				sql.AppendFormat("cc.no_libtaille IN({0}) ", StringSQL.GenerationIN(tailles));
				sql.Append("GROUP BY cc.no_critmod, cc.no_libtaille ");

				SQLDirectReader lecteur = new SQLDirectReader(SGBDM.ListeConnexions, sql.ToString());
				// Rows are keyed as model-size, so model M12 and size 38 give "M12-38"; only the
				// first code read for a key is kept, trimmed. CancelCheck on each row lets a
				// cancel stop the loop.
				lecteur.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
				{
					while (SqlDataResult.DataReader.Read())
					{
						Reader.CancelCheck();
						string cle = string.Format("{0}-{1}", SqlDataResult.DataReader.GetString(2), SqlDataResult.DataReader.GetString(1));
						if (!dic.ContainsKey(cle))
						{
							dic.Add(cle, SqlDataResult.DataReader.GetString(0).Trim());
						}
					}
				};
				lecteur.Execute(new object[] { source });
			}

			/// <summary>
			/// Nothing happens when Error is set or when the background step left ccs null. An
			/// order whose cancellation date is before the sale date is kept only if the user
			/// answers Yes, with No as the default button. A No skips that order's articles and its
			/// link.
			/// </summary>
			public void ChargementCommandes_Complete(Traitment Source, Exception Error, ref bool ExceptionHandled)
			{
				if (Error == null)
				{
					if (ccs == null)
					{
						return;
					}
					foreach (CommandeClient cc in ccs)
					{
						if (cc.Date_Annulation != DateTime.MinValue && cc.Date_Annulation < Owner.InfoVente.Date_Vte)
						{
							if (MessageBox.Show(Owner._FenetreVente.GetForm(), LoadPack.StringFormat("La {0} : {1} n'est plus valide.\nVoulez vous quand même l'accepter?", new object[] { EnumDescription.ReturnDescription(cc.CdeClient).ToLower(), cc.CodeCdeFormated }), LoadPack.Translate("Attention"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
							{
								continue;
							}
						}
						// Checks whether the debit already links this order: importing it again
						// adds the articles again but never a second link.
						bool dejaLiee = false;
						foreach (TLigVteCdeCli lien in Owner._DebitEncours.LigVteCdeClis)
						{
							if (lien.No_Si_EntCdeCli == cc.NoCde)
							{
								dejaLiee = true;
								break;
							}
						}
						foreach (LigneCommandeClient ligne in cc)
						{
							foreach (DetailLigneCommandeClient detail in ligne)
							{
								if (detail.Qte_restante > 0)
								{
									string cle = string.Format("{0}-{1}", ligne.Produit.NoCritmod, detail.Taille.NoLibTaille);
									// Each remaining detail is added as an article with its
									// remaining quantity and unit price, with quarantine disabled.
									// The key must exist in dic, or the indexer throws.
									Owner.AddArticle(ligne.Produit.NoCritmod, detail.Taille.NoLibTaille, dic[cle], QueVeuxTu.TAction.Article, detail.Qte_restante, detail.Pvuttc, null, 1, TypeQuarantaine.Disable);
								}
							}
						}
						if (!dejaLiee)
						{
							TLigVteCdeCli nouveauLien = new TLigVteCdeCli();
							nouveauLien.No_Si_EntCdeCli = cc.NoCde;
							nouveauLien.No_LigVte = Owner._DebitEncours.No_Interne;
							Owner._DebitEncours.LigVteCdeClis.Add(nouveauLien);
						}
					}

					// The member is taken from the first retained order, even when that order was
					// declined above. It is applied only when no member has been read yet and the
					// number is not empty.
					string noMembre = ccs[0].Client.NoMembre;
					if (Owner.InfoVente.Membre == null || !Owner.InfoVente.Membre.ReadOk())
					{
						if (noMembre != "")
						{
							Owner.ChangeClient(noMembre);
						}
					}
					// The focus returns to the search box and the debit is shown again with the
					// imported lines.
					Owner._FenetreVente.ControlRecherche.Focus();
					Owner.AfficheDebit(Owner._DebitEncours);
				}
			}
		}

		private sealed partial class RechercheDebitsAttente
		{
			/// <summary>
			/// The list is filled with InfoDebit entries for debits on hold, and the search's
			/// completion is reported through CompleteEventHandler.
			/// </summary>
			public List<OVentes.InfoDebit> listdebitAttente;
			public long count;
			public long controle;
			public Control Control;
			public ParameCaisse ParameCaisse;
			public Traitment.TraitmentCompleteEventHandler CompleteEventHandler;
		}
	}
}
