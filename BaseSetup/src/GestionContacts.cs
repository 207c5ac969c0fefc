/*
 * Lists the contacts of the supplier or brand edit form shown beside this panel, and prepares the
 * contact form that the list opens. The constructor registers BuildContacts as the per-row fill
 * routine. ContextControlChanged records the parent form in _Parent and points the list at that
 * parent's contact collection. On Load, GeneListe builds the rows through BuildContacts. The three
 * after-event handlers hand the opened contact form the list's collection, the selected contact,
 * and the parent's identifiers. _Parent is the shared state: BuildContacts and the create and
 * modify handlers all read it, so a parent must be recorded before any of them runs.
 */
namespace BaseSetup
{
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

using Listes;

/// <summary>
/// Contact list for the supplier or brand form it is shown beside. It switches its collection and
/// edit form with that context.
/// </summary>
public class GestionContacts : ObnoTor.FormFlottante.TabForm
{
    /// <summary>
    /// These fourteen headers are added to the list in this numbered order, and BuildContacts fills
    /// data[0] to data[13] in the same order. Reordering the headers without changing BuildContacts
    /// would put values under the wrong titles.
    /// </summary>
    private Listes.BColumnHeader bColumnHeader1;
    private Listes.BColumnHeader bColumnHeader2;
    private Listes.BColumnHeader bColumnHeader3;
    private Listes.BColumnHeader bColumnHeader4;
    private Listes.BColumnHeader bColumnHeader5;
    private Listes.BColumnHeader bColumnHeader6;
    private Listes.BColumnHeader bColumnHeader7;
    private Listes.BColumnHeader bColumnHeader8;
    private Listes.BColumnHeader bColumnHeader9;
    private Listes.BColumnHeader bColumnHeader10;
    private Listes.BColumnHeader bColumnHeader11;
    private Listes.BColumnHeader bColumnHeader12;
    private Listes.BColumnHeader bColumnHeader13;
    private Listes.BColumnHeader bColumnHeader14;
    /// <summary>
    /// These three buttons are given to the list as its BCreer, BModifier and BSupprimer. The
    /// handlers in this class fill the form the list opens for each of them.
    /// </summary>
    private MelnoBex.Templates.VButtonTemplate vButtonCreate;
    private MelnoBex.Templates.VButtonTemplate vButtonModify;
    private MelnoBex.Templates.VButtonTemplate vButtonDelete;
    private MelnoBex.VGroupBox vGroupBox1;
    /// <summary>
    /// At design time its TypeFormSaisie is empty and no collection is set. ContextControlChanged
    /// supplies both once a supplier or brand form is shown.
    /// </summary>
    private Browse.BrowseClassWrites browseClassWrites1;

    /// <summary>
    /// Builds the layout inside SuspendLayout and ResumeLayout, so layout is calculated once at the
    /// end. It also subscribes the three after-event handlers and Load, so renaming any handler
    /// means changing its subscription here.
    /// </summary>
    private void InitializeComponent()
    {
        this.vButtonCreate = new MelnoBex.Templates.VButtonTemplate();
        this.vButtonModify = new MelnoBex.Templates.VButtonTemplate();
        this.vButtonDelete = new MelnoBex.Templates.VButtonTemplate();
        this.bColumnHeader1 = new Listes.BColumnHeader();
        this.browseClassWrites1 = new Browse.BrowseClassWrites();
        this.bColumnHeader2 = new Listes.BColumnHeader();
        this.bColumnHeader3 = new Listes.BColumnHeader();
        this.bColumnHeader4 = new Listes.BColumnHeader();
        this.bColumnHeader5 = new Listes.BColumnHeader();
        this.bColumnHeader6 = new Listes.BColumnHeader();
        this.bColumnHeader7 = new Listes.BColumnHeader();
        this.bColumnHeader8 = new Listes.BColumnHeader();
        this.bColumnHeader9 = new Listes.BColumnHeader();
        this.bColumnHeader10 = new Listes.BColumnHeader();
        this.bColumnHeader11 = new Listes.BColumnHeader();
        this.bColumnHeader12 = new Listes.BColumnHeader();
        this.bColumnHeader13 = new Listes.BColumnHeader();
        this.bColumnHeader14 = new Listes.BColumnHeader();
        this.vGroupBox1 = new MelnoBex.VGroupBox();
        this.vGroupBox1.SuspendLayout();
        this.SuspendLayout();
        // 
        // vButtonCreate
        // 
        this.vButtonCreate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.vButtonCreate.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
        this.vButtonCreate.IconSize = 32;
        this.vButtonCreate.Image = null;
        this.vButtonCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.vButtonCreate.ImageFromIconPack = "Creer";
        this.vButtonCreate.Location = new System.Drawing.Point(6, 118);
        this.vButtonCreate.MultiLineLabel = true;
        this.vButtonCreate.Name = "vButtonCreate";
        this.vButtonCreate.Size = new System.Drawing.Size(75, 23);
        this.vButtonCreate.TabIndex = 3;
        this.vButtonCreate.Text = "&Créer";
        this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
        this.vButtonCreate.UseVisualStyleBackColor = true;
        // 
        // vButtonModify
        // 
        this.vButtonModify.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.vButtonModify.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
        this.vButtonModify.IconSize = 32;
        this.vButtonModify.Image = null;
        this.vButtonModify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.vButtonModify.ImageFromIconPack = "Modifier";
        this.vButtonModify.Location = new System.Drawing.Point(87, 118);
        this.vButtonModify.MultiLineLabel = true;
        this.vButtonModify.Name = "vButtonModify";
        this.vButtonModify.Size = new System.Drawing.Size(75, 23);
        this.vButtonModify.TabIndex = 4;
        this.vButtonModify.Text = "&Modifier";
        this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l'enregistrement actuellement sélectionné");
        this.vButtonModify.UseVisualStyleBackColor = true;
        // 
        // vButtonDelete
        // 
        this.vButtonDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.vButtonDelete.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
        this.vButtonDelete.IconSize = 32;
        this.vButtonDelete.Image = null;
        this.vButtonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.vButtonDelete.ImageFromIconPack = "Supprimer";
        this.vButtonDelete.Location = new System.Drawing.Point(168, 118);
        this.vButtonDelete.MultiLineLabel = true;
        this.vButtonDelete.Name = "vButtonDelete";
        this.vButtonDelete.Size = new System.Drawing.Size(83, 23);
        this.vButtonDelete.TabIndex = 5;
        this.vButtonDelete.Text = "&Supprimer";
        this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l'enregistrement actuellement sélectionné");
        this.vButtonDelete.UseVisualStyleBackColor = true;
        // 
        // bColumnHeader1
        // 
        this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.bColumnHeader1.ColForeColor = System.Drawing.SystemColors.WindowText;
        this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.WindowText;
        this.bColumnHeader1.IconPackImg = null;
        this.bColumnHeader1.ImageIndex = 1;
        this.bColumnHeader1.ListView = this.browseClassWrites1;
        this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
        this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader1.Text = "Nom";
        this.bColumnHeader1.Width = 100;
        // 
        // browseClassWrites1
        // 
        this.browseClassWrites1.ActiveLecture = false;
        this.browseClassWrites1.AllowDrop = true;
        this.browseClassWrites1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.browseClassWrites1.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
        this.browseClassWrites1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
        this.browseClassWrites1.BCreer = this.vButtonCreate;
        this.browseClassWrites1.BModifier = this.vButtonModify;
        this.browseClassWrites1.BSelect = null;
        this.browseClassWrites1.BSupprimer = this.vButtonDelete;
        this.browseClassWrites1.ColorDisable = System.Drawing.SystemColors.GrayText;
        this.browseClassWrites1.ColorFondTotal = System.Drawing.SystemColors.Window;
        this.browseClassWrites1.ColorGrille = System.Drawing.Color.LightGray;
        this.browseClassWrites1.ColorPreSelectFond = System.Drawing.Color.FromArgb(233, 242, 250);
        this.browseClassWrites1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
        this.browseClassWrites1.ColorSelectFond = System.Drawing.Color.FromArgb(189, 219, 248);
        this.browseClassWrites1.ColorTotal = System.Drawing.SystemColors.WindowText;
        this.browseClassWrites1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1,
            this.bColumnHeader2,
            this.bColumnHeader3,
            this.bColumnHeader4,
            this.bColumnHeader5,
            this.bColumnHeader6,
            this.bColumnHeader7,
            this.bColumnHeader8,
            this.bColumnHeader9,
            this.bColumnHeader10,
            this.bColumnHeader11,
            this.bColumnHeader12,
            this.bColumnHeader13,
            this.bColumnHeader14});
        this.browseClassWrites1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
        this.browseClassWrites1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
        this.browseClassWrites1.Location = new System.Drawing.Point(6, 19);
        this.browseClassWrites1.Name = "browseClassWrites1";
        this.browseClassWrites1.SelectNiveauTree = 0;
        this.browseClassWrites1.Size = new System.Drawing.Size(472, 93);
        this.browseClassWrites1.TabIndex = 6;
        this.browseClassWrites1.TailleHeader = 20;
        this.browseClassWrites1.Tailleligne = 18;
        this.browseClassWrites1.TailleSupHeader = 20;
        this.browseClassWrites1.Text = "browseClassWrites1";
        this.vToolTip.SetToolTip(this.browseClassWrites1, "");
        this.browseClassWrites1.TreeColumn = null;
        this.browseClassWrites1.TypeFormSaisie = "";
        this.browseClassWrites1.EventApresCreation += new Listes.PEventArpreConstructeur(this.browseClassWrites1_EventApresCreation);
        this.browseClassWrites1.EventApresSuppression += new Listes.PEventArpreConstructeur(this.browseClassWrites1_EventApresSuppression);
        this.browseClassWrites1.EventApresModification += new Listes.PEventArpreConstructeur(this.browseClassWrites1_EventApresModification);
        // 
        // bColumnHeader2
        // 
        this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
        this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bColumnHeader2.IconPackImg = null;
        this.bColumnHeader2.ListView = this.browseClassWrites1;
        this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
        this.bColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader2.Text = "Prénom";
        this.bColumnHeader2.Width = 80;
        // 
        // bColumnHeader3
        // 
        this.bColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader3.ColForeColor = System.Drawing.Color.Black;
        this.bColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bColumnHeader3.FormatChamp = Listes.ColumnCasing.Upper;
        this.bColumnHeader3.IconPackImg = null;
        this.bColumnHeader3.ListView = this.browseClassWrites1;
        this.bColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
        this.bColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader3.Text = "Adresse (1)";
        this.bColumnHeader3.Width = 100;
        // 
        // bColumnHeader4
        // 
        this.bColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader4.ColForeColor = System.Drawing.Color.Black;
        this.bColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bColumnHeader4.FormatChamp = Listes.ColumnCasing.Upper;
        this.bColumnHeader4.IconPackImg = null;
        this.bColumnHeader4.ListView = this.browseClassWrites1;
        this.bColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
        this.bColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader4.Text = "Adresse (2)";
        this.bColumnHeader4.Width = 100;
        // 
        // bColumnHeader5
        // 
        this.bColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader5.ColForeColor = System.Drawing.Color.Black;
        this.bColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bColumnHeader5.FormatChamp = Listes.ColumnCasing.Upper;
        this.bColumnHeader5.IconPackImg = null;
        this.bColumnHeader5.ListView = this.browseClassWrites1;
        this.bColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
        this.bColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader5.Text = "Adresse (3)";
        this.bColumnHeader5.Width = 100;
        // 
        // bColumnHeader6
        // 
        this.bColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader6.ColForeColor = System.Drawing.Color.Black;
        this.bColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bColumnHeader6.IconPackImg = null;
        this.bColumnHeader6.ListView = this.browseClassWrites1;
        this.bColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
        this.bColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader6.Text = "Code postal";
        this.bColumnHeader6.Width = 80;
        // 
        // bColumnHeader7
        // 
        this.bColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader7.ColForeColor = System.Drawing.Color.Black;
        this.bColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader7.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bColumnHeader7.IconPackImg = null;
        this.bColumnHeader7.ListView = this.browseClassWrites1;
        this.bColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
        this.bColumnHeader7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader7.Text = "Ville";
        this.bColumnHeader7.Width = 80;
        // 
        // bColumnHeader8
        // 
        this.bColumnHeader8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader8.ColForeColor = System.Drawing.Color.Black;
        this.bColumnHeader8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader8.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bColumnHeader8.IconPackImg = null;
        this.bColumnHeader8.ListView = this.browseClassWrites1;
        this.bColumnHeader8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
        this.bColumnHeader8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader8.Text = "Pays";
        this.bColumnHeader8.Width = 75;
        // 
        // bColumnHeader9
        // 
        this.bColumnHeader9.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader9.ColForeColor = System.Drawing.Color.Black;
        this.bColumnHeader9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader9.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bColumnHeader9.IconPackImg = null;
        this.bColumnHeader9.ListView = this.browseClassWrites1;
        this.bColumnHeader9.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
        this.bColumnHeader9.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader9.Text = "Téléphone (1)";
        this.bColumnHeader9.Width = 80;
        // 
        // bColumnHeader10
        // 
        this.bColumnHeader10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader10.ColForeColor = System.Drawing.Color.Black;
        this.bColumnHeader10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader10.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bColumnHeader10.IconPackImg = null;
        this.bColumnHeader10.ListView = this.browseClassWrites1;
        this.bColumnHeader10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
        this.bColumnHeader10.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader10.Text = "Téléphone (2)";
        this.bColumnHeader10.Width = 80;
        // 
        // bColumnHeader11
        // 
        this.bColumnHeader11.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader11.ColForeColor = System.Drawing.Color.Black;
        this.bColumnHeader11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader11.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bColumnHeader11.IconPackImg = null;
        this.bColumnHeader11.ListView = this.browseClassWrites1;
        this.bColumnHeader11.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
        this.bColumnHeader11.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader11.Text = "Téléphone (3)";
        this.bColumnHeader11.Width = 80;
        // 
        // bColumnHeader12
        // 
        this.bColumnHeader12.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader12.ColForeColor = System.Drawing.Color.Black;
        this.bColumnHeader12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader12.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bColumnHeader12.IconPackImg = null;
        this.bColumnHeader12.ListView = this.browseClassWrites1;
        this.bColumnHeader12.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
        this.bColumnHeader12.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader12.Text = "Fax";
        this.bColumnHeader12.Width = 80;
        // 
        // bColumnHeader13
        // 
        this.bColumnHeader13.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader13.ColForeColor = System.Drawing.Color.Black;
        this.bColumnHeader13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader13.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bColumnHeader13.IconPackImg = null;
        this.bColumnHeader13.ListView = this.browseClassWrites1;
        this.bColumnHeader13.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
        this.bColumnHeader13.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader13.Text = "Mail (1)";
        this.bColumnHeader13.Width = 100;
        // 
        // bColumnHeader14
        // 
        this.bColumnHeader14.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader14.ColForeColor = System.Drawing.Color.Black;
        this.bColumnHeader14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader14.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bColumnHeader14.IconPackImg = null;
        this.bColumnHeader14.ListView = this.browseClassWrites1;
        this.bColumnHeader14.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
        this.bColumnHeader14.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.bColumnHeader14.Text = "Mail (2)";
        this.bColumnHeader14.Width = 80;
        // 
        // vGroupBox1
        // 
        this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
        this.vGroupBox1.Controls.Add(this.browseClassWrites1);
        this.vGroupBox1.Controls.Add(this.vButtonDelete);
        this.vGroupBox1.Controls.Add(this.vButtonCreate);
        this.vGroupBox1.Controls.Add(this.vButtonModify);
        this.vGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.vGroupBox1.Location = new System.Drawing.Point(0, 0);
        this.vGroupBox1.Name = "vGroupBox1";
        this.vGroupBox1.Size = new System.Drawing.Size(484, 147);
        this.vGroupBox1.TabIndex = 6;
        this.vGroupBox1.TabStop = false;
        this.vGroupBox1.Text = "Gestion des contacts";
        this.vToolTip.SetToolTip(this.vGroupBox1, "");
        // 
        // GestionContacts
        // 
        this.Controls.Add(this.vGroupBox1);
        this.FormHeight = 150;
        this.FormMinimumSize = new System.Drawing.Size(470, 150);
        this.FormSize = new System.Drawing.Size(470, 150);
        this.FormWidth = 470;
        this.Name = "GestionContacts";
        this.Size = new System.Drawing.Size(484, 147);
        this.Titre = "Gestion des contacts";
        this.vToolTip.SetToolTip(this, "");
        this.Load += new System.EventHandler(this.GestionContacts_Load);
        this.vGroupBox1.ResumeLayout(false);
        this.ResumeLayout(false);
    }

public GestionContacts()
{
    InitializeComponent();
    // Set after InitializeComponent so the list exists. It is called once per record to fill that
    // row's cells.
    browseClassWrites1.AppelLigneParLigne = BuildContacts;
}

/// <summary>
/// Starts as an empty string, which matches neither parent type until a context is shown.
/// </summary>
private object _Parent = "";

/// <summary>
/// Both contact types are read through the shared AContact type, so one routine fills rows for
/// suppliers and brands. For example, with a supplier form as parent, each record is cast with "as"
/// to TContactFournisseur. A record of any other type gives null, and m.Nom then throws.
/// </summary>
private void BuildContacts(GestionBase.ClassWrite.TClassWrites ClassWrites, GestionBase.ClassWrite.TClassWrite ClassWrite, BListViewItem Ligne)
{
    // m stays null unless _Parent is a ParamFournisseursModif or a ParamMarquesModif, and the
    // first read of m.Nom then throws. So rows must only be built after ContextControlChanged has
    // stored one of those two forms.
    GestionBase.ClassWrite.StuctureTable.AContact m = null;
    if (_Parent is ParamFournisseursModif)
    {
        m = ClassWrite as GestionBase.ClassWrite.TContactFournisseur;
    }

    if (_Parent is ParamMarquesModif)
    {
        m = ClassWrite as GestionBase.ClassWrite.TContactMarque;
    }

    // The country format is forced on every row before the cells are filled.
    Browse.AutoFormat.ForceFormat(bColumnHeader8, Browse.FormatHeaderType.Pays, "");

    Ligne.data[0].donnee = m.Nom;
    Ligne.data[1].donnee = m.Prenom;
    Ligne.data[2].donnee = m.Adresse1;
    Ligne.data[3].donnee = m.Adresse2;
    Ligne.data[4].donnee = m.Adresse3;
    Ligne.data[5].donnee = m.Code_Postal;
    Ligne.data[6].donnee = m.Ville;
    // The country column takes a two-item array, country then province. It is formatted as a
    // country column just above, and m.Pays must be an APays or the cast throws.
    Ligne.data[7].donnee = new object[] {((GestionBase.ClassWrite.StuctureTable.APays)m.Pays).Pays, ((GestionBase.ClassWrite.StuctureTable.APays)m.Pays).Province};
    Ligne.data[8].donnee = m.Tel1;
    Ligne.data[9].donnee = m.Tel2;
    Ligne.data[10].donnee = m.Tel3;
    Ligne.data[11].donnee = m.Fax;
    Ligne.data[12].donnee = m.Mail1;
    Ligne.data[13].donnee = m.Mail2;
    Ligne.data[15].donnee = m.Quarantaine;
}

    /// <summary>
    /// Only a visible context changes anything. When IsVisible is false the method returns
    /// untouched, so _Parent, the collection and the form type still refer to the last form shown.
    /// </summary>
    public override void ContextControlChanged(Control ContextControl, bool IsVisible)
    {
        if ((IsVisible))
        {
            if (ContextControl is IBrowseRecordFormTemplateContainer)
            {
                // A record-form container wraps the real edit form. It is unwrapped so the type
                // checks below see the supplier or brand form itself.
                ContextControl = (ContextControl as IBrowseRecordFormTemplateContainer).GetContain() as Control;
            }

            // _Parent is stored for any visible context, even one that matches neither branch
            // below. In that case the collection and edit form keep their earlier values, but
            // BuildContacts will no longer find a contact type.
            _Parent = ContextControl;
            if (ContextControl is ParamFournisseursModif)
            {
                browseClassWrites1.ClassWrites = (ContextControl as ParamFournisseursModif)._ContactFournisseurs;
                // This is an assembly-qualified type name, "Namespace.Type, Assembly", for the
                // form that the create, modify and delete buttons open. The handlers below only
                // act when e.CtrlModif is exactly that type, so both places must be renamed
                // together.
                browseClassWrites1.TypeFormSaisie = "BaseSetup.ParamContactFournModif, BaseSetup";
            }
            else if (ContextControl is ParamMarquesModif)
            {
                // Mirrors the supplier branch: the brand form's _ContactMarques collection and the
                // brand contact form type.
                browseClassWrites1.ClassWrites = (ContextControl as ParamMarquesModif)._ContactMarques;
                browseClassWrites1.TypeFormSaisie = "BaseSetup.ParamContactMarqueModif, BaseSetup";
            }
        }
    }

    /// <summary>
    /// A new contact has no reference record yet. It gets the collection plus the parent's name and
    /// number so it can be attached to the current supplier or brand.
    /// </summary>
    private void browseClassWrites1_EventApresCreation(object sender, EventRecord e)
    {
        // The cast of ClassWrites to TContactFournisseurs only holds because ContextControlChanged
        // set the supplier collection at the same time as the supplier form type. _Parent must
        // still be a ParamFournisseursModif here, otherwise the "as" gives null and reading
        // NomFournisseur throws.
        if (e.CtrlModif is ParamContactFournModif)
        {
            (e.CtrlModif as ParamContactFournModif).ContactFournisseurs = (GestionBase.ClassWrite.TContactFournisseurs)(sender as Browse.BrowseClassWrites).ClassWrites;
            (e.CtrlModif as ParamContactFournModif).CallingFrom = CallingWindow.Entite;
            (e.CtrlModif as ParamContactFournModif).NomFournisseur = (_Parent as ParamFournisseursModif).NomFournisseur;
            (e.CtrlModif as ParamContactFournModif).NoFournisseur = (_Parent as ParamFournisseursModif).NoFournisseur;
        }
        else if (e.CtrlModif is ParamContactMarqueModif)
        {
            (e.CtrlModif as ParamContactMarqueModif).ContactMarques = (GestionBase.ClassWrite.TContactMarques)(sender as Browse.BrowseClassWrites).ClassWrites;
            (e.CtrlModif as ParamContactMarqueModif).CallingFrom = CallingWindow.Entite;
            (e.CtrlModif as ParamContactMarqueModif).NomMarque = (_Parent as ParamMarquesModif).NomMarque;
            (e.CtrlModif as ParamContactMarqueModif).NoMarque = (_Parent as ParamMarquesModif).NoMarque;
        }
    }

    /// <summary>
    /// Modification also passes ChampDeReference, the selected contact, so the form edits that
    /// record inside the same collection.
    /// </summary>
    private void browseClassWrites1_EventApresModification(object sender, EventRecord e)
    {
        // Unlike creation, only the parent's number is passed, not its name. The selected record
        // comes from ChampDeReference and is cast to the supplier contact type, which assumes the
        // list holds supplier contacts.
        if (e.CtrlModif is ParamContactFournModif)
        {
            (e.CtrlModif as ParamContactFournModif).ContactFournisseur = (GestionBase.ClassWrite.TContactFournisseur)(sender as Browse.BrowseClassWrites).ChampDeReference;
            (e.CtrlModif as ParamContactFournModif).ContactFournisseurs = (GestionBase.ClassWrite.TContactFournisseurs)(sender as Browse.BrowseClassWrites).ClassWrites;
            (e.CtrlModif as ParamContactFournModif).CallingFrom = CallingWindow.Entite;
            (e.CtrlModif as ParamContactFournModif).NoFournisseur = (_Parent as ParamFournisseursModif).NoFournisseur;
        }
        else if (e.CtrlModif is ParamContactMarqueModif)
        {
            (e.CtrlModif as ParamContactMarqueModif).ContactMarque = (GestionBase.ClassWrite.TContactMarque)(sender as Browse.BrowseClassWrites).ChampDeReference;
            (e.CtrlModif as ParamContactMarqueModif).ContactMarques = (GestionBase.ClassWrite.TContactMarques)(sender as Browse.BrowseClassWrites).ClassWrites;
            (e.CtrlModif as ParamContactMarqueModif).CallingFrom = CallingWindow.Entite;
            (e.CtrlModif as ParamContactMarqueModif).NoMarque = (_Parent as ParamMarquesModif).NoMarque;
        }
    }

    /// <summary>
    /// Deletion passes the selected record and the collection but not the parent's name or number.
    /// </summary>
    private void browseClassWrites1_EventApresSuppression(object sender, EventRecord e)
    {
        // _Parent is not read here, so deletion does not depend on the parent still being a
        // supplier or brand form. It only needs the selected record and the collection.
        if (e.CtrlModif is ParamContactFournModif)
        {
            (e.CtrlModif as ParamContactFournModif).ContactFournisseur = (GestionBase.ClassWrite.TContactFournisseur)(sender as Browse.BrowseClassWrites).ChampDeReference;
            (e.CtrlModif as ParamContactFournModif).ContactFournisseurs = (GestionBase.ClassWrite.TContactFournisseurs)(sender as Browse.BrowseClassWrites).ClassWrites;
            (e.CtrlModif as ParamContactFournModif).CallingFrom = CallingWindow.Entite;
        }
        else if (e.CtrlModif is ParamContactMarqueModif)
        {
            (e.CtrlModif as ParamContactMarqueModif).ContactMarque = (GestionBase.ClassWrite.TContactMarque)(sender as Browse.BrowseClassWrites).ChampDeReference;
            (e.CtrlModif as ParamContactMarqueModif).ContactMarques = (GestionBase.ClassWrite.TContactMarques)(sender as Browse.BrowseClassWrites).ClassWrites;
            (e.CtrlModif as ParamContactMarqueModif).CallingFrom = CallingWindow.Entite;
        }
    }

    /// <summary>
    /// ActiveFocus is cleared first, then GeneListe builds the rows, running the callback set in
    /// the constructor once per record of the current ClassWrites.
    /// </summary>
    private void GestionContacts_Load(object sender, System.EventArgs e)
    {
        browseClassWrites1.ActiveFocus = false;
        browseClassWrites1.GeneListe();
    }
}
}
