/*
 * Shows supplier payment schedules from the entech table in a master list and, for the selected
 * schedule, its instalments from ligech and a list of delivery notes. Selecting a schedule sets an
 * SQL condition on the instalment list and regenerates it, then loads the notes in a background
 * Traitment whose completion handler redraws them. Per-row callbacks read status columns from the
 * data reader and pick one of four row styles. Create and modify events hand a context array to
 * the input form named in TypeFormSaisie. Delete events send a request through SendToReplicateur
 * and regenerate the master list on success.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using LienSGBDM;

#region Using VEGAFORM
using ObnoTor;
using MelnoBex;
using Browse;
using DesignProgress;
using TemplateObjet;
using Filters;
using LoadResources;
using MelnoBex.Templates;

#endregion

#region Using MReportEngine

using MReportDesigner.UI.Manager;

#endregion

#region Using ExtractionWindow

using ExtractionWindow;

#endregion

namespace Echeancier
{
	/// <summary>
	/// Description résumée de ListeEcheanciers.
	/// </summary>
	public class ListeEcheanciers : ObnoTor.VForm
	{

        /// <summary>
        /// Created first in InitializeComponent so that both image lists can be registered with it
        /// when they are constructed.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Controleur
        /// <summary>
        /// Master list of schedules; its ChampDeReference, the e.no_entech of the selected row,
        /// drives both lower lists and is the key given to the input form and to delete requests.
        /// </summary>
        private Browse.Browse browseListe;
        private Browse.BrowseColumnHeader bColListeDate;
        private Browse.BrowseColumnHeader bColListeFournisseur;
        private Browse.BrowseColumnHeader bColListeNumFacture;
        private Browse.BrowseColumnHeader bColListeSociete;
        private Browse.BrowseColumnHeader bColListeMontant;
        private Browse.BrowseColumnHeader bColListeFrais;
        private VSplitContainer vSplitContainerBottom;
        private VSplitContainer vSplitContainerMain;
        /// <summary>
        /// The three master buttons are bound to browseListe as BSupprimer, BCreer and BModifier,
        /// so the list raises its delete, create and modify events from them; vButtonModifier is
        /// also enabled or disabled by the selection handler.
        /// </summary>
        private VButtonTemplate vButtonSupprimer;
        private VButtonTemplate vButtonCreer;
        private VButtonTemplate vButtonModifier;
        private VButtonTemplate vButtonFermer;
        /// <summary>
        /// Lower-left list of delivery notes; no SqlAddTable is set for it, its Liste is assigned
        /// from GetListForEntech in a background step and GeneListe then redraws it.
        /// </summary>
        private BrowseMemListeBons browseBonsReception;
        /// <summary>
        /// Bound to browseEcheances as BModifier, BSupprimer and BCreer, so these raise the
        /// instalment list's own modify, delete and create events.
        /// </summary>
        private VButtonTemplate vButtonModifierEcheance;
        private VButtonTemplate vButtonSupprimerEcheance;
        private VButtonTemplate vButtonCreerEcheance;
        /// <summary>
        /// Instalments of the selected schedule, limited by an SqlAddWhere on l.no_entech that the
        /// selection handler rewrites on each selection change.
        /// </summary>
        private Browse.Browse browseEcheances;
        private Browse.BrowseColumnHeader bColEcheanceDate;
        private Browse.BrowseColumnHeader bColEcheanceMontant;
        private Browse.BrowseColumnHeader bColEcheanceModeRegl;
        private Browse.BrowseColumnHeader bColBonsCollection;
        private Browse.BrowseColumnHeader bColBonsNumBonRec;
        private Browse.BrowseColumnHeader bColBonsQteRecu;
        private Browse.BrowseColumnHeader bColBonsPA;
        private Browse.BrowseColumnHeader bColBonsLibelle;
        private VTabControl vTabControlBonsReception;
        private System.Windows.Forms.TabPage tabPageBons;
        private VTabControl vTabControlEcheances;
        private System.Windows.Forms.TabPage vTabPageEcheances;
        private System.Windows.Forms.ImageList imageListEcheances;
        /// <summary>
        /// Row styles of the instalment list, in StyleCase order normal, late, not debited,
        /// debited, with ImageIndex 0 to 3; the instalment callback sets Apparence 2 to 5 for these
        /// same four statuses in the same order.
        /// </summary>
        private Listes.BStyle bStyleEcheanceNormal;
        private Listes.BStyle bStyleEcheanceRetard;
        private Listes.BStyle bStyleEcheanceNonDeb;
        private Listes.BStyle bStyleEcheanceDebitee;
        /// <summary>
        /// Left empty by InitializeComponent, which only sets size and colour depth; the
        /// constructor adds the four icons.
        /// </summary>
        private System.Windows.Forms.ImageList imageListEcheanciers;
        /// <summary>
        /// Row styles of the schedule list, with ImageIndex 0 to 3 in StyleCase order not paid,
        /// late, partly paid, fully paid; the schedule callback uses Apparence 2 to 5 in that same
        /// order.
        /// </summary>
        private Listes.BStyle bStyleEcheancierNonRegle;
        private Listes.BStyle bStyleEcheancierEnRetard;
        private Listes.BStyle bStyleEcheancierPartielRegle;
        private Listes.BStyle bStyleEcheancierCompletRegle;
        private VButtonTemplate vButtonTemplateEdt;
        /// <summary>
        /// First column of the master list, on e.no_entech; the constructor gives it the PCode
        /// formatting procedure.
        /// </summary>
        private BrowseColumnHeader bCodeEche;
        private BrowseColumnHeader bColAvoir;
        private BrowseColumnHeader bColMagasin;
        private BrowseColumnHeader bColListeMontantTTC;
        private BrowseColumnHeader bColListeTTC;
        /// <summary>
        /// Unlike the other delivery-note columns, this header is a plain Listes.BColumnHeader and
        /// is given no ChampSQL.
        /// </summary>
        private Listes.BColumnHeader bColBonsType;
        /// <summary>
        /// Computed in SQL: when e.tva is true the total is montantttc - avoir + frais, otherwise
        /// montant - avoir + frais; for example tva true, 120 TTC, 20 credit and 5 fees gives 105.
        /// </summary>
        private BrowseColumnHeader bColListeTotal;
        #endregion

        /// <summary>
        /// Builds the controls, then adds icons and tooltips and wires the per-row callbacks; every
        /// later step uses fields that exist only after InitializeComponent has run.
        /// </summary>
        public ListeEcheanciers()
		{
			// Must stay first: all column, list and image-list fields used below are created here.
			InitializeComponent();

            // Forces the payment-mode column into the LibelleReglement format; the "r" passed in
            // is the same alias that regech has in the instalment list's SqlAddTable.
            Browse.AutoFormat.ForceFormat(bColEcheanceModeRegl, Browse.FormatHeaderType.LibelleReglement, new string[] { "r" });
            // image de la liste
            imageListEcheanciers.Images.Add(LoadResources.LoadPack.Images("vide"));
            // Images are added in the order vide, T1, T3, T2 so that indexes 0 to 3 match the
            // ImageIndex of the four styles: not paid, late, partly paid, fully paid. Reordering
            // these lines changes which icon each status shows.
            imageListEcheanciers.Images.Add(LoadResources.LoadPack.Images("StatutEcheanceT1"));
            imageListEcheanciers.Images.Add(LoadResources.LoadPack.Images("StatutEcheanceT3"));
            imageListEcheanciers.Images.Add(LoadResources.LoadPack.Images("StatutEcheanceT2"));
            // image de la sous-liste
            imageListEcheances.Images.Add(LoadResources.LoadPack.Images("vide"));
            // Same order as the schedule list, matching the ImageIndex 0 to 3 of the four
            // instalment styles.
            imageListEcheances.Images.Add(LoadResources.LoadPack.Images("StatutEcheanceT1"));
            imageListEcheances.Images.Add(LoadResources.LoadPack.Images("StatutEcheanceT3"));
            imageListEcheances.Images.Add(LoadResources.LoadPack.Images("StatutEcheanceT2"));

            // Information sur les icones
            bColListeDate.InfoToolTip = LoadResources.LoadPack.Translate("Marque le statut des échéanciers" +
                "\n?IMG<vide> Non réglés" +
                "\n?IMG<StockIdealModT1> En retard" +
                "\n?IMG<StockIdealModT3> Réglés partiellement" +
                "\n?IMG<StockIdealModT2> Réglés totalement");
            // Each schedule row is handed to DisplayIconStatutEcheanciers while the list reads its
            // query, so the status style is set as the rows are built.
            browseListe.procGT = new PTransformeGT(DisplayIconStatutEcheanciers);

            bColEcheanceDate.InfoToolTip = LoadResources.LoadPack.Translate("Marque le statut des échéances" +
                "\n?IMG<vide> Non réglées" +
                "\n?IMG<StockIdealModT1> Non réglées en retard" +
                "\n?IMG<StockIdealModT3> Réglées non débitées" +
                "\n?IMG<StockIdealModT2> Réglées et débitées");
            // Same per-row hook for the instalment list, pointing at DisplayIconStatutEcheances.
            browseEcheances.procGT = new PTransformeGT(DisplayIconStatutEcheances);
            // Formatage de la colonne code échéancier
            bCodeEche.procStyle = RepCommon.ProcedureFormatage.PCode;
		}

        /// <summary>
        /// Permet de définir l'icone de la liste : ajoute une image à l'item de la liste si besoin.
        /// </summary>
        /// <param name="Reader">Donnée en cour d'analyse</param>
        /// <param name="l">Index de l'emplacement de l'item</param>
        /// <param name="TmpTableColAdd">Liste des colonnes qui vont etre ajouter / recalculer</param>
        /// <param name="items">Collection des items, ajouter l'image à <c>items[items.Count-1]</c> </param>
        /// <remarks>
        /// Il s'agit juste de vérifier les statuts souhaités et d'attribuer la bonne couleur;
        /// "Non réglé"    image = vide, ou T1 si en retard
        /// "partiel"      image = T2
        /// "Totalement"   image = T3
        /// </remarks>
        private void DisplayIconStatutEcheanciers(System.Data.IDataReader Reader, Int32 l, BrowseColumnHeader[] TmpTableColAdd, Listes.BListViewItemCollection items) 
        {
            // The row being built is always the last one in the collection when this callback
            // runs, so only that item is styled.
            Listes.BListViewItem myItem = items[items.Count-1];

            // "flag", "totalEch" and "retard" are read by name and must be present in the list's
            // select columns; the amount is read by position 7 (e.montant, after the code and
            // store columns), so changing the column order shifts it.
            int Flag = Reader.GetInt32(Reader.GetOrdinal("flag"));
            decimal Avoir = Reader.GetDecimal(Reader.GetOrdinal("totalEch"));
            decimal Montant = Reader.GetDecimal(7);
            bool Retard = Reader.GetBoolean(Reader.GetOrdinal("retard"));


            // Base status from the flag: 0 gives 2 (not paid), 1 gives 4 (partly paid), 2 gives 5
            // (fully paid), and any other value falls back to 2. For example flag 1 with Montant
            // 100, totalEch 100 and no delay keeps 4, since 100 > 100 is false.
            switch (Flag)
            {
                case 0:
                        myItem.data[0].Apparence = 2;
                        break;
                case 1:
                        myItem.data[0].Apparence = 4;
                        break;
                case 2:
                        myItem.data[0].Apparence = 5;
                        break;
                default:        
                        myItem.data[0].Apparence = 2;
                        break;
            }

            // Order matters: the amount test overrides the flag, and the overdue test runs last so
            // it wins over both. For example, flag 2 with Montant 100 and totalEch 80 gives 4; if
            // "retard" is also true it ends at 3.
            if (Montant > Avoir) { myItem.data[0].Apparence = 4; }
            if (Retard) { myItem.data[0].Apparence = 3; }

        }


        /// <summary>
        /// Permet de définir l'icone de la sous-liste : ajoute une image à l'item de la liste si besoin.
        /// </summary>
        /// <param name="Reader">Donnée en cour d'analyse</param>
        /// <param name="l">Index de l'emplacement de l'item</param>
        /// <param name="TmpTableColAdd">Liste des colonnes qui vont etre ajouter / recalculer</param>
        /// <param name="items">Collection des items, ajouter l'image à <c>items[items.Count-1]</c> </param>
        /// <remarks>
        /// Il s'agit juste de vérifier les statuts souhaités et d'attribuer la bonne couleur;
        /// 0  image = vide, ou T1 si en retard
        /// 1  image = T2
        /// 2  image = T3
        /// </remarks>
        private void DisplayIconStatutEcheances(System.Data.IDataReader Reader, Int32 l, BrowseColumnHeader[] TmpTableColAdd, Listes.BListViewItemCollection items) 
        {
            // As for the schedule list, the item being built is the last in the collection.
            Listes.BListViewItem myItem = items[items.Count-1];

            // "flag" comes from SqlAddColSelect and "date_ech" from the date column. Both must
            // stay in the instalment query.
            int Flag = Reader.GetInt32(Reader.GetOrdinal("flag"));
            // Read for every row even though only flag 0 uses it below.
            DateTime Date = Reader.GetDateTime(Reader.GetOrdinal("date_ech"));


            // Flag 0 is unpaid and splits on the date into late (3) or not yet due (2); 1 gives 4
            // (paid, not debited), 2 gives 5 (paid and debited), and any other value gives 2
            // without a date check. For example flag 0 with date_ech yesterday gives 3, and next
            // week gives 2.
            switch (Flag)
            {
                case 0:
                    // This compares against the current date and time. An instalment dated today
                    // at 00:00 already counts as late during today.
                    if (Date <= DateTime.Now) // En retard
                        myItem.data[0].Apparence = 3;
                    else
                        myItem.data[0].Apparence = 2;
                    break;
                case 1:
                    myItem.data[0].Apparence = 4;
                    break;
                case 2:
                    myItem.data[0].Apparence = 5;
                    break;
                default:
                    myItem.data[0].Apparence = 2;
                    break;
            }


        }

        /// <summary>
        /// Runs on every selection change, so it keeps the Modify button and both sub-lists in step
        /// with the selected schedule.
        /// </summary>
        private void browseListe_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // désactive le bouton modifier pour un échéancier totalement réglé
            if (Convert.ToInt32(browseListe.GetCustomData(0)) ==2)
                vButtonModifier.Enabled = false;
            else
                vButtonModifier.Enabled = true;

            //Verification champ reference pas vide pour charger les échéances
            if (Convert.ToString(browseListe.ChampDeReference) == "")
            {
                // With no schedule selected, the instalment list is emptied so it never shows rows
                // of a previous selection.
                browseEcheances.ClearList();
            }
            else
            {
                // Single quotes are doubled because the reference is placed inside an SQL string
                // literal.
                browseEcheances.SqlAddWhere = "l.no_entech = " + "'" + Convert.ToString(browseListe.ChampDeReference).Replace("'", "''") + "'";
                // The condition is assigned, not appended, so it replaces the previous selection's
                // filter, and it must be set before GeneListe, which builds the query.
                browseEcheances.GeneListe();
                // préparation de l'affichage
                DesignProgress.Traitment Trait = new DesignProgress.Traitment();
                // The delegate reads ChampDeReference when it runs, not when it is built, and
                // gives the Traitment to GetListForEntech as its source.
                Trait.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(

                delegate(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
                {
                    // Only the data is stored here; drawing waits for
                    // chargeBons_TraitmentComplete, which calls GeneListe.
                    browseBonsReception.Liste = BrowseMemListeBons.GetListForEntech(Source, Convert.ToString(browseListe.ChampDeReference));
                }
                );
                // The completion handler redraws the notes whatever the Error value is.
                Trait.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(chargeBons_TraitmentComplete);
                // Starts the load with this form as owner; the two handlers attached above do the
                // work.
                Trait.BeginExecute(this.FindForm());                               
            }
        }

        private void browseListe_EventCreation(object sender, Listes.BrowseEventDataArgs e)
        {
           // An empty first element tells the input form it is a creation. The list is passed so
           // the form can refresh it.
           e.BrowseContext = new Object[] {"",browseListe};
        }

        private void browseListe_EventModification(object sender, Listes.BrowseEventDataArgs e)
        {
            // The selected schedule reference puts the input form into modification of that
            // record.
            e.BrowseContext = new Object[] { browseListe.ChampDeReference, browseListe };
        }

        private void browseEcheances_EventCreation(object sender, Listes.BrowseEventDataArgs e)
        {
            // An instalment always belongs to a schedule, so creation is refused while no schedule
            // is selected.
            if (Convert.ToString(browseListe.ChampDeReference) == "" || Convert.ToString(browseListe.ChampDeReference) == null)
            {
                throw new ArgumentException(LoadResources.LoadPack.Translate("Aucun échéancier n'a été précisé !"));
            }
            // The order is instalment key (empty for creation), then schedule key, then list. The
            // input form reads these positions.
            e.BrowseContext = new Object[] { "",browseListe.ChampDeReference, browseListe };
        }

        private void browseEcheances_EventModification(object sender, Listes.BrowseEventDataArgs e)
        {
            if (Convert.ToString(browseListe.ChampDeReference) == "" || Convert.ToString(browseListe.ChampDeReference) == null)
            {
                throw new ArgumentException(LoadResources.LoadPack.Translate("Aucun échéancier n'a été précisé !"));
            }
            // Same layout as creation, with the selected instalment key first.
            e.BrowseContext = new Object[] { browseEcheances.ChampDeReference,browseListe.ChampDeReference, browseListe };
        }
        #region traitment
        /// <summary>
        /// Deletes the selected schedule in a background Traitment: the key and company number
        /// travel through ContextData to delEcheancier_TraitmentProc, and
        /// delEcheancier_TraitmentComplete refreshes the list.
        /// </summary>
        private void browseListe_EventSuppression(object sender, Listes.BrowseEventDataArgs e)
        {
            // The row under Selected supplies the hidden company number needed by the delete.
            Listes.BListViewItem Item = browseListe.Items[browseListe.Selected];
            // The company number is stored in the hidden data just past the visible columns, at
            // index Columns.Count + 1.
            string NoSoc = Convert.ToString(Item.data[browseListe.Columns.Count + 1].donnee);
            // Prépare à supprimer
            DesignProgress.Traitment Trait = new DesignProgress.Traitment();
            // The proc sends the delete and the completion handler refreshes; they share nothing
            // but the Traitment and its ContextData.
            Trait.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(delEcheancier_TraitmentProc);
            Trait.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(delEcheancier_TraitmentComplete);
            // Ajoute code pour suppression
            Trait.ContextData = new string[] { Convert.ToString(browseListe.ChampDeReference), NoSoc};
            // Lance la procedure de suppression
            Trait.BeginExecute(this);
        }

        /// <summary>
        /// ContextData holds the schedule key at index 0 and the company number at index 1, in the
        /// order browseListe_EventSuppression stored them; both go to DeleteEcheancier, whose
        /// result is sent through SendToReplicateur.
        /// </summary>
        private void delEcheancier_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            string[] TableData = (string[])Source.ContextData;

            //Envoi la demande de suppression de l'echancier avec le replicateur
            RepClient.RepMessage Ans = SGBDM.SendToReplicateur(Source as ProgressTraitment, ManageEcheancier.DeleteEcheancier(TableData[0], TableData[1]));
            //Vérification que le réplicateur ai bien put supprimé l'echancier
            if (Ans.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                throw new RepGestionBase.RepException(Ans);
        }

        private void delEcheancier_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // The list is regenerated only when the replication server confirmed the delete. On
            // error the current display stays as it is.
            if (Error == null)
            {
                // Si pas d'erreur, raffraichit la liste Sinon ne fait rien
                browseListe.GeneListe();
            }
        }

        /// <summary>
        /// Same background pattern as the schedule delete, applied to the selected instalment.
        /// </summary>
        private void browseEcheances_EventSuppression(object sender, Listes.BrowseEventDataArgs e)
        {
            Listes.BListViewItem Item = browseEcheances.Items[browseEcheances.Selected];
            // The instalment number is read from the hidden data after the visible columns, as for
            // schedules.
            string NoEcheance = Convert.ToString(Item.data[browseEcheances.Columns.Count + 1].donnee);
            // Prépare à supprimer
            DesignProgress.Traitment Trait = new DesignProgress.Traitment();
            // The proc and completion handler here are the instalment versions; only ContextData
            // links them to this call.
            Trait.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(delEcheance_TraitmentProc);
            Trait.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(delEcheance_TraitmentComplete);
            // Ajoute code pour suppression
            Trait.ContextData = new string[] { Convert.ToString(browseEcheances.ChampDeReference), NoEcheance};
            // Lance la procedure de suppression
            Trait.BeginExecute(this);
        }

        /// <summary>
        /// Index 0 is the instalment key (l.no_ligech) and index 1 the number taken from the hidden
        /// row data; an answer other than OK is raised as a RepException.
        /// </summary>
        private void delEcheance_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            string[] TableData = (string[])Source.ContextData;

            //Envoi la demande de suppression de l'echeance avec le replicateur
            RepClient.RepMessage Ans = SGBDM.SendToReplicateur(Source as ProgressTraitment, ManageEcheance.DeleteEcheance(TableData[0], TableData[1]));
            //Vérification que le réplicateur ai bien put supprimé l'echeance
            if (Ans.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                throw new RepGestionBase.RepException(Ans);
        }

        private void delEcheance_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // On success the whole schedule list is regenerated, since deleting an instalment can
            // change the schedule's paid status.
            if (Error == null)
            {
                // Si pas d'erreur, raffraichit
                browseListe.GeneListe();
            }
        }


        #endregion
        /// <summary>
        /// Only closes the form; nothing is saved or refreshed here.
        /// </summary>
        private void vButtonFermer_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Opens the schedule report: a filter on entech, with its date part set to the current
        /// day, is passed as XML to a ReportBuilder shown as owned by this form.
        /// </summary>
        private void vButtonTemplateEdt_Click(object sender, EventArgs e)
        {
            FrontEndFilterComponent FilterComponent = new FrontEndFilterComponent();
            // The report filter is built on the entech table, the same one the schedule list uses.
            FilterComponent.FilterQuery("FROM entech");

            // The direct cast throws InvalidCastException if the filter stored under this key is
            // not a DateFilter.
            Filters.Extractor.DateFilter filtredate = (Filters.Extractor.DateFilter)FilterComponent.RAWFilter.GetOrCreateFilter("Date.EntEch");
            // The date filter defaults to today. The user can change it in the report window
            // before printing.
            filtredate.DateMode = Filters.Extractor.FilterDateData.CurrentDay;

            FilterComponent.Invalidate();

            // The report is identified by this fixed key and receives the filter as XML.
            ReportBuilder RB = new ReportBuilder("{c3b318cb-3862-41c3-936f-7dd40a8dd8c6}", FilterComponent.XMLFilter);
            // This form is passed as owner of the report window.
            RB.ShowOwned(this);
        }

        /// <summary>
        /// Restricts the master list to one schedule code but does not call GeneListe itself. For
        /// example a code A'1 gives the condition e.no_entech = 'A''1'.
        /// </summary>
        public void SetNo_entEch(string No_Entech)
        {
           // Saving is turned off so this forced restriction is not stored as the user's saved
           // filter.
           browseListe.SauveFiltre = false;
           // Quotes are doubled for the SQL literal. A null reference formats as empty, giving a
           // filter on an empty code.
           browseListe.SqlAddWhere =   string.Format("e.no_entech = '{0}'", No_Entech == null ? null : No_Entech.Replace("'", "''"));
        }
		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container owns the image lists created with it, so disposing it
			// releases them.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			// Runs whether disposing is true or false, after the container has been released when
			// it is.
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListeEcheanciers));
            this.browseListe = new Browse.Browse();
            this.vButtonCreer = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonModifier = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonSupprimer = new MelnoBex.Templates.VButtonTemplate();
            this.bCodeEche = new Browse.BrowseColumnHeader();
            this.bColListeDate = new Browse.BrowseColumnHeader();
            this.bColListeFournisseur = new Browse.BrowseColumnHeader();
            this.bColListeNumFacture = new Browse.BrowseColumnHeader();
            this.bColListeSociete = new Browse.BrowseColumnHeader();
            this.bColMagasin = new Browse.BrowseColumnHeader();
            this.bColListeTTC = new Browse.BrowseColumnHeader();
            this.bColListeMontant = new Browse.BrowseColumnHeader();
            this.bColListeMontantTTC = new Browse.BrowseColumnHeader();
            this.bColListeFrais = new Browse.BrowseColumnHeader();
            this.bColAvoir = new Browse.BrowseColumnHeader();
            this.bColListeTotal = new Browse.BrowseColumnHeader();
            this.imageListEcheanciers = new System.Windows.Forms.ImageList(this.components);
            this.bStyleEcheancierNonRegle = new Listes.BStyle();
            this.bStyleEcheancierEnRetard = new Listes.BStyle();
            this.bStyleEcheancierPartielRegle = new Listes.BStyle();
            this.bStyleEcheancierCompletRegle = new Listes.BStyle();
            this.vSplitContainerBottom = new MelnoBex.VSplitContainer();
            this.vTabControlBonsReception = new MelnoBex.VTabControl();
            this.tabPageBons = new System.Windows.Forms.TabPage();
            this.browseBonsReception = new Echeancier.BrowseMemListeBons();
            this.bColBonsType = new Listes.BColumnHeader();
            this.bColBonsCollection = new Browse.BrowseColumnHeader();
            this.bColBonsNumBonRec = new Browse.BrowseColumnHeader();
            this.bColBonsQteRecu = new Browse.BrowseColumnHeader();
            this.bColBonsPA = new Browse.BrowseColumnHeader();
            this.bColBonsLibelle = new Browse.BrowseColumnHeader();
            this.vTabControlEcheances = new MelnoBex.VTabControl();
            this.vTabPageEcheances = new System.Windows.Forms.TabPage();
            this.browseEcheances = new Browse.Browse();
            this.vButtonCreerEcheance = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonModifierEcheance = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonSupprimerEcheance = new MelnoBex.Templates.VButtonTemplate();
            this.bColEcheanceDate = new Browse.BrowseColumnHeader();
            this.bColEcheanceMontant = new Browse.BrowseColumnHeader();
            this.bColEcheanceModeRegl = new Browse.BrowseColumnHeader();
            this.imageListEcheances = new System.Windows.Forms.ImageList(this.components);
            this.bStyleEcheanceNormal = new Listes.BStyle();
            this.bStyleEcheanceRetard = new Listes.BStyle();
            this.bStyleEcheanceNonDeb = new Listes.BStyle();
            this.bStyleEcheanceDebitee = new Listes.BStyle();
            this.vSplitContainerMain = new MelnoBex.VSplitContainer();
            this.vButtonFermer = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateEdt = new MelnoBex.Templates.VButtonTemplate();
            this.vSplitContainerBottom.Panel1.SuspendLayout();
            this.vSplitContainerBottom.Panel2.SuspendLayout();
            this.vSplitContainerBottom.SuspendLayout();
            this.vTabControlBonsReception.SuspendLayout();
            this.tabPageBons.SuspendLayout();
            this.vTabControlEcheances.SuspendLayout();
            this.vTabPageEcheances.SuspendLayout();
            this.vSplitContainerMain.Panel1.SuspendLayout();
            this.vSplitContainerMain.Panel2.SuspendLayout();
            this.vSplitContainerMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // browseListe
            // 
            this.browseListe.ActiveGroupeBy = true;
            this.browseListe.AllowDrop = true;
            this.browseListe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.browseListe.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseListe.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseListe.BCreer = this.vButtonCreer;
            this.browseListe.BLien = null;
            this.browseListe.BModifier = this.vButtonModifier;
            this.browseListe.BSelect = null;
            this.browseListe.BSupprimer = this.vButtonSupprimer;
            this.browseListe.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseListe.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseListe.ColorGrille = System.Drawing.Color.LightGray;
            this.browseListe.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browseListe.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseListe.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browseListe.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseListe.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bCodeEche,
            this.bColListeDate,
            this.bColListeFournisseur,
            this.bColListeNumFacture,
            this.bColListeSociete,
            this.bColMagasin,
            this.bColListeTTC,
            this.bColListeMontant,
            this.bColListeMontantTTC,
            this.bColListeFrais,
            this.bColAvoir,
            this.bColListeTotal});
            this.browseListe.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseListe.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseListe.LinkedTabForms = null;
            this.browseListe.Location = new System.Drawing.Point(3, 3);
            this.browseListe.Name = "browseListe";
            this.browseListe.SelectNiveauTree = 0;
            this.browseListe.Size = new System.Drawing.Size(762, 147);
            this.browseListe.SmallImageList = this.imageListEcheanciers;
            this.browseListe.SqlAddColSelect = resources.GetString("browseListe.SqlAddColSelect");
            this.browseListe.SqlAddTable = "entech AS e LEFT JOIN fournisseur AS f ON (f.no_fournisseur = e.no_fournisseur) L" +
                "EFT JOIN societe AS s ON (s.no_societe = e.no_societe)  LEFT JOIN magasin AS mag" +
                " ON (e.no_magasin = mag.no_magasin)";
            this.browseListe.SqlAddWhereAvancer = "";
            this.browseListe.SqlChampDeReference = "e.no_entech";
            this.browseListe.SqlHavingFiltre = "";
            this.browseListe.SQLLien = "";
            this.browseListe.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyleEcheancierNonRegle,
            this.bStyleEcheancierEnRetard,
            this.bStyleEcheancierPartielRegle,
            this.bStyleEcheancierCompletRegle});
            this.browseListe.SupportLocalization = false;
            this.browseListe.TabIndex = 0;
            this.browseListe.TailleHeader = 20;
            this.browseListe.Tailleligne = 18;
            this.browseListe.TailleSupHeader = 20;
            this.browseListe.Text = "browse1";
            this.vToolTip.SetToolTip(this.browseListe, "");
            this.browseListe.TreeColumn = null;
            this.browseListe.TypeFormSaisie = "Echeancier.SaisieEcheancier, Echeancier";
            this.browseListe.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseListe_SelectedIndexChanged);
            this.browseListe.EventModification += new Listes.EventData(this.browseListe_EventModification);
            this.browseListe.EventCreation += new Listes.EventData(this.browseListe_EventCreation);
            this.browseListe.EventSuppression += new Listes.EventData(this.browseListe_EventSuppression);
            // 
            // vButtonCreer
            // 
            this.vButtonCreer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonCreer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Add;
            this.vButtonCreer.IconSize = 32;
            this.vButtonCreer.Image = null;
            this.vButtonCreer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCreer.ImageFromIconPack = "Creer";
            this.vButtonCreer.Location = new System.Drawing.Point(3, 156);
            this.vButtonCreer.MultiLineLabel = true;
            this.vButtonCreer.Name = "vButtonCreer";
            this.vButtonCreer.Size = new System.Drawing.Size(75, 23);
            this.vButtonCreer.TabIndex = 1;
            this.vButtonCreer.Text = "&Créer";
            this.vToolTip.SetToolTip(this.vButtonCreer, "Crée un nouvel enregistrement");
            this.vButtonCreer.UseVisualStyleBackColor = true;
            // 
            // vButtonModifier
            // 
            this.vButtonModifier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonModifier.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            this.vButtonModifier.IconSize = 32;
            this.vButtonModifier.Image = null;
            this.vButtonModifier.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonModifier.ImageFromIconPack = "Modifier";
            this.vButtonModifier.Location = new System.Drawing.Point(84, 157);
            this.vButtonModifier.MultiLineLabel = true;
            this.vButtonModifier.Name = "vButtonModifier";
            this.vButtonModifier.Size = new System.Drawing.Size(75, 23);
            this.vButtonModifier.TabIndex = 2;
            this.vButtonModifier.Text = "&Modifier";
            this.vToolTip.SetToolTip(this.vButtonModifier, "Modifie l\'enregistrement actuellement sélectionné");
            this.vButtonModifier.UseVisualStyleBackColor = true;
            // 
            // vButtonSupprimer
            // 
            this.vButtonSupprimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonSupprimer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonSupprimer.IconSize = 32;
            this.vButtonSupprimer.Image = null;
            this.vButtonSupprimer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonSupprimer.ImageFromIconPack = "Supprimer";
            this.vButtonSupprimer.Location = new System.Drawing.Point(165, 156);
            this.vButtonSupprimer.MultiLineLabel = true;
            this.vButtonSupprimer.Name = "vButtonSupprimer";
            this.vButtonSupprimer.Size = new System.Drawing.Size(83, 23);
            this.vButtonSupprimer.TabIndex = 3;
            this.vButtonSupprimer.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vButtonSupprimer, "Supprime l\'enregistrement actuellement sélectionné");
            this.vButtonSupprimer.UseVisualStyleBackColor = true;
            // 
            // bCodeEche
            // 
            this.bCodeEche.ChampSQL = "e.no_entech";
            this.bCodeEche.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCodeEche.ColForeColor = System.Drawing.Color.Black;
            this.bCodeEche.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCodeEche.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCodeEche.FormatChamp = Listes.ColumnCasing.Code;
            this.bCodeEche.IconPackImg = null;
            this.bCodeEche.ListView = this.browseListe;
            this.bCodeEche.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCodeEche.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCodeEche.Text = "Code échéancier";
            this.bCodeEche.Width = 98;
            // 
            // bColListeDate
            // 
            this.bColListeDate.ChampSQL = "e.date_facture";
            this.bColListeDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeDate.ColForeColor = System.Drawing.Color.Black;
            this.bColListeDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColListeDate.FormatChamp = Listes.ColumnCasing.Date;
            this.bColListeDate.IconPackImg = null;
            this.bColListeDate.ImageIndex = 0;
            this.bColListeDate.ListView = this.browseListe;
            this.bColListeDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColListeDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeDate.Text = "Date";
            this.bColListeDate.Width = 70;
            // 
            // bColListeFournisseur
            // 
            this.bColListeFournisseur.ChampSQL = "f.nom";
            this.bColListeFournisseur.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeFournisseur.ColForeColor = System.Drawing.Color.Black;
            this.bColListeFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeFournisseur.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColListeFournisseur.IconPackImg = null;
            this.bColListeFournisseur.ListView = this.browseListe;
            this.bColListeFournisseur.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColListeFournisseur.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeFournisseur.Text = "Fournisseur";
            this.bColListeFournisseur.Width = 75;
            // 
            // bColListeNumFacture
            // 
            this.bColListeNumFacture.ChampSQL = "e.facture";
            this.bColListeNumFacture.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeNumFacture.ColForeColor = System.Drawing.Color.Black;
            this.bColListeNumFacture.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeNumFacture.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColListeNumFacture.IconPackImg = null;
            this.bColListeNumFacture.ListView = this.browseListe;
            this.bColListeNumFacture.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColListeNumFacture.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeNumFacture.Text = "N° facture";
            this.bColListeNumFacture.Width = 75;
            // 
            // bColListeSociete
            // 
            this.bColListeSociete.ChampSQL = "s.nom";
            this.bColListeSociete.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeSociete.ColForeColor = System.Drawing.Color.Black;
            this.bColListeSociete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeSociete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColListeSociete.IconPackImg = null;
            this.bColListeSociete.ListView = this.browseListe;
            this.bColListeSociete.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColListeSociete.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeSociete.Text = "Société";
            this.bColListeSociete.Width = 75;
            // 
            // bColMagasin
            // 
            this.bColMagasin.ChampSQL = "mag.nom";
            this.bColMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagasin.ColForeColor = System.Drawing.Color.Black;
            this.bColMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColMagasin.IconPackImg = null;
            this.bColMagasin.ListView = this.browseListe;
            this.bColMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagasin.Text = "Magasin";
            this.bColMagasin.Width = 75;
            // 
            // bColListeTTC
            // 
            this.bColListeTTC.ChampSQL = "e.tva";
            this.bColListeTTC.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeTTC.ColForeColor = System.Drawing.Color.Black;
            this.bColListeTTC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeTTC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColListeTTC.FormatChamp = Listes.ColumnCasing.Boolean;
            this.bColListeTTC.IconPackImg = null;
            this.bColListeTTC.ListView = this.browseListe;
            this.bColListeTTC.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColListeTTC.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeTTC.Text = "Reglement TTC";
            this.bColListeTTC.Width = 95;
            // 
            // bColListeMontant
            // 
            this.bColListeMontant.ChampSQL = "e.montant";
            this.bColListeMontant.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeMontant.ColForeColor = System.Drawing.Color.Black;
            this.bColListeMontant.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeMontant.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColListeMontant.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColListeMontant.IconPackImg = null;
            this.bColListeMontant.ListView = this.browseListe;
            this.bColListeMontant.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColListeMontant.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeMontant.Text = "Montant HT";
            this.bColListeMontant.Width = 75;
            // 
            // bColListeMontantTTC
            // 
            this.bColListeMontantTTC.ChampSQL = "e.montantttc";
            this.bColListeMontantTTC.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeMontantTTC.ColForeColor = System.Drawing.Color.Black;
            this.bColListeMontantTTC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeMontantTTC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColListeMontantTTC.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColListeMontantTTC.IconPackImg = null;
            this.bColListeMontantTTC.ListView = this.browseListe;
            this.bColListeMontantTTC.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColListeMontantTTC.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeMontantTTC.Text = "Montant TTC";
            this.bColListeMontantTTC.Width = 80;
            // 
            // bColListeFrais
            // 
            this.bColListeFrais.ChampSQL = "e.frais";
            this.bColListeFrais.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeFrais.ColForeColor = System.Drawing.Color.Black;
            this.bColListeFrais.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeFrais.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColListeFrais.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColListeFrais.IconPackImg = null;
            this.bColListeFrais.ListView = this.browseListe;
            this.bColListeFrais.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColListeFrais.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeFrais.Text = "Frais";
            this.bColListeFrais.Width = 50;
            // 
            // bColAvoir
            // 
            this.bColAvoir.ChampSQL = "e.avoir";
            this.bColAvoir.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvoir.ColForeColor = System.Drawing.Color.Black;
            this.bColAvoir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvoir.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColAvoir.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColAvoir.IconPackImg = null;
            this.bColAvoir.ListView = this.browseListe;
            this.bColAvoir.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColAvoir.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvoir.Text = "Avoir";
            this.bColAvoir.Width = 50;
            // 
            // bColListeTotal
            // 
            this.bColListeTotal.ChampSQL = "CASE WHEN e.tva THEN (e.montantttc - e.avoir + e.frais) ELSE (e.montant - e.avoir" +
                " + e.frais) END";
            this.bColListeTotal.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeTotal.ColForeColor = System.Drawing.Color.Black;
            this.bColListeTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColListeTotal.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColListeTotal.IconPackImg = null;
            this.bColListeTotal.ListView = this.browseListe;
            this.bColListeTotal.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColListeTotal.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColListeTotal.Text = "Total";
            this.bColListeTotal.Width = 50;
            // 
            // imageListEcheanciers
            // 
            this.imageListEcheanciers.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListEcheanciers.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListEcheanciers.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // bStyleEcheancierNonRegle
            // 
            this.bStyleEcheancierNonRegle.BackColor = System.Drawing.Color.White;
            this.bStyleEcheancierNonRegle.CadreColor = System.Drawing.Color.Black;
            this.bStyleEcheancierNonRegle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEcheancierNonRegle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleEcheancierNonRegle.IconPackImg = null;
            this.bStyleEcheancierNonRegle.IconSize = 32;
            this.bStyleEcheancierNonRegle.ImageIndex = 0;
            this.bStyleEcheancierNonRegle.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleEcheancierNonRegle.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEcheancierNonRegle.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleEcheancierEnRetard
            // 
            this.bStyleEcheancierEnRetard.BackColor = System.Drawing.Color.White;
            this.bStyleEcheancierEnRetard.CadreColor = System.Drawing.Color.Black;
            this.bStyleEcheancierEnRetard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEcheancierEnRetard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleEcheancierEnRetard.IconPackImg = null;
            this.bStyleEcheancierEnRetard.IconSize = 32;
            this.bStyleEcheancierEnRetard.ImageIndex = 1;
            this.bStyleEcheancierEnRetard.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleEcheancierEnRetard.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEcheancierEnRetard.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleEcheancierPartielRegle
            // 
            this.bStyleEcheancierPartielRegle.BackColor = System.Drawing.Color.White;
            this.bStyleEcheancierPartielRegle.CadreColor = System.Drawing.Color.Black;
            this.bStyleEcheancierPartielRegle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEcheancierPartielRegle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleEcheancierPartielRegle.IconPackImg = null;
            this.bStyleEcheancierPartielRegle.IconSize = 32;
            this.bStyleEcheancierPartielRegle.ImageIndex = 2;
            this.bStyleEcheancierPartielRegle.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleEcheancierPartielRegle.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEcheancierPartielRegle.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleEcheancierCompletRegle
            // 
            this.bStyleEcheancierCompletRegle.BackColor = System.Drawing.Color.White;
            this.bStyleEcheancierCompletRegle.CadreColor = System.Drawing.Color.Black;
            this.bStyleEcheancierCompletRegle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEcheancierCompletRegle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleEcheancierCompletRegle.IconPackImg = null;
            this.bStyleEcheancierCompletRegle.IconSize = 32;
            this.bStyleEcheancierCompletRegle.ImageIndex = 3;
            this.bStyleEcheancierCompletRegle.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleEcheancierCompletRegle.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEcheancierCompletRegle.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vSplitContainerBottom
            // 
            this.vSplitContainerBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainerBottom.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainerBottom.Name = "vSplitContainerBottom";
            // 
            // vSplitContainerBottom.Panel1
            // 
            this.vSplitContainerBottom.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerBottom.Panel1.Controls.Add(this.vTabControlBonsReception);
            this.vToolTip.SetToolTip(this.vSplitContainerBottom.Panel1, "");
            // 
            // vSplitContainerBottom.Panel2
            // 
            this.vSplitContainerBottom.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerBottom.Panel2.Controls.Add(this.vTabControlEcheances);
            this.vToolTip.SetToolTip(this.vSplitContainerBottom.Panel2, "");
            this.vSplitContainerBottom.Size = new System.Drawing.Size(768, 178);
            this.vSplitContainerBottom.SplitterDistance = 480;
            this.vSplitContainerBottom.TabIndex = 1;
            this.vSplitContainerBottom.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainerBottom, "");
            // 
            // vTabControlBonsReception
            // 
            this.vTabControlBonsReception.Controls.Add(this.tabPageBons);
            this.vTabControlBonsReception.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabControlBonsReception.Location = new System.Drawing.Point(0, 0);
            this.vTabControlBonsReception.Name = "vTabControlBonsReception";
            this.vTabControlBonsReception.SelectedIndex = 0;
            this.vTabControlBonsReception.Size = new System.Drawing.Size(480, 178);
            this.vTabControlBonsReception.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControlBonsReception, "");
            // 
            // tabPageBons
            // 
            this.tabPageBons.Controls.Add(this.browseBonsReception);
            this.tabPageBons.Location = new System.Drawing.Point(4, 22);
            this.tabPageBons.Name = "tabPageBons";
            this.tabPageBons.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBons.Size = new System.Drawing.Size(472, 152);
            this.tabPageBons.TabIndex = 0;
            this.tabPageBons.Text = "Bons";
            this.vToolTip.SetToolTip(this.tabPageBons, "");
            this.tabPageBons.UseVisualStyleBackColor = true;
            // 
            // browseBonsReception
            // 
            this.browseBonsReception.ActiveLecture = false;
            this.browseBonsReception.AllowDrop = true;
            this.browseBonsReception.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseBonsReception.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseBonsReception.BCreer = null;
            this.browseBonsReception.BModifier = null;
            this.browseBonsReception.BSelect = null;
            this.browseBonsReception.BSupprimer = null;
            this.browseBonsReception.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseBonsReception.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseBonsReception.ColorGrille = System.Drawing.Color.LightGray;
            this.browseBonsReception.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browseBonsReception.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseBonsReception.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browseBonsReception.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseBonsReception.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColBonsType,
            this.bColBonsCollection,
            this.bColBonsNumBonRec,
            this.bColBonsQteRecu,
            this.bColBonsPA,
            this.bColBonsLibelle});
            this.browseBonsReception.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseBonsReception.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseBonsReception.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseBonsReception.Location = new System.Drawing.Point(3, 3);
            this.browseBonsReception.Name = "browseBonsReception";
            this.browseBonsReception.SelectNiveauTree = 0;
            this.browseBonsReception.Size = new System.Drawing.Size(466, 146);
            this.browseBonsReception.TabIndex = 0;
            this.browseBonsReception.TailleHeader = 20;
            this.browseBonsReception.Tailleligne = 18;
            this.browseBonsReception.TailleSupHeader = 20;
            this.browseBonsReception.Text = "browse1";
            this.vToolTip.SetToolTip(this.browseBonsReception, "");
            this.browseBonsReception.TreeColumn = null;
            this.browseBonsReception.TypeFormSaisie = "";
            // 
            // bColBonsType
            // 
            this.bColBonsType.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsType.ColForeColor = System.Drawing.Color.Black;
            this.bColBonsType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColBonsType.IconPackImg = null;
            this.bColBonsType.ListView = this.browseBonsReception;
            this.bColBonsType.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColBonsType.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsType.Text = "Type";
            this.bColBonsType.Width = 80;
            // 
            // bColBonsCollection
            // 
            this.bColBonsCollection.ChampSQL = "c.libelle";
            this.bColBonsCollection.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsCollection.ColForeColor = System.Drawing.Color.Black;
            this.bColBonsCollection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsCollection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColBonsCollection.IconPackImg = null;
            this.bColBonsCollection.ImageIndex = 0;
            this.bColBonsCollection.ListView = this.browseBonsReception;
            this.bColBonsCollection.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColBonsCollection.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsCollection.Text = "Collection";
            this.bColBonsCollection.Width = 65;
            // 
            // bColBonsNumBonRec
            // 
            this.bColBonsNumBonRec.ChampSQL = "e.code_ent";
            this.bColBonsNumBonRec.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsNumBonRec.ColForeColor = System.Drawing.Color.Black;
            this.bColBonsNumBonRec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsNumBonRec.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColBonsNumBonRec.IconPackImg = null;
            this.bColBonsNumBonRec.ImageIndex = 0;
            this.bColBonsNumBonRec.ListView = this.browseBonsReception;
            this.bColBonsNumBonRec.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColBonsNumBonRec.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsNumBonRec.Text = "N° bon";
            this.bColBonsNumBonRec.Width = 70;
            // 
            // bColBonsQteRecu
            // 
            this.bColBonsQteRecu.ChampSQL = "e.qt_liv";
            this.bColBonsQteRecu.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsQteRecu.ColForeColor = System.Drawing.Color.Black;
            this.bColBonsQteRecu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsQteRecu.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColBonsQteRecu.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColBonsQteRecu.IconPackImg = null;
            this.bColBonsQteRecu.ListView = this.browseBonsReception;
            this.bColBonsQteRecu.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColBonsQteRecu.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsQteRecu.Text = "Quantité";
            this.bColBonsQteRecu.Width = 65;
            // 
            // bColBonsPA
            // 
            this.bColBonsPA.ChampSQL = "e.pa";
            this.bColBonsPA.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsPA.ColForeColor = System.Drawing.Color.Black;
            this.bColBonsPA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsPA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColBonsPA.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColBonsPA.IconPackImg = null;
            this.bColBonsPA.ListView = this.browseBonsReception;
            this.bColBonsPA.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColBonsPA.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsPA.Text = "Prix d\'achat";
            this.bColBonsPA.Width = 75;
            // 
            // bColBonsLibelle
            // 
            this.bColBonsLibelle.ChampSQL = "e.libelle";
            this.bColBonsLibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsLibelle.ColForeColor = System.Drawing.Color.Black;
            this.bColBonsLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsLibelle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColBonsLibelle.FormatChamp = Listes.ColumnCasing.PlainText;
            this.bColBonsLibelle.IconPackImg = null;
            this.bColBonsLibelle.ListView = this.browseBonsReception;
            this.bColBonsLibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColBonsLibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColBonsLibelle.Text = "Libellé";
            this.bColBonsLibelle.Width = 100;
            // 
            // vTabControlEcheances
            // 
            this.vTabControlEcheances.Controls.Add(this.vTabPageEcheances);
            this.vTabControlEcheances.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabControlEcheances.Location = new System.Drawing.Point(0, 0);
            this.vTabControlEcheances.Name = "vTabControlEcheances";
            this.vTabControlEcheances.SelectedIndex = 0;
            this.vTabControlEcheances.Size = new System.Drawing.Size(284, 178);
            this.vTabControlEcheances.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControlEcheances, "");
            // 
            // vTabPageEcheances
            // 
            this.vTabPageEcheances.Controls.Add(this.browseEcheances);
            this.vTabPageEcheances.Controls.Add(this.vButtonModifierEcheance);
            this.vTabPageEcheances.Controls.Add(this.vButtonCreerEcheance);
            this.vTabPageEcheances.Controls.Add(this.vButtonSupprimerEcheance);
            this.vTabPageEcheances.Location = new System.Drawing.Point(4, 22);
            this.vTabPageEcheances.Name = "vTabPageEcheances";
            this.vTabPageEcheances.Padding = new System.Windows.Forms.Padding(3);
            this.vTabPageEcheances.Size = new System.Drawing.Size(276, 152);
            this.vTabPageEcheances.TabIndex = 0;
            this.vTabPageEcheances.Text = "Echéances";
            this.vToolTip.SetToolTip(this.vTabPageEcheances, "");
            this.vTabPageEcheances.UseVisualStyleBackColor = true;
            // 
            // browseEcheances
            // 
            this.browseEcheances.ActiveLecture = false;
            this.browseEcheances.AllowDrop = true;
            this.browseEcheances.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.browseEcheances.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseEcheances.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseEcheances.BCreer = this.vButtonCreerEcheance;
            this.browseEcheances.BLien = null;
            this.browseEcheances.BModifier = this.vButtonModifierEcheance;
            this.browseEcheances.BSelect = null;
            this.browseEcheances.BSupprimer = this.vButtonSupprimerEcheance;
            this.browseEcheances.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseEcheances.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseEcheances.ColorGrille = System.Drawing.Color.LightGray;
            this.browseEcheances.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browseEcheances.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseEcheances.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browseEcheances.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseEcheances.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColEcheanceDate,
            this.bColEcheanceMontant,
            this.bColEcheanceModeRegl});
            this.browseEcheances.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseEcheances.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseEcheances.LigneTotal = true;
            this.browseEcheances.LinkedTabForms = null;
            this.browseEcheances.Location = new System.Drawing.Point(3, 3);
            this.browseEcheances.Name = "browseEcheances";
            this.browseEcheances.SelectNiveauTree = 0;
            this.browseEcheances.Size = new System.Drawing.Size(270, 117);
            this.browseEcheances.SmallImageList = this.imageListEcheances;
            this.browseEcheances.SqlAddColSelect = "l.flag AS flag";
            this.browseEcheances.SqlAddTable = "ligech AS l LEFT JOIN regech AS r ON (r.no_regech = l.no_regech)";
            this.browseEcheances.SqlAddWhereAvancer = "";
            this.browseEcheances.SqlChampDeReference = "l.no_ligech";
            this.browseEcheances.SqlHavingFiltre = "";
            this.browseEcheances.SQLLien = "";
            this.browseEcheances.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyleEcheanceNormal,
            this.bStyleEcheanceRetard,
            this.bStyleEcheanceNonDeb,
            this.bStyleEcheanceDebitee});
            this.browseEcheances.SupportLocalization = false;
            this.browseEcheances.TabIndex = 0;
            this.browseEcheances.TailleHeader = 20;
            this.browseEcheances.Tailleligne = 18;
            this.browseEcheances.TailleSupHeader = 20;
            this.browseEcheances.Text = "browse2";
            this.vToolTip.SetToolTip(this.browseEcheances, "");
            this.browseEcheances.TreeColumn = null;
            this.browseEcheances.TypeFormSaisie = "Echeancier.SaisieEcheance, Echeancier";
            this.browseEcheances.EventModification += new Listes.EventData(this.browseEcheances_EventModification);
            this.browseEcheances.EventCreation += new Listes.EventData(this.browseEcheances_EventCreation);
            this.browseEcheances.EventSuppression += new Listes.EventData(this.browseEcheances_EventSuppression);
            // 
            // vButtonCreerEcheance
            // 
            this.vButtonCreerEcheance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonCreerEcheance.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Add;
            this.vButtonCreerEcheance.IconSize = 32;
            this.vButtonCreerEcheance.Image = null;
            this.vButtonCreerEcheance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCreerEcheance.ImageFromIconPack = "Creer";
            this.vButtonCreerEcheance.Location = new System.Drawing.Point(3, 126);
            this.vButtonCreerEcheance.MultiLineLabel = true;
            this.vButtonCreerEcheance.Name = "vButtonCreerEcheance";
            this.vButtonCreerEcheance.Size = new System.Drawing.Size(75, 23);
            this.vButtonCreerEcheance.TabIndex = 1;
            this.vButtonCreerEcheance.Text = "&Créer";
            this.vToolTip.SetToolTip(this.vButtonCreerEcheance, "Crée un nouvel enregistrement");
            this.vButtonCreerEcheance.UseVisualStyleBackColor = true;
            // 
            // vButtonModifierEcheance
            // 
            this.vButtonModifierEcheance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonModifierEcheance.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            this.vButtonModifierEcheance.IconSize = 32;
            this.vButtonModifierEcheance.Image = null;
            this.vButtonModifierEcheance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonModifierEcheance.ImageFromIconPack = "Modifier";
            this.vButtonModifierEcheance.Location = new System.Drawing.Point(84, 127);
            this.vButtonModifierEcheance.MultiLineLabel = true;
            this.vButtonModifierEcheance.Name = "vButtonModifierEcheance";
            this.vButtonModifierEcheance.Size = new System.Drawing.Size(75, 23);
            this.vButtonModifierEcheance.TabIndex = 2;
            this.vButtonModifierEcheance.Text = "&Modifier";
            this.vToolTip.SetToolTip(this.vButtonModifierEcheance, "Modifie l\'enregistrement actuellement sélectionné");
            this.vButtonModifierEcheance.UseVisualStyleBackColor = true;
            // 
            // vButtonSupprimerEcheance
            // 
            this.vButtonSupprimerEcheance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonSupprimerEcheance.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonSupprimerEcheance.IconSize = 32;
            this.vButtonSupprimerEcheance.Image = null;
            this.vButtonSupprimerEcheance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonSupprimerEcheance.ImageFromIconPack = "Supprimer";
            this.vButtonSupprimerEcheance.Location = new System.Drawing.Point(165, 126);
            this.vButtonSupprimerEcheance.MultiLineLabel = true;
            this.vButtonSupprimerEcheance.Name = "vButtonSupprimerEcheance";
            this.vButtonSupprimerEcheance.Size = new System.Drawing.Size(83, 23);
            this.vButtonSupprimerEcheance.TabIndex = 3;
            this.vButtonSupprimerEcheance.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vButtonSupprimerEcheance, "Supprime l\'enregistrement actuellement sélectionné");
            this.vButtonSupprimerEcheance.UseVisualStyleBackColor = true;
            // 
            // bColEcheanceDate
            // 
            this.bColEcheanceDate.ChampSQL = "l.date_ech";
            this.bColEcheanceDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColEcheanceDate.ColForeColor = System.Drawing.Color.Black;
            this.bColEcheanceDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColEcheanceDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColEcheanceDate.FormatChamp = Listes.ColumnCasing.Date;
            this.bColEcheanceDate.IconPackImg = null;
            this.bColEcheanceDate.ImageIndex = 0;
            this.bColEcheanceDate.ListView = this.browseEcheances;
            this.bColEcheanceDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColEcheanceDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColEcheanceDate.Text = "Date";
            this.bColEcheanceDate.Width = 80;
            // 
            // bColEcheanceMontant
            // 
            this.bColEcheanceMontant.AutoTotal = true;
            this.bColEcheanceMontant.ChampSQL = "l.somme";
            this.bColEcheanceMontant.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColEcheanceMontant.ColForeColor = System.Drawing.Color.Black;
            this.bColEcheanceMontant.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColEcheanceMontant.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColEcheanceMontant.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColEcheanceMontant.IconPackImg = null;
            this.bColEcheanceMontant.ListView = this.browseEcheances;
            this.bColEcheanceMontant.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColEcheanceMontant.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColEcheanceMontant.Text = "Montant";
            this.bColEcheanceMontant.Width = 75;
            // 
            // bColEcheanceModeRegl
            // 
            this.bColEcheanceModeRegl.ChampSQL = "r.libelle";
            this.bColEcheanceModeRegl.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColEcheanceModeRegl.ColForeColor = System.Drawing.Color.Black;
            this.bColEcheanceModeRegl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColEcheanceModeRegl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColEcheanceModeRegl.FormatChamp = Listes.ColumnCasing.PlainText;
            this.bColEcheanceModeRegl.IconPackImg = null;
            this.bColEcheanceModeRegl.ListView = this.browseEcheances;
            this.bColEcheanceModeRegl.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColEcheanceModeRegl.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColEcheanceModeRegl.Text = "Mode de réglement";
            this.bColEcheanceModeRegl.Width = 110;
            // 
            // imageListEcheances
            // 
            this.imageListEcheances.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListEcheances.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListEcheances.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // bStyleEcheanceNormal
            // 
            this.bStyleEcheanceNormal.BackColor = System.Drawing.Color.White;
            this.bStyleEcheanceNormal.CadreColor = System.Drawing.Color.Black;
            this.bStyleEcheanceNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEcheanceNormal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleEcheanceNormal.IconPackImg = null;
            this.bStyleEcheanceNormal.IconSize = 32;
            this.bStyleEcheanceNormal.ImageIndex = 0;
            this.bStyleEcheanceNormal.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleEcheanceNormal.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEcheanceNormal.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleEcheanceRetard
            // 
            this.bStyleEcheanceRetard.BackColor = System.Drawing.Color.White;
            this.bStyleEcheanceRetard.CadreColor = System.Drawing.Color.Black;
            this.bStyleEcheanceRetard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEcheanceRetard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleEcheanceRetard.IconPackImg = null;
            this.bStyleEcheanceRetard.IconSize = 32;
            this.bStyleEcheanceRetard.ImageIndex = 1;
            this.bStyleEcheanceRetard.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleEcheanceRetard.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEcheanceRetard.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleEcheanceNonDeb
            // 
            this.bStyleEcheanceNonDeb.BackColor = System.Drawing.Color.White;
            this.bStyleEcheanceNonDeb.CadreColor = System.Drawing.Color.Black;
            this.bStyleEcheanceNonDeb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEcheanceNonDeb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleEcheanceNonDeb.IconPackImg = null;
            this.bStyleEcheanceNonDeb.IconSize = 32;
            this.bStyleEcheanceNonDeb.ImageIndex = 2;
            this.bStyleEcheanceNonDeb.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleEcheanceNonDeb.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEcheanceNonDeb.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleEcheanceDebitee
            // 
            this.bStyleEcheanceDebitee.BackColor = System.Drawing.Color.White;
            this.bStyleEcheanceDebitee.CadreColor = System.Drawing.Color.Black;
            this.bStyleEcheanceDebitee.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEcheanceDebitee.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleEcheanceDebitee.IconPackImg = null;
            this.bStyleEcheanceDebitee.IconSize = 32;
            this.bStyleEcheanceDebitee.ImageIndex = 3;
            this.bStyleEcheanceDebitee.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleEcheanceDebitee.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEcheanceDebitee.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vSplitContainerMain
            // 
            this.vSplitContainerMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainerMain.Location = new System.Drawing.Point(12, 12);
            this.vSplitContainerMain.Name = "vSplitContainerMain";
            this.vSplitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainerMain.Panel1
            // 
            this.vSplitContainerMain.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerMain.Panel1.Controls.Add(this.vButtonModifier);
            this.vSplitContainerMain.Panel1.Controls.Add(this.vButtonSupprimer);
            this.vSplitContainerMain.Panel1.Controls.Add(this.vButtonCreer);
            this.vSplitContainerMain.Panel1.Controls.Add(this.browseListe);
            this.vToolTip.SetToolTip(this.vSplitContainerMain.Panel1, "");
            // 
            // vSplitContainerMain.Panel2
            // 
            this.vSplitContainerMain.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerMain.Panel2.Controls.Add(this.vSplitContainerBottom);
            this.vToolTip.SetToolTip(this.vSplitContainerMain.Panel2, "");
            this.vSplitContainerMain.Size = new System.Drawing.Size(768, 363);
            this.vSplitContainerMain.SplitterDistance = 181;
            this.vSplitContainerMain.TabIndex = 0;
            this.vSplitContainerMain.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainerMain, "");
            // 
            // vButtonFermer
            // 
            this.vButtonFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonFermer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonFermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonFermer.IconSize = 32;
            this.vButtonFermer.Image = null;
            this.vButtonFermer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonFermer.ImageFromIconPack = "Fermer";
            this.vButtonFermer.Location = new System.Drawing.Point(705, 381);
            this.vButtonFermer.MultiLineLabel = true;
            this.vButtonFermer.Name = "vButtonFermer";
            this.vButtonFermer.Size = new System.Drawing.Size(75, 23);
            this.vButtonFermer.TabIndex = 2;
            this.vButtonFermer.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonFermer, "Ferme la fenêtre");
            this.vButtonFermer.UseVisualStyleBackColor = true;
            this.vButtonFermer.Click += new System.EventHandler(this.vButtonFermer_Click);
            // 
            // vButtonTemplateEdt
            // 
            this.vButtonTemplateEdt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateEdt.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Edition;
            this.vButtonTemplateEdt.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonTemplateEdt.IconSize = 32;
            this.vButtonTemplateEdt.Image = null;
            this.vButtonTemplateEdt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateEdt.ImageFromIconPack = "imprimer";
            this.vButtonTemplateEdt.Location = new System.Drawing.Point(624, 381);
            this.vButtonTemplateEdt.MultiLineLabel = true;
            this.vButtonTemplateEdt.Name = "vButtonTemplateEdt";
            this.vButtonTemplateEdt.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateEdt.TabIndex = 4;
            this.vButtonTemplateEdt.Text = "&Editer";
            this.vToolTip.SetToolTip(this.vButtonTemplateEdt, "Valide les modifications et prépare l\'impression des informations");
            this.vButtonTemplateEdt.UseVisualStyleBackColor = true;
            this.vButtonTemplateEdt.Click += new System.EventHandler(this.vButtonTemplateEdt_Click);
            // 
            // ListeEcheanciers
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(792, 416);
            this.Controls.Add(this.vButtonTemplateEdt);
            this.Controls.Add(this.vButtonFermer);
            this.Controls.Add(this.vSplitContainerMain);
            this.MinimumSize = new System.Drawing.Size(726, 404);
            this.Name = "ListeEcheanciers";
            this.Text = "Echéanciers fournisseur";
            this.vToolTip.SetToolTip(this, "");
            this.vSplitContainerBottom.Panel1.ResumeLayout(false);
            this.vSplitContainerBottom.Panel2.ResumeLayout(false);
            this.vSplitContainerBottom.ResumeLayout(false);
            this.vTabControlBonsReception.ResumeLayout(false);
            this.tabPageBons.ResumeLayout(false);
            this.vTabControlEcheances.ResumeLayout(false);
            this.vTabPageEcheances.ResumeLayout(false);
            this.vSplitContainerMain.Panel1.ResumeLayout(false);
            this.vSplitContainerMain.Panel2.ResumeLayout(false);
            this.vSplitContainerMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Runs after the background load of delivery notes, so the list is drawn from the data
        /// just fetched.
        /// </summary>
        void chargeBons_TraitmentComplete(Traitment Source, System.Exception Error, ref bool ExceptionHandled)
        {
            // Update view for mem browse
            this.browseBonsReception.GeneListe();
        }

    }
}
