/*
 * A list window over the mr_element table, filtered by element kind, where the user picks, views,
 * edits or imports report elements. The constructor stores the kind flags, then SetEnvironment
 * builds the controls, sets texts and the entry form per kind, builds the SQL filter and hooks the
 * post-modification event. Each selection change runs CanModify, which combines the row's original
 * column with the current user's rights to set the modify and delete buttons. The same check makes
 * an opened entry form read-only. SelectedElement rebuilds an element object from the selected
 * row's xml_def and type_element columns, and Variante reads the aggregate-mode combo.
 */
namespace MReportDesigner.UI
{
    using System;
    using System.Windows.Forms;
    using Listes;
    using System.Collections.Generic;
    using Templates;
    using LienSGBDM;
    using VReport.Constantes;
    using LoadResources;
    using ManagedReports.Elements;
    using System.ComponentModel;
    using System.Drawing;
    using JaldaNex;
    using Browse;
    using LanveTo;
    using MelnoBex;
    using VReport;
    using DynamicCodes;
    using Parametre;
    using RepGestionBase;
    using RepGestionSQL;
    using MelnoBex.Templates;
    using VReport.DataDef;

    /// <summary>
    /// Fenêtre de gestion des éléments d'édition (SQLElements et OperationElements).
    /// </summary>
    public class ElementsManager : ManagingWindow
    {
        /// <summary>
        /// Flags can be combined: SQL | Calculs = 3 shows both kinds.
        /// </summary>
        [Flags]
        public enum ElementsType
        {
            /// <summary>
            /// Value 1, mapped to type_element '0' in the filter built by SetEnvironment.
            /// </summary>
            SQL = 1,
            /// <summary>
            /// Value 2, a separate bit from SQL, mapped to type_element '1' in the same filter.
            /// </summary>
            Calculs = 2
        }

        /// <summary>
        /// Types d'élément à montrer (SQLElement seul, OpérationElement seul, ou tous les deux)
        /// </summary>
        private readonly ElementsType TypeToShow = ElementsType.SQL | ElementsType.Calculs;

        /// <summary>
        /// Keeps the field initializer SQL | Calculs, so SetEnvironment takes its default branch
        /// and the window shows both kinds with selection only.
        /// </summary>
        public ElementsManager()
            : base()
        {
            this.SetEnvironment();
        }

        /// <summary>
        /// The type must be stored before SetEnvironment, because the texts, entry form and SQL
        /// filter all depend on it.
        /// </summary>
        public ElementsManager(ElementsType TypesToShow)
            : base()
        {
            this.TypeToShow = TypesToShow;
            this.SetEnvironment();
        }

        #region IDispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only when disposing is true; base.Dispose runs in both
            // cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Initialisation
        /// <summary>
        /// Initialise les composants et adapte les textes au type d'élément montré.
        /// </summary>
        private void SetEnvironment()
        {
            // Must run first, because the later steps overwrite values it sets, such as the texts,
            // TypeFormSaisie and BSelect.
            this.InitializeComponent();
            // Gives the variant combo a value up front, so Variante can be cast even if the user
            // never touches the combo.
            this.avEnumVariante.SelectedItem = VReportAgregatMode.Invariant;

            // Only a single-flag value matches a case. Both flags (value 3), or none, fall to the
            // default branch, where no entry form is set and the create, modify and delete actions
            // are removed, so the window is selection-only.
            switch (this.TypeToShow)
            {
                case ElementsType.Calculs:
                    this.Text = LoadPack.Translate("Fenêtre des calculs d'édition");
                    this.vLabelTxt.Text = LoadPack.Translate("Un calcul d'édition est une brique spéciale qui vous permet d'ajouter des données issues de calculs depuis les données élémentaires de la base.");
                    // The entry form is given as an assembly-qualified type name string, which the
                    // compiler does not check, so renaming OperationElementsModif or its assembly
                    // is not caught at build time.
                    this.browse.TypeFormSaisie = "MReportDesigner.UI.OperationElementsModif, MReportDesigner";
                    // Detaches the select button from the list when only one element type is
                    // shown.
                    this.browse.BSelect = null;
                    break;
                case ElementsType.SQL:
                    this.Text = LoadPack.Translate("Fenêtre des briques élémentaires d'édition");
                    this.vLabelTxt.Text = LoadPack.Translate("Une brique élémentaire est un élément constitutif des éditions qui vous permet d'afficher une donnée de la base.");
                    this.browse.TypeFormSaisie = "MReportDesigner.UI.SQLElementsModif, MReportDesigner";
                    this.browse.BSelect = null;
                    break;
                default:
                    this.Text = LoadPack.Translate("Fenêtre des éléments d'édition");
                    this.vLabelTxt.Text = LoadPack.Translate("Un élément d'édition vous permet de construire vos éditions sur mesure.");
                    this.browse.TypeFormSaisie = "";
                    this.vButtonCreate.Visible = false;
                    this.vButtonDelete.Visible = false;
                    this.vButtonModify.Visible = false;
                    this.browse.BModifier = null;
                    this.browse.BSupprimer = null;
                    this.browse.BCreer = null;
                    break;
            }

            // Each flag appends its own clause with a leading "OR ", so any combination of flags
            // produces a valid chain. This relies on SqlAddWhere starting out empty.
            if ((this.TypeToShow & ElementsType.SQL) > 0)
                this.browse.SqlAddWhere += @"OR e.type_element = '0'";

            // Example with both flags: the string becomes "OR e.type_element = '0'OR
            // e.type_element = '1'", and stripping three characters leaves " e.type_element =
            // '0'OR e.type_element = '1'".
            if ((this.TypeToShow & ElementsType.Calculs) > 0)
                this.browse.SqlAddWhere += @"OR e.type_element = '1'";

            // Strips the leading "OR " (3 characters) so the filter doesn't start with an
            // operator. If neither flag is set nothing was added, so nothing is stripped.
            if (this.browse.SqlAddWhere.Length > 0)
                this.browse.SqlAddWhere = this.browse.SqlAddWhere.Substring(3);
            // Subscribed once per window, since each constructor calls SetEnvironment once.
            this.browse.EventApresModification += this.browse_EventApresModification;
        }

        /// <summary>
        /// CanModify reads the current selection, so this handler treats the row being opened as
        /// the selected row. Both casts are tried because either entry form can be the CtrlModif.
        /// Any other control type is left unchanged.
        /// </summary>
        private void browse_EventApresModification(object sender, Listes.EventRecord e)
        {
            // The entry form opens even without modification rights, but it is switched to
            // read-only afterwards.
            if (this.CanModify() == false)
            {
                var sqlE = e.CtrlModif as SQLElementsModif;
                if (sqlE != null)
                    sqlE.SetReadOnly();
                else
                {
                    var opE = e.CtrlModif as OperationElementsModif;
                    if (opE != null)
                        opE.SetReadOnly();
                }
            }
        }

        #endregion

        #region Buttons

        /// <summary>
        /// The handler is attached before ShowOwned, so it is in place when the import window hands
        /// control back.
        /// </summary>
        private void vButtonImport_Click(object sender, EventArgs e)
        {
            var form = new ElementImportForm();
            form.Owner = this;
            // Reloads the list when the import window hands control back, so imported elements
            // appear.
            form.ApresParentReactive += Import_ImportFini;
            form.ShowOwned();
        }

        /// <summary>
        /// Sender and arguments are ignored, and only the list held by browse is regenerated.
        /// </summary>
        void Import_ImportFini(object sender, EventArgs e)
        {
            this.browse.GeneListe();
        }

        /// <summary>
        /// Returns false when there is no valid selection, so the selection handler and the
        /// post-modification handler can call it without checking first.
        /// </summary>
        bool CanModify()
        {
            if (this.browse.SelectValide() == false)
                return false;

            // Custom data index 2 is e.original, the third column of SqlAddColSelect. Indexes 0
            // and 1 are xml_def and type_element, so reordering that select string shifts these
            // indexes.
            int aliment = Convert.ToInt32(browse.GetCustomData(2));
            // Only elements with a value of 0 can be edited, and only by users holding the
            // elements right. Every other value is always read-only.
            if (aliment == 0 /* 0 = Officiel, zone MReportEditor (Studio) */)
            {
                // Checks the same right that InitializeComponent assigns to this.Rights.
                return SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.ManagedReport_ManageReportElements);
            }
            else
                return false;
        }

        private void browse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // No valid selection: nothing to modify or delete.
            if (this.browse.SelectValide() == false)
            {
                this.vButtonModify.Enabled = false;
                this.vButtonDelete.Enabled = false;
                return;
            }

            // Modify stays enabled without rights so the element can still be viewed. The
            // read-only template marks it as view-only.
            this.vButtonModify.Enabled = true;
            // Example: a row whose original is 1 gets the See template with Delete disabled, even
            // for a user holding the elements right.
            if (this.CanModify())
            {
                this.vButtonModify.ButtonTemplate = VButtonTemplateType.Modify;
                this.vButtonDelete.Enabled = true;
            }
            else
            {
                this.vButtonModify.ButtonTemplate = VButtonTemplateType.See;
                this.vButtonDelete.Enabled = false;
            }
        }

        #endregion

        #region Propriétés
        /// <summary>
        /// Gère la visibilité des variantes d'agrégat
        /// </summary>
        public bool DisplayVariantes
        {
            // Reads only the label, which is enough because the setter always changes the label
            // and the combo together.
            get { return this.vLabelVariante.Visible; }
            // The label and the combo are always shown or hidden together.
            set { this.vLabelVariante.Visible = value; this.avEnumVariante.Visible = value; }
        }

        /// <summary>
        /// Variante d'agrégat sélectionnée
        /// </summary>
        public VReportAgregatMode Variante
        {
            get
            {
                // The cast relies on SetEnvironment having set Invariant, and on the combo being a
                // drop-down list filled from VReportAgregatMode, so the user can only pick values
                // of that enum.
                return (VReportAgregatMode)this.avEnumVariante.SelectedItem;
            }
        }


        /// <summary>
        /// Retourne l'élément actuellement sélectionné
        /// </summary>
        public EMElement SelectedElement
        {
            get
            {
                // A negative index means no row is selected, so callers get null.
                if (this.browse.Selected < 0)
                    return null;

                EMElement Elem;
                // Index 0 is e.xml_def, the first column of SqlAddColSelect. The as cast gives
                // null for a non-string value, and that null is passed on to FromXml.
                string xml = browse.GetCustomData(this.browse.Selected, 0) as string;
                // Index 1 holds type_element. Any type other than SQLValue is parsed as an
                // operation element.
                if ((EMType)browse.GetCustomData(this.browse.Selected, 1) == EMType.SQLValue)
                    Elem = EMSQLElement.FromXml(xml);
                else
                    Elem = EMOperationElement.FromXml(xml);
                return Elem;
            }
        }
        #endregion

        #region Designer generated code

        /// <summary>
        /// Created at the start of InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private global::Browse.BrowseColumnHeader browseColumnHeader1;
        private global::Browse.BrowseColumnHeader browseColumnHeader2;
        private global::Browse.BrowseColumnHeader browseColumnHeader3;
        /// <summary>
        /// Given width 0 in InitializeComponent, so the uid column is in the list but has no
        /// visible width.
        /// </summary>
        private global::Browse.BrowseColumnHeader browseColumnHeader4;
        /// <summary>
        /// Hidden at start. DisplayVariantes shows or hides it together with avEnumVariante.
        /// </summary>
        private MelnoBex.VLabel vLabelVariante;
        private MelnoBex.AvComboBoxEnum avEnumVariante;


        /// <summary>
        /// Sets browse to read "mr_element AS e" with the extra columns xml_def, type_element and
        /// original in that order, which fixes custom data indexes 0, 1 and 2. It also sets
        /// SQLElementsModif as the default entry form and vButtonSelect as BSelect, both of which
        /// SetEnvironment may override.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Listes.ORecherche oRecherche1 = new Listes.ORecherche();
            this.browseColumnHeader2 = new global::Browse.BrowseColumnHeader();
            this.browseColumnHeader1 = new global::Browse.BrowseColumnHeader();
            this.browseColumnHeader3 = new global::Browse.BrowseColumnHeader();
            this.browseColumnHeader4 = new global::Browse.BrowseColumnHeader();
            this.vLabelVariante = new MelnoBex.VLabel();
            this.avEnumVariante = new MelnoBex.AvComboBoxEnum();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.Size = new System.Drawing.Size(528, 16);
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Location = new System.Drawing.Point(8, 252);
            this.vSeparator2.Size = new System.Drawing.Size(584, 10);
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Size = new System.Drawing.Size(528, 40);
            this.vLabelTxt.Text = "Un élément d\'édition est une \"brique\" qui vous permet de construire une édition " +
    "sur-mesure à partir des données de la base.";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vButtonClose.Location = new System.Drawing.Point(517, 266);
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Location = new System.Drawing.Point(420, 266);
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            // 
            // vButtonCreate
            // 
            this.vButtonCreate.Location = new System.Drawing.Point(7, 266);
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vButtonModify.Location = new System.Drawing.Point(88, 266);
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vButtonDelete.Location = new System.Drawing.Point(169, 266);
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "EditionType";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vTabControl.Size = new System.Drawing.Size(584, 194);
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vTabPageMain.Size = new System.Drawing.Size(576, 168);
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.BSelect = this.vButtonSelect;
            this.browse.ColonnesRecherche.AddRange(new Listes.ORecherche[] {
            oRecherche1});
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader2,
            this.browseColumnHeader4,
            this.browseColumnHeader1,
            this.browseColumnHeader3});
            this.browse.SauveIcone = true;
            this.browse.Size = new System.Drawing.Size(576, 168);
            this.browse.SqlAddColSelect = "e.xml_def, e.type_element, e.original";
            this.browse.SqlAddTable = "mr_element AS e";
            this.browse.SqlChampDeReference = "e.no_mr_element";
            this.browse.SupportLocalization = true;
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TailleSupHeader = 20;
            oRecherche1.ColonneRecherche = this.browseColumnHeader2;
            oRecherche1.OrdreCroissant = false;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "MReportDesigner.UI.SQLElementsModif, MReportDesigner";
            this.browse.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browse_SelectedIndexChanged);
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ChampSQL = "libelle";
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ImageIndex = 1;
            this.browseColumnHeader2.ListView = this.browse;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.Text = "Nom de la donnée";
            this.browseColumnHeader2.Width = 200;
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "loc_titre";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Style;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ListView = this.browse;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Abréviation";
            this.browseColumnHeader1.Width = 100;
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.ChampSQL = "loc_legend";
            this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.ListView = this.browse;
            this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.Text = "Légende";
            this.browseColumnHeader3.Width = 400;
            // 
            // browseColumnHeader4
            // 
            this.browseColumnHeader4.ChampSQL = "uid";
            this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader4.FormatChamp = Listes.ColumnCasing.Upper;
            this.browseColumnHeader4.IconPackImg = null;
            this.browseColumnHeader4.InfoToolTip = "Numéro d\'identification unique";
            this.browseColumnHeader4.ListView = this.browse;
            this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.Text = "GUID";
            this.browseColumnHeader4.Width = 0;
            // 
            // vLabelVariante
            // 
            this.vLabelVariante.AutoSize = true;
            this.vLabelVariante.BackColor = System.Drawing.Color.Transparent;
            this.vLabelVariante.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelVariante.Location = new System.Drawing.Point(142, 56);
            this.vLabelVariante.Name = "vLabelVariante";
            this.vLabelVariante.Size = new System.Drawing.Size(55, 13);
            this.vLabelVariante.TabIndex = 1;
            this.vLabelVariante.Text = "Variante : ";
            this.vToolTip.SetToolTip(this.vLabelVariante, "");
            this.vLabelVariante.Visible = false;
            // 
            // avEnumVariante
            // 
            this.avEnumVariante.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avEnumVariante.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avEnumVariante.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avEnumVariante.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avEnumVariante.DropDownWidth = 150;
            this.avEnumVariante.Enumeration = "VReport.Constantes.VReportAgregatMode, VReport";
            this.avEnumVariante.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avEnumVariante.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avEnumVariante.FormattingEnabled = true;
            this.avEnumVariante.Location = new System.Drawing.Point(204, 52);
            this.avEnumVariante.Name = "avEnumVariante";
            this.avEnumVariante.Size = new System.Drawing.Size(169, 21);
            this.avEnumVariante.TabIndex = 6010;
            this.vToolTip.SetToolTip(this.avEnumVariante, "");
            this.avEnumVariante.Visible = false;
            // 
            // ElementsManager
            // 
            this.ClientSize = new System.Drawing.Size(600, 301);
            this.Controls.Add(this.avEnumVariante);
            this.Controls.Add(this.vLabelVariante);
            this.Intro = "Un élément d\'édition est une \"brique\" qui vous permet de construire une édition " +
    "sur-mesure à partir des données de la base.";
            this.MinimumSize = new System.Drawing.Size(608, 325);
            this.Name = "ElementsManager";
            this.Picture = "EditionType";
            this.Rights = CSTRights.ManagedReport_ManageReportElements;
            this.Text = "Fenêtre des éléments d\'édition";
            this.vToolTip.SetToolTip(this, "");
            this.Controls.SetChildIndex(this.vSeparator2, 0);
            this.Controls.SetChildIndex(this.vButtonClose, 0);
            this.Controls.SetChildIndex(this.vButtonSelect, 0);
            this.Controls.SetChildIndex(this.vButtonCreate, 0);
            this.Controls.SetChildIndex(this.vButtonModify, 0);
            this.Controls.SetChildIndex(this.vButtonDelete, 0);
            this.Controls.SetChildIndex(this.vLabelTxt, 0);
            this.Controls.SetChildIndex(this.vPictureBox, 0);
            this.Controls.SetChildIndex(this.vSeparator1, 0);
            this.Controls.SetChildIndex(this.vTabControl, 0);
            this.Controls.SetChildIndex(this.vLabelVariante, 0);
            this.Controls.SetChildIndex(this.avEnumVariante, 0);
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
