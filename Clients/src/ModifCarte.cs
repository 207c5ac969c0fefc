/*
 * Edits one record of the carte table through the create, load, check and save hooks of
 * RecordTClassWrite. A new TCarte gets default dates and barcode masks from Create; an existing
 * one is loaded by reference and shown by DataLoaded. Validating a card type reads that type's XML
 * options from typecarte, which decide which counters can be edited and, during creation only, run
 * Create again with that type's defaults. Affichage copies the shared _Carte into the controls and
 * fills the barcode grid with clones. On save, Implementation copies the controls back and
 * rebuilds the card's code list from the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Browse;
using GestionBase;
using GestionBase.Carte;
using GestionBase.ClassWrite;
using LienSGBDM;
using LoadResources;
using logger;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.API;
using TemplateRecord;

namespace Clients
{
    public class ModifCarte : RecordTClassWrite
    {
        /// <summary>
        /// The card being edited, shared by every method here. CreationTClassWrite or
        /// ModificationTClassWrite must set it before Affichage, Create, listecode or DataLoaded
        /// read it.
        /// </summary>
        internal TCarte _Carte;
        private System.ComponentModel.IContainer components;
        private ObnoTor.AvDate avDateValidite;
        private ObnoTor.AvDate avDateCreation;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VLabel vLabel3;
        private LienSGBDM.UIs.SchemaNumericUpDown vNArticle;
        private MelnoBex.VLabel vLabel4;
        private LienSGBDM.UIs.SchemaNumericUpDown vTNArticle;
        private MelnoBex.VLabel vLabel5;
        private LienSGBDM.UIs.SchemaNumericUpDown vNPassage;
        private MelnoBex.VLabel vLabel6;
        private LienSGBDM.UIs.SchemaNumericUpDown vTNPassage;
        private MelnoBex.VLabel vLabel7;
        private LienSGBDM.UIs.SchemaNumericUpDown vVente;
        private MelnoBex.VLabel vLabel8;
        private LienSGBDM.UIs.SchemaNumericUpDown vTVente;
        private MelnoBex.VLabel vLabel9;
        private LienSGBDM.UIs.SchemaNumericUpDown vPoint;
        private MelnoBex.VLabel vLabel10;
        private LienSGBDM.UIs.SchemaNumericUpDown vPourcentage;
        private MelnoBex.VLabel vLabel11;
        private MelnoBex.VLabel vLabel12;
        private ObnoTor.AvDate avDateDernierPassage;
        private MelnoBex.VCheckBox vCheckBox1;
        private LienSGBDM.UIs.SchemaNumericUpDown vCadeaux;
        private MelnoBex.VLabel vLabel13;
        private RenraLix.AvRechFile avTypeCarte;
        private MelnoBex.VLabel vLabel14;
        private MelnoBex.VSeparator vSeparator1;
        private MelnoBex.VSeparator vSeparator2;
        private MelnoBex.VLabel vLabel15;
        private MelnoBex.VSeparator vSeparator3;
        private MelnoBex.VLabel vLabel16;
        private MelnoBex.VLabel vLabel17;
        private Browse.BrowseClassWrites BTWCode;
        private MelnoBex.Templates.VButtonTemplate vBCreer;
        private MelnoBex.Templates.VButtonTemplate vBModifier;
        private MelnoBex.Templates.VButtonTemplate vBSupp;
        private Listes.BColumnHeader bColumnHeader1;
        private RenraLix.AvRechFile avMembre;
        private MelnoBex.VSeparator vSeparator5;
        private MelnoBex.VLabel vLabel18;
        private MelnoBex.VLabel vLabel19;
        private MelnoBex.VPanel vPanelCode;
        private MelnoBex.VSeparator vSeparator4;
        private MelnoBex.VSeparator vSeparator6;
        /// <summary>
        /// "%nil%" means no member context. SetBrowseContext replaces it, and CheckData checks the
        /// member lookup only when it has been replaced.
        /// </summary>
        internal string _No_Membre = "%nil%";
        //
        public ModifCarte()
        {
            // This must run first: BTWCode is only created inside InitializeComponent, so
            // assigning its row callback earlier would dereference null.
            InitializeComponent();
            // Each grid row is filled by Affichecode.
            BTWCode.AppelLigneParLigne = Affichecode;
        }
        //
        private void Affichecode(TClassWrites ClassWrites, TClassWrite ClassWrite, Listes.BListViewItem Ligne)
        {
            // The grid has a single column, which shows the barcode text.
            Ligne.data[0].donnee = ((TCode)ClassWrite).Code;
        }
        //
        protected override TClassWrite CreationTClassWrite()
        {
            // The record being edited is kept in _Carte, so Affichage and Create work on the same
            // object the base class saves.
            return _Carte = TCarte.CreateCarte();
        }
        protected override TClassWrite ModificationTClassWrite(RepGestionSQL.SQLDirectReader LoadingTraitment)
        {
            // _Reference is passed as a string key; a reference of any other type arrives here as
            // null.
            return _Carte = TCarte.CreateCarte(_Reference as string, LoadingTraitment);
        }
        protected override string GetSQLTableName()
        {
            return "carte";
        }
        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'une carte");
        }
        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Modification d'une carte");
        }
        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
            // Until a type is picked, a new card gets the defaults of an empty TOptionCarte.
            // Validating a type later calls Create again with that type's options.
            Create(ref _Carte, new TOptionCarte());
            // Affichage runs after Create so the controls show the defaults just written into
            // _Carte.
            Affichage();

            // Barcodes can't be edited while the card is being created.
            vPanelCode.Enabled = false;
        }
        /// <summary>
        /// In modification, the type lookup is set from the loaded card before Affichage copies the
        /// other fields.
        /// </summary>
        protected override void DataLoaded(object LoadedData)
        {
            TCarte carte = LoadedData as TCarte;
            avTypeCarte.Choix = _Carte.No_TypeCarte;
            Affichage();

        }
        /// <summary>
        /// met à jour les donées à l'affichage
        /// </summary>
        private void Affichage()
        {
            //
            if (_Carte.No_Membre != "%nil%")
            {
                // When the card has no member, the lookup keeps its current choice, so a member
                // preselected by SetBrowseContext is not cleared.
                avMembre.Choix = _Carte.No_Membre;

            }
            avDateValidite.Date = _Carte.Date_Validite;
            avDateDernierPassage.Date = _Carte.Date_Passage;
            avDateCreation.Date = _Carte.Date_Emit;
            vNArticle.ValueInt = _Carte.N_Article;
            vNPassage.ValueInt = _Carte.N_Passage;
            vVente.Value = _Carte.Vente;
            vCadeaux.Value = _Carte.Montant_Cadeaux;
            vPoint.ValueInt = _Carte.N_Point;
            vPourcentage.Value = _Carte.P_Rem;

            // The three total fields are disabled in the designer, and Implementation never writes
            // them back, so they are shown only.
            vTNArticle.Value = _Carte.Total_Article;
            vTNPassage.Value = _Carte.Total_Passage;
            vTVente.Value = _Carte.Total_Vente;
            // Refreshes the barcode grid from the card, replacing whatever rows it held.
            listecode();
        }
        protected override void Implementation(TClassWrite TModule)
        {
            // The base class passes the record built by CreationTClassWrite or
            // ModificationTClassWrite, so the cast to TCarte holds for this screen.
            TCarte _loc = (TCarte)TModule;
            //
            _loc.Date_Validite = avDateValidite.Date;
            _loc.No_TypeCarte = avTypeCarte.Choix;
            _loc.N_Article = vNArticle.ValueInt;
            _loc.N_Passage = vNPassage.ValueInt;
            _loc.Vente = vVente.Value;
            _loc.Montant_Cadeaux = vCadeaux.Value;
            _loc.P_Rem = vPourcentage.Value;
            _loc.Date_Emit = avDateCreation.Date;
            _loc.Date_Passage = avDateDernierPassage.Date;
            _loc.Date_Validite = avDateValidite.Date;
            _loc.No_Membre = avMembre.ChoixSql;
            _loc.N_Point = vPoint.ValueInt;
            // The card's code list is rebuilt on every save from the rows in the grid. Each code
            // is tied to the card through its No_Interne.
            _loc.CodeCartes.Clear();
            // The internal number is read once and given to every new link so all codes point at
            // this card.
            string _No_Interne = _loc.No_Interne;
            //
            foreach (TCode z in BTWCode.ClassWrites)
            {
                TCodeCarte t = new TCodeCarte { No_Carte = _No_Interne };
                // The grid row's TCode is attached to the new link. The grid holds clones made by
                // listecode, so this is where edits reach the card.
                t.SetCode(z);
                _loc.CodeCartes.Add(t);
            }
        }
        /// <summary>
        /// Vérifie les donées enregistrées
        /// </summary>
        /// <returns></returns>
        protected override bool CheckData()
        {
            // The result is only ever cleared, never returned early, so every check below still
            // runs after one fails.
            bool result = true;
            //
            if (!avTypeCarte.CheckMustExist(true))
            {
                result = false;
            }
            //
            if (_No_Membre != "%nil%")
            {
                // The member must exist only when the screen was opened with a member context;
                // otherwise an empty or unknown member passes.
                if (!avMembre.CheckMustExist(true)) result = false;
            }

            return result;

        }
        //
        private void avTypeCarte_DataValidated(object sender, System.EventArgs e)
        {
            // The type code is put inside a quoted SQL literal, so each single quote is doubled. A
            // null choice is sent as an empty code.
            SQLReader reader = new SQLReader(string.Format("SELECT paramobject FROM typecarte WHERE no_typecarte = '{0}'", (avTypeCarte.Choix ?? string.Empty).Replace("'", "''")));
            // The handler is attached before BeginExecute starts the query. Field enabling and
            // defaults happen only once reader_DatasReady receives the row.
            reader.DatasReady += reader_DatasReady;
            reader.BeginExecute(FindForm());
        }
        //
        private void reader_DatasReady(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            // A card type with no row in typecarte stops here with an exception, before any field
            // is enabled or any default is applied.
            if (!SqlDataResult.DataReader.Read()) throw new UEG_Exception(16777258);
            //
            Reader.CancelCheck();
            //
            TOptionCarte _operationcarte = SerializableXml<SerialiseurOption>.LoadFromXML(SqlDataResult.DataReader.GetString(0)).OptionCarte;
            //
            switch (_operationcarte.ActionCarte)
            {
                // Loyalty cards edit the article, visit, sales and gift counters, with points and
                // discount locked.
                case TypeCarte.CarteFidelite:
                    //
                    vPoint.Enabled = false;
                    vPourcentage.Enabled = false;
                    vNArticle.Enabled = true;
                    vNPassage.Enabled = true;
                    vVente.Enabled = true;
                    vCadeaux.Enabled = true;
                    break;

                // Point cards edit only the point count.
                case TypeCarte.CartePoint:
                    //
                    vPoint.Enabled = true;
                    vPourcentage.Enabled = false;
                    vNArticle.Enabled = false;
                    vNPassage.Enabled = false;
                    vVente.Enabled = false;
                    vCadeaux.Enabled = false;
                    break;

                // Discount cards edit only the discount percentage.
                case TypeCarte.CarteRemise:
                    //
                    vPoint.Enabled = false;
                    vPourcentage.Enabled = true;
                    vNArticle.Enabled = false;
                    vNPassage.Enabled = false;
                    vVente.Enabled = false;
                    vCadeaux.Enabled = false;
                    break;

                // Any other action leaves all six counters locked. The total fields stay locked in
                // every case because the designer disables them.
                default:
                    //
                    vPoint.Enabled = false;
                    vPourcentage.Enabled = false;
                    vNArticle.Enabled = false;
                    vNPassage.Enabled = false;
                    vVente.Enabled = false;
                    vCadeaux.Enabled = false;
                    break;
            }
            // Defaults from the chosen type are applied only while creating. When editing, the
            // stored counters, dates and masks stay as loaded, and only the enabled fields change.
            if (IsInCreation)
            {
                // During creation the barcode panel is disabled, so rebuilding the grid through
                // Affichage discards no grid edits.
                Create(ref _Carte, _operationcarte);
                Affichage();
            }
        }
        //
        private void BTWCode_EventCreation(object sender, Listes.BrowseEventDataArgs e)
        {
            // Create and modify events both use this handler, so the entry form always works on
            // the grid's own collection.
            e.BrowseContext = BTWCode.ClassWrites;
        }
        //
        private void listecode()
        {
            // A fresh collection is built each time, so the grid never keeps rows from an earlier
            // card state.
            TCodes _Codes = new TCodes();
            //
            foreach (TCodeCarte a in _Carte.CodeCartes)
            {
                // The grid gets clones, so adding or editing a row in it leaves the card's own
                // codes alone until Implementation copies them back.
                _Codes.Add((TCode)a.Code.Clone());
            }
            BTWCode.ClassWrites = _Codes;
        }
        //
        private void BTWCode_EventSuppression(object sender, Listes.BrowseEventDataArgs e)
        {
            // Delete requests also work on the grid's own collection, as for create and modify.
            e.BrowseContext = BTWCode.ClassWrites;
            //
            if (BTWCode.Items.Count <= 1)
            {
                MessageBox.Show(FindForm(), LoadPack.Translate("Il est impossible de supprimer le dernier code barres"), LoadPack.Translate("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Cancelling keeps at least one barcode row, so Implementation never saves a card
                // with an empty code list through this grid.
                e.Cancel = true;
            }
        }
        //
        public override void SetBrowseContext(object Data)
        {
            // A null context keeps the "%nil%" default. A non-null context must be a string, or
            // the cast throws InvalidCastException.
            if (Data != null)
            {
                // When the screen is opened from a member, the context is that member's number. It
                // is then preselected for the new card.
                _No_Membre = (string)Data;
                avMembre.Choix = _No_Membre;
            }
        }
        //
        public static void Create(ref TCarte Carte, TOptionCarte OptionCarte)
        {
            //
            Carte.Date_Emit = DateTime.Now;
            // DateTime.MinValue marks a new card that has not been used yet.
            Carte.Date_Passage = DateTime.MinValue;
            //
            if (!OptionCarte.EncodageDefaut)
            {
                //
                Carte.CodeCartes.DonneeDeRef.Code.AutoCodeBarres.Masque = OptionCarte.FormatCode;
                //
                foreach (TCodeCarte _codcar in Carte.CodeCartes)
                {
                    // Only codes not yet filled in get the mask. Codes that already have a value
                    // keep the mask they were given.
                    if (_codcar.Code.Code == "")
                    {
                        _codcar.Code.AutoCodeBarres.Masque = OptionCarte.FormatCode;
                    }
                }
            }
            else
            {
                //
                Carte.CodeCartes.DonneeDeRef.Code.AutoCodeBarres.Masque = "29<id>______<key>";
                //
                foreach (TCodeCarte _codcar in Carte.CodeCartes)
                {
                    if (_codcar.Code.Code == "")
                    {
                        _codcar.Code.AutoCodeBarres.Masque = "29<id>______<key>";
                    }
                }
            }
            //
            switch (OptionCarte.Validite)
            {
                // A fixed validity comes from the type's date script through
                // FormatDate.ScriptDate.
                case Validite.Fix:
                    //
                    Carte.Date_Validite = FormatDate.ScriptDate(OptionCarte.ScriptDate);
                    break;

                // Both relative kinds count NbJour days from the moment Create runs. For example,
                // NbJour = 30 at 10:00 gives a date 30 days later, also at 10:00.
                case Validite.RelativeVente:
                case Validite.RelativeCreation:
                    //
                    Carte.Date_Validite = DateTime.Now.AddDays(OptionCarte.NbJour);
                    break;

                // Any other validity kind stores DateTime.MinValue.
                default:
                    //
                    Carte.Date_Validite = DateTime.MinValue;
                    break;
            }
            //
            switch (OptionCarte.ActionCarte)
            {
                // For a point card the options object is read as TPoint; as gives null for any
                // other type, and reading PointDefaut then throws NullReferenceException. Card
                // types other than the two handled here leave N_Point and P_Rem unchanged.
                case TypeCarte.CartePoint:
                    //
                    Carte.N_Point = (OptionCarte as TPoint).PointDefaut;
                    break;

                // Likewise, a discount card's options are read as TRemise to take the default
                // percentage.
                case TypeCarte.CarteRemise:
                    //
                    Carte.P_Rem = (OptionCarte as TRemise).PourcentageDefaut;
                    break;
            }
        }
        //
        private void ModifCarte_ContainerShown(object sender, System.EventArgs e)
        {
            // The barcode list is built only once the container is shown, and without taking focus
            // away from the first field.
            BTWCode.ActiveFocus = false;
            // GeneListe builds the rows from the ClassWrites that listecode assigned, calling
            // Affichecode for each one.
            BTWCode.GeneListe();
        }
        //
        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // Deleting a card goes through Delete.Carte with the record reference and the
            // quarantine value given by the base class.
            return Delete.Carte(reference, Quarantaine);
        }
        //
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //
        private void InitializeComponent()
        {
            vLabel1 = new MelnoBex.VLabel();
            vLabel2 = new MelnoBex.VLabel();
            vLabel3 = new MelnoBex.VLabel();
            vNArticle = new LienSGBDM.UIs.SchemaNumericUpDown();
            vLabel4 = new MelnoBex.VLabel();
            vTNArticle = new LienSGBDM.UIs.SchemaNumericUpDown();
            vLabel5 = new MelnoBex.VLabel();
            vNPassage = new LienSGBDM.UIs.SchemaNumericUpDown();
            vLabel6 = new MelnoBex.VLabel();
            vTNPassage = new LienSGBDM.UIs.SchemaNumericUpDown();
            vLabel7 = new MelnoBex.VLabel();
            vVente = new LienSGBDM.UIs.SchemaNumericUpDown();
            vLabel8 = new MelnoBex.VLabel();
            vTVente = new LienSGBDM.UIs.SchemaNumericUpDown();
            vLabel9 = new MelnoBex.VLabel();
            vPoint = new LienSGBDM.UIs.SchemaNumericUpDown();
            vLabel10 = new MelnoBex.VLabel();
            vPourcentage = new LienSGBDM.UIs.SchemaNumericUpDown();
            vLabel11 = new MelnoBex.VLabel();
            vLabel12 = new MelnoBex.VLabel();
            vCheckBox1 = new MelnoBex.VCheckBox();
            vCadeaux = new LienSGBDM.UIs.SchemaNumericUpDown();
            vLabel13 = new MelnoBex.VLabel();
            vLabel14 = new MelnoBex.VLabel();
            vSeparator1 = new MelnoBex.VSeparator();
            vSeparator2 = new MelnoBex.VSeparator();
            vLabel15 = new MelnoBex.VLabel();
            vSeparator3 = new MelnoBex.VSeparator();
            vLabel16 = new MelnoBex.VLabel();
            vLabel17 = new MelnoBex.VLabel();
            BTWCode = new Browse.BrowseClassWrites();
            vBCreer = new MelnoBex.Templates.VButtonTemplate();
            vBModifier = new MelnoBex.Templates.VButtonTemplate();
            vBSupp = new MelnoBex.Templates.VButtonTemplate();
            bColumnHeader1 = new Listes.BColumnHeader();
            vSeparator5 = new MelnoBex.VSeparator();
            vLabel18 = new MelnoBex.VLabel();
            vLabel19 = new MelnoBex.VLabel();
            vPanelCode = new MelnoBex.VPanel();
            avMembre = new RenraLix.AvRechFile();
            avTypeCarte = new RenraLix.AvRechFile();
            avDateDernierPassage = new ObnoTor.AvDate();
            avDateCreation = new ObnoTor.AvDate();
            avDateValidite = new ObnoTor.AvDate();
            vSeparator4 = new MelnoBex.VSeparator();
            vSeparator6 = new MelnoBex.VSeparator();
            vPanelCode.SuspendLayout();
            SuspendLayout();
            //
            // vLabel1
            //
            vLabel1.BackColor = System.Drawing.Color.Transparent;
            vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel1.Location = new System.Drawing.Point(227, 33);
            vLabel1.Name = "vLabel1";
            vLabel1.Size = new System.Drawing.Size(202, 20);
            vLabel1.TabIndex = 4;
            vLabel1.Text = "Date de création";
            vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vLabel2
            //
            vLabel2.BackColor = System.Drawing.Color.Transparent;
            vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel2.Location = new System.Drawing.Point(3, 33);
            vLabel2.Name = "vLabel2";
            vLabel2.Size = new System.Drawing.Size(102, 20);
            vLabel2.TabIndex = 2;
            vLabel2.Text = "&Date de validité";
            vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vLabel3
            //
            vLabel3.BackColor = System.Drawing.Color.Transparent;
            vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel3.Location = new System.Drawing.Point(3, 168);
            vLabel3.Name = "vLabel3";
            vLabel3.Size = new System.Drawing.Size(102, 20);
            vLabel3.TabIndex = 15;
            vLabel3.Text = "Nombre d'&articles";
            vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vNArticle
            //
            vNArticle.BackColor = System.Drawing.SystemColors.Window;
            vNArticle.Champs = "n_article";
            vNArticle.FileSchema = TableSchema;
            vNArticle.ForeColor = System.Drawing.SystemColors.WindowText;
            vNArticle.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            vNArticle.Location = new System.Drawing.Point(111, 168);
            vNArticle.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            vNArticle.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            vNArticle.Name = "vNArticle";
            vNArticle.SelectionLength = 0;
            vNArticle.SelectionStart = 0;
            vNArticle.Size = new System.Drawing.Size(101, 20);
            vNArticle.TabIndex = 16;
            vNArticle.Value = new decimal(new int[] { 0, 0, 0, 0 });
            vNArticle.ValueDouble = 0D;
            vNArticle.ValueInt = 0;
            //
            // vLabel4
            //
            vLabel4.BackColor = System.Drawing.Color.Transparent;
            vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel4.Location = new System.Drawing.Point(3, 6);
            vLabel4.Name = "vLabel4";
            vLabel4.Size = new System.Drawing.Size(102, 21);
            vLabel4.TabIndex = 0;
            vLabel4.Text = "&Type de carte";
            vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vTNArticle
            //
            vTNArticle.BackColor = System.Drawing.SystemColors.Window;
            vTNArticle.Champs = "total_article";
            vTNArticle.Enabled = false;
            vTNArticle.FileSchema = TableSchema;
            vTNArticle.ForeColor = System.Drawing.SystemColors.WindowText;
            vTNArticle.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            vTNArticle.Location = new System.Drawing.Point(435, 168);
            vTNArticle.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            vTNArticle.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            vTNArticle.Name = "vTNArticle";
            vTNArticle.SelectionLength = 0;
            vTNArticle.SelectionStart = 0;
            vTNArticle.Size = new System.Drawing.Size(101, 20);
            vTNArticle.TabIndex = 22;
            vTNArticle.Value = new decimal(new int[] { 0, 0, 0, 0 });
            vTNArticle.ValueDouble = 0D;
            vTNArticle.ValueInt = 0;
            //
            // vLabel5
            //
            vLabel5.BackColor = System.Drawing.Color.Transparent;
            vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel5.Location = new System.Drawing.Point(227, 168);
            vLabel5.Name = "vLabel5";
            vLabel5.Size = new System.Drawing.Size(202, 20);
            vLabel5.TabIndex = 21;
            vLabel5.Text = "Nombre total des articles vendus";
            vLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vNPassage
            //
            vNPassage.BackColor = System.Drawing.SystemColors.Window;
            vNPassage.Champs = "n_passage";
            vNPassage.FileSchema = TableSchema;
            vNPassage.ForeColor = System.Drawing.SystemColors.WindowText;
            vNPassage.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            vNPassage.Location = new System.Drawing.Point(111, 194);
            vNPassage.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            vNPassage.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            vNPassage.Name = "vNPassage";
            vNPassage.SelectionLength = 0;
            vNPassage.SelectionStart = 0;
            vNPassage.Size = new System.Drawing.Size(101, 20);
            vNPassage.TabIndex = 18;
            vNPassage.Value = new decimal(new int[] { 0, 0, 0, 0 });
            vNPassage.ValueDouble = 0D;
            vNPassage.ValueInt = 0;
            //
            // vLabel6
            //
            vLabel6.AutoSize = true;
            vLabel6.BackColor = System.Drawing.Color.Transparent;
            vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel6.Location = new System.Drawing.Point(3, 198);
            vLabel6.Name = "vLabel6";
            vLabel6.Size = new System.Drawing.Size(107, 13);
            vLabel6.TabIndex = 17;
            vLabel6.Text = "Nombre de &passages";
            vLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vTNPassage
            //
            vTNPassage.BackColor = System.Drawing.SystemColors.Window;
            vTNPassage.Champs = "total_passage";
            vTNPassage.Enabled = false;
            vTNPassage.FileSchema = TableSchema;
            vTNPassage.ForeColor = System.Drawing.SystemColors.WindowText;
            vTNPassage.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            vTNPassage.Location = new System.Drawing.Point(435, 194);
            vTNPassage.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            vTNPassage.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            vTNPassage.Name = "vTNPassage";
            vTNPassage.SelectionLength = 0;
            vTNPassage.SelectionStart = 0;
            vTNPassage.Size = new System.Drawing.Size(101, 20);
            vTNPassage.TabIndex = 24;
            vTNPassage.Value = new decimal(new int[] { 0, 0, 0, 0 });
            vTNPassage.ValueDouble = 0D;
            vTNPassage.ValueInt = 0;
            //
            // vLabel7
            //
            vLabel7.BackColor = System.Drawing.Color.Transparent;
            vLabel7.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel7.Location = new System.Drawing.Point(227, 194);
            vLabel7.Name = "vLabel7";
            vLabel7.Size = new System.Drawing.Size(202, 20);
            vLabel7.TabIndex = 23;
            vLabel7.Text = "Nombre total de passages";
            vLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vVente
            //
            vVente.BackColor = System.Drawing.SystemColors.Window;
            vVente.Champs = "vente";
            vVente.FileSchema = TableSchema;
            vVente.ForeColor = System.Drawing.SystemColors.WindowText;
            vVente.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            vVente.Location = new System.Drawing.Point(111, 220);
            vVente.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            vVente.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            vVente.Name = "vVente";
            vVente.SelectionLength = 0;
            vVente.SelectionStart = 0;
            vVente.Size = new System.Drawing.Size(101, 20);
            vVente.TabIndex = 20;
            vVente.Value = new decimal(new int[] { 0, 0, 0, 0 });
            vVente.ValueDouble = 0D;
            vVente.ValueInt = 0;
            //
            // vLabel8
            //
            vLabel8.BackColor = System.Drawing.Color.Transparent;
            vLabel8.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel8.Location = new System.Drawing.Point(3, 220);
            vLabel8.Name = "vLabel8";
            vLabel8.Size = new System.Drawing.Size(102, 20);
            vLabel8.TabIndex = 19;
            vLabel8.Text = "&Ventes sur la carte";
            vLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vTVente
            //
            vTVente.BackColor = System.Drawing.SystemColors.Window;
            vTVente.Champs = "total_vente";
            vTVente.Enabled = false;
            vTVente.FileSchema = TableSchema;
            vTVente.ForeColor = System.Drawing.SystemColors.WindowText;
            vTVente.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            vTVente.Location = new System.Drawing.Point(435, 220);
            vTVente.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            vTVente.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            vTVente.Name = "vTVente";
            vTVente.SelectionLength = 0;
            vTVente.SelectionStart = 0;
            vTVente.Size = new System.Drawing.Size(101, 20);
            vTVente.TabIndex = 26;
            vTVente.Value = new decimal(new int[] { 0, 0, 0, 0 });
            vTVente.ValueDouble = 0D;
            vTVente.ValueInt = 0;
            //
            // vLabel9
            //
            vLabel9.BackColor = System.Drawing.Color.Transparent;
            vLabel9.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel9.Location = new System.Drawing.Point(227, 220);
            vLabel9.Name = "vLabel9";
            vLabel9.Size = new System.Drawing.Size(202, 20);
            vLabel9.TabIndex = 25;
            vLabel9.Text = "Total des ventes sur la carte";
            vLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vPoint
            //
            vPoint.BackColor = System.Drawing.SystemColors.Window;
            vPoint.Champs = "n_point";
            vPoint.FileSchema = TableSchema;
            vPoint.ForeColor = System.Drawing.SystemColors.WindowText;
            vPoint.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            vPoint.Location = new System.Drawing.Point(111, 298);
            vPoint.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            vPoint.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            vPoint.Name = "vPoint";
            vPoint.SelectionLength = 0;
            vPoint.SelectionStart = 0;
            vPoint.Size = new System.Drawing.Size(101, 20);
            vPoint.TabIndex = 34;
            vPoint.Value = new decimal(new int[] { 0, 0, 0, 0 });
            vPoint.ValueDouble = 0D;
            vPoint.ValueInt = 0;
            //
            // vLabel10
            //
            vLabel10.BackColor = System.Drawing.Color.Transparent;
            vLabel10.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel10.Location = new System.Drawing.Point(3, 299);
            vLabel10.Name = "vLabel10";
            vLabel10.Size = new System.Drawing.Size(102, 20);
            vLabel10.TabIndex = 33;
            vLabel10.Text = "P&oints";
            vLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vPourcentage
            //
            vPourcentage.BackColor = System.Drawing.SystemColors.Window;
            vPourcentage.Champs = "p_rem";
            vPourcentage.FileSchema = TableSchema;
            vPourcentage.ForeColor = System.Drawing.SystemColors.WindowText;
            vPourcentage.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            vPourcentage.Location = new System.Drawing.Point(435, 299);
            vPourcentage.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            vPourcentage.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            vPourcentage.Name = "vPourcentage";
            vPourcentage.SelectionLength = 0;
            vPourcentage.SelectionStart = 0;
            vPourcentage.Size = new System.Drawing.Size(101, 20);
            vPourcentage.TabIndex = 36;
            vPourcentage.Value = new decimal(new int[] { 0, 0, 0, 0 });
            vPourcentage.ValueDouble = 0D;
            vPourcentage.ValueInt = 0;
            //
            // vLabel11
            //
            vLabel11.BackColor = System.Drawing.Color.Transparent;
            vLabel11.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel11.Location = new System.Drawing.Point(227, 298);
            vLabel11.Name = "vLabel11";
            vLabel11.Size = new System.Drawing.Size(209, 20);
            vLabel11.TabIndex = 35;
            vLabel11.Text = "Pourcenta&ge de remise";
            vLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vLabel12
            //
            vLabel12.BackColor = System.Drawing.Color.Transparent;
            vLabel12.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel12.Location = new System.Drawing.Point(227, 53);
            vLabel12.Name = "vLabel12";
            vLabel12.Size = new System.Drawing.Size(202, 21);
            vLabel12.TabIndex = 6;
            vLabel12.Text = "Date du dernier passage";
            vLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vCheckBox1
            //
            vCheckBox1.AutoSize = true;
            vCheckBox1.BackColor = System.Drawing.Color.Transparent;
            vCheckBox1.ImageFromIconPack = null;
            vCheckBox1.Location = new System.Drawing.Point(435, 118);
            vCheckBox1.Name = "vCheckBox1";
            vCheckBox1.Size = new System.Drawing.Size(102, 17);
            vCheckBox1.TabIndex = 12;
            vCheckBox1.Text = "Carte par défa&ut";
            vCheckBox1.UseVisualStyleBackColor = true;
            //
            // vCadeaux
            //
            vCadeaux.BackColor = System.Drawing.SystemColors.Window;
            vCadeaux.Champs = "montant_cadeaux";
            vCadeaux.FileSchema = TableSchema;
            vCadeaux.ForeColor = System.Drawing.SystemColors.WindowText;
            vCadeaux.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            vCadeaux.Location = new System.Drawing.Point(435, 246);
            vCadeaux.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            vCadeaux.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            vCadeaux.Name = "vCadeaux";
            vCadeaux.SelectionLength = 0;
            vCadeaux.SelectionStart = 0;
            vCadeaux.Size = new System.Drawing.Size(101, 20);
            vCadeaux.TabIndex = 28;
            vCadeaux.Value = new decimal(new int[] { 0, 0, 0, 0 });
            vCadeaux.ValueDouble = 0D;
            vCadeaux.ValueInt = 0;
            //
            // vLabel13
            //
            vLabel13.BackColor = System.Drawing.Color.Transparent;
            vLabel13.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel13.Location = new System.Drawing.Point(227, 246);
            vLabel13.Name = "vLabel13";
            vLabel13.Size = new System.Drawing.Size(202, 20);
            vLabel13.TabIndex = 27;
            vLabel13.Text = "Montant des cadeau&x en cours";
            vLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vLabel14
            //
            vLabel14.BackColor = System.Drawing.Color.Transparent;
            vLabel14.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel14.Location = new System.Drawing.Point(3, 138);
            vLabel14.Name = "vLabel14";
            vLabel14.Size = new System.Drawing.Size(102, 24);
            vLabel14.TabIndex = 13;
            vLabel14.Text = "Fidélité";
            vLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vSeparator1
            //
            vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            vSeparator1.InverseColor = true;
            vSeparator1.Location = new System.Drawing.Point(48, 142);
            vSeparator1.Name = "vSeparator1";
            vSeparator1.Size = new System.Drawing.Size(488, 20);
            vSeparator1.TabIndex = 14;
            vSeparator1.TabStop = false;
            //
            // vSeparator2
            //
            vSeparator2.BackColor = System.Drawing.SystemColors.Control;
            vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
            vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
            vSeparator2.InverseColor = true;
            vSeparator2.Location = new System.Drawing.Point(48, 272);
            vSeparator2.Name = "vSeparator2";
            vSeparator2.Size = new System.Drawing.Size(164, 20);
            vSeparator2.TabIndex = 30;
            vSeparator2.TabStop = false;
            //
            // vLabel15
            //
            vLabel15.BackColor = System.Drawing.Color.Transparent;
            vLabel15.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel15.Location = new System.Drawing.Point(3, 268);
            vLabel15.Name = "vLabel15";
            vLabel15.Size = new System.Drawing.Size(102, 24);
            vLabel15.TabIndex = 29;
            vLabel15.Text = "Points";
            vLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vSeparator3
            //
            vSeparator3.BackColor = System.Drawing.SystemColors.Control;
            vSeparator3.ColorEnd = System.Drawing.SystemColors.Control;
            vSeparator3.ColorStart = System.Drawing.SystemColors.Control;
            vSeparator3.InverseColor = true;
            vSeparator3.Location = new System.Drawing.Point(281, 272);
            vSeparator3.Name = "vSeparator3";
            vSeparator3.Size = new System.Drawing.Size(256, 20);
            vSeparator3.TabIndex = 32;
            vSeparator3.TabStop = false;
            //
            // vLabel16
            //
            vLabel16.BackColor = System.Drawing.Color.Transparent;
            vLabel16.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel16.Location = new System.Drawing.Point(227, 268);
            vLabel16.Name = "vLabel16";
            vLabel16.Size = new System.Drawing.Size(102, 24);
            vLabel16.TabIndex = 31;
            vLabel16.Text = "Remise";
            vLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vLabel17
            //
            vLabel17.BackColor = System.Drawing.Color.Transparent;
            vLabel17.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel17.Location = new System.Drawing.Point(3, 319);
            vLabel17.Name = "vLabel17";
            vLabel17.Size = new System.Drawing.Size(102, 24);
            vLabel17.TabIndex = 37;
            vLabel17.Text = "Code ";
            vLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // BTWCode
            //
            BTWCode.ActiveLecture = false;
            BTWCode.AllowDrop = true;
            BTWCode.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            BTWCode.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            BTWCode.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            BTWCode.BCreer = vBCreer;
            BTWCode.BModifier = vBModifier;
            BTWCode.BSelect = null;
            BTWCode.BSupprimer = vBSupp;
            BTWCode.ColorDisable = System.Drawing.SystemColors.GrayText;
            BTWCode.ColorFondTotal = System.Drawing.SystemColors.Window;
            BTWCode.ColorGrille = System.Drawing.Color.LightGray;
            BTWCode.ColorPreSelectFond = System.Drawing.Color.FromArgb(233, 242, 250);
            BTWCode.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            BTWCode.ColorSelectFond = System.Drawing.Color.FromArgb(189, 219, 248);
            BTWCode.ColorTotal = System.Drawing.SystemColors.WindowText;
            BTWCode.Columns.AddRange(new Listes.BColumnHeader[] { bColumnHeader1 });
            BTWCode.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            BTWCode.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            BTWCode.Location = new System.Drawing.Point(48, 0);
            BTWCode.Name = "BTWCode";
            BTWCode.SelectNiveauTree = 0;
            BTWCode.Size = new System.Drawing.Size(488, 102);
            BTWCode.TabIndex = 0;
            BTWCode.TailleHeader = 20;
            BTWCode.Tailleligne = 18;
            BTWCode.TailleSupHeader = 20;
            BTWCode.TreeColumn = null;
            BTWCode.TypeFormSaisie = "Clients.ModifCodeBarre,Clients";
            BTWCode.EventModification += new Listes.EventData(BTWCode_EventCreation);
            BTWCode.EventCreation += new Listes.EventData(BTWCode_EventCreation);
            BTWCode.EventSuppression += new Listes.EventData(BTWCode_EventSuppression);
            //
            // vBCreer
            //
            vBCreer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            vBCreer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
            vBCreer.IconSize = 32;
            vBCreer.Image = null;
            vBCreer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            vBCreer.ImageFromIconPack = "Creer";
            vBCreer.Location = new System.Drawing.Point(48, 108);
            vBCreer.MultiLineLabel = true;
            vBCreer.Name = "vBCreer";
            vBCreer.Size = new System.Drawing.Size(75, 23);
            vBCreer.TabIndex = 1;
            vBCreer.Text = "&Créer";
            vBCreer.UseVisualStyleBackColor = true;
            //
            // vBModifier
            //
            vBModifier.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            vBModifier.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            vBModifier.IconSize = 32;
            vBModifier.Image = null;
            vBModifier.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            vBModifier.ImageFromIconPack = "Modifier";
            vBModifier.Location = new System.Drawing.Point(129, 108);
            vBModifier.MultiLineLabel = true;
            vBModifier.Name = "vBModifier";
            vBModifier.Size = new System.Drawing.Size(75, 23);
            vBModifier.TabIndex = 2;
            vBModifier.Text = "&Modifier";
            vBModifier.UseVisualStyleBackColor = true;
            //
            // vBSupp
            //
            vBSupp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            vBSupp.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            vBSupp.IconSize = 32;
            vBSupp.Image = null;
            vBSupp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            vBSupp.ImageFromIconPack = "Supprimer";
            vBSupp.Location = new System.Drawing.Point(210, 108);
            vBSupp.MultiLineLabel = true;
            vBSupp.Name = "vBSupp";
            vBSupp.Size = new System.Drawing.Size(83, 23);
            vBSupp.TabIndex = 3;
            vBSupp.Text = "&Supprimer";
            vBSupp.UseVisualStyleBackColor = true;
            vBSupp.Visible = false;
            //
            // bColumnHeader1
            //
            bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnHeader1.FormatChamp = Listes.ColumnCasing.Normal;
            bColumnHeader1.IconPackImg = null;
            bColumnHeader1.ListView = BTWCode;
            bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnHeader1.Text = "Codes barres";
            bColumnHeader1.Width = 243;
            //
            // vSeparator5
            //
            vSeparator5.BackColor = System.Drawing.SystemColors.Control;
            vSeparator5.ColorEnd = System.Drawing.SystemColors.Control;
            vSeparator5.ColorStart = System.Drawing.SystemColors.Control;
            vSeparator5.InverseColor = true;
            vSeparator5.Location = new System.Drawing.Point(48, 85);
            vSeparator5.Name = "vSeparator5";
            vSeparator5.Size = new System.Drawing.Size(488, 20);
            vSeparator5.TabIndex = 9;
            vSeparator5.TabStop = false;
            //
            // vLabel18
            //
            vLabel18.BackColor = System.Drawing.Color.Transparent;
            vLabel18.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel18.Location = new System.Drawing.Point(3, 81);
            vLabel18.Name = "vLabel18";
            vLabel18.Size = new System.Drawing.Size(42, 24);
            vLabel18.TabIndex = 8;
            vLabel18.Text = "Client";
            vLabel18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vLabel19
            //
            vLabel19.BackColor = System.Drawing.Color.Transparent;
            vLabel19.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel19.Location = new System.Drawing.Point(3, 115);
            vLabel19.Name = "vLabel19";
            vLabel19.Size = new System.Drawing.Size(102, 21);
            vLabel19.TabIndex = 10;
            vLabel19.Text = "&Nom du client";
            vLabel19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vPanelCode
            //
            vPanelCode.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            vPanelCode.BackColor = System.Drawing.SystemColors.Control;
            vPanelCode.Controls.Add(BTWCode);
            vPanelCode.Controls.Add(vBCreer);
            vPanelCode.Controls.Add(vBModifier);
            vPanelCode.Controls.Add(vBSupp);
            vPanelCode.Location = new System.Drawing.Point(0, 349);
            vPanelCode.Name = "vPanelCode";
            vPanelCode.Size = new System.Drawing.Size(539, 131);
            vPanelCode.TabIndex = 39;
            //
            // avMembre
            //
            avMembre.BackColor = System.Drawing.SystemColors.Control;
            avMembre.FormSize = new System.Drawing.Size(0, 0);
            avMembre.IgnoreRef = "";
            avMembre.Location = new System.Drawing.Point(111, 115);
            avMembre.Name = "avMembre";
            avMembre.Size = new System.Drawing.Size(316, 21);
            avMembre.TabIndex = 11;
            avMembre.TableToUse = RenraLix.AvRechFile.table.Membre;
            avMembre.Titre = "";
            //
            // avTypeCarte
            //
            avTypeCarte.BackColor = System.Drawing.SystemColors.Control;
            avTypeCarte.FormSize = new System.Drawing.Size(0, 0);
            avTypeCarte.IgnoreRef = "";
            avTypeCarte.Location = new System.Drawing.Point(111, 6);
            avTypeCarte.Name = "avTypeCarte";
            avTypeCarte.Size = new System.Drawing.Size(425, 21);
            avTypeCarte.TabIndex = 1;
            avTypeCarte.TableToUse = RenraLix.AvRechFile.table.TypeCarte;
            avTypeCarte.Titre = "";
            avTypeCarte.DataValidated += new System.EventHandler(avTypeCarte_DataValidated);
            //
            // avDateDernierPassage
            //
            avDateDernierPassage.BackColor = System.Drawing.SystemColors.Control;
            avDateDernierPassage.DateMin = null;
            avDateDernierPassage.Enabled = false;
            avDateDernierPassage.Location = new System.Drawing.Point(435, 59);
            avDateDernierPassage.Name = "avDateDernierPassage";
            avDateDernierPassage.Size = new System.Drawing.Size(101, 21);
            avDateDernierPassage.TabIndex = 7;
            //
            // avDateCreation
            //
            avDateCreation.BackColor = System.Drawing.SystemColors.Control;
            avDateCreation.DateMin = null;
            avDateCreation.Enabled = false;
            avDateCreation.Location = new System.Drawing.Point(435, 33);
            avDateCreation.Name = "avDateCreation";
            avDateCreation.Size = new System.Drawing.Size(101, 21);
            avDateCreation.TabIndex = 5;
            //
            // avDateValidite
            //
            avDateValidite.BackColor = System.Drawing.SystemColors.Control;
            avDateValidite.DateMin = null;
            avDateValidite.Location = new System.Drawing.Point(111, 33);
            avDateValidite.Name = "avDateValidite";
            avDateValidite.Size = new System.Drawing.Size(101, 21);
            avDateValidite.TabIndex = 3;
            //
            // vSeparator4
            //
            vSeparator4.BackColor = System.Drawing.SystemColors.Control;
            vSeparator4.ColorEnd = System.Drawing.SystemColors.Control;
            vSeparator4.ColorStart = System.Drawing.SystemColors.Control;
            vSeparator4.InverseColor = true;
            vSeparator4.Location = new System.Drawing.Point(48, 323);
            vSeparator4.Name = "vSeparator4";
            vSeparator4.Size = new System.Drawing.Size(488, 20);
            vSeparator4.TabIndex = 38;
            vSeparator4.TabStop = false;
            //
            // vSeparator6
            //
            vSeparator6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            vSeparator6.BackColor = System.Drawing.SystemColors.Control;
            vSeparator6.ColorEnd = System.Drawing.SystemColors.Control;
            vSeparator6.ColorStart = System.Drawing.SystemColors.Control;
            vSeparator6.InverseColor = true;
            vSeparator6.Location = new System.Drawing.Point(0, 486);
            vSeparator6.Name = "vSeparator6";
            vSeparator6.Size = new System.Drawing.Size(539, 10);
            vSeparator6.TabIndex = 40;
            vSeparator6.TabStop = false;
            //
            // ModifCarte
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            Controls.Add(vSeparator6);
            Controls.Add(vPanelCode);
            Controls.Add(vLabel19);
            Controls.Add(vLabel18);
            Controls.Add(vSeparator5);
            Controls.Add(avMembre);
            Controls.Add(vSeparator4);
            Controls.Add(vLabel17);
            Controls.Add(vSeparator3);
            Controls.Add(vLabel16);
            Controls.Add(vSeparator2);
            Controls.Add(vLabel15);
            Controls.Add(vSeparator1);
            Controls.Add(vLabel14);
            Controls.Add(avTypeCarte);
            Controls.Add(vCadeaux);
            Controls.Add(vLabel13);
            Controls.Add(vCheckBox1);
            Controls.Add(vLabel12);
            Controls.Add(avDateDernierPassage);
            Controls.Add(vPourcentage);
            Controls.Add(vLabel11);
            Controls.Add(vPoint);
            Controls.Add(vLabel10);
            Controls.Add(vTVente);
            Controls.Add(vLabel9);
            Controls.Add(vVente);
            Controls.Add(vLabel8);
            Controls.Add(vTNPassage);
            Controls.Add(vLabel7);
            Controls.Add(vNPassage);
            Controls.Add(vLabel6);
            Controls.Add(vTNArticle);
            Controls.Add(vLabel5);
            Controls.Add(vLabel4);
            Controls.Add(vNArticle);
            Controls.Add(vLabel3);
            Controls.Add(vLabel2);
            Controls.Add(vLabel1);
            Controls.Add(avDateCreation);
            Controls.Add(avDateValidite);
            Name = "ModifCarte";
            Size = new System.Drawing.Size(539, 496);
            ContainerShown += new System.EventHandler(ModifCarte_ContainerShown);
            vPanelCode.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
