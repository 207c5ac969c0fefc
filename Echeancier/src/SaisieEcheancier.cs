/*
 * Provides a record-entry control for creating or editing a payment schedule (échéancier) on a
 * supplier invoice. The user picks a supplier and a société or magasin, attaches reception and
 * order bons, and the control totals them and computes the échéances through ManageEcheancier.
 * SetBrowseContext must run first, because it creates the manager that every handler reads.
 * Database work runs in Traitment background jobs, and the controls are updated only in their
 * completion handlers. Most edits lead to RecalculMontantEtFrais for the totals and
 * CallComputeEcheances for the schedule. SaveData validates the form, copies it into the manager
 * and sends the resulting instruction to the replicator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DesignProgress;
using LienSGBDM;
using RepCommon;
using RepGestionSQL;
using RepGestionBase.Replication;
using RepClient;
using TemplateObjet;
using TemplateRecord;
using MelnoBex;
using MelnoBex.Templates;

using logger;
using LoadResources;
using ObnoTor;
using ObnoTor.HotSpot;
using Listes;

namespace Echeancier
{
	public partial class SaisieEcheancier : RecordObjectControl
	{
		/// <summary>
		/// Browse of the calling screen, regenerated after a successful save. It may be null, and
		/// SaveData checks for that.
		/// </summary>
		private Browse.Browse _BrowseToRefresh;
		/// <summary>
		/// Holds the échéancier state (bons, deleted lists, échéances, totals) shared by every
		/// handler. It is created in SetBrowseContext, so no handler may run before that call.
		/// </summary>
		private ManageEcheancier _ManageEcheancier;
		/// <summary>
		/// Amount the schedule has to cover. It is derived from the form fields each time it is
		/// read and is not stored.
		/// </summary>
		public decimal TotalAPayer
		{
			get
			{
				// The base is TTC when the tax box is checked and HT otherwise; frais are added
				// and the avoir deducted. Example: TTC 1200, frais 50, avoir 100 gives 1150; with
				// the box unchecked and HT 1000 it gives 950.
				if (vCheckBoxTTC.Checked)
					return schemaNumericUpDownMontantTTC.Value + vNumericUpDownFrais.Value - schemaNumericUpDownAvoir.Value;
				else
					return vNumericUpDownMontantHT.Value + vNumericUpDownFrais.Value - schemaNumericUpDownAvoir.Value;
			}
		}
		/// <summary>
		/// Country code of the selected société or magasin, filled by the lookups in their
		/// validation handlers. RecalculMontantEtFrais compares it with each bon's supplier
		/// country. It keeps its previous value when a lookup finds no row.
		/// </summary>
		string _CurrentPays = String.Empty;

		public SaisieEcheancier()
		{
			InitializeComponent();
			// The échéances list is built by BuildBrowseEcheances from the manager's in-memory
			// échéances rather than by a SQL query.
			listeEcheances.ThreadStart = BuildBrowseEcheances;
			// Forces the display formats of the entête-code and price columns of both bon browses,
			// passing the table alias each format relies on.
			Browse.AutoFormat.ForceFormat(bColCodeEntete, Browse.FormatHeaderType.Code_Ent, "e");
			Browse.AutoFormat.ForceFormat(bColPAHT, Browse.FormatHeaderType.MonnaieMag, "mon");
			Browse.AutoFormat.ForceFormat(bColFrais, Browse.FormatHeaderType.MonnaieMag, "mon");
			Browse.AutoFormat.ForceFormat(bColCodeEnteteCde, Browse.FormatHeaderType.Code_Ent, "e");
			Browse.AutoFormat.ForceFormat(bColPAHTCde, Browse.FormatHeaderType.MonnaieMag, "mon");
		}
		#region RecordControl
		protected override string GetSQLTableName()
		{
			// Table this record control edits.
			return "entech";
		}
		protected override string GetTitleOnCreate()
		{
			return "Création d'un échéancier";
		}
		protected override string GetTitleOnUpdate()
		{
			return "Modification d'un échéancier";
		}
		/// <summary>
		/// Must be called before any user event, since it creates _ManageEcheancier. Data is an
		/// object array: index 0 is the échéancier number, or "" for a new one; index 1 is the
		/// browse to refresh; an optional index 2 is a list of reception bon numbers to preload.
		/// </summary>
		public override void SetBrowseContext(Object Data)
		{
			/*
			 * Data comprend
			 *		0 = NoEcheancier ou ""
			 *		1 = browse à raffraichir
			 * De plus, on peut passer un objet de type system.collections.generic.list<string> pour charger dès le départ
			 * calcul des échéances un ou plusieurs bons de réception
			 */
			Object[] ObjData = (Object[])Data;
			string NoEcheancier = (string)ObjData[0];
			_ManageEcheancier = new ManageEcheancier(NoEcheancier, Parametre.CurrentUser.Params);
			_BrowseToRefresh = (Browse.Browse)ObjData[1];
			// Subscribed before any load, so that every schedule computation refreshes
			// listeEcheances.
			_ManageEcheancier.FinishedComputeEcheances += _ManageEcheancier_FinishedComputeEcheances;
			// A null or empty preload list is ignored. A non-empty one is loaded in the
			// background, and its bons then drive the supplier, scope and frais fields.
			if (ObjData.Length > 2)
			{
				List<string> NoRec = (List<string>)ObjData[2];
				if (NoRec != null && NoRec.Count > 0)
					LoadBonsReception(NoRec);
			}
			// For an existing échéancier, the supplier and payment-count choices are frozen and
			// the Echéances tab is removed, so its editors are no longer shown.
			if (_ManageEcheancier.NoEcheancier != "")
			{
				avRechFileFournisseur.Enabled = false;
				vRadioButtonEnUneFois.Enabled = false;
				vRadioButtonEnDeuxFois.Enabled = false;
				vRadioButtonEnTroisFois.Enabled = false;
				vRadioButtonEnQuatreFois.Enabled = false;
				vTabControlEcheancier.TabPages.Remove(vTabPageEcheances);
				//Chargement de l'échéancier
				this.LoadEcheancier();
			}

		}
		private void LoadEcheancier()
		{
			// The manager reads the échéancier on the background job; the controls are filled only
			// in LoadEcheancierComplete.
			Traitment t = new Traitment();
			t.TraitmentProc += new Traitment.TraitmentEventHandler(delegate(Traitment Source, ProgressStats Stats)
			{
				_ManageEcheancier.LoadFromNoEcheancier(Source, SGBDM.ListeConnexions, _ManageEcheancier.NoEcheancier);
			});
			t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(this.LoadEcheancierComplete);
			t.BeginExecute(this.FindForm());
		}
		
		private void LoadEcheancierComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			// On error nothing is filled, and the form keeps its designer defaults.
			if (Error == null)
			{
				avRechFileFournisseur.Choix = _ManageEcheancier.NoFournisseur;
				// Magasin and société are assigned only when the loaded values are neither null
				// nor empty.
				if (_ManageEcheancier.NoMagasin != null && _ManageEcheancier.NoMagasin != String.Empty)
					avRechFileMagasin.Choix = _ManageEcheancier.NoMagasin;
				if (_ManageEcheancier.NoSociete != null && _ManageEcheancier.NoSociete != String.Empty)
					avRechFileSociete.Choix = _ManageEcheancier.NoSociete;
				// Magasin mode is chosen when the magasin field is filled, otherwise société mode.
				// Both radio handlers run on any change of state, since neither of them tests
				// Checked.
				if (avRechFileMagasin.Choix != String.Empty)
					vRadioButtonMagasin.Checked = true;
				else
					vRadioButtonSociete.Checked = true;
				vTextBoxNumFacture.Text = _ManageEcheancier.NumFacture;
				avDateFacture.Date = _ManageEcheancier.DateFacture;
				vNumericUpDownMontantHT.Value = _ManageEcheancier.MontantHT;
				schemaNumericUpDownMontantTTC.Value = _ManageEcheancier.MontantTTC;
				vNumericUpDownFrais.Value = _ManageEcheancier.Frais;
				schemaNumericUpDownAvoir.Value = _ManageEcheancier.Avoir;
				vCheckBoxTTC.Checked = _ManageEcheancier.TTC;
				// Both browses regenerate from the bon numbers the manager just loaded, through
				// their EventAvantGesliste filters.
				browseBonsReception.GeneListe();
				browseBonsCde.GeneListe();
				// The payment-count radio follows the number of stored échéances. Counts 1 to 3
				// map directly; 4 and any other count, including 0, select four payments.
				// NbPaiementsChanged then runs but does not recompute, because the échéancier
				// number is set.
				switch (_ManageEcheancier.Echeances.Count)
				{
					case 1:
						vRadioButtonEnUneFois.Checked = true;
						break;
					case 2:
						vRadioButtonEnDeuxFois.Checked = true;
						break;
					case 3:
						vRadioButtonEnTroisFois.Checked = true;
						break;
					case 4:
					default:
						vRadioButtonEnQuatreFois.Checked = true;
						break;
				}
			}
		}
		/// <summary>
		/// Loads the given reception bons into the manager with an IN filter on e.no_entmvt.
		/// LoadBonsReceptionComplete then derives the supplier, the scope and the frais from them.
		/// </summary>
		private void LoadBonsReception(List<string> bonsRec)
		{
			Traitment t = new Traitment();
			t.TraitmentProc += new Traitment.TraitmentEventHandler(delegate(Traitment Source, ProgressStats Stats)
			{
				_ManageEcheancier.LoadBonsReception(Source, SGBDM.ListeConnexions, String.Format("e.no_entmvt IN ({0})", StringSQL.GenerationIN(bonsRec)));
			});
			t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(this.LoadBonsReceptionComplete);
			t.BeginExecute(this.FindForm());
		}
		private void LoadBonsReceptionComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null)
			{
				// An empty result leaves the form unchanged.
				if (_ManageEcheancier.BonsReception.Count == 0)
					return;
				// Each flag stays true only while every bon shares the first bon's value: the
				// first pass records the values and the later passes compare against them.
				// Example: bons from suppliers F1, F1 and F2 clear boolNoFourn on the third pass.
				bool boolNoFourn = true;
				bool boolNoSoc = true;
				bool boolNoMag = true;
				string NoFourn = "";
				string NoSoc = "";
				string NoMag = "";
				bool bFirst = true;
				decimal decTotalFrais = 0;
				foreach (KeyValuePair<string, ManageBonsReception> kvp in _ManageEcheancier.BonsReception)
				{
					decTotalFrais += kvp.Value.Frais;
					if (NoFourn != "" && NoFourn != kvp.Value.NoFournisseur)
						boolNoFourn = false;
					if (NoSoc != "" && NoSoc != kvp.Value.NoSociete)
						boolNoSoc = false;
					if (NoMag != "" && NoMag != kvp.Value.NoMagasin)
						boolNoMag = false;
					if (bFirst)
					{
						NoFourn = kvp.Value.NoFournisseur;
						NoSoc = kvp.Value.NoSociete;
						NoMag = kvp.Value.NoMagasin;
						bFirst = false;
					}
				}
				// Frais start as the sum of the loaded bons' frais, replacing any earlier value.
				vNumericUpDownFrais.Value = decTotalFrais;
				if (boolNoFourn)
					avRechFileFournisseur.Choix = NoFourn;
				// A shared magasin takes precedence over a shared société. When neither is shared,
				// the scope fields are left as they were.
				if (boolNoMag)
				{
					vRadioButtonMagasin.Checked = true;
					avRechFileMagasin.Choix = NoMag;
					avRechFileMagasin.OnDataChanged();
				}
				else if (boolNoSoc)
				{
					vRadioButtonSociete.Checked = true;
					avRechFileSociete.Choix = NoSoc;
					avRechFileSociete.OnDataChanged();
				}
				browseBonsReception.GeneListe();
			}

		}
		private void LoadBonsCommande(List<string> bonsCde)
		{
			Traitment t = new Traitment();
			t.TraitmentProc += new Traitment.TraitmentEventHandler(delegate(Traitment Source, ProgressStats Stats)
			{
				_ManageEcheancier.LoadBonsCommande(Source, SGBDM.ListeConnexions, String.Format("e.no_entcde IN ({0})", StringSQL.GenerationIN(bonsCde)));
			});
			t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(this.LoadBonsCommandeComplete);
			t.BeginExecute(this.FindForm());
		}
		private void LoadBonsCommandeComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null)
			{
				if (_ManageEcheancier.BonsCommande.Count == 0)
					return;
				bool boolNoFourn = true;
				bool boolNoSoc = true;
				bool boolNoMag = true;
				string NoFourn = "";
				string NoSoc = "";
				string NoMag = "";
				bool bFirst = true;
				foreach (KeyValuePair<string, ManageBonsCommande> kvp in _ManageEcheancier.BonsCommande)
				{
					if (NoFourn != "" && NoFourn != kvp.Value.NoFournisseur)
						boolNoFourn = false;
					if (NoSoc != "" && NoSoc != kvp.Value.NoSociete)
						boolNoSoc = false;
					if (NoMag != "" && NoMag != kvp.Value.NoMagasin)
						boolNoMag = false;
					if (bFirst)
					{
						NoFourn = kvp.Value.NoFournisseur;
						NoSoc = kvp.Value.NoSociete;
						NoMag = kvp.Value.NoMagasin;
						bFirst = false;
					}
				}
				if (boolNoFourn)
					avRechFileFournisseur.Choix = NoFourn;
				if (boolNoMag)
				{
					vRadioButtonMagasin.Checked = true;
					avRechFileMagasin.Choix = NoMag;
				}
				else if (boolNoSoc)
				{
					vRadioButtonSociete.Checked = true;
					avRechFileSociete.Choix = NoSoc;
				}
				browseBonsCde.GeneListe();
			}

		}
		#endregion
		#region Evènements radioButton société/magasin
		/// <summary>
		/// Société mode: the magasin field is cleared and locked, so only one scope field carries a
		/// value.
		/// </summary>
		private void vRadioButtonSociete_CheckedChanged(object sender, EventArgs e)
		{
			avRechFileSociete.Enabled = true;
			avRechFileMagasin.ResetObject();
			avRechFileMagasin.Enabled = false;
		}

		/// <summary>
		/// Magasin mode: the société field is cleared and locked, mirroring the société handler.
		/// </summary>
		private void vRadioButtonMagasin_CheckedChanged(object sender, EventArgs e)
		{
			avRechFileMagasin.Enabled = true;
			avRechFileSociete.ResetObject();
			avRechFileSociete.Enabled = false;
		}
		#endregion
		#region Evènement sur le fournisseur
		/// <summary>
		/// After a supplier change, bons from other suppliers are dropped, then the totals, the
		/// échéances and the add buttons are recomputed. An empty supplier drops nothing.
		/// </summary>
		private void avRechFileFournisseur_DataValidated(object sender, EventArgs e)
		{
			string NewNoFourn = avRechFileFournisseur.Choix;
			List<string> NoRec = new List<string>();
			foreach (KeyValuePair<string, ManageBonsReception> kvp in _ManageEcheancier.BonsReception)
			{
				if (NewNoFourn != "")
					if (NewNoFourn != kvp.Value.NoFournisseur)
						NoRec.Add(kvp.Key);
			}

			List<string> NoCde = new List<string>();
			foreach (KeyValuePair<string, ManageBonsCommande> kvp in _ManageEcheancier.BonsCommande)
			{
				if (avRechFileFournisseur.Choix != "")
					if (avRechFileFournisseur.Choix != kvp.Value.NoFournisseur)
						NoCde.Add(kvp.Key);
			}
			// A browse is regenerated only when something was removed from it.
			if (NoRec.Count > 0)
			{
				PurgeRec(NoRec);
				browseBonsReception.GeneListe();
			}
			if (NoCde.Count > 0)
			{
				PurgeCde(NoCde);
				browseBonsCde.GeneListe();
			}
			// Totals and the schedule are recomputed on every validation, even when nothing was
			// purged.
			RecalculMontantEtFrais();
			CallComputeEcheances();
			EnableAjoutBonAndPurge(NewNoFourn, avRechFileMagasin.Choix, avRechFileSociete.Choix);

		}
		/// <summary>
		/// For a new échéancier, removed bons are simply dropped and the deleted list is emptied.
		/// For an existing one, each removed number is also recorded in BonsReceptionDeleted, which
		/// the manager keeps alongside the remaining bons.
		/// </summary>
		private void PurgeRec(List<string> NoRec)
		{
			if (_ManageEcheancier.NoEcheancier == "")
			{
				foreach (string sNoRec in NoRec)
					_ManageEcheancier.BonsReception.Remove(sNoRec);
				_ManageEcheancier.BonsReceptionDeleted.Clear();			
			}
			else
			{
				foreach (string sNoRec in NoRec)
				{
					_ManageEcheancier.BonsReception.Remove(sNoRec);
					_ManageEcheancier.BonsReceptionDeleted.Add(sNoRec);
				}
			}
		}
		/// <summary>
		/// Same rule as PurgeRec, applied to order bons and BonsCommandeDeleted.
		/// </summary>
		private void PurgeCde(List<string> NoCde)
		{
			if (_ManageEcheancier.NoEcheancier == "")
			{
				foreach (string sNoCde in NoCde)
					_ManageEcheancier.BonsCommande.Remove(sNoCde);
				_ManageEcheancier.BonsCommandeDeleted.Clear();
			}
			else
			{
				foreach (string sNoCde in NoCde)
				{
					_ManageEcheancier.BonsCommande.Remove(sNoCde);
					_ManageEcheancier.BonsCommandeDeleted.Add(sNoCde);
				}
			}
		}
		#region Evènements sur la société/magasin
		/// <summary>
		/// Reads the société's country on a background job, then, on completion, drops bons of
		/// other sociétés and recomputes totals, échéances and button states. The country is read
		/// first because RecalculMontantEtFrais compares it with each bon's supplier country.
		/// </summary>
		private void avRechFileSociete_DataValidated(object sender, EventArgs e)
		{
			// ChoixSql is used in the query, while the comparison with the bons uses Choix.
			string noSociete = avRechFileSociete.ChoixSql;
			Traitment t = new Traitment();
			t.TraitmentProc += new Traitment.TraitmentEventHandler(delegate(Traitment Source, ProgressStats Stats)
			{
				SQLDirectReader SqlReader = new SQLDirectReader(SGBDM.ListeConnexions, "SELECT no_pays FROM societe WHERE no_societe = " + noSociete);
				SqlReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
				{
					// _CurrentPays is left unchanged when no row is returned.
					if (SqlDataResult.DataReader.Read())
						_CurrentPays = SqlDataResult.DataReader.GetString(0);
				});
				SqlReader.Execute(Source);
			});
			t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
			{
				List<string> NoRec = new List<string>();
				foreach (KeyValuePair<string, ManageBonsReception> kvp in _ManageEcheancier.BonsReception)
				{
					if (avRechFileSociete.Choix != "")
						if (avRechFileSociete.Choix != kvp.Value.NoSociete)
							NoRec.Add(kvp.Key);
				}

				List<string> NoCde = new List<string>();
				foreach (KeyValuePair<string, ManageBonsCommande> kvp in _ManageEcheancier.BonsCommande)
				{
					if (avRechFileSociete.Choix != "")
						if (avRechFileSociete.Choix != kvp.Value.NoSociete)
							NoCde.Add(kvp.Key);
				}
				if (NoRec.Count > 0)
				{
					PurgeRec(NoRec);
					browseBonsReception.GeneListe();
				}
				if (NoCde.Count > 0)
				{
					PurgeCde(NoCde);
					browseBonsCde.GeneListe();
				}

				RecalculMontantEtFrais();
				CallComputeEcheances();
				EnableAjoutBonAndPurge(avRechFileFournisseur.Choix, avRechFileMagasin.Choix, noSociete);
			});
			t.BeginExecute(this.FindForm());
		}
		/// <summary>
		/// Same sequence as the société handler, keyed on the magasin: country lookup, then purge
		/// of bons from other magasins, then recomputation.
		/// </summary>
		private void avRechFileMagasin_DataValidated(object sender, EventArgs e)
		{
			string noMagasin = avRechFileMagasin.ChoixSql;
			Traitment t = new Traitment();
			t.TraitmentProc += new Traitment.TraitmentEventHandler(delegate(Traitment Source, ProgressStats Stats)
			{
				SQLDirectReader SqlReader = new SQLDirectReader(SGBDM.ListeConnexions, "SELECT no_pays FROM magasin WHERE no_magasin = " + noMagasin);
				SqlReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
				{
					if (SqlDataResult.DataReader.Read())
						_CurrentPays = SqlDataResult.DataReader.GetString(0);
				});
				SqlReader.Execute(Source);
			});
			t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
			{
				List<string> NoRec = new List<string>();
				foreach (KeyValuePair<string, ManageBonsReception> kvp in _ManageEcheancier.BonsReception)
				{
					if (avRechFileMagasin.Choix != "")
						if (avRechFileMagasin.Choix != kvp.Value.NoMagasin)
							NoRec.Add(kvp.Key);
				}

				List<string> NoCde = new List<string>();
				foreach (KeyValuePair<string, ManageBonsCommande> kvp in _ManageEcheancier.BonsCommande)
				{
					if (avRechFileMagasin.Choix != "")
						if (avRechFileMagasin.Choix != kvp.Value.NoMagasin)
							NoCde.Add(kvp.Key);
				}
				if (NoRec.Count > 0)
				{
					PurgeRec(NoRec);
					browseBonsReception.GeneListe();
				}
				if (NoCde.Count > 0)
				{
					PurgeCde(NoCde);
					browseBonsCde.GeneListe();
				}

				RecalculMontantEtFrais();
				CallComputeEcheances();
				EnableAjoutBonAndPurge(avRechFileFournisseur.Choix, noMagasin, avRechFileSociete.Choix);
			});
			t.BeginExecute(this.FindForm());
		}
		#endregion

		/// <summary>
		/// The add buttons are enabled only when a supplier is set, the field for the selected
		/// scope is filled, and the schedule is not already fully paid. Example: supplier set,
		/// magasin mode and an empty magasin field gives false.
		/// </summary>
		private void EnableAjoutBonAndPurge(string NoFourn, string NoMag, string NoSoc)
		{
			bool bAdd = true;
			if (NoFourn != "")
			{
				if (vRadioButtonMagasin.Checked && NoMag == "")
					bAdd = false;
				if (vRadioButtonSociete.Checked && NoSoc == "")
					bAdd = false;
			}
			else
				bAdd = false;
			// An empty schedule never counts as fully paid here, whatever AllEcheancesPayees
			// returns.
			if (_ManageEcheancier.Echeances.Count > 0 && _ManageEcheancier.AllEcheancesPayees)
				bAdd = false;
			vButtonAjouterBonRec.Enabled = bAdd;
			vButtonAddBonCde.Enabled = bAdd;
		}
		#endregion
		/// <summary>
		/// The amount fields only push the new total to the manager and to the display. The
		/// schedule is recomputed on Validated, so it is not rebuilt at each keystroke. Montant HT
		/// has no Validated handler; it is disabled in the designer and changes through
		/// RecalculMontantEtFrais, whose callers recompute the schedule.
		/// </summary>
		private void vNumericUpDownMontantHT_DataChanged(object sender, EventArgs e)
		{
			_ManageEcheancier.TotalAPayer = TotalAPayer;
			schemaNumericUpDownMontantTotal.Value = TotalAPayer;
		}

		private void vNumericUpDownFrais_DataChanged(object sender, EventArgs e)
		{
			_ManageEcheancier.TotalAPayer = TotalAPayer;
			schemaNumericUpDownMontantTotal.Value = TotalAPayer;
		}

		/// <summary>
		/// Frais and avoir recompute the échéances when focus leaves the field.
		/// </summary>
		private void vNumericUpDownFrais_Validated(object sender, EventArgs e)
		{
			CallComputeEcheances();
		}

		private void schemaNumericUpDownAvoir_DataChanged(object sender, EventArgs e)
		{
			_ManageEcheancier.TotalAPayer = TotalAPayer;
			schemaNumericUpDownMontantTotal.Value = TotalAPayer;
		}

		private void schemaNumericUpDownAvoir_Validated(object sender, EventArgs e)
		{
			CallComputeEcheances();
		}

		/// <summary>
		/// A new invoice date moves the first échéance date.
		/// </summary>
		private void avDateFacture_DataChanged(object sender, EventArgs e)
		{
			ReCalculDateFirstEcheance();
		}

		#region Evènements généraux
		/// <summary>
		/// Each radio handler acts only when its button becomes checked, so one choice runs
		/// NbPaiementsChanged once and not again for the button being unchecked.
		/// </summary>
		private void vRadioButtonEnUneFois_CheckedChanged(object sender, EventArgs e)
		{
			if (vRadioButtonEnUneFois.Checked)
				NbPaiementsChanged();
		}

		private void vRadioButtonEnDeuxFois_CheckedChanged(object sender, EventArgs e)
		{
			if (vRadioButtonEnDeuxFois.Checked)
				NbPaiementsChanged();
		}

		private void vRadioButtonEnTroisFois_CheckedChanged(object sender, EventArgs e)
		{
			if (vRadioButtonEnTroisFois.Checked)
				NbPaiementsChanged();
		}

		private void vRadioButtonEnQuatreFois_CheckedChanged(object sender, EventArgs e)
		{
			if (vRadioButtonEnQuatreFois.Checked)
				NbPaiementsChanged();
		}
		/// <summary>
		/// Turns the checked radio into NbPaiements (1 to 4) and presets the échéance editors to
		/// match.
		/// </summary>
		private void NbPaiementsChanged()
		{
			if (vRadioButtonEnUneFois.Checked)
				_ManageEcheancier.NbPaiements = 1;
			else if (vRadioButtonEnDeuxFois.Checked)
				_ManageEcheancier.NbPaiements = 2;
			else if (vRadioButtonEnTroisFois.Checked)
				_ManageEcheancier.NbPaiements = 3;
			else if (vRadioButtonEnQuatreFois.Checked)
				_ManageEcheancier.NbPaiements = 4;
			// Delay, amount type and status are editable only for a single payment; schedules with
			// several payments use fixed presets.
			avComboBoxEnumDelaiEcheance.Enabled = (_ManageEcheancier.NbPaiements == 1);
			avComboBoxEnumTypeMontant.Enabled = (_ManageEcheancier.NbPaiements == 1);
			avComboBoxEnumStatutRegl.Enabled = (_ManageEcheancier.NbPaiements == 1);
			// Every count resets the delay to Reception. For 2, 3 or 4 payments the amount type
			// becomes half, third or quarter; for a single payment it keeps its current value.
			avComboBoxEnumDelaiEcheance.SelectedItem = DelaiPaiement.Reception;
			if (_ManageEcheancier.NbPaiements == 2)
				avComboBoxEnumTypeMontant.SelectedItem = TypeMontant.Moitie;
			else if (_ManageEcheancier.NbPaiements == 3)
				avComboBoxEnumTypeMontant.SelectedItem = TypeMontant.Tiers;
			else if (_ManageEcheancier.NbPaiements >= 4)
				avComboBoxEnumTypeMontant.SelectedItem = TypeMontant.Quart;
			// Only a new échéancier is recomputed here; an existing one keeps its loaded
			// échéances.
			if (_ManageEcheancier.NoEcheancier == "")
				CallComputeEcheances();
		}
		#endregion
		#region Evènements sur les lignes
		private void browseBonsReception_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The delete buttons follow the browse selection.
			vButtonSupprimerBonRec.Enabled = browseBonsReception.SelectValide();
		}

		private void browseBonsCde_SelectedIndexChanged(object sender, EventArgs e)
		{
			vButtonDelCde.Enabled = browseBonsCde.SelectValide();
		}
		/// <summary>
		/// Opens the reception-bon picker. It offers only bons that are not already in this
		/// échéancier, not linked to any échéancier, not cancelled, have maj equal to 2, and match
		/// the chosen supplier and scope. Single quotes in the codes are doubled for the SQL
		/// literals.
		/// </summary>
		private void vButtonAjouterBon_Click(object sender, EventArgs e)
		{
			string SqlBonRec = ManageBonsReception.GetConditionTypesBon();
			// The first NOT IN excludes the bons held in memory, including unsaved additions; the
			// subquery excludes bons already assigned in the database.
			SqlBonRec += String.Format(" AND e.no_entmvt NOT IN ({0}) AND e.no_entmvt NOT IN(SELECT DISTINCT no_entmvt FROM entmvt WHERE no_entech IS NOT null)", StringSQL.GenerationIN(_ManageEcheancier.GetNumerosBonsReception()));
			SqlBonRec += String.Format(" AND e.annulation = 'f' AND e.maj = {0} ", 2);
			if (avRechFileFournisseur.Choix != "")
				SqlBonRec += String.Format(" AND e.no_fournisseur = '{0}'", avRechFileFournisseur.Choix.Replace("'", "''"));
			if (vRadioButtonSociete.Checked && avRechFileSociete.Choix != "")
				SqlBonRec += String.Format(" AND soc.no_societe = '{0}'", avRechFileSociete.Choix.Replace("'", "''"));
			else if (vRadioButtonMagasin.Checked && avRechFileMagasin.Choix != "")
				SqlBonRec += String.Format(" AND e.no_magasin = '{0}'", avRechFileMagasin.Choix.Replace("'", "''"));
			SelectBonReception SelectBonRec = new SelectBonReception(SqlBonRec);
			// The handler runs when the parent form is reactivated after the picker, and acts only
			// on OK.
			SelectBonRec.ApresParentReactive += new EventHandler(delegate(Object sender2, EventArgs e2)
			{
				SelectBonReception Select = (SelectBonReception)sender2;
				if (Select.DialogResult == DialogResult.OK)
				{
					string NoRec = Select.NoBonReceptionSelected;
					ManageBonsReception bonRec = null;
					Traitment t = new Traitment();
					t.TraitmentProc += new Traitment.TraitmentEventHandler(delegate(Traitment Source, ProgressStats Stats)
					{
						// The bon is fetched by its number and taken out of the returned
						// dictionary by that key.
						bonRec = ManageBonsReception.GetReceptionsWithCondition(Source, String.Format("e.no_entmvt = {0}", NoRec))[NoRec];
					});
					t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
					{
						if (Error == null)
						{
							if (bonRec != null)
							{
								// Add throws on a number already present, and the NOT IN filter
								// keeps the picker from offering one. A number re-added after a
								// removal is taken off the deleted list.
								_ManageEcheancier.BonsReception.Add(NoRec, bonRec);
								if (_ManageEcheancier.BonsReceptionDeleted.Contains(NoRec))
									_ManageEcheancier.BonsReceptionDeleted.Remove(NoRec);
								// RecalculMontantEtFrais does not touch the frais field, so the
								// bon's frais are added here.
								vNumericUpDownFrais.Value += bonRec.Frais;
								browseBonsReception.GeneListe();
								RecalculMontantEtFrais();
								CallComputeEcheances();
							}
						}
					});
					t.BeginExecute(this.FindForm());
				}
			});
			SelectBonRec.ShowOwned(this.FindForm());
		}
		/// <summary>
		/// Removal subtracts the bon's frais from the frais field before dropping the bon. It
		/// always records the number in BonsReceptionDeleted, whether or not the échéancier is new.
		/// </summary>
		private void vButtonSupprimerBon_Click(object sender, EventArgs e)
		{
			if (browseBonsReception.SelectValide())
			{
				string NoRec = (string)browseBonsReception.ChampDeReference;
				if (_ManageEcheancier.BonsReception.ContainsKey(NoRec))
				{
					vNumericUpDownFrais.Value -= _ManageEcheancier.BonsReception[NoRec].Frais;
					_ManageEcheancier.BonsReception.Remove(NoRec);
					_ManageEcheancier.BonsReceptionDeleted.Add(NoRec);
					browseBonsReception.GeneListe();
					RecalculMontantEtFrais();
					CallComputeEcheances();
				}
			}
		}

		/// <summary>
		/// Same picker flow as for reception bons, working on e.no_entcde and the entcde table.
		/// </summary>
		private void vButtonAddCde_Click(object sender, EventArgs e)
		{
			string SqlBonCde = ManageBonsCommande.GetConditionTypesBon();
			SqlBonCde += String.Format(" AND e.no_entcde NOT IN ({0}) AND e.no_entcde NOT IN(SELECT DISTINCT no_entcde FROM entcde WHERE no_entech IS NOT null)", StringSQL.GenerationIN(_ManageEcheancier.GetNumerosBonsCommande()));
			SqlBonCde += String.Format(" AND e.annulation = 'f' AND e.maj = {0} ", 2);
			if (avRechFileFournisseur.Choix != "")
				SqlBonCde += String.Format(" AND e.no_fournisseur = '{0}'", avRechFileFournisseur.Choix.Replace("'", "''"));
			if (vRadioButtonSociete.Checked && avRechFileSociete.Choix != "")
				SqlBonCde += String.Format(" AND soc.no_societe = '{0}'", avRechFileSociete.Choix.Replace("'", "''"));
			else if (vRadioButtonMagasin.Checked && avRechFileMagasin.Choix != "")
				SqlBonCde += String.Format(" AND e.no_magasin = '{0}'", avRechFileMagasin.Choix.Replace("'", "''"));
			SelectBonCommande SelectBonCde = new SelectBonCommande(SqlBonCde);
			SelectBonCde.ApresParentReactive += new EventHandler(delegate(Object sender2, EventArgs e2)
			{
				SelectBonCommande selectBon = (SelectBonCommande)sender2;
				if (selectBon.DialogResult == DialogResult.OK)
				{
					string NoCde = selectBon.NoBonCdeSelected;
					ManageBonsCommande bonCde = null;
					Traitment t = new Traitment();
					t.TraitmentProc += new Traitment.TraitmentEventHandler(delegate(Traitment Source, ProgressStats Stats)
					{
						bonCde = ManageBonsCommande.GetCommandesForCondition(Source, String.Format("e.no_entcde = {0}", NoCde))[NoCde];
					});
					t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
					{
						if (Error == null)
						{
							if (bonCde != null)
							{
								// Unlike reception bons, order bons leave the frais field
								// unchanged.
								_ManageEcheancier.BonsCommande.Add(selectBon.NoBonCdeSelected, bonCde);
								if (_ManageEcheancier.BonsCommandeDeleted.Contains(selectBon.NoBonCdeSelected))
									_ManageEcheancier.BonsCommandeDeleted.Remove(selectBon.NoBonCdeSelected);
								browseBonsCde.GeneListe();
								RecalculMontantEtFrais();
								CallComputeEcheances();
							}
						}
					});
					t.BeginExecute(this.FindForm());
				}
			});
			SelectBonCde.ShowOwned(this.FindForm());
		}
		/// <summary>
		/// Removing an order bon records its number in BonsCommandeDeleted and recomputes; frais
		/// are not touched.
		/// </summary>
		private void vButtonDelCde_Click(object sender, EventArgs e)
		{
			if (browseBonsCde.SelectValide())
			{
				string NoCde = (string)browseBonsCde.ChampDeReference;
				if (_ManageEcheancier.BonsCommande.ContainsKey(NoCde))
				{
					_ManageEcheancier.BonsCommande.Remove(NoCde);
					_ManageEcheancier.BonsCommandeDeleted.Add(NoCde);
					browseBonsCde.GeneListe();
					RecalculMontantEtFrais();
					CallComputeEcheances();
				}
			}
		}

		/// <summary>
		/// Rebuilds HT and TTC as sums over all reception and order bons, then decides whether tax
		/// may be paid. Example: bons of 100 HT / 120 TTC and 50 HT / 60 TTC give 150 and 180.
		/// </summary>
		private void RecalculMontantEtFrais()
		{
			vNumericUpDownMontantHT.Value = 0;
			schemaNumericUpDownMontantTTC.Value = 0;
			// bool s'il y a TVA ou pas
			bool bTTC = false;
			// bTTC is set as soon as one bon's supplier country differs from _CurrentPays. The TTC
			// box is then disabled and unchecked, so the total rests on HT.
			foreach (ManageBonsReception brec in _ManageEcheancier.BonsReception.Values)
			{
				vNumericUpDownMontantHT.Value += brec.Montant;
				schemaNumericUpDownMontantTTC.Value += brec.MontantTTC;
				if (brec.NoPaysFournisseur != _CurrentPays)
					bTTC = true;
			}
			foreach (ManageBonsCommande bcde in _ManageEcheancier.BonsCommande.Values)
			{
				vNumericUpDownMontantHT.Value += bcde.Montant;
				schemaNumericUpDownMontantTTC.Value += bcde.MontantTTC;
				if (bcde.NoPaysFournisseur != _CurrentPays)
					bTTC = true;
			}
			// If the box was checked, unchecking it re-enters this method once through
			// vCheckBoxTTC_CheckedChanged. That inner pass assigns the same value, so it does not
			// recurse further.
			if (bTTC)
			{
				vCheckBoxTTC.Enabled = false;
				vCheckBoxTTC.Checked = false;
			}
			else
			{
				vCheckBoxTTC.Enabled = true;
			}
			// Frais and avoir are not recomputed here; TotalAPayer reads their current values.
			_ManageEcheancier.TotalAPayer = TotalAPayer;
			schemaNumericUpDownMontantTotal.Value = TotalAPayer;
		}

		/// <summary>
		/// Before each regeneration, the browse is limited to the numbers held by the manager, so
		/// GeneListe shows exactly the in-memory bons.
		/// </summary>
		private void browseBonsReception_EventAvantGesliste(object sender, EventArgs e)
		{
			browseBonsReception.SqlAddWhere = String.Format("e.no_entmvt IN ({0})", StringSQL.GenerationIN(_ManageEcheancier.GetNumerosBonsReception()));
		}
		private void browseBonsCde_EventAvantGesliste(object sender, EventArgs e)
		{
			browseBonsCde.SqlAddWhere = String.Format("e.no_entcde IN ({0})", StringSQL.GenerationIN(_ManageEcheancier.GetNumerosBonsCommande()));
		}
		#endregion

		/// <summary>
		/// Checks every attached bon against the selected supplier and scope, and against
		/// AmIAvailable for this échéancier number. Each failure adds a hotspot on the matching
		/// browse and the loop continues, so all problems are flagged in one pass.
		/// </summary>
		private bool CheckBons()
		{
			bool bRes = true;
			foreach (KeyValuePair<string, ManageBonsReception> kvp in _ManageEcheancier.BonsReception)
			{
				if (avRechFileFournisseur.Choix != "" && avRechFileFournisseur.Choix != kvp.Value.NoFournisseur)
				{
					new VCtrlHotSpot(browseBonsReception, 150995014);
					bRes = false;
				}
				if (!kvp.Value.AmIAvailable(_ManageEcheancier.NoEcheancier))
				{
					new VCtrlHotSpot(browseBonsReception, 150995017);
					bRes = false;
				}
				// UseNoSociete is read from the manager, which SaveData sets only after CheckData
				// has passed, so here it holds the value from loading or from the previous save.
				// In société mode the magasin is not compared, and in magasin mode the société is
				// not.
				if (_ManageEcheancier.UseNoSociete)
				{
					if (avRechFileSociete.Choix != "" && avRechFileSociete.Choix != kvp.Value.NoSociete)
					{
						new VCtrlHotSpot(browseBonsReception, 150995016);
						bRes = false;
					}
				}
				else if (avRechFileMagasin.Choix != "" && avRechFileMagasin.Choix != kvp.Value.NoMagasin)
				{
					new VCtrlHotSpot(browseBonsReception, 150995015);
					bRes = false;
				}
			}
			// Same checks for order bons, with translated hotspot texts.
			foreach (KeyValuePair<string, ManageBonsCommande> kvp in _ManageEcheancier.BonsCommande)
			{
				if (avRechFileFournisseur.Choix != "" && avRechFileFournisseur.Choix != kvp.Value.NoFournisseur)
				{
					new VCtrlHotSpot(browseBonsCde, LoadPack.Translate("Des bons de commande n'appartiennent pas au même fournisseur"),
						LoadPack.Translate("Parmi les bons de commande, certains ne correspondent pas au fournisseur choisi pour cet échéancier."),
						VCtrlHotSpotMode.PopAndGo);
					bRes = false;
				}
				if (!kvp.Value.AmIAvailable(_ManageEcheancier.NoEcheancier))
				{
					new VCtrlHotSpot(browseBonsCde, LoadPack.Translate("Des bons de commande appartiennent déjà à un échéancier"),
						LoadPack.Translate("Parmi les bons de commande sélectionnés, certains sont renseignés comme appartenant à un autre échéancier."),
						VCtrlHotSpotMode.PopAndGo);
					bRes = false;
				}
				if (_ManageEcheancier.UseNoSociete)
				{
					if (avRechFileSociete.Choix != "" && avRechFileSociete.Choix != kvp.Value.NoSociete)
					{
						new VCtrlHotSpot(browseBonsCde, LoadPack.Translate("Des bons de commande n'appartiennent pas à la même société"),
							LoadPack.Translate("Parmi les bons de commande sélectionnés, certains ne correspondent pas à la société choisie pour cet échéancier."),
							VCtrlHotSpotMode.PopAndGo);
						bRes = false;
					}
				}
				else if (avRechFileMagasin.Choix != "" && avRechFileMagasin.Choix != kvp.Value.NoMagasin)
				{
					new VCtrlHotSpot(browseBonsCde, LoadPack.Translate("Des bons de commande n'appartiennent pas au même magasin"),
						LoadPack.Translate("Parmi les bons de commande sélectionnés, certains ne correspondent pas au magasin choisi pour cet échéancier."),
						VCtrlHotSpotMode.PopAndGo);
					bRes = false;
				}
			}
			return bRes;
		}

		#region Evènements sur l'échéancier si on n'enregistre pas
		/// <summary>
		/// Changing the payment day moves the first échéance date.
		/// </summary>
		private void avComboBoxEnumDatePaiement_SelectedIndexChanged(object sender, EventArgs e)
		{
			ReCalculDateFirstEcheance();
		}
		/// <summary>
		/// The date field is enabled only for DatePrecise, and is then focused for entry. Any other
		/// delay locks it and leaves ReCalculDateFirstEcheance to fill it.
		/// </summary>
		private void avComboBoxEnumDelaiEcheance_SelectedIndexChanged(object sender, EventArgs e)
		{
			avDatePaiement.Enabled = false;
			if ((DelaiPaiement)avComboBoxEnumDelaiEcheance.SelectedItem == DelaiPaiement.DatePrecise) 
			{
				avDatePaiement.Enabled = true;
				avDatePaiement.Focus();
				avDatePaiement.SelectAll();
			}
			ReCalculDateFirstEcheance();
		}
		/// <summary>
		/// The first échéance date comes from the invoice date, the payment day and the delay. The
		/// selected items are cast to their enums, so both combos must have a selection when this
		/// runs.
		/// </summary>
		private void ReCalculDateFirstEcheance()
		{
			avDatePaiement.Date = _ManageEcheancier.CalculeDateFirstEcheance(avDateFacture.Date, (JourPaiement)avComboBoxEnumDatePaiement.SelectedItem, (DelaiPaiement)avComboBoxEnumDelaiEcheance.SelectedItem);
		}

		private void avDatePaiement_DataChanged(object sender, EventArgs e)
		{
			CallComputeEcheances();
		}

		private void avRechFileTypeReglEcheancier_DataValidated(object sender, EventArgs e)
		{
			CallComputeEcheances();
		}

		/// <summary>
		/// Direct entry and percentage unlock the amount field and wait for its Validated event to
		/// recompute. The other types lock the field and recompute for a new échéancier.
		/// </summary>
		private void avComboBoxEnumTypeMontant_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch ((TypeMontant)avComboBoxEnumTypeMontant.SelectedItem)
			{
				case TypeMontant.SaisieDirecte:
				case TypeMontant.Pourcentage:
					vNumericUpDownMontant.Enabled = true;
					vNumericUpDownMontant.Focus();
					break;
				default:
					vNumericUpDownMontant.Enabled = false;
					if (_ManageEcheancier.NoEcheancier == "")
						CallComputeEcheances();
					break;
			}
		}

		private void vNumericUpDownMontant_Validated(object sender, EventArgs e)
		{
			CallComputeEcheances();
		}

		private void avComboBoxEnumStatutRegl_SelectedIndexChanged(object sender, EventArgs e)
		{
			CallComputeEcheances();
		}
		/// <summary>
		/// Passes every échéance setting to the manager's calculation. listeEcheances is
		/// regenerated through FinishedComputeEcheances, subscribed in SetBrowseContext.
		/// </summary>
		public void CallComputeEcheances()
		{
			_ManageEcheancier.CalculEcheances(avDatePaiement.Date,
				avRechFileTypeReglEcheancier.Choix,
				avRechFileTypeReglEcheancier.Text,
				(StatutEcheance)avComboBoxEnumStatutRegl.SelectedItem,
				(TypeMontant)avComboBoxEnumTypeMontant.SelectedItem,
				vNumericUpDownMontant.Value, 
				(JourPaiement)avComboBoxEnumDatePaiement.SelectedItem);
			// Except in percentage mode, the amount field is overwritten with the first échéance's
			// amount so that it shows the computed value. In percentage mode it keeps the typed
			// percentage.
			if ((TypeMontant)avComboBoxEnumTypeMontant.SelectedItem != TypeMontant.Pourcentage && _ManageEcheancier.Echeances.Count > 0)
				vNumericUpDownMontant.Value = _ManageEcheancier.Echeances[0].Montant;
		}
		#endregion

		void _ManageEcheancier_FinishedComputeEcheances(object sender, EventArgs e)
		{
			// Regenerates the list synchronously, so it reflects the échéances just computed.
			listeEcheances.GeneListeNonThread();
		}
		#region Listing des échéances
		/// <summary>
		/// Fills listeEcheances from the manager with one row per échéance: date, amount, règlement
		/// label and status description, in the column order set in the designer.
		/// </summary>
		private void BuildBrowseEcheances(ref BListViewItem Selected, BListViewItemCollection Items)
		{
			try
			{
				// Locking on the list control serialises concurrent fills of the list.
				lock (this.listeEcheances)
				{
					BListViewItem Item = null;
					foreach (ManageEcheance Echeance in _ManageEcheancier.Echeances)
					{
						Item = new BListViewItem(listeEcheances.Columns.Count);
						Item.data[0].donnee = Echeance.DatePaiement;
						Item.data[1].donnee = Echeance.Montant;
						Item.data[2].donnee = Echeance.LibTypeReglement;
						Item.data[3].donnee = EnumDescription.ReturnDescription(Echeance.StatutPaiement);
						Items.Add(Item);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged as critical and not rethrown, so a failed fill keeps the rows
				// added so far.
				RensarenLogs.logs.AddCritical(ex);
			}
		}
		#endregion

		#region Enregistrement
		/// <summary>
		/// Every check runs even after a failure, so all hotspots appear together. A société or
		/// magasin is required only for the selected scope.
		/// </summary>
		protected override bool CheckData()
		{
			bool res = true;
			if (!avRechFileFournisseur.CheckMustExist(true))
				res = false;
			if (vRadioButtonSociete.Checked)
				if (!avRechFileSociete.CheckMustExist(true))
					res = false;
			if (vRadioButtonMagasin.Checked)
				if (!avRechFileMagasin.CheckMustExist(true))
					res = false;
			// At least one bon of either kind is required.
			if (_ManageEcheancier.BonsReception.Count < 1 && _ManageEcheancier.BonsCommande.Count < 1)
			{
				new VCtrlHotSpot(browseBonsReception, 150994945);
				res = false;
			}
			if (!CheckBons())
				res = false;
			// The schedule and its règlement type are required only for a new échéancier; an
			// existing one has no Echéances tab.
			if (_ManageEcheancier.NoEcheancier == "")
			{
				if (_ManageEcheancier.Echeances.Count == 0)
				{
					new VCtrlHotSpot(listeEcheances, 150995018);
					res = false;
				}
				if (!avRechFileTypeReglEcheancier.CheckMustExist(true))
					res = false;
			}
			return res;
		}
		/// <summary>
		/// Validates, copies the form into the manager, then saves on a background job. The form
		/// closes only when the save succeeds.
		/// </summary>
		public override void SaveData()
		{
			if (!CheckData())
				return;
			_ManageEcheancier.NoFournisseur = avRechFileFournisseur.Choix;
			_ManageEcheancier.UseNoSociete = vRadioButtonSociete.Checked;
			// Only the field for the selected scope is written; the other keeps whatever the
			// manager already held.
			if (_ManageEcheancier.UseNoSociete)
				_ManageEcheancier.NoSociete = avRechFileSociete.Choix;
			else
				_ManageEcheancier.NoMagasin = avRechFileMagasin.Choix;
			_ManageEcheancier.NumFacture = vTextBoxNumFacture.Text.Trim();
			_ManageEcheancier.DateFacture = avDateFacture.Date;
			_ManageEcheancier.MontantHT = vNumericUpDownMontantHT.Value;
			_ManageEcheancier.MontantTTC = schemaNumericUpDownMontantTTC.Value;
			_ManageEcheancier.Frais = vNumericUpDownFrais.Value;
			_ManageEcheancier.Avoir = schemaNumericUpDownAvoir.Value;
			_ManageEcheancier.TTC = vCheckBoxTTC.Checked;
			Traitment t = new Traitment();
			t.TraitmentProc += new Traitment.TraitmentEventHandler(delegate(Traitment Source, ProgressStats Stats)
			{
				// A null instruction sends nothing. Otherwise the replicator must answer OK, or a
				// RepException is thrown; it reaches the completion handler as Error, and the form
				// stays open.
				Instruction Instr = _ManageEcheancier.SaveEcheancier();
				if (Instr != null)
				{
					RepMessage repMsg = SGBDM.SendToReplicateur(Source, Instr);
					if (repMsg.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
						throw new RepGestionBase.RepException(repMsg);
				}
			});
			t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
			{
				if (Error == null)
				{
					if (_BrowseToRefresh != null)
						_BrowseToRefresh.GeneListe();
					this.FindForm().Close();
				}
			});
			t.BeginExecute(this.FindForm());
		}
		#endregion

		/// <summary>
		/// Toggling tax switches the total between the TTC and HT bases, so totals and échéances
		/// are recomputed.
		/// </summary>
		private void vCheckBoxTTC_CheckedChanged(object sender, EventArgs e)
		{
			RecalculMontantEtFrais();
			CallComputeEcheances();
		}
	}
}
