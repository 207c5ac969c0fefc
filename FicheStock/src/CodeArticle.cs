/*
 * Shows, for the model selected in the stock sheet's list, a tree of its codes per size with stock
 * and averaged purchase and sale prices, filtered by store, tarification and an optional purchase
 * currency. ContextControlChanged turns the list's reference field into a WHERE filter and calls
 * UpdateData, which builds the join text and regenerates browse2 only when either text differs
 * from its cached copy. As rows load, browse2 hands them to AddToTree, which groups consecutive
 * rows of the same size and store currency under the first one. Store, tarification and currency
 * changes call UpdateData again, and a label editor can be opened for the selected row after a
 * rights check.
 */
using System;
using System.Windows.Forms;
using ObnoTor.FormFlottante;
using LienSGBDM;
using TemplateObjet;
using RepGestionBase.Utilitaire.MessageLog;
using LanveTo;
using RepCommon;

namespace FicheStock
{
	partial class CodeArticle : TabForm
	{
		#region Déclarations

		/// <summary>
		/// Last WHERE text and table text given to browse2; UpdateData compares new texts with
		/// these so an unchanged list is not reloaded.
		/// </summary>
		private string _CacheRef = "";
		private string _BaseQuery = "";
		private string _CacheRefTable = "";
		/// <summary>
		/// Size number and currency symbol of the current group head in AddToTree; -1 and "" mean
		/// no group has started yet.
		/// </summary>
		private long _Notaille = -1;
		private string _Symbole = "";

		/// <summary>
		/// Becomes true once a model has been shown, which lets a currency change trigger a reload.
		/// </summary>
		private bool _PreLec;
		public IModele infoModele1;
		/// <summary>
		/// Group head under which AddToTree moves the following rows of the same size and symbol.
		/// </summary>
		private Listes.BListViewItem branche;

		#endregion

		#region Initialisation

		/// <summary>
		/// The model info control is built before the designer code and then placed in vPanel1,
		/// which stays hidden until the form floats.
		/// </summary>
		public CodeArticle()
		{
			// On crée le conteneur des infos du modèle
			this.infoModele1 = new IModele();

			InitializeComponent();

			vPanel1.Visible = false;
			vPanel1.Controls.Add(this.infoModele1);
			vPanel1.Height = this.infoModele1.Height + 4;
			this.infoModele1.Dock = DockStyle.Top;

			// From here browse2 passes loaded rows to AddToTree, which builds the size groups.
			browse2.procGT = AddToTree;

			avRechFileTarification.Enabled = false;
			avRechFileTarification.Choix = Parametre.CurrentUser.Params.Comportement.TarificationDefaut;

			if (!Parametre.Params.DesignMode)
			{
				// The event is static, so CodeArticle_FormClosed removes this handler; the direct
				// call aligns the store list with the current store set right away.
				FSMere.EvModificationDesMagasins += FSMere_EvModificationDesMagasins;
				FSMere_EvModificationDesMagasins(this, new FSMere.EventArgsListMagasin(FSMere.ListMagasin));
			}
			// The purchase-currency columns stay hidden until a currency is checked, and are drawn
			// with the empty-price formatter.
			bPa2.NonVisible = true;
			bPamp2.NonVisible = true;
			bPre_Pa2.NonVisible = true;

			bPamp2.procStyle = new RepCommon.ProcedureFormatage.PTransform(RepCommon.ProcedureFormatage.PPrixVide);
			bPa2.procStyle = new RepCommon.ProcedureFormatage.PTransform(RepCommon.ProcedureFormatage.PPrixVide);
			bPre_Pa2.procStyle = new RepCommon.ProcedureFormatage.PTransform(RepCommon.ProcedureFormatage.PPrixVide);
			
			// Restores the saved currency choice; CodeArticle_FormClosed writes it back under the
			// same keys.
			monnaiesAchat1.Check = (bool)Parametre.CurrentUser.ConfortParams.GetParam("Code article SF", "monnaiesAchat1.Check", false);
			monnaiesAchat1.Choix = (string)Parametre.CurrentUser.ConfortParams.GetParam("Code article SF", "monnaiesAchat1.Choix", "");

			// Les tailles
			Browse.AutoFormat.ForceFormat(bTaille, Browse.FormatHeaderType.Taille, "l");

			Browse.AutoFormat.AutoColonnesPrix(browse2);

			// On active la sauvegarde de la liste
			browse2.NomDeSauveGarde = "browse2" + GetType().ToString();
			
		}

		/// <summary>
		/// Reactivates every store, then deactivates each one whose number is absent from the
		/// event's list, so only listed stores stay selectable.
		/// </summary>
		private void FSMere_EvModificationDesMagasins(object sender, FSMere.EventArgsListMagasin e)
		{
			// On recale les magasins disponibles
			avMagasin1.SetAllMagasinActive();
			foreach (InfosReaders.InfosMagasin entrep in avMagasin1.MagasinsDispo)
			{
				avMagasin1.SetActivity(entrep, e.ListMagasin.Contains(entrep.NoMagasin));
			}
		}

		/// <summary>
		/// Only when hosted in an FSMere does this control mirror the parent's current store; the
		/// direct call copies its present selection, and the parent's closing saves settings.
		/// </summary>
		private void CodeArticle_Load(object sender, EventArgs e)
		{
			Form fParent = Parent.FindForm();
			if (fParent is FSMere)
			{
				RenraLix.AvMagasin currentMag = ((FSMere)fParent).CurrentMagasin;
				currentMag.DataChanged += CurrentMagasin_DataChanged;
				CurrentMagasin_DataChanged(currentMag, EventArgs.Empty);
				fParent.FormClosed += CodeArticle_FormClosed;
			}
			avMagasin1.DataChanged += avMagasin1_DataChanged;
			avRechFileTarification.DataValidated += avRechFileTarification_DataValidated;

			// On regarde si on bloque ou non les prix d'achat
			if (!SGBDM.Replicateur.CurrentRights.ContainsAll(new JaldaNex.CSTRights[] { (JaldaNex.CSTRights)244}))
			{
				bPA.NonVisible = true;
				bPAMP.NonVisible = true;
				bPre_pa.NonVisible = true;
				bPa_HC.NonVisible = true;
			}
		}

		private void CodeArticle_FormClosed(object sender, FormClosedEventArgs e)
		{
			Parametre.CurrentUser.ConfortParams.SetParam("Code article SF", "monnaiesAchat1.Check", monnaiesAchat1.Check);
			Parametre.CurrentUser.ConfortParams.SetParam("Code article SF", "monnaiesAchat1.Choix", monnaiesAchat1.Choix);
			if (!Parametre.Params.DesignMode)
			{
				FSMere.EvModificationDesMagasins -= FSMere_EvModificationDesMagasins;
			}
		}

		private void CurrentMagasin_DataChanged(object sender, EventArgs e)
		{
			avMagasin1.SelectedMagasin = ((RenraLix.AvMagasin)sender).SelectedMagasin;
			avMagasin1.Checked = ((RenraLix.AvMagasin)sender).Checked;
		}

		#endregion

		#region Gestion du formulaire

		/// <summary>
		/// Ce formulaire dépend du browse de la fiche stock !
		/// </summary>
		public override void ContextControlChanged(Control ContextControl, bool IsVisible)
		{
			// Hiding and contexts other than a Browse are ignored, so the list keeps its last
			// model.
			if (IsVisible && ContextControl is Browse.Browse)
			{
				Form f = ContextControl.FindForm();
				if (f is FSMere)
				{
					FSMere Fs = f as FSMere;
					Browse.Browse brw = ContextControl as Browse.Browse;

					// On met à jour les infos du modèle
					infoModele1.BrowseRef = ContextControl as Browse.Browse;
					infoModele1.ModifInfo(Fs.InfoCurrentModele);
					browse2.Text = infoModele1.NomDuModele();

					// On met à jour les infos sur les codes
					string CritGen = brw.ChampDeReference.ToString();
					// An empty reference is replaced by "0", as UpdateData does for the store.
					if (CritGen == "") CritGen = "0";
					
					_BaseQuery = String.Format("c.code IS not null AND cc.no_critmod = '{0}'", EchapperSQL(CritGen));
					
					// On met à jour les données
					_PreLec = true;
					UpdateData();
				}
			}

			base.ContextControlChanged(ContextControl, IsVisible);
		}

		/// <summary>
		/// Doubles single quotes so a value stays inside its SQL literal, and turns null into an
		/// empty string; for example O'Neil becomes O''Neil.
		/// </summary>
		private static string EchapperSQL(string valeur)
		{
			return (valeur ?? "").Replace("'", "''");
		}

		/// <summary>
		/// Builds the table text from the current store, tarification and currency, then refreshes
		/// browse2 when the filter or the table text changed.
		/// </summary>
		private void UpdateData()
		{
			string baseQuery = _BaseQuery;
			string specialQuery = "";
			string noMonnaieAchat = "0";
			// The currency is used only when checked and chosen; otherwise "0" is joined.
			if (monnaiesAchat1.Check && monnaiesAchat1.Choix != "")
			{
				noMonnaieAchat = monnaiesAchat1.Choix;
			}
			string tarification = EchapperSQL(avRechFileTarification.Choix);
			string magasin = EchapperSQL(avMagasin1.Choix);
			// A model with no article yet has no store: "0" keeps the article join a valid
			// comparison (it matches no article), as for the currency above.
			if (magasin == "") magasin = "0";
			noMonnaieAchat = EchapperSQL(noMonnaieAchat);
			// Unchecked, the article join is limited to the chosen store; checked, articles of
			// every store are joined and aggregated. Each inner Format runs first, so its {1} is
			// today's date while the outer {1} is the store.
			if (!avMagasin1.Checked)
			{
				specialQuery = String.Format("critcode AS cc LEFT JOIN code AS c ON (c.no_code = cc.no_code) LEFT JOIN article AS a ON (a.no_critmod = cc.no_critmod AND a.no_libtaille = cc.no_libtaille AND a.no_magasin = '{1}') " +
						String.Format("LEFT JOIN (SELECT ps.pvs AS pvs, em.no_magasin, ps.no_article, 0 As quarantaine FROM entsolmagasin AS em " +
						"LEFT JOIN entsol AS es ON(em.no_entsol = es.no_entsol) LEFT JOIN prix_solde AS ps ON (ps.no_entsol = es.no_entsol) " +
						"WHERE es.date_debut <= '{1}' AND es.date_fin >= '{1}' AND es.quarantaine = 0 AND ps.no_tarification = '{0}') AS es " +
						"ON(es.no_magasin = a.no_magasin AND es.no_article = a.no_article) ", tarification, StringSQL.FormatSQLDate(DateTime.Now)) +
						"LEFT JOIN libtaille AS l ON (cc.no_libtaille = l.no_libtaille) LEFT JOIN prix_tarification AS pt ON (a.no_article = pt.no_article AND pt.no_tarification = '{0}') " +
						"LEFT JOIN pamonnaies AS pa ON(pa.no_monnaies = '{3}' AND pa.no_article = a.no_article) " +
						"LEFT JOIN monnaies AS mo ON(pa.no_monnaies = mo.no_monnaies) " +
						"LEFT JOIN magasin AS ma ON(ma.no_magasin = a.no_magasin) " +
						"LEFT JOIN monnaies AS mon ON(ma.no_monnaies = mon.no_monnaies) ", tarification, magasin, StringSQL.FormatSQLDate(DateTime.Now), noMonnaieAchat);
			}
			else
			{
				specialQuery = String.Format("critcode AS cc LEFT JOIN code AS c ON (c.no_code = cc.no_code) LEFT JOIN article AS a ON (a.no_critmod = cc.no_critmod AND a.no_libtaille = cc.no_libtaille) " +
						"LEFT JOIN libtaille AS l ON (a.no_libtaille = l.no_libtaille) LEFT JOIN magasin AS m ON (a.no_magasin = m.no_magasin) " +
						"LEFT JOIN prix_tarification AS pt ON (a.no_article = pt.no_article AND pt.no_tarification = '{0}') " +
						String.Format("LEFT JOIN (SELECT ps.pvs AS pvs, em.no_magasin, ps.no_article, 0 As quarantaine FROM entsolmagasin AS em " +
						"LEFT JOIN entsol AS es ON(em.no_entsol = es.no_entsol) LEFT JOIN prix_solde AS ps ON (ps.no_entsol = es.no_entsol) " +
						"WHERE es.date_debut <= '{1}' AND es.date_fin >= '{1}' AND es.quarantaine = 0 AND ps.no_tarification = '{0}') AS es " +
						"ON(es.no_magasin = a.no_magasin AND es.no_article = a.no_article) ", tarification, StringSQL.FormatSQLDate(DateTime.Now)) +
						"LEFT JOIN pamonnaies AS pa ON(pa.no_monnaies = '{3}' AND pa.no_article = a.no_article) " +
						"LEFT JOIN monnaies AS mo ON(pa.no_monnaies = mo.no_monnaies) " +
						"LEFT JOIN magasin AS ma ON(ma.no_magasin = a.no_magasin) " +
						"LEFT JOIN monnaies AS mon ON(ma.no_monnaies = mon.no_monnaies) ", tarification, magasin, StringSQL.FormatSQLDate(DateTime.Now), noMonnaieAchat);
			}

			// Either a new non-empty filter or a new table text triggers a reload; setting both
			// texts before GeneListe makes the regenerated list use them together.
			if ((_BaseQuery != "" && _CacheRef != baseQuery) || (specialQuery != "" && _CacheRefTable != specialQuery))
			{
				browse2.SqlAddWhere = baseQuery;
				browse2.SqlAddTable = specialQuery;

				_CacheRef = baseQuery;
				_CacheRefTable = specialQuery;
				browse2.GeneListe();
			}
		}

		#endregion

		#region Fonctions de suppression / ajout des categories

		/// <summary>
		/// Rows arrive ordered by size order, store currency symbol, type and code, so rows of one
		/// group are consecutive and each group needs only the last key.
		/// </summary>
		private void AddToTree(System.Data.IDataReader Reader, int Pos, Browse.BrowseColumnHeader[] Columns, Listes.BListViewItemCollection ItemsColl)
		{
			bStyle1.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant2;
			bStyle2.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant3;

			// Type 1 and 2 rows get appearance 2 or 3 on every cell; the two case styles take
			// their colors from the user's theme on each row.
			int type = Reader.GetInt32(Reader.GetOrdinal("type"));
			if (type == 1)
			{
				for (int i = 0; i < browse2.Columns.Count; i++)
				{
					ItemsColl[ItemsColl.Count - 1].data[i].Apparence = 2;
				}
			}
			else if (type == 2)
			{
				for (int i = 0; i < browse2.Columns.Count; i++)
				{
					ItemsColl[ItemsColl.Count - 1].data[i].Apparence = 3;
				}
			}
			// A first row means a new load, so the previous group key is forgotten.
			if (ItemsColl.Count <= 1)
			{
				_Notaille = -1;
				_Symbole = "";
			}

			long NoTaille = Reader.GetInt64(Reader.GetOrdinal("no_libtaille"));
			string Symbole = String.Format("{0}", Reader.GetString(Reader.GetOrdinal("symbole")));

			// A new size or symbol makes this row the head of a new, collapsed group.
			if (_Notaille != NoTaille || _Symbole != Symbole)
			{
				_Notaille = NoTaille;
				_Symbole = Symbole;

				// On ajoute la branche principale
				branche = ItemsColl[ItemsColl.Count - 1];
				branche.CloseTree();
			}
			else
			{
				// Otherwise every cell except column 1, the code, is emptied and the row is moved
				// under the head. For example rows (S, €, A), (S, €, B), (M, €, C): A heads, B
				// shows only its code under A, C starts a new group.
				Listes.BListViewItem moveItem = ItemsColl[ItemsColl.Count - 1];

				for (int i = 0; i < browse2.Columns.Count; i++)
				{
					if (i != 1)
					{
						ItemsColl[ItemsColl.Count - 1].data[i].donnee = null;
					}
				}

				ItemsColl.RemoveTree(moveItem);
				ItemsColl.AddTree(moveItem, branche);
			}
		}

		#endregion

		#region Events contrôles

		/// <summary>
		/// Changes are applied only while the form is visible; UpdateData's cache skips reloads
		/// that would give the same query.
		/// </summary>
		private void avMagasin1_DataChanged(object sender, EventArgs e)
		{
			if (IsVisible)
			{
				UpdateData();
			}
		}

		private void avRechFileTarification_DataValidated(object sender, EventArgs e)
		{
			if (IsVisible)
			{
				UpdateData();
			}
		}

		#endregion

		#region Events système

		/// <summary>
		/// Floating shows the close button and the model info panel; docking hides them again.
		/// </summary>
		private void CodeArticle_EventFlotant(object sender, EventArgs e)
		{
			vButton1.Visible = true;
			vPanel1.Visible = true;
		}

		private void CodeArticle_EventEncrage(object sender, EventArgs e)
		{
			vPanel1.Visible = false;
			vButton1.Visible = false;
		}
		
		private void vButton1_Click(object sender, EventArgs e)
		{
			CloseFlotante();
		}
		
		#endregion

		/// <summary>
		/// The label button is enabled only for a valid selection whose custom value in slot 2 is
		/// neither empty nor "0".
		/// </summary>
		private void browse2_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (browse2.SelectValide())
			{
				if (Convert.ToString(browse2.GetCustomData(browse2.Selected, 2)) != "" && Convert.ToString(browse2.GetCustomData(browse2.Selected, 2)) != "0")
				{
					vButtonEtq.Enabled = true;
				}
				else
				{
					vButtonEtq.Enabled = false;
				}
			}
			else
			{
				vButtonEtq.Enabled = false;
			}
		}

		private void vButton2_Click(object sender, EventArgs e)
		{
			if (browse2.SelectValide())
			{
				// Without right 159 an authorization prompt is shown, and _AutorisationEffectuee
				// opens the editor once it succeeds.
				if (!(SGBDM.Replicateur.CurrentRights.ContainsAll(new JaldaNex.CSTRights[] { (JaldaNex.CSTRights)159 })))
				{
					VBVerrou.Autorisation((JaldaNex.CSTRights)159, this.FindForm(), new MsgLogin(), new TemplateDelegateP<object>(this._AutorisationEffectuee));
				}
				else
				{
					DisplayEditEtiquettes();
				}
			}
		}

		private void _AutorisationEffectuee(params object[] data)
		{
			DisplayEditEtiquettes();
		}

		private void DisplayEditEtiquettes()
		{
			Etiquette.EditEtiquette EditEtiqT = new FicheStock.Etiquette.EditEtiquette();
			// Passes slot 2 of the selected row, the model code and the size text of column 0
			// formatted like the size column.
			EditEtiqT.ChangeToModele(Convert.ToString(browse2.GetCustomData(browse2.Selected, 2)), this.infoModele1.CodeModele, this.browse2.Items[browse2.Selected].data[0].formatText(this.bTaille));
			EditEtiqT.ShowOwned(this.FindForm());
		}
		
		/// <summary>
		/// Checking a currency shows the three currency columns only if the user holds right 244,
		/// the same right that shows the purchase columns in CodeArticle_Load; unchecking always
		/// hides them.
		/// </summary>
		private void monnaiesAchat1_EvChangement(object sender, EventArgs e)
		{
			if (monnaiesAchat1.Check)
			{
				if (SGBDM.Replicateur.CurrentRights.ContainsAll(new JaldaNex.CSTRights[] { (JaldaNex.CSTRights)244 }))
				{
					bPa2.NonVisible = false;
					bPamp2.NonVisible = false;
					bPre_Pa2.NonVisible = false;
				}
				else
				{
					bPa2.NonVisible = true;
					bPamp2.NonVisible = true;
					bPre_Pa2.NonVisible = true;
				}
				
				// UpdateData joins the chosen currency into the list's whole table text. Before any
				// model has been shown there is no base filter, so the refresh is skipped.
				if (_PreLec)
				{
					// On met à jour les données
					_CacheRefTable = "";
					// Clearing the cached table text makes the check in UpdateData pass, so the
					// list reloads even if the join text is unchanged.
					UpdateData();
				}
				browse2.RefreshColumns();
			}
			else
			{
				bPa2.NonVisible = true;
				bPamp2.NonVisible = true;
				bPre_Pa2.NonVisible = true;
				browse2.RefreshColumns();
			}
		}
	}
}
