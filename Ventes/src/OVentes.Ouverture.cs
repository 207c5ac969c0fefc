/*
 * Opens a sale window for a given sale day and loads everything the sale needs before it is shown.
 * Run builds the window from a plug-in type, checks that the day belongs to this till, store and
 * date, and may ask for confirmation and a rights check before going on. _Run then loads, in the
 * background, the sale header, store, currencies, tax group, payment types, prepaid card handler,
 * card types and promotion into a shared object array that ChargementVente_Complete receives. The
 * remaining handlers keep line editing, discount display, card activation and line or payment
 * totals in step with the current debit.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Data;

using TemplateObjet;
using LienSGBDM;
using Browse;
using Listes;
using RenraLix;
using GestionBase;
using GestionBase.ClassWrite.StuctureTable;
using GestionBase.ClassWrite;
using RepCommon;
using RepGestionSQL;
using LoadResources;
using GestionVte;
using GestionVte.Tactile;
using GestionVte.Lot.GestionPromo;
using DesignProgress;
using RepClient;
using ProtConcert;
using LanveTo;
using Replication = RepGestionBase.Replication;
using GestionVteBis.Cartepaiement;
using JaldaNex;
using logger;
using Filters;
using VBVerrou = LanveTo.VBVerrou;
using ProgressTraitment = TemplateObjet.ProgressTraitment;
using RepGestionBase.Utilitaire.MessageLog;
using GestionVteBis;
using RepGestionBase;
using Ventes;
using TelleLio;
using quaveZa;
using SQLDirectReader = RepGestionSQL.SQLDirectReader;
using RepGestionBase.Utilitaire;
using TypeLogApplicatif = RepGestionBase.Utilitaire.TypeLogApplicatif;
using RepGestionBase.Replication;
namespace Ventes
{
	#region OVente
	//----------------------------------------------------------------------------------------
	public partial class OVentes
	{
		//----------------------------------------------------------------------------------------
		#region methode publique

		private void Tactile()
		{
			// Each keypad is built and shown only when both its split container and its keypad
			// data exist. The splitter is placed so that the second panel is exactly the keypad's
			// size: with a width of 1000, a keypad of 200 and a splitter of 4, the distance is
			// 1000 - 200 - 4 - 1 = 795.
			if (_FenetreVente.SplitContainerDroite != null)
			{
				if (_FenetreVente.TactileDroite != null && _TactileDeDroite != null)
				{
					_FenetreVente.TactileDroite.Build(_TactileDeDroite, _TailleTactileDeDroite, true);
					_FenetreVente.SplitContainerDroite.SplitterDistance =
					_FenetreVente.SplitContainerDroite.Width - _FenetreVente.TactileDroite.Width -
					_FenetreVente.SplitContainerDroite.SplitterWidth - 1;

					_FenetreVente.SplitContainerDroite.Panel2Collapsed = false;
				}
			}

			if (_FenetreVente.SplitContainerBas != null)
			{
				if (_FenetreVente.TactileBas != null && _TactileDeBas != null)
				{
					// The right keypad is built with true and this bottom one with false. The
					// splitter is then measured on height instead of width, because the bottom
					// container splits vertically.
					_FenetreVente.TactileBas.Build(_TactileDeBas, _TailleTactileDeBas, false);
                    _FenetreVente.SplitContainerBas.SplitterDistance =
                    _FenetreVente.SplitContainerBas.Height - _FenetreVente.TactileBas.Height -
                    _FenetreVente.SplitContainerBas.SplitterWidth - 1;
					_FenetreVente.SplitContainerBas.Panel2Collapsed = false;
				}
			}
		}
		#region Ouverture
		/// <summary>
		/// Utilisé lors d'une nouvelle vente
		/// </summary>
		public void Run(string No_EntVte, Form Owner, DateTime DateVte, int Code_Magasin, string No_Magasin, int Caisse)
		{
            // Forwards with no parent list and no line number, so the day check in the full
            // overload is skipped and the sale opens directly.
            this.Run(No_EntVte, Owner, DateVte, Code_Magasin, No_Magasin, Caisse, null, null);
		}
		/// <summary>
		/// Utilisé lors d'une nouvelle vente
		/// </summary>
		/// <param name="Liste">La liste</param>
		public void Run(string No_EntVte, Form Owner, DateTime DateVte, int Code_Magasin, string No_Magasin, int Caisse, ListeAvecBouton Liste)
		{
            // Forwards with no line number, so the day check runs when the list is not null.
            this.Run(No_EntVte, Owner, DateVte, Code_Magasin, No_Magasin, Caisse, Liste, null);
		}
		/// <summary>
		/// Utilisé lors d'une nouvelle vente
		/// </summary>
		/// <param name="Liste">La liste</param>
		public void Run(string No_EntVte, Form Owner, DateTime DateVte, int Code_Magasin, string No_Magasin, int Caisse, ListeAvecBouton Liste, string No_LigVte)
		{
			// Lancement d'une nouvelle vente;

			this.InfoVente.No_EntVte = No_EntVte;
            // A null line number leaves any earlier _No_LigVte in place instead of clearing it.
            if (No_LigVte != null)
            {
                this._No_LigVte = No_LigVte;
            }

            this.InfoVente.OptionsVente = ParamVente.OptionVente.Clone() as ParamVente;


			this._Owner = Owner;
			this._ListeParent = Liste;

			try
			{
				// The window type is resolved by name from _PluginVente at run time. An unknown
				// name makes CreateInstance fail, and that failure is rethrown wrapped in a
				// UEG_Exception. A type that does not implement IVentes leaves _FenetreVente null.
				this._FenetreVente = Activator.CreateInstance(Type.GetType(_PluginVente)) as IVentes;
			}
			catch (Exception ex)
			{
				throw new UEG_Exception(ex, 0x01000025);
			}
			if (Liste != null)
			{
				// The day check applies only when the sale is opened from a parent list. It fires
				// when the sale date is not today, the till differs from the current token's till,
				// or the store differs from the current service's store.
				if (DateVte.Date != DateTime.Today.Date || Caisse != SGBDM.Replicateur.CurrentToken.CodeCaisse || SGBDM.Replicateur.CurrentService.NoMagasin != No_Magasin)
				{
                    // Opening a specific line, or a sale with an empty number, skips the check and
                    // falls through to _Run.
                    if (No_LigVte == null && No_EntVte != "")
                    {
                        // La date ne correspond pas a la date du jour
                        if (SGBDM.Replicateur.CurrentUser.ProfilToken == TokenKind.Central && SGBDM.Replicateur.CurrentService.NoMagasin != No_Magasin)
                        {                            
                            MessageBox.Show(Owner,(LoadPack.Translate("Un poste caisse ne peut pas modifier une journée de ventes d'un autre magasin")), LoadPack.Translate("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }

                        // The default button is No, so pressing Enter by accident cancels the
                        // opening.
                        if (MessageBox.Show(Owner,
                            (LoadPack.Translate("Le magasin, la caisse ou la date de la journée de ventes ne correspond pas au poste ou à la date d'aujourd'hui.\nVoulez-vous continuer?")),
                            (LoadPack.Translate("Attention")),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Exclamation,
                                MessageBoxDefaultButton.Button2
                            ) != DialogResult.Yes)
                        {
                            return;
                        }

                        // The confirmed day is recorded in a login message. VBVerrou.Autorisation
                        // checks the sale-modification rights, and when they are granted its
                        // callback _Vente_ApresParentReactive logs this message and then calls
                        // _Run. The return keeps _Run from also running here.
                        this._MsgJournee = new MsgLogin();
                        this._MsgJournee.Nofication = true;
                        this._MsgJournee.Date = DateVte;
                        this._MsgJournee.CodeMagasin = Code_Magasin;
                        this._MsgJournee.Caisse = Caisse;

                        VBVerrou.Autorisation(CSTRights.Modif_Ventes, CSTRights.Question_Ventes
                            , Owner, _MsgJournee, this._Vente_ApresParentReactive);
                        return;
                    }
				}
			}
			// Reached when no day check applied or the day matched, so loading starts at once.
			this._Run();
		}
		private void _Run()
		{
			// Everything is loaded inside one background process. The returned object array
			// becomes the process's ContextReturnData, which ChargementVente_Complete reads when
			// the process ends.
			Traitment V_Traitment = new Traitment();
			
			#region V_Traitment.TraitmentProc += new Traitment.TraitmentEventHandler((Source, Stats) =>
			V_Traitment.TraitmentProc += new Traitment.TraitmentEventHandler((Source, Stats) =>
				{

					SQLDirectReader readerD = new SQLDirectReader(SGBDM.ListeConnexions);
					readerD.ContextData = Source.ContextData;
					#region readerD.RawTraitement += new SQLDirectReader.RawTraitementEventHandler((Reader) =>
					readerD.RawTraitement += new SQLDirectReader.RawTraitementEventHandler((Reader) =>
					{
						// The lock serializes loads that run on the same OVentes instance, so two
						// loads cannot fill InfoVente and the arrays at the same time.
						lock (this)
						{
							// on recupere info sur la vente + infos magasins necessaire à l'impression
							SQLDirectReader _SQLReader = new SQLDirectReader(Reader.SQLConnection
								, string.Format("SELECT e.date_vte, e.caisse, {0}" +
									",mo.symbole, m.no_magasin, m.no_monnaies, m.no_double_monnaie, m.no_pays, mo.nom, s.ordrecheque" +
								", e.cloture, e.findejournee" +
								" FROM entvte AS e" +
								" LEFT JOIN magasin AS m ON (m.no_magasin = e.no_magasin)" +
								" LEFT JOIN societe AS s ON (s.no_societe = m.no_societe)" +
								" LEFT JOIN monnaies AS mo ON(mo.no_monnaies = m.no_monnaies)" +
								" WHERE e.no_entvte = '{1}'", ProcedureFormatage.ChampSqlMagasin("m", "s"), (InfoVente.No_EntVte ?? "").Replace("'", "''")));
							#region _SQLReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler((iReader, iSqlDataResult) =>
							_SQLReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler((iReader, iSqlDataResult) =>
							{
								// A sale number with no header row raises an error. Only the first
								// row is read, and CancelCheck stops further row checking after
								// it.
								if (!iSqlDataResult.DataReader.Read())
								{
									throw new UEG_Exception(0x11000026, InfoVente.No_EntVte);
								}
								iReader.CancelCheck();
								InfoVente.Date_Vte = iSqlDataResult.DataReader.GetDateTime(0);
								InfoVente.Caisse = iSqlDataResult.DataReader.GetInt32(1);
								InfoVente.Code_Magasin = iSqlDataResult.DataReader.GetInt32(2);
								InfoVente.NomMagasin = iSqlDataResult.DataReader.GetString(3);
                                InfoVente.VilleMagasin = iSqlDataResult.DataReader.GetString(4); 
                                InfoVente.NomSociete = iSqlDataResult.DataReader.GetString(5);  
								// The day's store currency is the till's (read back by InitNewDebit for a typed cashier).
								InfoVente.SymboleMonetaire = InfoVente.OptionsVente.SymboleMonnaies = ParamVente.OptionVente.SymboleMonnaies = iSqlDataResult.DataReader.GetString(6);
								InfoVente.No_Magasin = iSqlDataResult.DataReader.GetString(7);
								InfoVente.No_Monnaies = iSqlDataResult.DataReader.GetString(8);
								InfoVente.No_Pays = iSqlDataResult.DataReader.GetString(10); 
                                InfoVente.NomMonnaies = iSqlDataResult.DataReader.GetString(11);
                                InfoVente.OrdreCheque = iSqlDataResult.DataReader.GetString(12);
                                // These three columns are looked up by name rather than by
                                // position, so they stay correct whatever number of columns the
                                // store fields before them add.
                                InfoVente.Cloture = iSqlDataResult.DataReader.GetBoolean(iSqlDataResult.DataReader.GetOrdinal("cloture"));
                                InfoVente.FinDejournee = iSqlDataResult.DataReader.GetBoolean(iSqlDataResult.DataReader.GetOrdinal("findejournee"));
                                InfoVente.No_Double_Monnaie = iSqlDataResult.DataReader.GetString(iSqlDataResult.DataReader.GetOrdinal("no_double_monnaie"));
							});
							#endregion
							// The header must be read before anything below, because every later
							// lookup uses the date, store, country and currencies it sets in
							// InfoVente.
							_SQLReader.Execute(Reader, _Owner);

							// The slots of this array are read back by position elsewhere: 7 must
							// hold the automatic discount (RemiseAuto) payment type, because PromFE
							// is built from it after the reader finishes, and slot 9 is filled with
							// the promotion once it has loaded.
							object[] datas = new object[15];

							// The second currency is loaded only when the store has one. Otherwise
							// slot 0 stays null.
							if (InfoVente.No_Double_Monnaie != null && InfoVente.No_Double_Monnaie != "")
							{
								datas[0] = LMonnaies.CreateOnMonnaies(InfoVente.No_Double_Monnaie,
											InfoVente.Date_Vte, Reader);
							}
							else
							{
								datas[0] = null;
							}

                            // The default sale tax group is resolved for the store's country at
                            // the sale date.
                            datas[1] = LGroupe_Taxe.CreateOnGroupe_Taxe(InfoVente.OptionsVente.TaxeVenteDefaut
                                , InfoVente.No_Pays, InfoVente.Date_Vte, Reader);

                            // Each payment type is looked up by its behaviour at the sale date:
                            // cash, cash rounding, automatic discount, cheque and credit card.
                            // Slot 8 holds the store's main currency.
                            datas[2] = TReglement.CreateOnCR(ComportementReglement.Espece, InfoVente.Date_Vte, Reader);
                            datas[3] = TReglement.CreateOnCR(ComportementReglement.ARRONDI_ESPECES, InfoVente.Date_Vte, Reader);
                            datas[4] = TParamChAuto.CreateToMagasin(InfoVente.No_Magasin, Reader);
                            datas[7] = TReglement.CreateOnCR(ComportementReglement.RemiseAuto, InfoVente.Date_Vte, Reader);
							datas[8] = LMonnaies.CreateOnMonnaies(InfoVente.No_Monnaies,
											InfoVente.Date_Vte, Reader);
                            datas[13] = TReglement.CreateOnCR(ComportementReglement.Cheque, InfoVente.Date_Vte, Reader);
                            datas[14] = TReglement.CreateOnCR(ComportementReglement.CarteCredit, InfoVente.Date_Vte, Reader);


                            // The prepaid card handler is created on the same reader and
                            // connection, and the three events below tie it to the current debit
                            // and the window.
                            CartePrePayeeFE CPP = new CartePrePayeeFE(Reader, SGBDM.ListeConnexions, Reader.SQLConnection, InfoVente.No_Magasin);

                            #region CPP.EvErreurDInsertion += (sender, e) =>
                            CPP.EvErreurDInsertion += (sender, e) =>
                            {
                                // A card line that could not be inserted is removed from the
                                // debit. If the selection was on the old last row, it steps back
                                // one so it does not point past the end. SendKeys then sends Alt+A
                                // to the active window.
                                _DebitEncours.SuppressionDetVte(e.DetVte);
                                if (_FenetreVente.ListDetvte.Selected == _FenetreVente.ListDetvte.Items.Count)
                                {
                                    _FenetreVente.ListDetvte.Selected--;
                                }
                                if (_FenetreVente.ListDetvte.Selected >= 0)
                                {
                                    _FenetreVente.ListDetvte.SelectReference = _FenetreVente.ListDetvte.ChampDeReference;
                                }
                                _FenetreVente.ListDetvte.ActiveFocus = false;
                                this.AfficheDebit(_DebitEncours);
                                SendKeys.Send("%a");
                            };
                            #endregion
                            #region CPP.EvValidation += (sender, e) =>
                            CPP.EvValidation += (sender, e) =>
                            {
                                if (e.Detvte != null)
                                {
                                    // A validated internal card line carries no price of its own,
                                    // so PV and PVT are zeroed. Its amount goes into a payment
                                    // instead.
                                    if (e.Detvte.DonneeCarteInterne != null)
                                    {
                                        e.Detvte.PV = 0;
                                        e.Detvte.PVT = 0;
                                        // The first validation creates the card payment from a
                                        // clone of the sale's card payment type, so the shared
                                        // type is left unchanged. It adds the payment to the debit
                                        // and links it back to the card data, so later validations
                                        // reuse it.
                                        if (e.Detvte.DonneeCarteInterne.ModReg == null)
                                        {
                                            TModReg ModReg;
                                            TClassWrite V_Orgine = (TClassWrite)InfoVente.ReglementRGC.Clone();
                                            ModReg = new TModReg();
                                            ModReg.SetReglement((TReglement)V_Orgine);

                                            ModReg.CP_Carte.CodeBarre.Code = e.Detvte.DonneeCarteInterne.Code;
                                            _DebitEncours.ModRegs.Add(ModReg);                                            
                                            // A card without a number gets the literal %nil% as
                                            // its card number, and CreationCarte marks the payment
                                            // as creating a card.
                                            if (e.Detvte.DonneeCarteInterne.No_CP_Carte != "")
                                            {
                                                ModReg.No_CP_Carte = e.Detvte.DonneeCarteInterne.No_CP_Carte;
                                            }
                                            else
                                            {
                                                ModReg.No_CP_Carte = "%nil%";
                                            }

                                            e.Detvte.DonneeCarteInterne.ModReg = ModReg;
                                            ModReg.CreationCarte = true;
                                        }
                                        // The payment amount is the negative of the card amount: a
                                        // card of 50 gives Rg = -50.
                                        e.Detvte.DonneeCarteInterne.ModReg.Rg = -e.Detvte.DonneeCarteInterne.Montant;

                                        // A card tied to a member changes the sale's customer when
                                        // no customer card is loaded or the loaded one does not
                                        // read correctly. In that case the method returns before
                                        // AfficheDebit, so it does not redraw the debit itself.
                                        if (e.Detvte.DonneeCarteInterne.No_Membre != "")
                                        {
                                            if (InfoVente.Carte == null || !InfoVente.Carte.ReadOk())
                                            {
                                                ChangeClient(e.Detvte.DonneeCarteInterne.No_Membre);
                                                return;
                                            }
                                        }
                                        AfficheDebit(_DebitEncours);
                                    }
                                }
                            };
                            #endregion
                            #region CPP.EvValidationPassWord += (sender, e) =>
                            CPP.EvValidationPassWord += (sender, e) =>
                            {
                                // A card validated with a password is turned into an internal card
                                // payment.
                                _AddReglementCarteInterne(e.CarteInterne);
                            };
                            #endregion



                            datas[10] = CPP;
                            // Slots 11 and 12 each get their own copy of the internal card payment
                            // type, read by separate calls.
                            datas[11] = TReglement.CreateOnCR(ComportementReglement.CarteInterne, InfoVente.Date_Vte, Reader);
                            datas[12] = TReglement.CreateOnCR(ComportementReglement.CarteInterne, InfoVente.Date_Vte, Reader);

                            // The array is a reference, so slots 5 and 6, filled further down, are
                            // still seen by whoever reads ContextReturnData.
                            Reader.ContextReturnData = datas;

                            #region Recuperation du local associé a la date

                            //Recupert le type du regelement pour l'espece  pour la recherche du locale 
                            SQLDirectReader readerRg = new SQLDirectReader(Reader.SQLConnection
                                , string.Format("SELECT type_reg FROM reglement WHERE (flag & {0}) = '{1}'"
                                , 0x78000000
                                , 0x10000000));

                            // The first matching payment type code, upper-cased, becomes
                            // FinTransaction. When no payment type matches the flag mask, an error
                            // is raised.
                            readerRg.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader iReader, SQLReaderResult SqlDataResult)
                            {
                                if (!SqlDataResult.DataReader.Read())
                                {
                                    throw new UEG_Exception(0x01000027);
                                }
                                iReader.CancelCheck();
                                FinTransaction = SqlDataResult.DataReader.GetString(0).ToUpper();

                            }); readerRg.Execute(Reader, _Owner);
                            
                            #endregion

                            // This is the Reader overload, which loads the keypad data before the
                            // window lays it out.
                            this.Tactile(Reader);
							// When editing an existing line, that line is loaded with the current
							// header, profile and update options. It is bound to this sale, and
							// the line and its seller go into slots 5 and 6. These slots stay null
							// for a new sale.
							if (this.EnModif)
							{
								TLigVte V_LigVte = TLigVte.CreateOnLigVte(_No_LigVte, InfoVente.No_Pays,
									new TLigVte.TInfoEntete(
										InfoVente.Date_Vte,
										InfoVente.No_Magasin,
										InfoVente.Caisse,
										InfoVente.Code_Magasin,
										SGBDM.Replicateur.CurrentUser.No_Profil),
									new TLigVte.TOptionMaj(
										ParamVente.OptionVente.MajAuto,
										ParamVente.OptionVente.Negatif,
										Parametre.CurrentUser.Params.Comportement.RbRemise,
										Parametre.CurrentUser.Params.Comportement.DateDActivation,
										Parametre.CurrentUser.Params.Comportement.TailleDecimal), Reader);

								this.Lieur(V_LigVte);
								datas[5] = V_LigVte;
                                datas[6] = LVendeur.CreateOnVendeur(V_LigVte.No_Vendeur, Reader);
							}
                            // The shared card type list is cleared and refilled under its own
                            // lock, so other code never sees it half built. Only types with
                            // quarantaine = 0 are kept.
                            lock (LTypeCartes)
                            {
                                LTypeCartes.Clear();
                       
                                List<long> Liste = new List<long> ();	 
                                SQLDirectReader readerTipe = new SQLDirectReader(Reader.SQLConnection, "SELECT no_typecarte FROM typecarte WHERE quarantaine = 0");
                                readerTipe.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader2, SQLReaderResult SqlDataResult2)
                                {
                                       while (SqlDataResult2.DataReader.Read())
                                        {    
                                            Liste.Add(SqlDataResult2.DataReader.GetInt64(0));
                                        }                                

                                    }); readerTipe.Execute(Reader, new object[0]);

                                    // All ids are gathered first, and each card type is built only
                                    // after the id query has finished. That way no further lookup
                                    // runs inside the row loop.
                                    if (Liste.Count > 0)
                                    {
                                        foreach (long noTipCarte in Liste)
                                        {
                                            LTypeCartes.Add(TTypeCarte.CreateTypeCarte(noTipCarte.ToString(), Reader));
                                        }
                                    }
                            }
 
                            
						}
					});
					#endregion
					// This runs the whole block above. Its result array is then copied to the
					// process so the promotion step and the completion handler can reach it.
					readerD.Execute(Source);
					Source.ContextReturnData = readerD.ContextReturnData;

                    // The promotion needs the automatic discount payment type from slot 7, so it
                    // can only be built after the reader has filled the array.
                    PromFE promo = new PromFE(
						this.InfoVente.Date_Vte
						, this.InfoVente.No_Magasin
						, (TReglement)((object[])Source.ContextReturnDatas)[7]);
					promo.Load(Source);
                    ((object[])Source.ContextReturnDatas)[9] = promo;
				});
			#endregion
			// ChargementVente_Complete receives the filled array once the background work ends. It
			// is hooked before BeginExecute so the end cannot be missed.
			V_Traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(this.ChargementVente_Complete);
			V_Traitment.BeginExecute(this._Owner);
		}
		#endregion
        #region methode
		//----------------------------------------------------------------------------------------
		private void ListDetvte_LostFocus(object sender, EventArgs e)
		{
            // Acts only when details were changed and promotions are on. ContainsFocus is false
            // only when neither the list nor any of its editors holds focus, so moving into a cell
            // editor does not trigger the rebuild.
            if (_ModifDetail && ParamVente.OptionVente.Promotion)
            {
                if (!_FenetreVente.ListDetvte.ContainsFocus)
                {
                    // The entry in progress is cancelled first. Each row is then rebuilt from the
                    // object stored in the extra data slot just past its last column, and the
                    // changed flag is cleared so the next focus loss does nothing.
                    _FenetreVente.ListDetvte.AnnuleSaisie();
                    lock (_FenetreVente.ListDetvte)
                    {
                        foreach (BListViewItem LigneTraitee in _FenetreVente.ListDetvte.Items)
                        {
                            this._ConstructionDetvte(_FenetreVente.ListDetvte.ClassWrites
                                , (TClassWrite)LigneTraitee.data[_FenetreVente.ListDetvte.Columns.Count].donnee, LigneTraitee);
                        }
                        this._ModifDetail = false;
                    }
                }
            }
		}
		//----------------------------------------------------------------------------------------
		private void ListDetvte_EvColonneEdit(object sender, EventArgsEdit e)
		{
			BrowseClassWrites BrowseClassWrites = this._FenetreVente.ListDetvte;

			// Without a valid selection, no column can be edited.
			if (BrowseClassWrites.SelectValide())
			{
                GestionBase.ClassWrite.TDetVte DetVte =
                    BrowseClassWrites.GetChampDeReference(e.Ligne) as GestionBase.ClassWrite.TDetVte;
                
				BColumnHeader BColumnHeader = BrowseClassWrites.Columns[e.Colonne];

				if (BColumnHeader == _FenetreVente.Statut)
				{
					// The status column can be edited only on a discounted line that is not a
					// promotion. With QT_Vte 2 and PV 5, a PVT of 8 is discounted (10 > 8), while
					// a PVT of 10 is not.
					if (Math.Abs(DetVte.QT_Vte * DetVte.PV) > Math.Abs(DetVte.PVT))
					{
                        if (DetVte.Promo)
						{
							e.Valide = false;
						}
						else
						{
							e.Valide = true;
						}
					}
					else
					{
						e.Valide = false;
					}
				}
				else if (BColumnHeader == _FenetreVente.Defectueux)
				{
					e.Valide = true;
				}
				else
				{
					e.Valide = true;
				}
			}
			else
			{
				e.Valide = false;
			}
		}
		//----------------------------------------------------------------------------------------
		private void _Vente_ApresParentReactive(params Object[] parametre)
		{
            // Runs as the rights-check callback and ignores its parameters. It uses the day
            // message stored in _MsgJournee.
            DesignProgress.Traitment Traitment = new DesignProgress.Traitment();
            #region Insert Log Journée
            Traitment.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(delegate(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
            {
                MsgLogin MsgLogin = (MsgLogin)Source.ContextData;
                // The confirmed day is logged as an information login entry for the current
                // token's store and till. The timestamp is in UTC, and the message is serialized
                // to XML.
                InstInsToLog Ins = new InstInsToLog(DateTime.Today, SGBDM.Replicateur.CurrentToken.NoMagasin, SGBDM.Replicateur.CurrentToken.CodeCaisse, RepGestionBase.Utilitaire.TypeLogApplicatif.Login
                    , new RepGestionBase.Replication.Field("Datetime", StringSQL.FormatSQLDateTime(DateTime.UtcNow))
                    , new RepGestionBase.Replication.Field("type", ((int)RepGestionBase.Utilitaire.Typeligne.Information).ToString())
                    , new RepGestionBase.Replication.Field("TypeMessage", ((int)RepGestionBase.Utilitaire.TypeMessage.Login).ToString())
                    , new RepGestionBase.Replication.Field("Message", new MsgSerialliseur(MsgLogin).ToXml()));
                RepClient.RepMessage Message = SGBDM.SendToReplicateur(Source, Ins, SGBDM.Replicateur.CurrentToken.NoMagasin);

                // Only answer code 250 opens the sale. Any other answer throws a RepException
                // built from the message, and loading never starts.
                if ((int)Message.AnswerCode == 250)
                {

                   _Run();																	 
                }
                else
                {
                    throw new RepGestionBase.RepException(Message);
                }
            });
            #endregion
            // The handler reads this context back as a MsgLogin, so it must be set before
            // BeginExecute.
            Traitment.ContextData = _MsgJournee;
            Traitment.BeginExecute(_Owner);
		}
		
		#region methode privé
		//----------------------------------------------------------------------------------------
		private void ActivationCarte_CheckedChanged(object sender, EventArgs e)
		{                  
			// The checkbox is inverted: Checked means the card is not active. Nothing happens
			// without a debit, or when the state already matches, so repeated events do no extra
			// work.
			if ((this._DebitEncours != null) && (this._DebitEncours.CarteActive != !this._FenetreVente.ActivationCarte.Checked))
			{
				this._DebitEncours.CarteActive = !this._FenetreVente.ActivationCarte.Checked;
				// Activating the card reapplies the current customer card. Deactivating it cancels
				// the card bonuses. In both cases the summary is refreshed and focus returns to
				// the search box.
				if (this._DebitEncours.CarteActive)
				{
					this._NouvelleCarte(this.InfoVente.Carte);
				}
				else
				{
					this._DebitEncours.AnnuleBonnusCarte();
				}

				this.InformationHtml();
				this._FenetreVente.ControlRecherche.Focus();
			}
		}
        private void _ReCalculTotalDetvte()
        {
            // Promotions are validated first so line prices are final before they are summed.
            if (_Promo != null)
            {
                _Promo.ValidePromo();
            }

            // The total row is reset and rebuilt from every line. It holds quantity, total price,
            // tax-free total and the two theoretical totals in fixed slots 10 and 11.
            this._FenetreVente.ListDetvte.donneeTotal.data[this._FenetreVente.Qte.Index].Int64 = 0;
            this._FenetreVente.ListDetvte.donneeTotal.data[this._FenetreVente.PVT.Index].Decimal = 0;
            this._FenetreVente.ListDetvte.donneeTotal.data[this._FenetreVente.PVTHS.Index].Decimal = 0;
            this._FenetreVente.ListDetvte.donneeTotal.data[10].Decimal = 0; //total TTC Thé
            this._FenetreVente.ListDetvte.donneeTotal.data[11].Decimal = 0; //total Monaie Thé
            TotalDetVte = 0;
            foreach (GestionBase.ClassWrite.TDetVte item in this._FenetreVente.ListDetvte.ClassWrites)
            {
                TotalDetVte += item.PVT;
                this._FenetreVente.ListDetvte.donneeTotal.data[this._FenetreVente.Qte.Index].Int64 += item.QT_Vte;
                this._FenetreVente.ListDetvte.donneeTotal.data[this._FenetreVente.PVT.Index].Decimal += item.PVT;
                this._FenetreVente.ListDetvte.donneeTotal.data[this._FenetreVente.PVTHS.Index].Decimal += item.PVHS;
                this._FenetreVente.ListDetvte.donneeTotal.data[10].Decimal += item.PVTTC_Theo; //total TTC Thé
                // The converted amount is added only when a second currency exists. Otherwise this
                // line adds 0 to slot 11.
                decimal TotalMonaieThéo = 0;
                if (this.InfoVente.SDMonnaie != null)
                {
                    TotalMonaieThéo = this.InfoVente.SDMonnaie.ToConvert(item.PVT, this.InfoVente.Monnaie, Parametre.CurrentUser.Params.Comportement.TailleDecimal);                    
                }
                this._FenetreVente.ListDetvte.donneeTotal.data[11].Decimal += TotalMonaieThéo;    //total Monaie Thé
            }
                this._FenetreVente.TotalDebit = StringTotal();

                // Card totals are recalculated after the line totals, so they use the new sum.
                this._CalCulCarte();

                // The tax refund payment is set to the computed refund and its complement payment
                // to the negative of it: a refund of 12 gives 12 and -12.
                TModReg cMod = _DebitEncours.ModRegs.RechercherReg(ComportementReglement.Detaxe, ComportementReglement.Detaxe);
                if (cMod != null)
                {
                    decimal Montant = _CalCulDetaxe();
                    if (cMod.Rg != Montant)
                    {
                        // With floating refunds on, an amount already entered (non-zero) is kept.
                        // Only a zero amount, or any amount when floating is off, is overwritten.
                        if ((ParamVente.OptionVente.DetaxeFlottant && cMod.Rg != 0) == false)
                        {
                            // The payment's index in ModRegs is used as its row in ListReglement,
                            // which relies on both having the same order.
                            int Index = _DebitEncours.ModRegs.IndexOf(cMod);

                            this._FenetreVente.ListReglement.Items[Index].data[this._FenetreVente.Montant.Index].Decimal = Montant;
                            cMod.Rg = Montant;
                            _FenetreVente.ListReglement.Invalidate();
                            _ReCalculTotalReg(true);
                        }
                    }
                    // The refund payment is set enabled whether or not its amount changed.
                    cMod.Quarantaine = TypeQuarantaine.Enable;
                }

                // The complement is handled by the same rules as the refund above, with the
                // opposite sign.
                cMod = _DebitEncours.ModRegs.RechercherReg(ComportementReglement.Detaxe, ComportementReglement.COMPLDETAXE);
                if (cMod != null)
                {
                    decimal Montant = -_CalCulDetaxe();
                    if (cMod.Rg != Montant)
                    {
                        if ((ParamVente.OptionVente.DetaxeFlottant && cMod.Rg != 0) == false)
                        {
                            int Index = _DebitEncours.ModRegs.IndexOf(cMod);

                            this._FenetreVente.ListReglement.Items[Index].data[this._FenetreVente.Montant.Index].Decimal = Montant;
                            cMod.Rg = Montant;
                            _FenetreVente.ListReglement.Invalidate();
                            _ReCalculTotalReg(true);
                        }
                    }
                    cMod.Quarantaine = TypeQuarantaine.Enable;
                }

            this._FenetreVente.ListReglement.ActiveFocus = false;

            // The payment list is regenerated and the summary redrawn after all amounts are final.
            this._FenetreVente.ListReglement.GeneListeNonThread();
            this.InformationHtml();
        }
        #endregion
		//----------------------------------------------------------------------------------------
		private void ListDetvte_CanEditLine(Object sender, EventArgsEdit e)
        {            
        	Browse.BrowseClassWrites BrowseClassWrites = this._FenetreVente.ListDetvte;

			// Lines carrying internal card data cannot be edited. For any other line e.Valide is
			// left as the caller set it.
			if (BrowseClassWrites.SelectValide())
			{
                GestionBase.ClassWrite.TDetVte PossibleDetVte =
                    BrowseClassWrites.GetChampDeReference(e.Ligne)
						as GestionBase.ClassWrite.TDetVte;

                if (PossibleDetVte.DonneeCarteInterne != null)
                {
                    e.Valide = false;
                    return;
                }
			}
		}
        private void ListDetvte_SelectEdit(object sender, EventArgsEdit e)
        {
            BrowseClassWrites BrowseClassWrites = this._FenetreVente.ListDetvte;
            BColumnHeader Col = BrowseClassWrites.Columns[e.Colonne];
            // When the saved-discount column is edited with promotions on and the line has an
            // automatic discount, the editor is pre-filled with the discount as a fraction of the
            // full price.
            if (Col == _FenetreVente.RemSolde && ParamVente.OptionVente.Promotion)
            {
                GestionBase.ClassWrite.TDetVte DetVte =
                   BrowseClassWrites.GetChampDeReference(e.Ligne) as GestionBase.ClassWrite.TDetVte;
                if (DetVte.RemiseAuto != 0)
                {
                    if (DetVte.PV * DetVte.QT_Vte != 0)
                    {
                        // Worked through: PV 10 and QT_Vte 3 give 30. With PVT 24 and RemiseAuto
                        // -3 the sum is 21, so the editor shows 1 - 21/30 = 0.3.
                        e.ControlSaisie.Donnee = (Decimal)1 - Math.Abs((DetVte.RemiseAuto + DetVte.PVT) / Math.Abs(DetVte.PV * DetVte.QT_Vte));
                    }
                    else
                    {
                        // A zero full price shows 0 instead of dividing by zero.
                        e.ControlSaisie.Donnee = 0;
                    }
                }
            }
        }
		#endregion //methode privé
		#endregion //methode publique
		//----------------------------------------------------------------------------------------
	}
	#endregion
	//----------------------------------------------------------------------------------------
}
