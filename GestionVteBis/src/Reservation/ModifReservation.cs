/*
 * Lets a user create or change a customer reservation, quote or order, held in one CommandeClient
 * that every action goes through. SetBrowseContext can preset store, member and date before
 * EnCreation builds an empty document, while LoadingData and DataLoaded read an existing one and
 * lock its inputs. A scanned or chosen article code starts a background lookup that fills
 * _DictNoLibTailleDetCdeClientArgs with per-size prices and taxes, and the completion step adds
 * one unit and reloads the grid. Grid edits update both the row cells and the document, then
 * _TotalPV rebuilds the footer. Valider checks the fields, then saves in a background Traitment
 * and may report the new order back to the calling ListeReservation.
 */
using ObnoTor;
using TelleLio.Lieur;
using RenraLix;
using Browse;
using DesignProgress;
using GestionBase;
using InfosReaders;
using LectureCodeBarres;
using static LectureCodeBarres.QueVeuxTu;
using Listes;
using LoadResources;
using Parametre;
using static quaveZa.ParamVente;
using sydaZo.GestionCdes;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TemplateObjet;
using TemplateRecord;
using Templates;
using MelnoBex;
using PlugIns;
using MelnoBex.Templates;
using LienSGBDM;

namespace GestionVteBis.Reservation
{
	public class ModifReservation : BrowseForm
	{
		#region Declarations

		/// <summary>
		/// Wraps the line grid; it is created in the constructor.
		/// </summary>
		private GenericLieurFiche _GenericLieurFiche;

		/// <summary>
		/// Store number. SetBrowseContext sets it, and otherwise EnCreation takes it from the
		/// replication service. An empty string means no store was given.
		/// </summary>
		private string _No_Nagasin = "";
		/// <summary>
		/// Member passed in by SetBrowseContext. An empty string leaves the customer field free.
		/// </summary>
		private string _No_Membre = "";
		/// <summary>
		/// Date used for a new document and for the tax-rate lookup in LoadTaillesPV. It defaults
		/// to the moment the form is built unless SetBrowseContext replaces it.
		/// </summary>
		private DateTime _Date_Cde = DateTime.Now;

		/// <summary>
		/// Footer total of the price column, captured just before saving and handed to the calling
		/// list.
		/// </summary>
		private decimal _Total;
		/// <summary>
		/// Calling list. It is set only when SetBrowseContext got a non-empty store, and it
		/// receives the results of a newly saved order.
		/// </summary>
		private ListeReservation _ListeReservation;
		/// <summary>
		/// Document being edited. EnCreation or LoadingData create it, PasseNew converts it, and
		/// adds, edits, deletions and the save all act on it.
		/// </summary>
		private CommandeClient _CommandeClient;

		/// <summary>
		/// Price and tax arguments keyed by size number for the model scanned last. LoadTaillesPV
		/// fills it on the worker, and the scan completion reads it when calling AddQte.
		/// </summary>
		private Dictionary<string, DetailLigneCommandeClient.DetailCommandeClientArgs> _DictNoLibTailleDetCdeClientArgs = new Dictionary<string, DetailLigneCommandeClient.DetailCommandeClientArgs>();

		private ObnoTor.AvDateNull avDateNull1;
		private MelnoBex.VLabel vLabel1;
		private RenraLix.AvRechFile avClient;
		private MelnoBex.VLabel vLabel3;
		private MelnoBex.VLabel vLabel4;
		private MelnoBex.VTextBox vInfo;
		private BrowseReservation browseReservation1;
		private MelnoBex.VTabControl vTabControl1;
		private MelnoBex.VTabPage vTabPage1;
		private MelnoBex.VSeparator vSeparator1;
		private MelnoBex.VLabel vLabel5;
		private LectureCodeBarres.ControlCode controlCode1;
		private BColumnHeader bCodeModele;
		private BColumnHeader bNiveau1;
		private BColumnHeader bNiveau2;
		private BColumnHeader bNiveau3;
		private BColumnHeader bNiveau4;
		private BColumnHeader bCat1;
		private BColumnHeader bCat2;
		private BColumnHeader bCat3;
		private BColumnHeader bCat4;
		private BColumnHeader bMarque;
		private BColumnHeader bRFS;
		private BColumnHeader bTaille;
		private BColumnHeader bQte;
		private BColumnHeader bDate;
		private BColumnHeader bCollection;
		private VButtonTemplate vAnnuler;
		private VButtonTemplate vOk;
		private MelnoBex.VCheckBox vRappel;
		private MelnoBex.VLabel vLabel6;
		private AvRechFile avRechMagasin;
		private VButton vAdd;
		private VButtonTemplate vSupprimer;
		private BColumnHeader bPv;
		private BColumnHeader bPvt;
		private MelnoBex.VLabel vLabel2;
		private AvComboBoxEnum avTypeCde;
		private VButton vAction;
		private LienSGBDM.UIs.FileSchema fileCode;

		/// <summary>
		/// Context menu opened by the Action button. It holds the two quote actions built in the
		/// constructor.
		/// </summary>
		private VContextMenu _Menu = new VContextMenu();
		private MelnoBex.VMenuItem _DevisBase;
		private MelnoBex.VMenuItem _CdeClient;

        private System.ComponentModel.IContainer components;

		#endregion

		public ModifReservation()
		{
			this.InitializeComponent();
			// bCat2 is given the Collection format, the same as bCollection. bNiveau2 uses the
			// Famille format and bRFS the Sous_famille format.
			AutoFormat.ForceFormat(bCat1, Browse.FormatHeaderType.Categorie1);
			AutoFormat.ForceFormat(bCat2, Browse.FormatHeaderType.Collection);
			AutoFormat.ForceFormat(bCat3, Browse.FormatHeaderType.Categorie3);
			AutoFormat.ForceFormat(bCat4, Browse.FormatHeaderType.Categorie4);
			AutoFormat.ForceFormat(bCodeModele, Browse.FormatHeaderType.Modele);
			AutoFormat.ForceFormat(bCollection, Browse.FormatHeaderType.Collection);
			AutoFormat.ForceFormat(bMarque, Browse.FormatHeaderType.Marque);
			AutoFormat.ForceFormat(bNiveau1, Browse.FormatHeaderType.Niveau1);
			AutoFormat.ForceFormat(bNiveau2, Browse.FormatHeaderType.Famille);
			AutoFormat.ForceFormat(bNiveau3, Browse.FormatHeaderType.Niveau3);
			AutoFormat.ForceFormat(bNiveau4, Browse.FormatHeaderType.Niveau4);
			AutoFormat.ForceFormat(bRFS, Browse.FormatHeaderType.Sous_famille);

			browseReservation1.ActiveFocus = false;
			_GenericLieurFiche = new GenericLieurFicheR(browseReservation1);
			// Only orders, quotes and reservations can be chosen in the type list.
			avTypeCde.Filter(TypeCdeClient.Negoce, TypeCdeClient.Devis, TypeCdeClient.Reservation);

			// Both menu items go through PasseNew, one to make a new quote and one to make a
			// customer order from the current lines.
			_DevisBase = new MelnoBex.VMenuItem(LoadPack.Translate("Refaire un devis avec la même base"));
			_DevisBase.Click += delegate { PasseNew(TypeCdeClient.Devis); };
			_CdeClient = new MelnoBex.VMenuItem(LoadPack.Translate("Transformer le devis en commande client"));
			_CdeClient.Click += delegate { PasseNew(TypeCdeClient.Negoce); };
			this._Menu.MenuItems.Add(_DevisBase);
			this._Menu.MenuItems.Add(_CdeClient);
		}

		public void PasseNew(TypeCdeClient TypeClient)
		{
			// The current lines are carried into a new document of the given type, with number
			// "0". The form then returns to the creation state, with the type fixed.
			_CommandeClient.PasseEnNewCde(TypeClient, "0", _Date_Cde, DateTime.MinValue);
			this.Text = LoadPack.Translate("Création d'une réservation, d'un devis ou d'une commande clients");
			vRappel.Text = LoadPack.Translate("Rester en création");
			vLabel2.Text = LoadPack.StringFormat("à la date du : {0:d}", _CommandeClient.DateCde);
			avDateNull1.Date = _CommandeClient.Date_Annulation;
			// The date box is ticked only when a real date is stored; MinValue means none.
			avDateNull1.IsUsed = (avDateNull1.Date != DateTime.MinValue);
			avTypeCde.SelectedItem = _CommandeClient.CdeClient;
			// Header inputs are reopened for the new document and the type is frozen. vAction is
			// disabled, so the menu cannot be opened again from this form.
			avTypeCde.Enabled = false;
			avClient.Enabled = true;
			avDateNull1.Enabled = true;
			avRechMagasin.Enabled = true;
			controlCode1.Enabled = true;
			vAdd.Enabled = true;
			vSupprimer.Enabled = true;
			vAction.Enabled = false;
			browseReservation1.SaisieBox = true;
		}

		/// <summary>
		/// Prepares a blank document dated _Date_Cde with an empty line list. It then applies any
		/// store and member stored earlier by SetBrowseContext.
		/// </summary>
		public override void EnCreation()
		{
			this.Text = LoadPack.Translate("Création d'une réservation, d'un devis ou d'une commande clients");
			vRappel.Text = LoadPack.Translate("Rester en création");
			_CommandeClient = CommandeClient.CreateCommande(_Date_Cde, CurrentUser.Params);
			
			browseReservation1.Liste = new List<DonneeReservation>();
			vLabel2.Text = LoadPack.StringFormat("à la date du : {0:d}", _CommandeClient.DateCde);
			
			// A member passed in through SetBrowseContext locks the customer field.
			if (_No_Membre != "")
			{
				avClient.Enabled = false;
			}
			if (_No_Nagasin != "")
			{
				avRechMagasin.Enabled = false;
			}
			else
			{
				// With no store given, the store of the current replication service is used.
				_No_Nagasin = LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin;
			}

			avClient.Choix = _No_Membre;
			avRechMagasin.Choix = _No_Nagasin;

			// The quote actions are not offered while creating.
			vAction.Enabled = false;
		}

		/// <summary>
		/// Reads the existing document whose internal number is _No_Interne, inside the given
		/// Traitment. The same object is stored in _CommandeClient, which DataLoaded reads instead
		/// of its argument.
		/// </summary>
		protected override object LoadingData(Traitment ReadingTraitment)
		{
			_CommandeClient = CommandeClient.CreateFromNoCdeClient(ReadingTraitment, LienSGBDM.SGBDM.ListeConnexions, CurrentUser.Params, (string)_No_Interne);
			return _CommandeClient;
		}

		/// <summary>
		/// Fills the header from the loaded document and sets the title and reminder text for
		/// modification mode.
		/// </summary>
		protected override void DataLoaded(object LoadedData)
		{
			this.Text = LoadPack.Translate("Modification d'une réservation");
			vRappel.Text = LoadPack.Translate("Rester en modification");

			// In modification mode every input is locked, so the loaded document is read-only
			// apart from the free text.
			browseReservation1.Load(_CommandeClient, null);

			avClient.Choix = _CommandeClient.Client.NoMembre;
			avRechMagasin.Choix = _CommandeClient.No_Magasin;
			avDateNull1.Date = _CommandeClient.Date_Annulation;
			avDateNull1.IsUsed = (avDateNull1.Date != DateTime.MinValue);
			vLabel2.Text = LoadPack.StringFormat("à la date du : {0:d}", _CommandeClient.DateCde);
			vInfo.Text = _CommandeClient.Texte;
			avTypeCde.SelectedItem = _CommandeClient.CdeClient;
			avTypeCde.Enabled = false;
			avClient.Enabled = false;
			avDateNull1.Enabled = false;
			avRechMagasin.Enabled = false;
			controlCode1.Enabled = false;
			vAdd.Enabled = false;
			vSupprimer.Enabled = false;
			browseReservation1.SaisieBox = false;
			// The Action menu, for redoing a quote or turning it into an order, stays available
			// only for quotes.
			if (_CommandeClient.CdeClient != TypeCdeClient.Devis)
			{
				vAction.Enabled = false;
			}
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal: O'Neil becomes
		/// O''Neil. Null is returned as null.
		/// </summary>
		private static string EchapperSQL(string valeur)
		{
			return valeur == null ? null : valeur.Replace("'", "''");
		}

		#region VONGLET_A

		private void vOk_Click(object sender, EventArgs e)
		{
			// _Checked returns true when there is an error, so saving stops.
			if (_Checked()) return;
			_Enregistrement();
		}

		private bool _Checked()
		{
			// Each check runs even after an earlier one fails, so every bad field is flagged in
			// one pass. The validity-date check below does not set data_err, so it never blocks
			// the save.
			bool data_err = false;

			if (!avClient.CheckMustExist(true))
			{
				data_err = true;
			}
			if (!avRechMagasin.CheckMustExist(true))
			{
				data_err = true;
			}
			// The validity date, when ticked, must be a real date. Here the field is only
			// highlighted.
			if (avDateNull1.IsUsed && avDateNull1.Date == DateTime.MinValue)
			{
				new ObnoTor.VCtrlHotSpot(avDateNull1, 150994945);
			}

			return data_err;
		}

		/// <summary>
		/// Every UI value is copied into a local before the Traitment starts, so the worker
		/// delegate reads only these locals and _CommandeClient.
		/// </summary>
		private void _Enregistrement()
		{
			Traitment t;
			string no_membre = avClient.Choix;
			string no_magasin = avRechMagasin.Choix;
			DateTime dateCde = _CommandeClient.DateCde;
			string info = vInfo.Text;
			// When the box is unticked, MinValue is saved. DataLoaded reads that value back as an
			// unticked box.
			DateTime datepreviu = DateTime.MinValue;
			if (avDateNull1.IsUsed)
			{
				datepreviu = avDateNull1.Date;
			}
			string no_profil = "%nil%";
			TypeCdeClient cdeclient = (TypeCdeClient)avTypeCde.SelectedItem;

			// The total is read on the UI thread before the save starts, because the background
			// step must not touch the list.
			_Total = browseReservation1.donneeTotal.data[bPvt.Index].Decimal;

			// Captured before saving. An empty value marks a new document, and the completion
			// handler checks it.
			string nocde = _CommandeClient.NoCde;

			t = new Traitment();
			// The worker runs three steps in order: it looks up the address from the member,
			// writes the header into the document, and saves.
			t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
			{
                //Récupération des no_adresses à partir de no_membre.
                string no_adresses = "";
                SQLDirectReader readerAdresses = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, string.Format(
                    @"SELECT no_adresses FROM familleclient AS fc LEFT JOIN membre AS m ON(fc.no_familleclient = m.no_familleclient) WHERE m.no_membre = '{0}'",
                    EchapperSQL(no_membre)));
                // If several rows match, the last one wins. With no match, no_adresses stays
                // empty.
                readerAdresses.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                    {
					    while (SqlDataResult.DataReader.Read())
					    {
						    Reader.CancelCheck();
                            no_adresses = SqlDataResult.DataReader.GetString(0);
					    }
                    };
                readerAdresses.Execute(Source);

				// This runs after readerAdresses.Execute has returned, so no_adresses holds
				// whatever the reader found.
				_CommandeClient.SetCommandeClient(cdeclient, no_magasin, no_membre, no_adresses, dateCde,
					info, datepreviu, no_profil);
				// A null return leaves _EngOk and _No_Interne unchanged.
				NoReturns ret = _CommandeClient.Sauvegarde(new ContexteFrontEnd(Source));
				if (ret != null)
				{
					_EngOk = true;
					_No_Interne = ret.ReturnNo_Interne("si_entcdecli"); 
				}
			};
			// When Error is set, none of this runs and the form stays open.
			t.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
			{
				if (Error == null)
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
					// Only a new order (empty NoCde) sends its internal number, total, member and
					// type back to the calling list and closes it.
					if (_ListeReservation != null)
					{
						//recup si_entcdecli et montant total

						if (nocde == "")
						{
							_ListeReservation._No_Si_EntCdeCli = (string)_No_Interne;
							_ListeReservation._MontantTotal = _Total;
							_ListeReservation._No_MembreRet = no_membre;
							_ListeReservation._TypeCommande = cdeclient;
							_ListeReservation.DialogResult = DialogResult.OK;
							_ListeReservation.CloseForce();
						}
					}
				}
			};
			t.BeginExecute(this.FindForm());
		}

		/// <summary>
		/// Leaves with Cancel. Nothing is written to the document or the database.
		/// </summary>
		private void vAnnuler_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// The Get/Set pair maps the "stay in creation/modification" flag to vRappel. The designer
		/// hides that checkbox.
		/// </summary>
		public override void SetCanGetBack(bool Value)
		{
			vRappel.Checked = Value;
		}

		public override bool GetCanGetBack()
		{
			return vRappel.Checked;
		}

		#endregion VONGLET_A

		#region ResercheArticle sur code barre

		/// <summary>
		/// e.Parametre carries the model-criterion and size numbers of the scanned article.
		/// </summary>
		private void controlCode1_EvRechercheTerminee(object sender, EventArgsSelect e)
		{
			RetourArticle ra = (RetourArticle)e.Parametre;
			// Errors raised while building or starting the lookup are logged by the catch below,
			// and nothing is added.
			try
			{
				string No_Magasin;
				InfosProduit infosProdToAdd = InfosProduit.Empty;
				InfosTaille infosTailleToAdd = InfosTaille.Empty;

				// The store is read on the UI thread before the worker starts, and the delegate
				// uses this copy.
				No_Magasin = avRechMagasin.Choix;

				Traitment t;

				t = new Traitment();
				// The lookup runs inside a Traitment. Results are handed back through captured
				// locals that are only read in TraitmentComplete.
				t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
					{
						infosProdToAdd = InfosProduit.CreateFromNo(Source, LienSGBDM.SGBDM.ListeConnexions, "null", ra.No_CritMod);
						infosTailleToAdd = InfosTaille.CreateFromNo(Source, LienSGBDM.SGBDM.ListeConnexions, ra.No_LibTaille);
						// Prices and taxes are looked up for the chosen store at the order date
						// held in _Date_Cde.
						LoadTaillesPV(Source, ra.No_CritMod, No_Magasin, _Date_Cde);
					};

				t.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
					{
						if (Error != null)
						{
							// When the lookup fails, nothing is added and the code field keeps its
							// text.
							return;
						}
						// The dictionary must already hold the scanned size; LoadTaillesPV, run in
						// the step above, fills it. One unit is added per scan.
						DetailLigneCommandeClient data = _CommandeClient.AddQte(infosProdToAdd, infosTailleToAdd, 1, this._DictNoLibTailleDetCdeClientArgs[infosTailleToAdd.NoLibTaille]);
						browseReservation1.Load(_CommandeClient, data);
						controlCode1.Text = "";
						controlCode1.Focus();
					};

				t.BeginExecute(this);
			}
			catch( Exception err)
			{
				logger.RensarenLogs.logs.AddError( err );
			}
		}

		/// <summary>
		/// Runs one query with a row per article of the model in each store, giving the normal
		/// price, the lowest active sale price, two tax multipliers, the selected store's currency
		/// and the pm flag. It keeps the nearest-store row per size in the dictionary, then sends
		/// sizes found only in other stores to GuessPrice.
		/// </summary>
		private void LoadTaillesPV(Traitment Source, string No_CritMod, string No_Magasin, DateTime DateVte)
		{
			// Subquery for the lowest sale price of the article under the default tarification. It
			// counts only sale headers with quarantaine = 0 whose date range covers the database's
			// current date, not DateVte. For sale prices of 30 and 25 it yields 25, and with none
			// it yields NULL.
			string lesProduitsSolde = String.Format(
			"(SELECT MIN(psd.pvs) FROM prix_solde AS psd LEFT JOIN entsol AS entsol ON(entsol.no_entsol = psd.no_entsol) WHERE entsol.quarantaine = 0 AND current_date BETWEEN entsol.date_debut AND entsol.date_fin AND psd.no_article = a.no_article AND psd.no_tarification = '{0}')", 
			CurrentUser.Params.Comportement.TarificationDefaut);

			StringBuilder sbSql = new StringBuilder();
            // taxe1 and taxe2 are multipliers, not rates. A rate of 0.2 gives 1.2, and a missing
            // rate gives 1, which leaves the price unchanged.
            sbSql.AppendFormat("SELECT a.no_libtaille as libtaille, p.pv AS pv, {0} AS pvs, 1::numeric + COALESCE(tt1.taux, 0::numeric) AS taxe1, 1::numeric + COALESCE(tt2.taux, 0::numeric) AS taxe2, a.no_magasin, monmag.no_monnaies, c.pm " , lesProduitsSolde);
            sbSql.Append("FROM article AS a ");
            sbSql.Append("LEFT JOIN critmod c ON(c.no_critmod = a.no_critmod) ");
            sbSql.Append("LEFT JOIN modele mod ON (mod.no_modele = c.no_modele) ");
            sbSql.Append("LEFT JOIN magasin mag ON(mag.no_magasin = a.no_magasin) ");
            // monmag is the selected store, joined to every row. It supplies the currency, the
            // country for the tax joins and the code used for sorting.
            sbSql.AppendFormat("LEFT JOIN magasin AS monmag ON(monmag.no_magasin = '{0}') " , EchapperSQL(No_Magasin));
            // t1 is the tax of ordre 1 and t2 the tax of ordre 10, both for the model's tax group
            // in the selected store's country.
            sbSql.Append("LEFT JOIN taxe t1 ON(t1.no_groupe_taxe = mod.no_groupe_taxe AND t1.no_pays = monmag.no_pays AND t1.ordre = 1)");
            sbSql.Append("LEFT JOIN taxe t2 ON t2.no_groupe_taxe = mod.no_groupe_taxe AND t2.no_pays = monmag.no_pays AND t2.ordre = 10 ");
            // A tax rate applies when date_debut <= sale date < date_fin, so the end date is
            // exclusive.
            sbSql.AppendFormat("LEFT JOIN tauxtaxe tt1 ON(tt1.no_taxe = t1.no_taxe AND tt1.date_debut <= '{0}' AND tt1.date_fin > '{0}') ", StringSQL.FormatSQLDate(DateVte));
            sbSql.AppendFormat("LEFT JOIN tauxtaxe tt2 ON(tt2.no_taxe = t2.no_taxe AND tt2.date_debut <= '{0}' AND tt2.date_fin > '{0}') ", StringSQL.FormatSQLDate(DateVte));
            // Normal price under the user's default tarification.
            sbSql.AppendFormat("LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = '{0}') " , CurrentUser.Params.Comportement.TarificationDefaut);
            // The psd and entsol joins are not read by the selected columns. Extra rows they
            // produce collapse, because the dictionary keeps the first row per size.
            sbSql.AppendFormat("LEFT JOIN prix_solde AS psd ON(psd.no_article = a.no_article AND psd.no_tarification = '{0}') ", CurrentUser.Params.Comportement.TarificationDefaut);
			sbSql.Append("LEFT JOIN entsol AS entsol ON(entsol.no_entsol = psd.no_entsol AND current_date BETWEEN entsol.date_debut AND entsol.date_fin AND entsol.quarantaine = 0) ");
			// Only articles of the scanned model are returned.
			sbSql.AppendFormat("WHERE a.no_critmod = '{0}' ", EchapperSQL(No_CritMod));
            // Rows are sorted by how far each article's store code is from the selected store's
            // code. Since only the first row per size is kept below, each size takes the price row
            // of the nearest store. The selected store itself comes first, at distance 0.
            sbSql.Append("ORDER BY abs(monmag.code_magasin - mag.code_magasin) ");

			// Collects the sizes whose price must be recomputed. For example, with the selected
			// store coded 12 and other stores coded 10 and 15, a size missing from store 12 takes
			// its row from store 10 (distance 2) and is queued here.
			List<string> listetaille = new List<string>();
			bool pm = false;
			string no_monnaies = "";

			// The reader runs inside Source. CancelCheck is called on each row so the Traitment
			// can stop the read.
			SQLDirectReader readerTailles = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, sbSql.ToString());
			readerTailles.DatasTraitment +=
				delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
				{
					// The dictionary is rebuilt on every lookup, so it only ever holds the sizes
					// of the model scanned last. AddQte later reads it by size key.
					this._DictNoLibTailleDetCdeClientArgs.Clear();
					while (SqlDataResult.DataReader.Read())
					{
						Reader.CancelCheck();
						string libtaille = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("libtaille"));
						string mag = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_magasin"));
						// The first row per size wins. Later rows for the same size, from stores
						// further away, are ignored.
						if (!this._DictNoLibTailleDetCdeClientArgs.ContainsKey(libtaille))
						{
							// A size whose nearest row comes from another store is queued so
							// GuessPrice can recompute its price afterwards. pm and no_monnaies
							// end up holding the values of the last such row, and are shared by
							// every queued size.
							if (mag != No_Magasin)
							{
								listetaille.Add(libtaille);
								pm = SqlDataResult.DataReader.GetBoolean(SqlDataResult.DataReader.GetOrdinal("pm"));
								no_monnaies = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_monnaies"));
							}
							decimal pv = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("pv"));
							// With no active sale price (pvs is NULL), the sale price falls back
							// to the normal price.
							decimal pvs = pv;
							object pvsValue = SqlDataResult.DataReader.GetValue(SqlDataResult.DataReader.GetOrdinal("pvs"));
							if (! (pvsValue is DBNull))
							{
								pvs = Convert.ToDecimal(pvsValue);
							}
							// Arguments go in as sale price, normal price, first tax multiplier,
							// second tax multiplier and planned date. The planned date starts at
							// DateTime.MinValue, the no-date value.
							this._DictNoLibTailleDetCdeClientArgs.Add(libtaille, new DetailLigneCommandeClient.DetailCommandeClientArgs(pvs, pv,
								SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe1")),
								SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe2")),
								DateTime.MinValue));
						}
					}
				};
			readerTailles.Execute(Source);

			// This runs only after the reader has finished filling the dictionary. Each queued
			// size already has an entry, so the indexer below cannot miss.
			foreach (string libtaille in listetaille)
			{
				// Each queued size gets its price from GuessPrice using the shared pm and
				// no_monnaies, the selected store and the user's default currency, tarification
				// and decimal setting.
				RepGestionBase.Utilitaire.GuessPrice l = new RepGestionBase.Utilitaire.GuessPrice();
				l.FindPrice(Source, LienSGBDM.SGBDM.ListeConnexions, pm,
					No_CritMod, No_Magasin, libtaille, no_monnaies, CurrentUser.Params.Comportement.MonnaieDefaut,
					CurrentUser.Params.Comportement.TarificationDefaut,
					CurrentUser.Params.Comportement.TailleDecimal);
				// The guessed price replaces both the unit price incl. tax and the normal price,
				// so no sale reduction is left for these sizes.
				this._DictNoLibTailleDetCdeClientArgs[libtaille].Pvuttc = l.PV;
				this._DictNoLibTailleDetCdeClientArgs[libtaille].Pvuttc_normal = l.PV;
			}
		}

		#endregion ResercheArticle sur code barre

		#region VONGLET_B

		/// <summary>
		/// Acts only on a valid selection. The confirmation defaults to No (Button2).
		/// </summary>
		private void vSupprimer_Click(object sender, System.EventArgs e)
		{
			if (browseReservation1.SelectValide())
			{
				if (MessageBox.Show(this.FindForm(), LoadPack.Translate("Voulez-vous réellement supprimer cet enregistrement?")
					, LoadPack.Translate("Demande de confirmation"),
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					// The cell just past the last column holds the DonneeReservation object behind
					// the row.
					DonneeReservation d = (DonneeReservation)browseReservation1.Items[browseReservation1.Selected].data[browseReservation1.Columns.Count].donnee;
					// The row's whole quantity is cancelled in the document, and the grid is then
					// rebuilt from the document instead of being edited in place.
					_CommandeClient.Annulation(d.No_CritMod, d.No_LibTaille, d.Qte);
					browseReservation1.Load(_CommandeClient, null);
				}
			}
		}


		/// <summary>
		/// Fetches the edited row's DonneeReservation from the hidden cell. Each branch then
		/// updates the cell, the row object and the document so they agree.
		/// </summary>
		private void browseReservation1_ValideChampSaisie(object sender, EventArgsEdit e)
		{
			DonneeReservation d = (DonneeReservation)browseReservation1.Items[browseReservation1.Selected].data[browseReservation1.Columns.Count].donnee;

			if (e.Column == this.bQte)
			{
				int qte = Convert.ToInt32(e.ControlSaisie.Donnee);
				// The line total is quantity × unit price incl. tax, for example 3 × 12.50 =
				// 37.50. It is written before _TotalPV so the new value is counted.
				this.browseReservation1.Items[browseReservation1.Selected].data[bPvt.Index].donnee = qte * d.DetailLigneCommandeClient.Pvuttc;
				d.Qte = qte;
				// The line's current unit price is passed on, so only the quantity changes in the
				// document.
				_CommandeClient.ChangeQte(d.LigneCommandeClient.Produit, d.DetailLigneCommandeClient.Taille, qte, d.DetailLigneCommandeClient.Pvuttc);
				browseReservation1.Items[browseReservation1.Selected].data[e.Column.Index].donnee = qte;
				this._TotalPV();
			}
			else if (e.Column == this.bPv)
			{
				decimal pv = Convert.ToDecimal(e.ControlSaisie.Donnee);
				d.Pv = pv;
				// A price edit multiplies by the remaining quantity, Qte_restante, not by the
				// displayed quantity.
				this.browseReservation1.Items[browseReservation1.Selected].data[bPvt.Index].donnee = pv * d.DetailLigneCommandeClient.Qte_restante;
				// For example, a price of 15 with Qte_restante 2 gives a line total of 30.
				_CommandeClient.ChangeQte(d.LigneCommandeClient.Produit, d.DetailLigneCommandeClient.Taille, d.DetailLigneCommandeClient.Qte_restante, pv);
				browseReservation1.Items[browseReservation1.Selected].data[e.Column.Index].donnee = pv;
				this._TotalPV();
			}
			else if (e.Column == this.bDate)
			{
				DateTime datpre = (DateTime)e.ControlSaisie.Donnee;
				// DateTime.MinValue stands for "no planned date", and the cell is then shown empty
				// (null).
				if (datpre == DateTime.MinValue)
				{
					d.DatePre = DateTime.MinValue;
					d.DetailLigneCommandeClient.Date_Pre = DateTime.MinValue;
					this.browseReservation1.Items[browseReservation1.Selected].data[e.Column.Index].donnee = null;
				}
				else
				{
					try
					{
						d.DatePre = datpre;
						d.DetailLigneCommandeClient.Date_Pre = datpre;
						browseReservation1.Items[browseReservation1.Selected].data[e.Column.Index].donnee = d.DetailLigneCommandeClient.Date_Pre;
					}
					catch
					{
						// If the date setter throws, the edit is rejected and the cell keeps its
						// old value.
						e.Valide = false;
					}
				}
			}
			// Repaints the grid so the changed cells and footer show.
			browseReservation1.Invalidate();
		}

		/// <summary>
		/// Sums the total-price and quantity columns of every row into the footer. For rows 37.50/3
		/// and 20/1, the footer shows 57.50 and 4.
		/// </summary>
		private void _TotalPV()
		{
			// Locking on the list keeps the totals from being recomputed while another holder of
			// that lock changes the rows.
			lock (this.browseReservation1)
			{
				decimal pvt = 0;
				// The quantity sum is a long so that many lines can be added without int overflow.
				long qte = 0;
				foreach (BListViewItem d in browseReservation1.Items)
				{
					pvt += d.data[bPvt.Index].Decimal;
					qte += d.data[bQte.Index].Int64;
				}
				browseReservation1.donneeTotal.data[bPvt.Index].donnee = pvt;
				browseReservation1.donneeTotal.data[bQte.Index].donnee = qte;
			}
		}

		/// <summary>
		/// Runs after each grid build. For an existing document, vSupprimer keeps the state
		/// DataLoaded gave it.
		/// </summary>
		private void browseReservation1_ApresConstructionListe(object sender, EventBrowseArgs e)
		{
			// Si nouvelle commande, on rajoute la possibilité de supprimer même en un seul exemplaire
			if (_CommandeClient.NoCde == "")
			{
				// For a new order, deletion is allowed whenever at least one line exists.
				vSupprimer.Enabled = !(browseReservation1.Items.Count == 0);
			}
		}

		#endregion VONGLET_B

		private void ModifReservation_Load(object sender, System.EventArgs e)
		{
			// Sends Alt+C, which matches the "&Client" label mnemonic, so focus starts on the
			// customer field.
			System.Windows.Forms.SendKeys.Send("%c");
		}

		/// <summary>
		/// Opens the article helper for the selected store's currency, the default tarification and
		/// _Date_Cde, owned by this form. The choice is handled when the parent is reactivated.
		/// </summary>
		private void vAdd_Click(object sender, System.EventArgs e)
		{
			AideArticle i = new AideArticle(
				OptionVente.ListeDesMagasin,
				OptionVente.LigneCommande,
				OptionVente.LigneDateCommande,
				CurrentUser.Params.Comportement.TarificationDefaut,
				_Date_Cde,
				LienSGBDM.SGBDM.Magasins.GetByNo(this.avRechMagasin.Choix).Monnaie.NoMonnaie,
				this.avRechMagasin.Choix
				);
			i.ApresParentReactive += new System.EventHandler(aideArticle_ApresParentReactive);
			i.ShowOwned(this.FindForm());
		}

		/// <summary>
		/// Only an OK close is used. The trimmed code is handed to the code field's search, the
		/// same path a typed code takes.
		/// </summary>
		private void aideArticle_ApresParentReactive(object sender, System.EventArgs e)
		{
			if (((System.Windows.Forms.Form)sender).DialogResult == DialogResult.OK)
			{
				string ret = ((AideArticle)sender).Ret.Trim();
				this.controlCode1.RechercheParCode(ret);
			}
		}


		/// <summary>
		/// EnCreation reads the values stored here, so this must run before it for the presets to
		/// apply. Data that is not an object array is ignored.
		/// </summary>
		public override void SetBrowseContext(object Data)
		{
			if (Data is Object[])
			{
				object[] o = (object[])Data;
				// An empty store number in o[0] leaves the form unconfigured. Otherwise o[0] is
				// the store, o[1] the member, o[2] the order date, and the owner must be a
				// ListeReservation.
				if ((string)o[0] != "")
				{
					_No_Nagasin = (string)o[0];
					_No_Membre = (string)o[1];
					_Date_Cde = (DateTime)o[2];
					avRechMagasin.Enabled = false;
					_ListeReservation = (ListeReservation)this.Owner;
				}
			}
		}

		/// <summary>
		/// Returns the delete instruction for the order header with the given reference and
		/// quarantine value.
		/// </summary>
		protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
		{
			return GestionBase.Delete.Si_EntCdeCli(reference, Quarantaine);
		}

		/// <summary>
		/// Point(0, Height) opens the menu at the bottom-left corner of the Action button.
		/// </summary>
		private void vAction_Click(object sender, System.EventArgs e)
		{
			this._Menu.Show(vAction, new Point(0, vAction.Height));
		}

		/// <summary>
		/// Disposes the designer container on explicit disposal, then defers to the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.avDateNull1 = new ObnoTor.AvDateNull();
            this.vLabel1 = new MelnoBex.VLabel();
            this.avClient = new RenraLix.AvRechFile();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vInfo = new MelnoBex.VTextBox();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.browseReservation1 = new GestionVteBis.Reservation.BrowseReservation();
            this.bCodeModele = new Listes.BColumnHeader();
            this.bNiveau1 = new Listes.BColumnHeader();
            this.bNiveau2 = new Listes.BColumnHeader();
            this.bNiveau3 = new Listes.BColumnHeader();
            this.bNiveau4 = new Listes.BColumnHeader();
            this.bTaille = new Listes.BColumnHeader();
            this.bQte = new Listes.BColumnHeader();
            this.bPv = new Listes.BColumnHeader();
            this.bPvt = new Listes.BColumnHeader();
            this.bDate = new Listes.BColumnHeader();
            this.bRFS = new Listes.BColumnHeader();
            this.bMarque = new Listes.BColumnHeader();
            this.bCat1 = new Listes.BColumnHeader();
            this.bCat2 = new Listes.BColumnHeader();
            this.bCat3 = new Listes.BColumnHeader();
            this.bCat4 = new Listes.BColumnHeader();
            this.bCollection = new Listes.BColumnHeader();
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.vLabel5 = new MelnoBex.VLabel();
            this.controlCode1 = new LectureCodeBarres.ControlCode();
            this.fileCode = new LienSGBDM.UIs.FileSchema(this.components);
            this.vAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.vRappel = new MelnoBex.VCheckBox();
            this.vLabel6 = new MelnoBex.VLabel();
            this.avRechMagasin = new RenraLix.AvRechFile();
            this.vAdd = new MelnoBex.VButton();
            this.vSupprimer = new MelnoBex.Templates.VButtonTemplate();
            this.vLabel2 = new MelnoBex.VLabel();
            this.avTypeCde = new MelnoBex.AvComboBoxEnum();
            this.vAction = new MelnoBex.VButton();
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // avDateNull1
            // 
            this.avDateNull1.BackColor = System.Drawing.SystemColors.Control;
            this.avDateNull1.IsUsed = false;
            this.avDateNull1.Location = new System.Drawing.Point(217, 64);
            this.avDateNull1.Name = "avDateNull1";
            this.avDateNull1.Size = new System.Drawing.Size(125, 20);
            this.avDateNull1.TabIndex = 3;
            this.vToolTip.SetToolTip(this.avDateNull1, "");
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(3, 64);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(208, 22);
            this.vLabel1.TabIndex = 2;
            this.vLabel1.Text = "&Date de validité";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // avClient
            // 
            this.avClient.BackColor = System.Drawing.SystemColors.Control;
            this.avClient.FormSize = new System.Drawing.Size(0, 0);
            this.avClient.IgnoreRef = "";
            this.avClient.Location = new System.Drawing.Point(217, 37);
            this.avClient.Name = "avClient";
            this.avClient.PreActiveRechereche = true;
            this.avClient.PreChampRecherche = "champ";
            this.avClient.PreLienRecherche = "no_membre";
            this.avClient.PreSQLRecherche = "membre";
            this.avClient.PreTableRecherche = "re_client";
            this.avClient.Size = new System.Drawing.Size(176, 21);
            this.avClient.SQLAddJointure = "LEFT JOIN familleclient AS f ON(membre.no_familleclient = f.no_familleclient)";
            this.avClient.TabIndex = 1;
            this.avClient.TableToUse = RenraLix.AvRechFile.table.Membre;
            this.avClient.Titre = "";
            this.vToolTip.SetToolTip(this.avClient, "");
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(3, 37);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(45, 22);
            this.vLabel3.TabIndex = 0;
            this.vLabel3.Text = "&Client";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(428, 9);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(217, 22);
            this.vLabel4.TabIndex = 11;
            this.vLabel4.Text = "&Informations complémentaires ";
            this.vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel4, "");
            // 
            // vInfo
            // 
            this.vInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vInfo.ForceColor = false;
            this.vInfo.Location = new System.Drawing.Point(428, 35);
            this.vInfo.Multiline = true;
            this.vInfo.Name = "vInfo";
            this.vInfo.Size = new System.Drawing.Size(275, 76);
            this.vInfo.TabIndex = 12;
            this.vToolTip.SetToolTip(this.vInfo, "");
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Location = new System.Drawing.Point(6, 117);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(697, 290);
            this.vTabControl1.TabIndex = 13;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.browseReservation1);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(689, 264);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Articles réservés";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            // 
            // browseReservation1
            // 
            this.browseReservation1.AllowDrop = true;
            this.browseReservation1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseReservation1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseReservation1.BCreer = null;
            this.browseReservation1.BModifier = null;
            this.browseReservation1.BSelect = null;
            this.browseReservation1.BSupprimer = null;
            this.browseReservation1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseReservation1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseReservation1.ColorGrille = System.Drawing.Color.LightGray;
            this.browseReservation1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseReservation1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseReservation1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseReservation1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseReservation1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bCodeModele,
            this.bNiveau1,
            this.bNiveau2,
            this.bNiveau3,
            this.bNiveau4,
            this.bTaille,
            this.bQte,
            this.bPv,
            this.bPvt,
            this.bDate,
            this.bRFS,
            this.bMarque,
            this.bCat1,
            this.bCat2,
            this.bCat3,
            this.bCat4,
            this.bCollection});
            this.browseReservation1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseReservation1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseReservation1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseReservation1.LigneTotal = true;
            this.browseReservation1.Location = new System.Drawing.Point(0, 0);
            this.browseReservation1.Name = "browseReservation1";
            this.browseReservation1.SaisieBox = true;
            this.browseReservation1.SelectNiveauTree = 0;
            this.browseReservation1.Size = new System.Drawing.Size(689, 264);
            this.browseReservation1.TabIndex = 0;
            this.browseReservation1.TailleHeader = 20;
            this.browseReservation1.Tailleligne = 18;
            this.browseReservation1.TailleSupHeader = 20;
            this.browseReservation1.Text = "browseReservation1";
            this.vToolTip.SetToolTip(this.browseReservation1, "");
            this.browseReservation1.TreeColumn = null;
            this.browseReservation1.TypeFormSaisie = "";
            this.browseReservation1.ValideChampSaisie += new Listes.BListView.PEdit(this.browseReservation1_ValideChampSaisie);
            this.browseReservation1.ApresConstructionListe += new Listes.EventBrowse(this.browseReservation1_ApresConstructionListe);
            // 
            // bCodeModele
            // 
            this.bCodeModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCodeModele.ColForeColor = System.Drawing.Color.Black;
            this.bCodeModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCodeModele.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCodeModele.IconPackImg = null;
            this.bCodeModele.ListView = this.browseReservation1;
            this.bCodeModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCodeModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCodeModele.Width = 90;
            // 
            // bNiveau1
            // 
            this.bNiveau1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNiveau1.ColForeColor = System.Drawing.Color.Black;
            this.bNiveau1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNiveau1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bNiveau1.IconPackImg = null;
            this.bNiveau1.ListView = this.browseReservation1;
            this.bNiveau1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bNiveau1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNiveau1.Width = 60;
            // 
            // bNiveau2
            // 
            this.bNiveau2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNiveau2.ColForeColor = System.Drawing.Color.Black;
            this.bNiveau2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNiveau2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bNiveau2.IconPackImg = null;
            this.bNiveau2.ListView = this.browseReservation1;
            this.bNiveau2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bNiveau2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNiveau2.Width = 60;
            // 
            // bNiveau3
            // 
            this.bNiveau3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNiveau3.ColForeColor = System.Drawing.Color.Black;
            this.bNiveau3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNiveau3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bNiveau3.IconPackImg = null;
            this.bNiveau3.ListView = this.browseReservation1;
            this.bNiveau3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bNiveau3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNiveau3.Width = 60;
            // 
            // bNiveau4
            // 
            this.bNiveau4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNiveau4.ColForeColor = System.Drawing.Color.Black;
            this.bNiveau4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNiveau4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bNiveau4.IconPackImg = null;
            this.bNiveau4.ListView = this.browseReservation1;
            this.bNiveau4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bNiveau4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNiveau4.Width = 60;
            // 
            // bTaille
            // 
            this.bTaille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTaille.ColForeColor = System.Drawing.Color.Black;
            this.bTaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTaille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bTaille.FormatChamp = Listes.ColumnCasing.Upper;
            this.bTaille.IconPackImg = null;
            this.bTaille.ListView = this.browseReservation1;
            this.bTaille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bTaille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTaille.Text = "Taille";
            this.bTaille.Width = 60;
            // 
            // bQte
            // 
            this.bQte.AutoTotal = true;
            this.bQte.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bQte.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bQte.ColForeColor = System.Drawing.Color.Black;
            this.bQte.ColonneEdit = true;
            this.bQte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bQte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bQte.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bQte.IconPackImg = null;
            this.bQte.ListView = this.browseReservation1;
            this.bQte.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bQte.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bQte.Text = "Quantité";
            this.bQte.TypeSaisie = 2;
            this.bQte.Width = 60;
            // 
            // bPv
            // 
            this.bPv.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPv.ColForeColor = System.Drawing.Color.Black;
            this.bPv.ColonneEdit = true;
            this.bPv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPv.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPv.FormatChamp = Listes.ColumnCasing.Decimal;
            this.bPv.IconPackImg = null;
            this.bPv.ListView = this.browseReservation1;
            this.bPv.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPv.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPv.Text = "Prix de ventes";
            this.bPv.TypeSaisie = 1;
            this.bPv.Width = 60;
            // 
            // bPvt
            // 
            this.bPvt.AutoTotal = true;
            this.bPvt.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPvt.ColForeColor = System.Drawing.Color.Black;
            this.bPvt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPvt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPvt.FormatChamp = Listes.ColumnCasing.Decimal;
            this.bPvt.IconPackImg = null;
            this.bPvt.InfoToolTip = "Prix de vente total de l\'article";
            this.bPvt.ListView = this.browseReservation1;
            this.bPvt.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPvt.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPvt.Text = "Prix de ventes total";
            this.bPvt.Width = 60;
            // 
            // bDate
            // 
            this.bDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDate.ColForeColor = System.Drawing.Color.Black;
            this.bDate.ColonneEdit = true;
            this.bDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bDate.FormatChamp = Listes.ColumnCasing.Date;
            this.bDate.IconPackImg = null;
            this.bDate.ListView = this.browseReservation1;
            this.bDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDate.Text = "Date prévisionnelle";
            this.bDate.TypeSaisie = 3;
            this.bDate.Width = 60;
            // 
            // bRFS
            // 
            this.bRFS.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRFS.ColForeColor = System.Drawing.Color.Black;
            this.bRFS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRFS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bRFS.IconPackImg = null;
            this.bRFS.ListView = this.browseReservation1;
            this.bRFS.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bRFS.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRFS.Width = 90;
            // 
            // bMarque
            // 
            this.bMarque.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMarque.ColForeColor = System.Drawing.Color.Black;
            this.bMarque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMarque.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bMarque.IconPackImg = null;
            this.bMarque.ListView = this.browseReservation1;
            this.bMarque.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bMarque.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMarque.Width = 90;
            // 
            // bCat1
            // 
            this.bCat1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCat1.ColForeColor = System.Drawing.Color.Black;
            this.bCat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCat1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCat1.IconPackImg = null;
            this.bCat1.ListView = this.browseReservation1;
            this.bCat1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCat1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCat1.Width = 60;
            // 
            // bCat2
            // 
            this.bCat2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCat2.ColForeColor = System.Drawing.Color.Black;
            this.bCat2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCat2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCat2.IconPackImg = null;
            this.bCat2.ListView = this.browseReservation1;
            this.bCat2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCat2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCat2.Width = 60;
            // 
            // bCat3
            // 
            this.bCat3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCat3.ColForeColor = System.Drawing.Color.Black;
            this.bCat3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCat3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCat3.IconPackImg = null;
            this.bCat3.ListView = this.browseReservation1;
            this.bCat3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCat3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCat3.Width = 60;
            // 
            // bCat4
            // 
            this.bCat4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCat4.ColForeColor = System.Drawing.Color.Black;
            this.bCat4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCat4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCat4.IconPackImg = null;
            this.bCat4.ListView = this.browseReservation1;
            this.bCat4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCat4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCat4.Width = 60;
            // 
            // bCollection
            // 
            this.bCollection.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCollection.ColForeColor = System.Drawing.Color.Black;
            this.bCollection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCollection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCollection.IconPackImg = null;
            this.bCollection.ListView = this.browseReservation1;
            this.bCollection.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCollection.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCollection.Width = 60;
            // 
            // vSeparator1
            // 
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Location = new System.Drawing.Point(410, 9);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(12, 102);
            this.vSeparator1.TabIndex = 10;
            this.vSeparator1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            this.vSeparator1.VerticalSeparator = true;
            // 
            // vLabel5
            // 
            this.vLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabel5.AutoSize = true;
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(3, 418);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(63, 13);
            this.vLabel5.TabIndex = 6;
            this.vLabel5.Text = "C&ode article";
            this.vToolTip.SetToolTip(this.vLabel5, "");
            // 
            // controlCode1
            // 
            this.controlCode1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.controlCode1.Champs = "code";
            this.controlCode1.FileSchema = this.fileCode;
            this.controlCode1.ForceColor = false;
            this.controlCode1.KeepDisplay = false;
            this.controlCode1.Location = new System.Drawing.Point(109, 415);
            this.controlCode1.Name = "controlCode1";
            this.controlCode1.Size = new System.Drawing.Size(176, 20);
            this.controlCode1.TabIndex = 7;
            this.vToolTip.SetToolTip(this.controlCode1, "");
            this.controlCode1.TypeRecherche = LectureCodeBarres.TypeRecherche.Article;
            this.controlCode1.EvRechercheTerminee += new System.EventHandler<LectureCodeBarres.EventArgsSelect>(this.controlCode1_EvRechercheTerminee);
            // 
            // fileCode
            // 
            this.fileCode.Table = "code";
            // 
            // vAnnuler
            // 
            this.vAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnuler.IconSize = 32;
            this.vAnnuler.Image = null;
            this.vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnuler.ImageFromIconPack = "Annuler";
            this.vAnnuler.Location = new System.Drawing.Point(628, 442);
            this.vAnnuler.MultiLineLabel = true;
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vAnnuler.TabIndex = 16;
            this.vAnnuler.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
            this.vAnnuler.UseVisualStyleBackColor = true;
            this.vAnnuler.Click += new System.EventHandler(this.vAnnuler_Click);
            // 
            // vOk
            // 
            this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vOk.IconSize = 32;
            this.vOk.Image = null;
            this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOk.ImageFromIconPack = "Ok";
            this.vOk.Location = new System.Drawing.Point(547, 442);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 15;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // vRappel
            // 
            this.vRappel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vRappel.AutoSize = true;
            this.vRappel.BackColor = System.Drawing.Color.Transparent;
            this.vRappel.ImageFromIconPack = null;
            this.vRappel.Location = new System.Drawing.Point(6, 447);
            this.vRappel.Name = "vRappel";
            this.vRappel.Size = new System.Drawing.Size(15, 14);
            this.vRappel.TabIndex = 14;
            this.vToolTip.SetToolTip(this.vRappel, "");
            this.vRappel.UseVisualStyleBackColor = true;
            this.vRappel.Visible = false;
            // 
            // vLabel6
            // 
            this.vLabel6.BackColor = System.Drawing.Color.Transparent;
            this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel6.Location = new System.Drawing.Point(3, 89);
            this.vLabel6.Name = "vLabel6";
            this.vLabel6.Size = new System.Drawing.Size(208, 22);
            this.vLabel6.TabIndex = 4;
            this.vLabel6.Text = "&Magasin";
            this.vLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel6, "");
            // 
            // avRechMagasin
            // 
            this.avRechMagasin.BackColor = System.Drawing.SystemColors.Control;
            this.avRechMagasin.FormSize = new System.Drawing.Size(0, 0);
            this.avRechMagasin.IgnoreRef = "";
            this.avRechMagasin.Location = new System.Drawing.Point(217, 90);
            this.avRechMagasin.Name = "avRechMagasin";
            this.avRechMagasin.PreActiveRechereche = false;
            this.avRechMagasin.Size = new System.Drawing.Size(176, 21);
            this.avRechMagasin.TabIndex = 5;
            this.avRechMagasin.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.avRechMagasin.Titre = "";
            this.vToolTip.SetToolTip(this.avRechMagasin, "");
            // 
            // vAdd
            // 
            this.vAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vAdd.IconSize = 32;
            this.vAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAdd.ImageFromIconPack = "Modifier";
            this.vAdd.Location = new System.Drawing.Point(291, 413);
            this.vAdd.MultiLineLabel = true;
            this.vAdd.Name = "vAdd";
            this.vAdd.Size = new System.Drawing.Size(75, 23);
            this.vAdd.TabIndex = 8;
            this.vAdd.Text = "A&jouter";
            this.vToolTip.SetToolTip(this.vAdd, "Ajoute un enregistrement à la liste");
            this.vAdd.UseVisualStyleBackColor = true;
            this.vAdd.Click += new System.EventHandler(this.vAdd_Click);
            // 
            // vSupprimer
            // 
            this.vSupprimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vSupprimer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vSupprimer.IconSize = 32;
            this.vSupprimer.Image = null;
            this.vSupprimer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vSupprimer.ImageFromIconPack = "Supprimer";
            this.vSupprimer.Location = new System.Drawing.Point(372, 413);
            this.vSupprimer.MultiLineLabel = true;
            this.vSupprimer.Name = "vSupprimer";
            this.vSupprimer.Size = new System.Drawing.Size(83, 23);
            this.vSupprimer.TabIndex = 9;
            this.vSupprimer.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vSupprimer, "Supprime l\'enregistrement actuellement sélectionné");
            this.vSupprimer.UseVisualStyleBackColor = true;
            this.vSupprimer.Click += new System.EventHandler(this.vSupprimer_Click);
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(217, 9);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(176, 21);
            this.vLabel2.TabIndex = 17;
            this.vLabel2.Text = "Réservation :";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // avTypeCde
            // 
            this.avTypeCde.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avTypeCde.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avTypeCde.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avTypeCde.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avTypeCde.DropDownWidth = 126;
            this.avTypeCde.Enumeration = "RepCommon.TypeCdeClient, RepCommon";
            this.avTypeCde.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avTypeCde.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avTypeCde.FormattingEnabled = true;
            this.avTypeCde.Location = new System.Drawing.Point(6, 9);
            this.avTypeCde.Name = "avTypeCde";
            this.avTypeCde.Size = new System.Drawing.Size(205, 21);
            this.avTypeCde.TabIndex = 19;
            this.vToolTip.SetToolTip(this.avTypeCde, "");
            // 
            // vAction
            // 
            this.vAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAction.IconSize = 32;
            this.vAction.ImageFromIconPack = null;
            this.vAction.Location = new System.Drawing.Point(547, 413);
            this.vAction.MultiLineLabel = true;
            this.vAction.Name = "vAction";
            this.vAction.Size = new System.Drawing.Size(156, 23);
            this.vAction.TabIndex = 20;
            this.vAction.Text = "Ac&tion";
            this.vToolTip.SetToolTip(this.vAction, "");
            this.vAction.UseVisualStyleBackColor = true;
            this.vAction.Click += new System.EventHandler(this.vAction_Click);
            // 
            // ModifReservation
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vAnnuler;
            this.ClientSize = new System.Drawing.Size(715, 477);
            this.Controls.Add(this.vAction);
            this.Controls.Add(this.avTypeCde);
            this.Controls.Add(this.vSupprimer);
            this.Controls.Add(this.vAdd);
            this.Controls.Add(this.avRechMagasin);
            this.Controls.Add(this.vLabel6);
            this.Controls.Add(this.vRappel);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnuler);
            this.Controls.Add(this.controlCode1);
            this.Controls.Add(this.vLabel5);
            this.Controls.Add(this.vSeparator1);
            this.Controls.Add(this.vTabControl1);
            this.Controls.Add(this.vInfo);
            this.Controls.Add(this.vLabel4);
            this.Controls.Add(this.vLabel3);
            this.Controls.Add(this.avClient);
            this.Controls.Add(this.vLabel2);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.avDateNull1);
            this.MinimumSize = new System.Drawing.Size(700, 400);
            this.Name = "ModifReservation";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.ModifReservation_Load);
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
