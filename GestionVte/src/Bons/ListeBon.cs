/*
 * Shows vouchers in a browse grid where the user can create, modify or delete them, filter the
 * list down to one voucher by scanning its code, and print a duplicate of the selected voucher.
 * Printing runs as a Traitment. Its worker opens a SQLDirectReader whose raw callback loads the
 * voucher, then the sale context through a second reader and the member when they exist, and hands
 * all three to PrintBon. Each step passes its input through ContextData and its result back
 * through ContextReturnData. When the print is launched from this form, its graphic callback
 * regenerates the list afterwards.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObnoTor;
using Browse;
using DesignProgress;
using Filters;
using static ImpressionDirect.ParamIDirect;
using JaldaNex;
using LectureCodeBarres;
using Listes;
using LoadResources;
using Port;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using MelnoBex;
using MelnoBex.Templates;
using logger;

namespace GestionVte.Bons {
	/// <summary>
	/// Description résumée de ListeBon.
	/// </summary>
	public sealed class ListeBon : VForm {
		private VButtonTemplate vAnnule;
		private Browse.Browse browse1;
		private BrowseColumnHeader bcode;
		private BrowseColumnHeader bdate_emis;
		private BrowseColumnHeader bdate_retour;
		private BrowseColumnHeader btype_bon;
		private BrowseColumnHeader bmontant;
		private BrowseColumnHeader bn_retour;
		private BrowseColumnHeader bdate_validite;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private IContainer components;
		private BrowseColumnHeader bnom;
		private BrowseColumnHeader bprenom;
		private VTabControl vTabControl1;
		private VTabPage vTabPage1;
		private VButtonTemplate vSupp;
		private VButtonTemplate vModif;
		private VButtonTemplate vCreer;
		private VLabel vLabel1;
		/// <summary>
		/// Barcode search field; its completion event drives rechechecode_EvRechercheTerminer.
		/// </summary>
		private ControlCode rechechecode;
		/// <summary>
		/// Schema bound to the "code" table, which the barcode field uses for its lookup.
		/// </summary>
		private LienSGBDM.UIs.FileSchema filecode;
		private VButtonTemplate vEdition;
		private BrowseColumnHeader bDateVte;
		private BrowseColumnHeader bMagasin;
		private BrowseColumnHeader bCaisse;
		private BrowseColumnHeader bn_debit;
		private BrowseColumnHeader blibelle;
		/// <summary>
		/// Empty after InitializeComponent; the constructor adds its two images.
		/// </summary>
		private ImageList imageList1;
		/// <summary>
		/// Style whose ImageIndex is 0, the NullIcon image.
		/// </summary>
		private BStyle bStyleVide;
		/// <summary>
		/// Style whose ImageIndex is 1, the MiseJourOK image.
		/// </summary>
		private BStyle bStyleEditer;
		/// <summary>
		/// Reservation column; the constructor widens its SQL to five fields and renders it through
		/// CodeCde.
		/// </summary>
		private BrowseColumnHeader breserv;

		#region ConstructorDestructor
		/// <summary>
		/// The column setup after InitializeComponent needs the column objects that it creates, so
		/// the call must stay first.
		/// </summary>
		public ListeBon() {
			//
			// Requis pour la prise en charge du Concepteur
			//
			InitializeComponent();

			// Formattage des colonnes
			btype_bon.FormatChamp = ColumnCasing.Code;
			// The type cell is drawn through the TType_Bon enum procedure rather than as a raw
			// code.
			btype_bon.procStyle = ProcedureFormatage.CEnum<TType_Bon>.PEnum;
			bn_debit.procStyle = ProcedureFormatage.PCode;
			AutoFormat.ForceFormat(bMagasin, FormatHeaderType.Magasin, "ma", "s");
			// Constitution des images qui sont affichées indiquant si la fiche bon a déjà été éditée ou non
			imageList1.Images.Add(LoadPack.Images("NullIcon"));
			// The image indexes follow the order of these adds: 0 for NullIcon and 1 for
			// MiseJourOK, matching ImageIndex in bStyleVide and bStyleEditer.
			imageList1.Images.Add(LoadPack.Images("MiseJourOK"));
			// The tooltip names the same two images that were just loaded into imageList1.
			btype_bon.InfoToolTip = LoadPack.Translate("?IMG<MiseJourOK> Bons édités au moins une fois" + "\n" + "?IMG<NullIcon> Bons jamais édités");
			// Application de ma transformation. On initialise au passage les PrixPublic et les prix des promotions
			browse1.procGT = new PTransformeGT(_TransformeGT);
			AutoFormat.AutoColonnesPrix(browse1);
			// Formattage des colonnes de la table SI
			AutoFormat.ForceFormat(breserv, FormatHeaderType.Code_Ent, "b");
			// The order of these fields sets the args indexes read by CodeCde, so reordering or
			// inserting a field shifts every index there.
			breserv.ChampSQL = "se.no_si_entcdecli, se.code_ent, se.date_cde, se.typecommande, se.no_external";
			// From here on each row's cell is rendered from the five fields above, passed as args.
			breserv.procStyle = CodeCde;
		}
		#endregion ConstructorDestructor

		/// <summary>
		/// Calcule le formattage des réservations
		/// </summary>
		/// <param name="UserParams"></param>
		/// <param name="args"></param>
		/// <returns>CodeCommande</returns>
		string CodeCde(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] args) {
			// Retourne le code de commande formé et formaté
			if (args[0] == null || args[0] == System.DBNull.Value) {
				// A missing reservation number gives an empty cell, and none of the other four
				// fields are read.
				return "";
			} else {
				// A missing no_external becomes "0" and a missing code_ent becomes 0, while the
				// date and type are cast directly. For example args {"123", 7L, date, type,
				// DBNull} calls FormatNoCde("123", "0", 7, date, type).
				return sydaZo.GestionCdes.CommandeClient.FormatNoCde(
					  // Récupération de no_si_entcdecli
					  args[0].ToString(),
					  // Récupération de no_external
					  args[4] == null || args[4] == System.DBNull.Value ? "0" : args[4].ToString(),
					  // Récupération de code_ent
					  args[1] == null || args[1] == System.DBNull.Value ? 0 : (long) args[1],
					  // Récupération de la date de commande
					  (System.DateTime) args[2],
					  // Récupération du type de commande
					  (TypeCdeClient) args[3]);
			}
		}

		/// <summary>
		/// Row hook set as browse1.procGT; the reader is positioned on the row that was just added
		/// to items.
		/// </summary>
		private void _TransformeGT(System.Data.IDataReader Reader, int l,
				Browse.BrowseColumnHeader[] TmpTableColAdd, Listes.BListViewItemCollection items) {
			// Reads the "flag" column, which only exists because SqlAddColSelect adds b.flag to
			// the browse query.
			int flag = Reader.GetInt32(Reader.GetOrdinal("flag"));

			// Bit 0 of b.flag picks the row's style: clear gives Apparence 2, set gives 3. For
			// example flag 5 has bit 0 set and gives 3, flag 4 gives 2.
			if (0 == (flag & 1)) {
				// The row being transformed is always the last one added to the collection.
				items[items.Count - 1].data[0].Apparence = 2;
			} else {
				items[items.Count - 1].data[0].Apparence = 3;
			}
		}

		/// <summary>
		/// Runs when a barcode search completes; e.Parametre is cast to RetourBon, so any other
		/// payload throws InvalidCastException.
		/// </summary>
		private void rechechecode_EvRechercheTerminer(object sender, LectureCodeBarres.EventArgsSelect e) {
			const string ALIAS_TABLE = "Bons";

			QueVeuxTu.RetourBon Bon = (QueVeuxTu.RetourBon) e.Parametre;

			// Force un resetag du browse si en cours d'operation pour rafraichir les filtres
			browse1.CancelRecherche();

			// Mise a jour des filtres
			FilterComponent BrowseFilters = browse1.CurrentFilter;
			// When the browse has no current filter, the scan neither filters nor refreshes the
			// list.
			if (BrowseFilters != null) {
				// Supprime tous les filtres pour cet alias de table
				BrowseFilters.ResetFilter();
				// All rows of the Bons alias are excluded and only the scanned voucher is
				// included, so the list shows just that voucher.
				BrowseFilters.ExcludeAll(ALIAS_TABLE);
				BrowseFilters.Include(ALIAS_TABLE, Bon.No_Bon);
				browse1.SetFilters(BrowseFilters.XMLFilter);
				// Arret du truc lancé par le resetag qui fait rien
				browse1.ActiveFocus = true;
				// Regenerates the list with the new filter, passing the scanned voucher's number.
				browse1.GeneListe(Bon.No_Bon);
			}
		}

		private void vEdition_Click(object sender, System.EventArgs e) {
			// Nothing happens without a valid selection. ChampDeReference comes from
			// SqlChampDeReference "b.no_bon", so the voucher number is cast to string.
			if (browse1.SelectValide()) {
				// The list is regenerated from the graphic callback once the reading and printing
				// treatment ends.
				LectureEtEdition(this, (string) browse1.ChampDeReference, Lecture_GraphicProc);
			}
		}

		/// <summary>
		/// Static entry point with no callback, so callers outside this form can print a voucher
		/// without refreshing any list.
		/// </summary>
		public static void LectureEtEdition(VForm Form, string No_Bon) {
			LectureEtEdition(Form, No_Bon, null);
		}

		/// <summary>
		/// Runs the read and print of one voucher in a Traitment against the form. GraphicProc may
		/// be null, in which case no callback is hooked.
		/// </summary>
		public static void LectureEtEdition(VForm Form, string No_Bon, Traitment.TraitmentEventHandler GraphicProc) {
			// The voucher number travels to Lecture_TraitmentProc through ContextData.
			Traitment traitment = new Traitment();
			// affectation de la requete d'init du ticket
			traitment.ContextData = No_Bon;
			traitment.TraitmentProc += new Traitment.TraitmentEventHandler(Lecture_TraitmentProc);
			if (GraphicProc != null)
				traitment.GraphicProc += new Traitment.TraitmentEventHandler(GraphicProc);

			traitment.BeginExecute(Form);
		}

		private void Lecture_GraphicProc(Traitment Source, ProgressStats Stats) {
			browse1.GeneListe();
		}

		/// <summary>
		/// Worker step: it builds a reader on the shared connection list, passes the voucher number
		/// on, and lets readall_RawTraitement do the loading.
		/// </summary>
		private static void Lecture_TraitmentProc(Traitment Source, ProgressStats Stats) {
			SQLDirectReader readall;

			// lance la lecture du ticket de vente
			readall = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
			readall.ContextData = Source.ContextData;
			readall.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(readall_RawTraitement);
			readall.Execute(Source);
			// Copies whatever the raw callback stored back to the Traitment once Execute returns.
			Source.ContextReturnData = readall.ContextReturnData;
		}

		/// <summary>
		/// Loads the voucher, then its sale context and member when they exist, and prints it as a
		/// duplicate.
		/// </summary>
		private static void readall_RawTraitement(SQLDirectReader Reader) {
			// _CloseAfter_ : reader
			GestionBase.ClassWrite.TBon Bon = GestionBase.ClassWrite.TBon.CreateOnBon((string) Reader.ContextData, Reader);

			// lit l'option de vente
			Port.OptionVente OptionVente = null;
			// An empty value or "%nil%" both mean the voucher has no payment line, so no sale
			// context is read and OptionVente stays null for printing.
			if (Bon.No_ModReg != "" && Bon.No_ModReg != "%nil%") {
				// Finds the payment line matching No_ModReg, joined through left joins to the sale
				// header, store, company, two currencies and seller. Quotes in the number are
				// doubled inside the SQL literal.
				SQLDirectReader readOption = new SQLDirectReader(Reader.SQLConnection,
					"SELECT e.date_vte, e.caisse, m.code_magasin, m.nom, m.ville, s.nom, mo.nom, mo.symbole, mo2.nom, mo2.symbole, m.no_magasin, l.n_debit, v.code_vendeur " +
					"FROM ligvte AS l " +
					"LEFT JOIN modreg AS mr ON(mr.no_ligvte = l.no_ligvte) " +
					"LEFT JOIN entvte AS e ON(l.no_entvte = e.no_entvte) " +
					"LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) " +
					"LEFT JOIN societe AS s ON(m.no_societe = s.no_societe) " +
					"LEFT JOIN monnaies AS mo ON(m.no_monnaies = mo.no_monnaies) " +
					"LEFT JOIN monnaies AS mo2 ON(m.no_double_monnaie = mo2.no_monnaies) " +
					"LEFT JOIN vendeur AS v ON(l.no_vendeur = v.no_vendeur) " +
					"WHERE mr.no_modreg = '" + (Bon.No_ModReg ?? "").Replace("'", "''") + "'");
				// reader_DatasTraitment turns the single result row into an OptionVente.
				readOption.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
				// The payment number is carried so the not-found error can report it.
				readOption.ContextData = Bon.No_ModReg;
				// Runs nested under the outer reader, on the same connection.
				readOption.Execute(Reader);
				// Only reached when the callback found a row, since a missing row throws instead.
				OptionVente = (Port.OptionVente) readOption.ContextReturnData;
			}

			// Lit le membre soi il y en a un
			GestionBase.ClassWrite.TMembre Membre = null;
			// The same empty and "%nil%" rule applies to the member.
			if (Bon.No_Membre != "" && Bon.No_Membre != "%nil%") {
				// Read through the outer reader, the same one used for the voucher.
				Membre = GestionBase.ClassWrite.TMembre.CreateMembre(Bon.No_Membre, Reader);
			}

			// The outer reader doubles as the progress source for printing.
			PrintBon(Bon, Membre, OptionVente, Reader);
		}

		// Traitement spécifique a l'ajout de données pour remplir la couche DataOption
		private static void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult) {
			// No row means the payment line for this number was not found, and the read stops with
			// an error carrying that number.
			if (!SqlDataResult.DataReader.Read()) {
				// The number comes from the ContextData set in readall_RawTraitement.
				throw new UEG_Exception(285212710, (string) Reader.ContextData);
			}

			Reader.CancelCheck();

			// lit les données
			Port.OptionVente OptionVente = new Port.OptionVente();
			// The column indexes follow the order of the SELECT list in readall_RawTraitement;
			// changing that list means changing these reads.
			OptionVente.Date_Vte = SqlDataResult.DataReader.GetDateTime(0);
			// Each typed getter must match its column's database type, or the read throws.
			OptionVente.Caisse = SqlDataResult.DataReader.GetInt32(1);
			OptionVente.Code_Magasin = SqlDataResult.DataReader.GetInt32(2);
			OptionVente.NomMagasin = SqlDataResult.DataReader.GetString(3);
			OptionVente.VilleMagasin = SqlDataResult.DataReader.GetString(4);
			OptionVente.NomSociete = SqlDataResult.DataReader.GetString(5);
			OptionVente.NomMonnaies = SqlDataResult.DataReader.GetString(6);
			OptionVente.SymboleMonnaies = SqlDataResult.DataReader.GetString(7);
			OptionVente.NomMonnaies2 = SqlDataResult.DataReader.GetString(8);
			OptionVente.SymboleMonnaies2 = SqlDataResult.DataReader.GetString(9);
			OptionVente.No_Magasin = SqlDataResult.DataReader.GetString(10);
			OptionVente.N_Debit = SqlDataResult.DataReader.GetInt64(11);
			OptionVente.Code_Vendeur = SqlDataResult.DataReader.GetInt32(12);
			// Marque comme étant un duplicata
			OptionVente.Duplicata = true;
			// Handed back to readall_RawTraitement through ContextReturnData.
			Reader.ContextReturnData = OptionVente;
		}

		/// <summary>
		/// Public and static, so a voucher already loaded elsewhere can be printed without going
		/// through the readers.
		/// </summary>
		public static void PrintBon(GestionBase.ClassWrite.TBon Bon, GestionBase.ClassWrite.TMembre Membre, Port.OptionVente OptionVente, TemplateObjet.ProgressTraitment Source) {
			// The print options are chosen by the voucher's type.
			ParamsControl.TypeParametre.OptionsBon OptionBon = quaveZa.ParamVente.OptionVente.SelectParamBon(Bon.Type_Bon);

			// switch Ticket/Cheque
			if (OptionBon.Support == ParamsControl.TypeParametre.OptionsBon.TSupport.Ticket
						|| OptionIDirect.PortCheque == null) {
				// Ticket support always prints on the ticket port. A cheque-support voucher also
				// falls back to it when no cheque port is set.
				OptionIDirect.PortTicket.PrintBon(Bon, Membre, OptionBon, OptionVente, Source);
			} else {
				// Reached only for cheque support when a cheque port exists.
				OptionIDirect.PortCheque.PrintBon(Bon, Membre, OptionBon, OptionVente, Source);
			}
		}

		private void browse1_EventCreation(object sender, BrowseEventDataArgs e) {
			// The create, modify and delete events only name the entry form that the browse opens;
			// deletion goes through the modify form.
			browse1.TypeFormSaisie = "GestionVte.Bons.CreationBons, GestionVte";
		}

		private void browse1_EventModification(object sender, BrowseEventDataArgs e) {
			browse1.TypeFormSaisie = "GestionVte.Bons.ModifBons, GestionVte";
		}

		private void browse1_EventSuppression(object sender, BrowseEventDataArgs e) {
			browse1.TypeFormSaisie = "GestionVte.Bons.ModifBons, GestionVte";
		}

		/// <summary>
		/// vAnnule is also the form's CancelButton with DialogResult Cancel, so Escape reaches the
		/// same close.
		/// </summary>
		private void vAnnule_Click(object sender, System.EventArgs e) {
			Close();
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Designer components are disposed only on an explicit Dispose, not from the finalizer
			// path.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListeBon));
			browse1 = new Browse.Browse();
			vCreer = new MelnoBex.Templates.VButtonTemplate();
			vModif = new MelnoBex.Templates.VButtonTemplate();
			vSupp = new MelnoBex.Templates.VButtonTemplate();
			btype_bon = new Browse.BrowseColumnHeader();
			bcode = new Browse.BrowseColumnHeader();
			bdate_emis = new Browse.BrowseColumnHeader();
			bdate_retour = new Browse.BrowseColumnHeader();
			bmontant = new Browse.BrowseColumnHeader();
			bn_retour = new Browse.BrowseColumnHeader();
			bdate_validite = new Browse.BrowseColumnHeader();
			bnom = new Browse.BrowseColumnHeader();
			bprenom = new Browse.BrowseColumnHeader();
			bDateVte = new Browse.BrowseColumnHeader();
			bMagasin = new Browse.BrowseColumnHeader();
			bCaisse = new Browse.BrowseColumnHeader();
			bn_debit = new Browse.BrowseColumnHeader();
			blibelle = new Browse.BrowseColumnHeader();
			breserv = new Browse.BrowseColumnHeader();
			imageList1 = new System.Windows.Forms.ImageList(components);
			bStyleVide = new Listes.BStyle();
			bStyleEditer = new Listes.BStyle();
			vAnnule = new MelnoBex.Templates.VButtonTemplate();
			vTabControl1 = new MelnoBex.VTabControl();
			vTabPage1 = new MelnoBex.VTabPage();
			vEdition = new MelnoBex.Templates.VButtonTemplate();
			vLabel1 = new MelnoBex.VLabel();
			this.filecode = new LienSGBDM.UIs.FileSchema(this.components);
			this.rechechecode = new LectureCodeBarres.ControlCode();
			vTabControl1.SuspendLayout();
			vTabPage1.SuspendLayout();
			SuspendLayout();
			// 
			// browse1
			// 
			browse1.AllowDrop = true;
			browse1.Anchor = (System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			browse1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int) (((byte) (220)))), ((int) (((byte) (232)))), ((int) (((byte) (255)))));
			browse1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			browse1.BCreer = vCreer;
			browse1.BLien = null;
			browse1.BModifier = vModif;
			browse1.BSelect = null;
			browse1.BSupprimer = vSupp;
			browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
			browse1.ColorFondTotal = System.Drawing.SystemColors.Window;
			browse1.ColorGrille = System.Drawing.Color.LightGray;
			browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int) (((byte) (233)))), ((int) (((byte) (242)))), ((int) (((byte) (250)))));
			browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int) (((byte) (189)))), ((int) (((byte) (219)))), ((int) (((byte) (248)))));
			browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
			browse1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.btype_bon,
            this.bcode,
            this.bdate_emis,
            this.bdate_retour,
            this.bmontant,
            this.bn_retour,
            this.bdate_validite,
            this.bnom,
            this.bprenom,
            this.bDateVte,
            this.bMagasin,
            this.bCaisse,
            this.bn_debit,
            this.blibelle,
            this.breserv});
			browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			browse1.Join_collapse_limit = 10;
			browse1.LinkedTabForms = null;
			browse1.Location = new System.Drawing.Point(0, 0);
			browse1.MultiSelect = true;
			browse1.Name = "browse1";
			browse1.Rights = JaldaNex.CSTRights.Bons_Write;
			browse1.SelectNiveauTree = 0;
			browse1.Size = new System.Drawing.Size(429, 225);
			browse1.SmallImageList = this.imageList1;
			browse1.SqlAddColSelect = "b.flag";
			browse1.SqlAddTable = resources.GetString("browse1.SqlAddTable");
			browse1.SqlAddWhereAvancer = "";
			browse1.SqlChampDeReference = "b.no_bon";
			browse1.SqlHavingFiltre = "";
			browse1.SQLLien = "";
			browse1.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyleVide,
            this.bStyleEditer});
			browse1.SupportLocalization = false;
			browse1.TabIndex = 0;
			browse1.TailleHeader = 20;
			browse1.Tailleligne = 18;
			browse1.TailleSupHeader = 20;
			browse1.Text = "browse1";
			vToolTip.SetToolTip(browse1, "");
			browse1.TreeColumn = null;
			browse1.TypeFormSaisie = "";
			browse1.EventModification += new Listes.EventData(browse1_EventModification);
			browse1.EventCreation += new Listes.EventData(browse1_EventCreation);
			browse1.EventSuppression += new Listes.EventData(browse1_EventSuppression);
			// 
			// vCreer
			// 
			vCreer.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			vCreer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
			vCreer.IconSize = 32;
			vCreer.Image = null;
			vCreer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			vCreer.ImageFromIconPack = "Creer";
			vCreer.Location = new System.Drawing.Point(0, 231);
			vCreer.MultiLineLabel = true;
			vCreer.Name = "vCreer";
			vCreer.Size = new System.Drawing.Size(75, 23);
			vCreer.TabIndex = 1;
			vCreer.Text = "&Créer";
			vToolTip.SetToolTip(vCreer, "Crée un nouvel enregistrement");
			vCreer.UseVisualStyleBackColor = true;
			// 
			// vModif
			// 
			vModif.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			vModif.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
			vModif.IconSize = 32;
			vModif.Image = null;
			vModif.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			vModif.ImageFromIconPack = "Modifier";
			vModif.Location = new System.Drawing.Point(81, 231);
			vModif.MultiLineLabel = true;
			vModif.Name = "vModif";
			vModif.Size = new System.Drawing.Size(75, 23);
			vModif.TabIndex = 2;
			vModif.Text = "&Modifier";
			vToolTip.SetToolTip(vModif, "Modifie l\'enregistrement actuellement sélectionné");
			vModif.UseVisualStyleBackColor = true;
			// 
			// vSupp
			// 
			vSupp.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			vSupp.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
			vSupp.IconSize = 32;
			vSupp.Image = null;
			vSupp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			vSupp.ImageFromIconPack = "Supprimer";
			vSupp.Location = new System.Drawing.Point(162, 231);
			vSupp.MultiLineLabel = true;
			vSupp.Name = "vSupp";
			vSupp.Size = new System.Drawing.Size(83, 23);
			vSupp.TabIndex = 3;
			vSupp.Text = "&Supprimer";
			vToolTip.SetToolTip(vSupp, "Supprime l\'enregistrement actuellement sélectionné");
			vSupp.UseVisualStyleBackColor = true;
			// 
			// btype_bon
			// 
			btype_bon.ChampSQL = "b.type_bon";
			btype_bon.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			btype_bon.ColForeColor = System.Drawing.Color.Black;
			btype_bon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			btype_bon.ForeColor = System.Drawing.SystemColors.ControlText;
			btype_bon.IconPackImg = null;
			btype_bon.ListView = browse1;
			btype_bon.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			btype_bon.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			btype_bon.Text = "Type de bon";
			btype_bon.Width = 70;
			// 
			// bcode
			// 
			bcode.ChampSQL = "c.code";
			bcode.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bcode.ColForeColor = System.Drawing.Color.Black;
			bcode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bcode.ForeColor = System.Drawing.SystemColors.ControlText;
			bcode.IconPackImg = null;
			bcode.ImageIndex = 0;
			bcode.ListView = browse1;
			bcode.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			bcode.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bcode.Text = "Code barres";
			bcode.Width = 90;
			// 
			// bdate_emis
			// 
			bdate_emis.ChampSQL = "b.date_emis";
			bdate_emis.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bdate_emis.ColForeColor = System.Drawing.Color.Black;
			bdate_emis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bdate_emis.ForeColor = System.Drawing.SystemColors.ControlText;
			bdate_emis.FormatChamp = Listes.ColumnCasing.Date;
			bdate_emis.IconPackImg = null;
			bdate_emis.ListView = browse1;
			bdate_emis.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			bdate_emis.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bdate_emis.Text = "Date d\'émission";
			bdate_emis.Width = 80;
			// 
			// bdate_retour
			// 
			bdate_retour.ChampSQL = "b.date_retour";
			bdate_retour.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bdate_retour.ColForeColor = System.Drawing.Color.Black;
			bdate_retour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bdate_retour.ForeColor = System.Drawing.SystemColors.ControlText;
			bdate_retour.FormatChamp = Listes.ColumnCasing.Date;
			bdate_retour.IconPackImg = null;
			bdate_retour.ListView = browse1;
			bdate_retour.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			bdate_retour.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bdate_retour.Text = "Date du dernier retour";
			bdate_retour.Width = 80;
			// 
			// bmontant
			// 
			bmontant.ChampSQL = "b.montant";
			bmontant.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			bmontant.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bmontant.ColForeColor = System.Drawing.Color.Black;
			bmontant.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bmontant.ForeColor = System.Drawing.SystemColors.ControlText;
			bmontant.FormatChamp = Listes.ColumnCasing.Prix;
			bmontant.IconPackImg = null;
			bmontant.ListView = browse1;
			bmontant.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			bmontant.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bmontant.Text = "Montant";
			bmontant.Width = 80;
			// 
			// bn_retour
			// 
			bn_retour.ChampSQL = "b.n_retour";
			bn_retour.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			bn_retour.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bn_retour.ColForeColor = System.Drawing.Color.Black;
			bn_retour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bn_retour.ForeColor = System.Drawing.SystemColors.ControlText;
			bn_retour.FormatChamp = Listes.ColumnCasing.Entier;
			bn_retour.IconPackImg = null;
			bn_retour.ListView = browse1;
			bn_retour.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			bn_retour.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bn_retour.Text = "Nombre de retours";
			bn_retour.Width = 80;
			// 
			// bdate_validite
			// 
			bdate_validite.ChampSQL = "b.date_validite";
			bdate_validite.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bdate_validite.ColForeColor = System.Drawing.Color.Black;
			bdate_validite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bdate_validite.ForeColor = System.Drawing.SystemColors.ControlText;
			bdate_validite.FormatChamp = Listes.ColumnCasing.Date;
			bdate_validite.IconPackImg = null;
			bdate_validite.ListView = browse1;
			bdate_validite.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			bdate_validite.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bdate_validite.Text = "Date de validité";
			bdate_validite.Width = 80;
			// 
			// bnom
			// 
			bnom.ChampSQL = "m.nom";
			bnom.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bnom.ColForeColor = System.Drawing.Color.Black;
			bnom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bnom.ForeColor = System.Drawing.SystemColors.ControlText;
			bnom.FormatChamp = Listes.ColumnCasing.Lower;
			bnom.IconPackImg = null;
			bnom.ListView = browse1;
			bnom.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			bnom.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bnom.Text = "Nom";
			bnom.Width = 80;
			// 
			// bprenom
			// 
			bprenom.ChampSQL = "m.prenom";
			bprenom.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bprenom.ColForeColor = System.Drawing.Color.Black;
			bprenom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bprenom.ForeColor = System.Drawing.SystemColors.ControlText;
			bprenom.IconPackImg = null;
			bprenom.ListView = browse1;
			bprenom.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			bprenom.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bprenom.Text = "Prénom";
			bprenom.Width = 80;
			// 
			// bDateVte
			// 
			bDateVte.ChampSQL = "e.date_vte";
			bDateVte.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bDateVte.ColForeColor = System.Drawing.Color.Black;
			bDateVte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bDateVte.ForeColor = System.Drawing.SystemColors.ControlText;
			bDateVte.FormatChamp = Listes.ColumnCasing.Date;
			bDateVte.IconPackImg = null;
			bDateVte.ListView = browse1;
			bDateVte.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			bDateVte.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bDateVte.Text = "Date de la journée de ventes";
			bDateVte.Width = 50;
			// 
			// bMagasin
			// 
			bMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bMagasin.ColForeColor = System.Drawing.Color.Black;
			bMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
			bMagasin.IconPackImg = null;
			bMagasin.ListView = browse1;
			bMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			bMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bMagasin.Text = "Magasin";
			bMagasin.Width = 50;
			// 
			// bCaisse
			// 
			bCaisse.ChampSQL = "e.caisse";
			bCaisse.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			bCaisse.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bCaisse.ColForeColor = System.Drawing.Color.Black;
			bCaisse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bCaisse.ForeColor = System.Drawing.SystemColors.ControlText;
			bCaisse.FormatChamp = Listes.ColumnCasing.Numeric;
			bCaisse.IconPackImg = null;
			bCaisse.ListView = browse1;
			bCaisse.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			bCaisse.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bCaisse.Text = "Caisse";
			// 
			// bn_debit
			// 
			bn_debit.ChampSQL = "COALESCE(l.n_debit, \'0\')";
			bn_debit.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			bn_debit.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bn_debit.ColForeColor = System.Drawing.Color.Black;
			bn_debit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bn_debit.ForeColor = System.Drawing.SystemColors.ControlText;
			bn_debit.FormatChamp = Listes.ColumnCasing.Code;
			bn_debit.IconPackImg = null;
			bn_debit.ListView = browse1;
			bn_debit.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			bn_debit.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bn_debit.Text = "Code du débit";
			bn_debit.Width = 50;
			// 
			// blibelle
			// 
			blibelle.ChampSQL = "b.libelle";
			blibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			blibelle.ColForeColor = System.Drawing.Color.Black;
			blibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			blibelle.ForeColor = System.Drawing.SystemColors.ControlText;
			blibelle.IconPackImg = null;
			blibelle.ListView = browse1;
			blibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			blibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			blibelle.Text = "Libellé";
			blibelle.Width = 80;
			// 
			// breserv
			// 
			breserv.ChampSQL = "b.no_si_entcdecli";
			breserv.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			breserv.ColForeColor = System.Drawing.Color.Black;
			breserv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			breserv.ForeColor = System.Drawing.SystemColors.ControlText;
			breserv.FormatChamp = Listes.ColumnCasing.Code;
			breserv.IconPackImg = null;
			breserv.ListView = browse1;
			breserv.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			breserv.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			breserv.Text = "Numéro réservations/Devis/Commandes clients";
			breserv.Width = 60;
			// 
			// imageList1
			// 
			imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			imageList1.ImageSize = new System.Drawing.Size(32, 32);
			imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// bStyleVide
			// 
			bStyleVide.BackColor = System.Drawing.Color.White;
			bStyleVide.CadreColor = System.Drawing.Color.Black;
			bStyleVide.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bStyleVide.ForeColor = System.Drawing.SystemColors.ControlText;
			bStyleVide.IconPackImg = null;
			bStyleVide.IconSize = 32;
			bStyleVide.ImageIndex = 0;
			bStyleVide.SelectBackColor = System.Drawing.SystemColors.Highlight;
			bStyleVide.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bStyleVide.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// bStyleEditer
			// 
			bStyleEditer.BackColor = System.Drawing.Color.White;
			bStyleEditer.CadreColor = System.Drawing.Color.Black;
			bStyleEditer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bStyleEditer.ForeColor = System.Drawing.SystemColors.ControlText;
			bStyleEditer.IconPackImg = null;
			bStyleEditer.IconSize = 32;
			bStyleEditer.ImageIndex = 1;
			bStyleEditer.SelectBackColor = System.Drawing.SystemColors.Highlight;
			bStyleEditer.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			bStyleEditer.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// vAnnule
			// 
			vAnnule.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			vAnnule.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
			vAnnule.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			vAnnule.IconSize = 32;
			vAnnule.Image = null;
			vAnnule.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			vAnnule.ImageFromIconPack = "Fermer";
			vAnnule.Location = new System.Drawing.Point(374, 298);
			vAnnule.MultiLineLabel = true;
			vAnnule.Name = "vAnnule";
			vAnnule.Size = new System.Drawing.Size(75, 23);
			vAnnule.TabIndex = 3;
			vAnnule.Text = "&Fermer";
			vToolTip.SetToolTip(vAnnule, "Ferme la fenêtre");
			vAnnule.UseVisualStyleBackColor = true;
			vAnnule.Click += new System.EventHandler(vAnnule_Click);
			// 
			// vTabControl1
			// 
			vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			vTabControl1.Controls.Add(vTabPage1);
			vTabControl1.Location = new System.Drawing.Point(12, 12);
			vTabControl1.Name = "vTabControl1";
			vTabControl1.SelectedIndex = 0;
			vTabControl1.Size = new System.Drawing.Size(437, 280);
			vTabControl1.TabIndex = 0;
			vToolTip.SetToolTip(vTabControl1, "");
			// 
			// vTabPage1
			// 
			vTabPage1.Controls.Add(vEdition);
			vTabPage1.Controls.Add(vSupp);
			vTabPage1.Controls.Add(vModif);
			vTabPage1.Controls.Add(vCreer);
			vTabPage1.Controls.Add(browse1);
			vTabPage1.Location = new System.Drawing.Point(4, 22);
			vTabPage1.Name = "vTabPage1";
			vTabPage1.Size = new System.Drawing.Size(429, 254);
			vTabPage1.TabIndex = 0;
			vTabPage1.Text = "Liste des bons";
			vToolTip.SetToolTip(vTabPage1, "");
			// 
			// vEdition
			// 
			vEdition.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			vEdition.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Edition;
			vEdition.DialogResult = System.Windows.Forms.DialogResult.OK;
			vEdition.IconSize = 32;
			vEdition.Image = null;
			vEdition.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			vEdition.ImageFromIconPack = "imprimer";
			vEdition.Location = new System.Drawing.Point(354, 231);
			vEdition.MultiLineLabel = true;
			vEdition.Name = "vEdition";
			vEdition.Size = new System.Drawing.Size(75, 23);
			vEdition.TabIndex = 4;
			vEdition.Text = "&Editer";
			vToolTip.SetToolTip(vEdition, "Valide les modifications et prépare l\'impression des informations");
			vEdition.UseVisualStyleBackColor = true;
			vEdition.Click += new System.EventHandler(vEdition_Click);
			// 
			// vLabel1
			// 
			vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			vLabel1.AutoSize = true;
			vLabel1.BackColor = System.Drawing.Color.Transparent;
			vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			vLabel1.Location = new System.Drawing.Point(13, 303);
			vLabel1.Name = "vLabel1";
			vLabel1.Size = new System.Drawing.Size(76, 13);
			vLabel1.TabIndex = 1;
			vLabel1.Text = "C&ode d\'un bon";
			vToolTip.SetToolTip(vLabel1, "");
			// 
			// filecode
			// 
			this.filecode.Table = "code";
			// 
			// rechechecode
			// 
			this.rechechecode.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rechechecode.Champs = "code";
			this.rechechecode.FileSchema = this.filecode;
			this.rechechecode.ForceColor = false;
			this.rechechecode.KeepDisplay = false;
			this.rechechecode.Location = new System.Drawing.Point(97, 300);
			this.rechechecode.Name = "rechechecode";
			this.rechechecode.Size = new System.Drawing.Size(164, 20);
			this.rechechecode.TabIndex = 2;
			vToolTip.SetToolTip(this.rechechecode, "Recherche d\'un bon à l\'aide de son code barres");
			this.rechechecode.TypeRecherche = LectureCodeBarres.TypeRecherche.Bon;
			this.rechechecode.EvRechercheTerminee += new System.EventHandler<LectureCodeBarres.EventArgsSelect>(this.rechechecode_EvRechercheTerminer);
			// 
			// ListeBon
			// 
			AcceptButton = vCreer;
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			CancelButton = vAnnule;
			ClientSize = new System.Drawing.Size(461, 333);
			Controls.Add(this.rechechecode);
			Controls.Add(vLabel1);
			Controls.Add(vTabControl1);
			Controls.Add(vAnnule);
			Name = "ListeBon";
			Text = "Liste des bons";
			vToolTip.SetToolTip(this, "");
			vTabControl1.ResumeLayout(false);
			vTabPage1.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion

	}
}
