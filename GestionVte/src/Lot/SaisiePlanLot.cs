/*
 * Edits a lot plan: a header (label, optional start and end dates, store list) plus one of three
 * entry tabs for quantity lots, model lots or a promotional set. For an existing plan, LoadingData
 * runs a direct SQL reader whose row callback builds _LotPlan, and DataLoaded then copies that
 * object into the controls and filters the model and element browses on _No_Interne; for a new
 * plan, EnCreation supplies an empty TLotPlan and a '0' filter instead. CheckData validates the
 * header, then only the selected tab, pinning warning bubbles on faulty controls and returning
 * true when anything is wrong. On close after a successful save, replication instructions setting
 * maj to 2 on the plan and on every entry in _EntMvts are sent in a background traitment. Deletion
 * goes through a quarantine instruction rather than a direct delete.
 */
namespace GestionVte.Lot
{
	using System;
	using System.Drawing;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Browse;
	using Listes;
	using Filters;
	using LienSGBDM;
	using LienSGBDM.UIs;
	using TelleLio;
	using ObnoTor;
	using RenraLix;
	using GestionVte.Lot.ClassWrites;

	internal sealed partial class SaisiePlanLot : TemplateRecord.BrowseForm
	{
		#region Attributs
		/// <summary>
		/// Bubbles kept so they can be closed before the next validation pass and when the form
		/// closes: the first for the store list, the third for duplicate values in a model, the
		/// fourth for the quantity grids; all four are closed in SaisiePlanLot_FormClosed.
		/// </summary>
		private VCtrlHotSpot _VCtrlHotSpot   = null;
		private VCtrlHotSpot _VCtrlHotSpot2  = null;
		private VCtrlHotSpot _VCtrlHotSpot3  = null;
		private VCtrlHotSpot _VCtrlHotSpot4  = null;

		private MelnoBex.Templates.VButtonTemplate vAnnuler;
		private MelnoBex.Templates.VButtonTemplate vOk;
		private MelnoBex.VLabel vLabel1;
		private LienSGBDM.UIs.SchemaTextBox vLibelle;
		private LienSGBDM.UIs.FileSchema FilePlan;
		private int _Compte = 0;

		private MelnoBex.VLabel vLabel3;
		private MelnoBex.VLabel vLabel2;
		private ObnoTor.AvDateNull avDateFin;
		private ObnoTor.AvDateNull avDateDeb;
		private LanveTo.AvMultiMag avMultiMag1;
		private MelnoBex.VLabel vLabel5;
		private MelnoBex.VSeparator vSeparator1;
		private MelnoBex.VSplitContainer vBlock1;
		private MelnoBex.VRetractGroup2 vRetractEntete;
		private System.ComponentModel.IContainer components;
		private System.Threading.Mutex _MutexCpt = new System.Threading.Mutex();
		/// <summary>
		/// Plan being edited: set by EnCreation or by redplan_RawTraitement, then read by
		/// DataLoaded, avMultiMag1_BrowseGenerated and the close handler.
		/// </summary>
		private GestionVte.Lot.ClassWrites.TLotPlan _LotPlan;
		private GestionBase.ClassWrite.TGrille_Taille _GrilleGT;
		private MelnoBex.VSeparator vSeparator2;
		private MelnoBex.VButton vSupModele;
		private MelnoBex.VButton vAddModele;
		private BrowseAddModele vListModeleLot;
		private BColumnHeader bModele;
		private BColumnHeader bNiv1;
		private BColumnHeader bNiv2;
		private BColumnHeader bNiv3;
		private BColumnHeader bNiv4;
		/// <summary>
		/// Each entry here gets an entmvt update with maj = 2 when the form closes after a save.
		/// </summary>
		private GestionVte.Lot.ClassWrites.PEntMvts _EntMvts = new GestionVte.Lot.ClassWrites.PEntMvts();
		private string           _Entmulti  = "";
		private System.Collections.Generic.Dictionary<string, PEntMvt> _DicEnt = new System.Collections.Generic.Dictionary<string, PEntMvt>();

		/// <summary>
		/// Filled in the constructor from the current user's default collection and tarification.
		/// </summary>
		private string _No_Collection    = "";
		private string _No_Tarification  = "";
		private BColumnHeader bQte;
		private BrowseSaisieQte vListeQuantiteLot;
		private BColumnHeader bQteStock;
		private BColumnHeader bMag;
		private BColumnHeader bPa;
		private BColumnHeader bPv;
		private BColumnHeader bP100;
		private BColumnHeader bNewPv;
		private MelnoBex.VSplitContainer vSplitContainer1;
		private BColumnHeader bQteMax;
		private MelnoBex.VSplitContainer vBlock4;
		private MelnoBex.VLabel vLabel6;
		private BrowseSaisieQte vSaisieLotQuantite;
		private MelnoBex.VNumericUpDown vNumericQte;
		private System.Collections.Generic.List<Int32> _ListQte = new System.Collections.Generic.List<Int32>();
		private Int32 _IndexQte = -1;
		private BColumnHeader bMagasinQte;
		private BColumnHeader bTailleQte;
		private BColumnHeader bPaQte;
		private BColumnHeader bPvQte;
		private BColumnHeader bP100Qte;
		private BColumnHeader bNewPvQte;
		private BColumnHeader bMaxQteQte;
		private BColumnHeader bQteQte;
		private MelnoBex.VTabControl vTabEntete;
		private MelnoBex.VTabPage vTabMagasin;
		private MelnoBex.VTabPage vTabArrondi;
		private Parametrage.Controls.ControlArrondi controlArrondi1;
		private MelnoBex.VButton vEngSuivant;
		private MelnoBex.VButton vQteSui;
		private MelnoBex.VButton vQtePre;
		private MelnoBex.VLabel vLabel15;
	    private AvRechFile avGrille;
		private MelnoBex.VSplitContainer vBlock3;
		private Browse bModeleLot;
		private MelnoBex.VRetractGroup2 vModeleLot;
	    private BrowseColumnHeader b2CodeModele;
	    private BrowseColumnHeader b2Marque;
	    private BrowseColumnHeader b2Rfs;
	    private BrowseColumnHeader b2Cat1;
	    private BrowseColumnHeader b2Cat2;
	    private BrowseColumnHeader b2Cat3;
        private BrowseColumnHeader b2Cat4;
	    private BrowseColumnHeader b2Niv3;
	    private BrowseColumnHeader b2Niv4;
	    private BrowseColumnHeader b2Saison;
	    private BrowseColumnHeader b2Niv1;
	    private BrowseColumnHeader b2Niv2;
	    private BrowseColumnHeader b2Collection;
	    private BrowseColumnHeader b2LibelleModele;
	    private BrowseColumnHeader b2LibelleCritere;
		private SelectionUniversel.AvSelectCritere avCritModSelect1;
		private System.Windows.Forms.SplitContainer vBlock5;
		private BColumnHeader bTaille;
		private FileSchema fileModele;
		private FileSchema fileCritmod;
		private MelnoBex.Templates.VButtonTemplate vSupp;
		private MelnoBex.Templates.VButtonTemplate vModif;
		private SelectionUniversel.AvListeRecherCriteres avListeRecherCriteres1;
		private MelnoBex.VTabControl vTabSaisie;
		private MelnoBex.VTabPage vTabLotQ;
		private MelnoBex.VTabPage vTabModele;
		private MelnoBex.VTabPage vTabEnsemble;
		private MelnoBex.VTabControl vTabListe;
		private MelnoBex.VTabPage vTabMPlan;
		private MelnoBex.VTabPage vTabPromo;
		private Browse bElement;
		private ChampModele champModele1;
		private MelnoBex.Templates.VButtonTemplate vModif2;
		private MelnoBex.Templates.VButtonTemplate vSupp2;
		private BrowseColumnHeader bNameElement;
		private BrowseColumnHeader bP100Element;
		private GestionVte.Lot.GestionPromo.SaisiePormo saisiePormo1;
		private MelnoBex.VButton vSauveEntete;
		private bool _Modif = false;
		#endregion

		public SaisiePlanLot()
		{
			//
			// Requis pour la prise en charge du concepteur Windows Forms
			//
			InitializeComponent();
			// Both store columns get the store format; the two empty strings are passed as the
			// format's prefix arguments.
			global::Browse.AutoFormat.ForceFormat(this.bMagasinQte, FormatHeaderType.Magasin, new String[] { "", "" });
			global::Browse.AutoFormat.ForceFormat(this.bMag, FormatHeaderType.Magasin, new String[] { "", "" });
			// Price columns use the price formatting procedure and the size columns the size
			// procedure, in both the model grid and the quantity grid.
			bNewPvQte.procStyle = RepCommon.ProcedureFormatage.PPrix;
			bPvQte.procStyle = RepCommon.ProcedureFormatage.PPrix;
			bPaQte.procStyle = RepCommon.ProcedureFormatage.PPrix;
			bTailleQte.procStyle = RepCommon.ProcedureFormatage.PTaille;
			bNewPv.procStyle = RepCommon.ProcedureFormatage.PPrix;
			bPv.procStyle = RepCommon.ProcedureFormatage.PPrix;
			bPa.procStyle = RepCommon.ProcedureFormatage.PPrix;
			bTaille.procStyle = RepCommon.ProcedureFormatage.PTaille;
			// The rounding tab starts with an empty rounding setting.
			this.controlArrondi1.Arrondi = TemplateObjet.ParamsControl.TypeParametre.Arrondi.Empty();
			_No_Collection = Parametre.CurrentUser.Params.Comportement.CollectionDefaut;
			_No_Tarification = Parametre.CurrentUser.Params.Comportement.TarificationDefaut;
			// The format yields the literal clause "m.flag & 15 = 0", added as an extra condition
			// to the criteria search.
			avListeRecherCriteres1.SQLAddWhere = string.Format("m.flag & {0} = {1}", 15, 0);
			// Each search column is formatted with the short prefix given in its array, "m" for
			// the model code and label, "c1" to "c4" for the categories, "n1" to "n4" for the
			// levels.
			global::Browse.AutoFormat.ForceFormat(this.b2CodeModele, FormatHeaderType.Code_Modele, new String[] { "m" });
			global::Browse.AutoFormat.ForceFormat(this.b2Marque, FormatHeaderType.Marque, new String[] { "ma" });
			global::Browse.AutoFormat.ForceFormat(this.b2Rfs, FormatHeaderType.Sous_famille, new String[] { "sf" });
			global::Browse.AutoFormat.ForceFormat(this.b2Cat1, FormatHeaderType.Categorie1, new String[] { "c1" });
			global::Browse.AutoFormat.ForceFormat(this.b2Cat2, FormatHeaderType.Categorie2, new String[] { "c2" });
			global::Browse.AutoFormat.ForceFormat(this.b2Cat3, FormatHeaderType.Categorie3, new String[] { "c3" });
			global::Browse.AutoFormat.ForceFormat(this.b2Cat4, FormatHeaderType.Categorie4, new String[] { "c4" });
			global::Browse.AutoFormat.ForceFormat(this.b2Niv1, FormatHeaderType.Niveau1, new String[] { "n1" });
			global::Browse.AutoFormat.ForceFormat(this.b2Niv2, FormatHeaderType.Niveau2, new String[] { "n2" });
			global::Browse.AutoFormat.ForceFormat(this.b2Niv3, FormatHeaderType.Niveau3, new String[] { "n3" });
			global::Browse.AutoFormat.ForceFormat(this.b2Niv4, FormatHeaderType.Niveau4, new String[] { "n4" });
			global::Browse.AutoFormat.ForceFormat(this.b2Saison, FormatHeaderType.Saison, new String[] { "sa" });
			global::Browse.AutoFormat.ForceFormat(this.b2Collection, FormatHeaderType.Collection, new String[] { "col" });
			global::Browse.AutoFormat.ForceFormat(this.b2LibelleModele, FormatHeaderType.Modele, new String[] { "m" });
			global::Browse.AutoFormat.ForceFormat(this.b2LibelleCritere, FormatHeaderType.Critere, new String[] { "c" });
		}

		private void vAnnuler_Click(object sender, System.EventArgs e)
		{
			// Closing raises FormClosed, which closes the bubbles and sends replication only when
			// _EngOk is set.
			this.Close();
		}
		/// <summary>
		/// Instruction de suppression
		/// </summary>
		/// <param name="reference">Référence à supprimer</param>
		/// <param name="Quarantaine">La quarantaine actuelle de la ligne : "0" met la référence en quarantaine, une référence déjà en quarantaine passe en RAF</param>
		/// <returns>L'instruction</returns>
		protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
		{
			// Delegates to the static DeleteLotPlan, which needs no form instance.
			return DeleteLotPlan(reference, Quarantaine);
		}

		/// <summary>
		/// Quarantine is a string flag: exactly "0" gives Enable, any other value, including "" or
		/// null, gives RAF. Example: DeleteLotPlan("123", "0") quarantines plan 123,
		/// DeleteLotPlan("123", "1") moves it to RAF.
		/// </summary>
		public static RepGestionBase.Replication.InstructionDelete DeleteLotPlan(string numero, string Quarantaine)
		{
			RepCommon.TypeQuarantaine Quaran = RepCommon.TypeQuarantaine.Enable;
			if(Quarantaine != "0") Quaran = RepCommon.TypeQuarantaine.RAF;
			return new RepGestionBase.Replication.InstructionQuarantaine("lotplan", numero, Quaran);
		}

		/// <summary>
		/// A new plan has no number yet, so both browses filter on the literal '0' until DataLoaded
		/// replaces it with the real _No_Interne.
		/// </summary>
		public override void EnCreation()
		{
			_LotPlan = new TLotPlan();
			bModeleLot.SqlAddWhere = "lo.no_lotplan = '0'";
			bElement.SqlAddWhere = "pg.no_lotplan = '0'";
		}
		protected override void DataLoaded(object LoadedData)
		{
			vLibelle.Text = _LotPlan.Libelle;
			// DateTime.MinValue stands for "no date": the date control is unchecked instead of
			// showing that value.
			if(_LotPlan.DateDebut == DateTime.MinValue)
				this.avDateDeb.IsUsed = false;
			else
			{
				this.avDateDeb.IsUsed = true;
				this.avDateDeb.Date = _LotPlan.DateDebut;
			}
			if(_LotPlan.DateFin == DateTime.MinValue)
				this.avDateFin.IsUsed = false;
			else
			{
				this.avDateFin.IsUsed = true;
				this.avDateFin.Date = _LotPlan.DateFin;
			}
			// Checks the plan's stores in the multi-store control.
			this.avMultiMag1.LoadListMags(_LotPlan.LotPlanMagasins.GetListMagasin());
			// _No_Interne is formatted inside quotes, so the filter compares no_lotplan as text.
			bModeleLot.SqlAddWhere = string.Format("lo.no_lotplan = '{0}'", _No_Interne);
			bElement.SqlAddWhere = string.Format("pg.no_lotplan = '{0}'", _No_Interne);
			// Rebuilds the lot list once the filters point at this plan.
			GeneListeLot();
		}

		protected override object LoadingData(DesignProgress.Traitment ReadingTraitment)
		{
		    // The reader works over all known connections; its RawTraitement callback does the
		    // real work, and it is executed with an empty parameter array.
		    var redplan = new RepGestionSQL.SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
			redplan.RawTraitement += this.redplan_RawTraitement;
			redplan.Execute(ReadingTraitment, new object[0]);
			// DataLoaded reads the _LotPlan field, not its LoadedData argument, so the field must
			// be set by the callback before this returns.
			return _LotPlan;
		}

		private void redplan_RawTraitement(RepGestionSQL.SQLDirectReader Reader)
		{
			// Builds the plan from the reader using _No_Interne as text; if the callback fires
			// more than once, the last call wins.
			_LotPlan = TLotPlan.CreateLotPlan(System.Convert.ToString(_No_Interne), Reader);
		}

		private bool CheckDataEntete()
		{
			// Bubbles from a previous pass are closed first so that only current errors stay
			// visible.
			if(_VCtrlHotSpot != null)
				_VCtrlHotSpot.Close();
			_VCtrlHotSpot = null;


			if(_VCtrlHotSpot3 != null)
				_VCtrlHotSpot3.Close();
			_VCtrlHotSpot3 = null;

			if(_VCtrlHotSpot4 != null)
				_VCtrlHotSpot4.Close();
			_VCtrlHotSpot4 = null;

			// True means "an error was found", not "data is valid"; all checks run so every faulty
			// field gets its bubble.
			bool Result = false;

			// Dates are compared only when both are in use; e.g. start 10 March and end 1 March is
			// rejected, while a start with no end passes.
			if(avDateDeb.IsUsed && avDateFin.IsUsed && avDateDeb.Date > avDateFin.Date)
			{
			    new VCtrlHotSpot(avDateDeb, 150994952 /*La date de début est supérieure à la date de fin*/);
				Result = true;
			}

			// At least one store must be selected.
			if(avMultiMag1.GetArrayListMags().Count == 0)
			{
				_VCtrlHotSpot = new VCtrlHotSpot(avMultiMag1, 150994945/*Ce champ doit etre rempli*/);
				Result = true;
			}

			if(vLibelle.Text == "")
			{
			    new VCtrlHotSpot(vLibelle, 150994945 /*Ce champ doit etre rempli*/);
				Result = true;
			}

			return Result;
		}

		private bool CheckData()
		{
			bool Result = false;

			// Starts from the header result, then adds the checks for whichever entry tab is
			// selected; the other tabs are not validated.
			Result = CheckDataEntete();
			// Quantité
			if(this.vTabSaisie.SelectedTab == vTabLotQ)
			{
				// A row fails when it has an article but a zero new price, or a nonzero new
				// quantity with a zero new price. Example: article "A1", NewPv 0 fails; no
				// article, NewQte 3, NewPv 0 fails; no article, NewQte 0, NewPv 0 passes. The loop
				// stops at the first failing row.
				foreach(DonneeSaisieLot Saisie in vSaisieLotQuantite.DicSaisieLot.Values)
				{
					if((Saisie.No_Article != "" && Saisie.NewPv == 0)||(Saisie.NewPv == 0 && Saisie.NewQte != 0))
					{
						Result = true;
						_VCtrlHotSpot4 = new VCtrlHotSpot(vSaisieLotQuantite, 150995006);
						break;
					}
				}
				// An empty grid is also an error; its bubble replaces any set by the loop above.
				if(vSaisieLotQuantite.DicSaisieLot.Count == 0)
				{
					Result = true;
					_VCtrlHotSpot4 = new VCtrlHotSpot(vSaisieLotQuantite, 150994945);
				}
			}
			if(this.vTabSaisie.SelectedTab == vTabModele)
			{
				foreach(DonneeSaisieLot Saisie in vListeQuantiteLot.DicSaisieLot.Values)
				{
					if((Saisie.No_Article != "" && Saisie.NewPv == 0)||(Saisie.NewPv == 0 && Saisie.NewQte != 0))
					{
						Result = true;
						_VCtrlHotSpot4 = new VCtrlHotSpot(vListeQuantiteLot, 150995006);
						break;
					}
				}
				if(vListeQuantiteLot.DicSaisieLot.Count == 0)
				{
					Result = true;
					_VCtrlHotSpot4 = new VCtrlHotSpot(vListeQuantiteLot, 150994945);
				}
				// Within each model, the value at index 1 of every size-group entry must be
				// unique; entries that are null or shorter than two elements are skipped. Example:
				// entries {"x","R"} and {"y","R"} fail on the second one.
				foreach(ModeleAddLot modelesaisie in vListModeleLot.Liste)
				{
					Dictionary<string, bool> tailles = new Dictionary<string, bool>();
					foreach(string[] colortaille in modelesaisie.GroupeTaillesSaisie.Values)
					{
						if(colortaille != null && colortaille.Length >= 2)
						{
							string color =  colortaille[1];
							if(tailles.ContainsKey(color))
							{
								_VCtrlHotSpot3 = new VCtrlHotSpot(vListModeleLot, 150995005);
								Result = true;
							}
							else
								tailles.Add(color, true);
						}
					}
				}
				// The model code is always required on this tab; the lookups below must resolve to
				// existing records when filled.
				if(this.champModele1.avModele.Text == "")
				{
					new VCtrlHotSpot(this.champModele1.avModele, 150994945 /*Ce champ doit etre rempli*/);
					Result = true;
				}
				if(this.champModele1.avMarque.CheckMustExist(true) == false)
				{
					Result = true;
				}
				if(this.avGrille.CheckMustExist(true) == false)
				{
					Result = true;
				}
				if(this.champModele1.avEtiquette.CheckMustExist(true) == false)
				{
					Result = true;
				}
				if(this.champModele1.avTaxes.CheckMustExist(true) == false)
				{
					Result = true;
				}

				if(this.champModele1.avSaison.CheckMustExist(true) == false)
				{
					Result = true;
				}
				if(this.champModele1.avCollection.CheckMustExist(true) == false)
				{
					Result = true;
				}

				// The braced block belongs to the inner if: a category is required only when its
				// user parameter equals 1 and its text is blank after trimming; the same pattern
				// applies to the checks below.
				if(Parametre.CurrentUser.Params.Comportement.UCategorie1 == 1) // Lecture / Ecriture
					if (this.champModele1.avCat1.Text.Trim() == "")
				{
				    new VCtrlHotSpot(this.champModele1.avCat1,
				        150994945 /*Ce champ doit etre rempli*/);
					Result = true;
				}

				if(Parametre.CurrentUser.Params.Comportement.UCategorie2 == 1) // Lecture / Ecriture
					if (this.champModele1.avCat2.Text.Trim() == "")
				{
				    new VCtrlHotSpot(this.champModele1.avCat2,
				        150994945 /*Ce champ doit etre rempli*/);
					Result = true;
				}

				if(Parametre.CurrentUser.Params.Comportement.UCategorie3 == 1) // Lecture / Ecriture
					if (this.champModele1.avCat3.Text.Trim() == "")
				{
				    new VCtrlHotSpot(this.champModele1.avCat3,
				        150994945 /*Ce champ doit etre rempli*/);
					Result = true;
				}

				if(Parametre.CurrentUser.Params.Comportement.UCategorie4 == 1) // Lecture / Ecriture
					if (this.champModele1.avCat4.Text.Trim() == "")
				{
				    new VCtrlHotSpot(this.champModele1.avCat4,
				        150994945 /*Ce champ doit etre rempli*/);
					Result = true;
				}

				if(Parametre.CurrentUser.Params.Comportement.ULibModeles == 1) // Lecture / Ecriture
					if (this.champModele1.vLibelleModele.Text.Trim() == "")
				{
				    new VCtrlHotSpot(this.champModele1.vLibelleModele, 150994945 /*Ce champ doit etre rempli*/);
					Result = true;
				}

				if(Parametre.CurrentUser.Params.Comportement.USous_Famille == 1) // Lecture / Ecriture
					if (this.champModele1.avSousFamille.Text.Trim() == "")
				{
				    new VCtrlHotSpot(this.champModele1.avSousFamille, 150994945 /*Ce champ doit etre rempli*/);
					Result = true;
				}

				if(Parametre.CurrentUser.Params.Comportement.UNiveau1== 1) // Lecture / Ecriture
					if (this.champModele1.avNiveau1.Text.Trim() == "")
				{
				    new VCtrlHotSpot(this.champModele1.avNiveau1, 150994945 /*Ce champ doit etre rempli*/);
					Result = true;
				}

				if(Parametre.CurrentUser.Params.Comportement.UNiveau2== 1) // Lecture / Ecriture
					if (this.champModele1.avNiveau2.Text.Trim() == "")
				{
				    new VCtrlHotSpot(this.champModele1.avNiveau2, 150994945 /*Ce champ doit etre rempli*/);
					Result = true;
				}

				if(Parametre.CurrentUser.Params.Comportement.UNiveau3== 1) // Lecture / Ecriture
					if (this.champModele1.avNiveau3.Text.Trim() == "")
				{
				    new VCtrlHotSpot(this.champModele1.avNiveau3, 150994945 /*Ce champ doit etre rempli*/);
					Result = true;
				}

				if(Parametre.CurrentUser.Params.Comportement.UNiveau4== 1) // Lecture / Ecriture
					if (this.champModele1.avNiveau4.Text.Trim() == "")
				{
				    new VCtrlHotSpot(this.champModele1.avNiveau4, 150994945 /*Ce champ doit etre rempli*/);
					Result = true;
				}

				if(Parametre.CurrentUser.Params.Comportement.ULibCritere== 1) // Lecture / Ecriture
					if (this.champModele1.vLibelleCritere.Text.Trim() == "")
				{
				    new VCtrlHotSpot(this.champModele1.vLibelleCritere, 150994945 /*Ce champ doit etre rempli*/);
					Result = true;
				}
			}//vTabModele

			// Ensemble promo
			if(this.vTabSaisie.SelectedTab == vTabEnsemble)
			{
				// The promo control validates itself and also returns true on error.
				if(saisiePormo1.CheckData())
					Result = true;
			}

			return Result;
		}

		private void SaisiePlanLot_FormClosed(object sender, FormClosedEventArgs e)
		{
			// All four bubbles are closed whether or not the plan was saved.
			if(_VCtrlHotSpot != null)
				_VCtrlHotSpot.Close();
			_VCtrlHotSpot = null;

			if(_VCtrlHotSpot2 != null)
				_VCtrlHotSpot2.Close();
			_VCtrlHotSpot2 = null;

			if(_VCtrlHotSpot3 != null)
				_VCtrlHotSpot3.Close();
			_VCtrlHotSpot3 = null;

			if(_VCtrlHotSpot4 != null)
				_VCtrlHotSpot4.Close();
			_VCtrlHotSpot4 = null;


			// Replication only follows a successful save.
			if(this._EngOk == false) return;

			// One update sets maj to 2 on the lot plan by its number, then one per movement header
			// in _EntMvts.
			RepGestionBase.Replication.Instructions Instr = new RepGestionBase.Replication.Instructions();
			Instr.Add(new RepGestionBase.Replication.InstructionUpdate("lotplan", new RepGestionBase.Replication.Field[]{new RepGestionBase.Replication.Field("maj", 2)}, _LotPlan.No_Interne));
			foreach(PEntMvt ent in _EntMvts)
				Instr.Add(new RepGestionBase.Replication.InstructionUpdate("entmvt", new RepGestionBase.Replication.Field[]{new RepGestionBase.Replication.Field("maj", 2)}, ent.No_Interne));

			// The instructions travel as element 0 of the context array, which fin_TraitmentProc
			// unpacks; changing the packing here means changing the cast there.
			var traitment = new DesignProgress.Traitment();
			traitment.TraitmentProc += this.fin_TraitmentProc;
			traitment.BeginExecute(this.Owner, new object[] { Instr });
		}

		private void fin_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
		{
			// Runs inside the traitment: unpacks the instructions and sends them to the
			// replicator.
			RepGestionBase.Replication.Instructions instr = (RepGestionBase.Replication.Instructions)((object[])Source.ContextDatas)[0];
			RepClient.RepMessage Result = LienSGBDM.SGBDM.SendToReplicateur(Source, instr);

			// Any answer other than OK is turned into a RepException carrying the reply.
			if(Result.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
				throw new RepGestionBase.RepException(Result);
		}
		private void avMultiMag1_BrowseGenerated(object sender, System.EventArgs e)
		{			
			// Re-applies the plan's stores each time the store browse is generated; _LotPlan is
			// null until EnCreation or loading has run.
			if(_LotPlan != null)
			{
				this.avMultiMag1.LoadListMags(this._LotPlan.LotPlanMagasins.GetListMagasin());
			}
			this.vLibelle.Focus();

			// Once the plan has a number, its store list can no longer be changed.
			if(Convert.ToString(_No_Interne) != "")
				this.avMultiMag1.Enabled = false;
		}

		private void vRetractEntete_Collapsed(object sender, System.EventArgs e)
		{
			// The minimum size is lowered before moving the splitter, since a SplitContainer
			// rejects a distance below Panel1MinSize; the header panel is then pinned at its
			// collapsed height.
			vBlock1.Panel1MinSize = 10;
			vBlock1.Panel1.AutoScrollMinSize = new System.Drawing.Size(10,10);
			vBlock1.IsSplitterFixed = true;
			vBlock1.SplitterDistance = vRetractEntete.CollapseSize.Height;
			vBlock1.FixedPanel = FixedPanel.Panel1;		
		}

		private void vRetractEntete_Expanded(object sender, System.EventArgs e)
		{
			// Reverse order of the collapse: free the panel, restore the 100-pixel minimum, then
			// move the splitter to the expanded height.
			vBlock1.FixedPanel = FixedPanel.None;
			vBlock1.Panel1.AutoScrollMinSize = new System.Drawing.Size(100,130);
			vBlock1.Panel1MinSize = 100;
			vBlock1.SplitterDistance = vRetractEntete.ExpandSize.Height;
			vBlock1.IsSplitterFixed = false;
		}

		private void vModeleLot_Expanded(object sender, System.EventArgs e)
		{
			// The model group sits in the bottom panel, so the distance is measured from the
			// bottom. Example: height 600, splitter width 4, expanded height 200 gives a distance
			// of 396, leaving 200 pixels below.
			this.GeneListeLot();
			vBlock3.Panel2MinSize = 100;
			vBlock3.SplitterDistance = vBlock3.Height - vBlock3.SplitterWidth - vModeleLot.ExpandSize.Height;
			vBlock3.IsSplitterFixed = false;
		}

		private void vModeleLot_Collapsed(object sender, System.EventArgs e)
		{
			// Same formula with the collapsed height, then the splitter is locked.
			vBlock3.Panel2MinSize = 10;
			vBlock3.SplitterDistance = vBlock3.Height - vBlock3.SplitterWidth - vModeleLot.CollapseSize.Height;
			vBlock3.IsSplitterFixed = true;
		}

		private void vBlock1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Keeps the header group's height equal to the top panel when the user drags the
			// splitter.
			vRetractEntete.Height = vBlock1.SplitterDistance;
		}

		private void vBlock3_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Inverse of the expand formula: the bottom group takes whatever lies below the
			// splitter.
			vModeleLot.Height = vBlock3.Height - vBlock3.SplitterDistance - vBlock3.SplitterWidth;
		}

		private void vEngSuivant_Click(object sender, System.EventArgs e)
		{
			// A true result from Enregistrement stops here; otherwise, on the quantity tab, the
			// criteria list moves on to its next entry.
			if(Enregistrement(false) == true)
				return;
			if(this.vTabSaisie.SelectedTab == vTabLotQ)
			{
				avListeRecherCriteres1.OnSuivant();
			}
		}

		private void vOk_Click(object sender, System.EventArgs e)
		{
			// The result of Enregistrement is not used here.
			Enregistrement(true);
		}
	}
}
