/*
 * Floating tab panel that lists the links between suppliers and brands for the page it is attached
 * to. When it becomes visible, ContextControlChanged unwraps any record-form container and stores
 * the page in _Parent. It then sets the list to show brands on a supplier page or suppliers on a
 * brand page, sharing that page's link collection as ClassWrites. Before each fetch, CalculWhere
 * turns that collection into an IN filter, cached in _cacheRef. On a supplier page, list rebuilds
 * and default-brand changes keep the page's default brand and the list in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;

namespace BaseSetup
{
    public class GestionFourMarques : ObnoTor.FormFlottante.TabForm
    {
        private VGroupBox vGroupBox1;
        private LanveTo.AvAddList avAddList1;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private Browse.BrowseColumnHeader browseColumnHeader2;
        private Browse.BrowseColumnHeader browseColumnHeader3;
        private Browse.BrowseColumnHeader browseColumnHeader4;
        private Browse.BrowseColumnHeader browseColumnHeader5;
        private Browse.BrowseColumnHeader browseColumnHeader6;
        private Browse.BrowseColumnHeader browseColumnHeader7;
        private Browse.BrowseColumnHeader browseColumnHeader8;
        private Browse.BrowseColumnHeader browseColumnHeader9;
        private Browse.BrowseColumnHeader browseColumnHeader10;
        private Browse.BrowseColumnHeader browseColumnHeader11;
        private Browse.BrowseColumnHeader browseColumnHeader12;
        /// <summary>
        /// Last IN clause written to SqlAddWhere. It starts empty, so the first computed clause,
        /// which always ends with ")", is applied.
        /// </summary>
        private string _cacheRef = "";
        /// <summary>
        /// Holds the page this panel is attached to; CalculWhere chooses its filter from this
        /// object's type.
        /// </summary>
        private object _Parent = "";

        /// <summary>
        /// Titre is set after the designer code, so it replaces the designer's "Gestion marques";
        /// with the base GetWindowsName returning "", the title is empty unless a subclass
        /// overrides it.
        /// </summary>
        public GestionFourMarques()
        {
            InitializeComponent();
            Titre = GetWindowsName();
        }

        protected virtual string GetWindowsName()
        {
            return "";
        }

        /// <summary>
        /// Acts only when the panel becomes visible; on hiding, nothing is reset, so _Parent and
        /// the list settings of the last visible page remain.
        /// </summary>
        public override void ContextControlChanged(Control ContextControl, bool IsVisible)
        {
            if (IsVisible)
            {
                // A record-form template container wraps the page; the page it contains is used so
                // the type tests below can match.
                if (ContextControl is Listes.IBrowseRecordFormTemplateContainer)
                {
                    ContextControl = (ContextControl as Listes.IBrowseRecordFormTemplateContainer).GetContain() as Control;
                }
                _Parent = ContextControl;
                if (ContextControl is ParamFournisseursModif)
                {
                    ParamFournisseursModif win = ContextControl as ParamFournisseursModif;
                    vGroupBox1.Text = LoadResources.LoadPack.Translate("Gestion des marques");
                    // The search box looks up brands, matching a list that shows the brands linked
                    // to this supplier.
                    avAddList1.AvRechFilePlus.TableToUse = RenraLix.AvRechFile.table.Marque;
                    browseColumnHeader1.Text = LoadResources.LoadPack.Translate("Marque");
                    avAddList1.Browse.SqlAddTable = "marque";
                    avAddList1.Browse.SqlChampDeReference = "no_marque";
                    // The panel and the supplier page share one link collection, which CalculWhere
                    // later reads as TLienFourMarques.
                    avAddList1.ClassWrites = win._LienFourMarques;
                    // Called after the table, reference field and link collection are set, so the
                    // list is built with them.
                    avAddList1.Browse.GeneListe();
                    // Only the supplier page subscribes to list rebuilds and default-brand
                    // changes, and win._ListMarque is given the list so the page can reach it.
                    avAddList1.Browse.ApresConstructionListe += new Listes.EventBrowse(Browse_ApresConstructionListe);
                    win.DefMarqueChanged += new ParamFournisseursModif.HandlerDefMarqueChanged(WinF_DefMarqueChanged);
                    win._ListMarque = avAddList1.Browse;
                }
                else if (ContextControl is ParamMarquesModif)
                {
                    // Mirror of the supplier branch for a brand page: the list shows linked
                    // suppliers, and no default tracking is wired here.
                    ParamMarquesModif win = ContextControl as ParamMarquesModif;
                    vGroupBox1.Text = LoadResources.LoadPack.Translate("Gestion des fournisseurs");
                    avAddList1.AvRechFilePlus.TableToUse = RenraLix.AvRechFile.table.Fournisseur;
                    browseColumnHeader1.Text = LoadResources.LoadPack.Translate("Fournisseur");
                    avAddList1.Browse.SqlAddTable = "fournisseur";
                    avAddList1.Browse.SqlChampDeReference = "no_fournisseur";
                    // Here ClassWrites is the brand page's collection, which CalculWhere reads as
                    // FLienFourMarques.
                    avAddList1.ClassWrites = win._LienFourMarques;
                    avAddList1.Browse.GeneListe();
                }
            }
        }

        /// <summary>
        /// Bound only in the supplier branch; does nothing once _Parent is no longer a ParamFournisseursModif.
        /// </summary>
        void Browse_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
        {
            ParamFournisseursModif win = _Parent as ParamFournisseursModif;
            if (win == null)
                return;
            // Keeps the supplier's default brand in step with the list. The first listed brand
            // becomes the default when none is set, and a default that is set but absent from an
            // empty list is added back to it.
            if ((avAddList1.Browse.Items as System.Collections.ArrayList).Count > 0 && win.NoMarqueDefaut == "")
            {
                // Row 0's reference field is no_marque, as set in ContextControlChanged, so its
                // value becomes the default brand number.
                win.NoMarqueDefaut = avAddList1.Browse.GetChampDeReference(0).ToString();
            }
            else if ((avAddList1.Browse.Items as System.Collections.ArrayList).Count == 0 && win.NoMarqueDefaut != "")
            {
                avAddList1.AddInList(win.NoMarqueDefaut);
            }
        }

        /// <summary>
        /// A brand picked as default on the supplier page is added to the linked list.
        /// </summary>
        private void WinF_DefMarqueChanged(string numero)
        {
            avAddList1.AddInList(numero);
        }

        /// <summary>
        /// Escapes a value for use between single quotes in the IN clause. A null value becomes an
        /// empty string.
        /// </summary>
        private static string SqlQuote(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        private void CalculWhere()
        {
            string ssWhere = "";

            if (_Parent is ParamFournisseursModif)
            {
                ssWhere = "no_marque IN (";
                // An empty link list produces "no_marque IN ('0'," and, after trimming, "no_marque
                // IN ('0')", a valid clause instead of an empty IN ().
                if ((avAddList1.ClassWrites as GestionBase.ClassWrite.TLienFourMarques).Count == 0)
                    ssWhere += "'0',";
                else
                {
                    // For example, links with numbers 12 and 7 give "no_marque IN ('12','7',"
                    // before the trailing comma is removed.
                    for (int i = 0; i < (avAddList1.ClassWrites as GestionBase.ClassWrite.TLienFourMarques).Count; i++)
                    {
                        // Single quotes in each number are doubled so the value stays inside its
                        // quoted SQL literal.
                        ssWhere += "'" + SqlQuote((avAddList1.ClassWrites as GestionBase.ClassWrite.TLienFourMarques)[i].No_Marque) + "',";
                    }
                }
            }
            else if (_Parent is ParamMarquesModif)
            {
                // Same construction on a brand page, filtering suppliers by the no_fournisseur
                // values of the FLienFourMarques links.
                ssWhere = "no_fournisseur IN (";
                if ((avAddList1.ClassWrites as GestionBase.ClassWrite.FLienFourMarques).Count == 0)
                    ssWhere += "'0',";
                else
                {
                    for (int i = 0; i < (avAddList1.ClassWrites as GestionBase.ClassWrite.FLienFourMarques).Count; i++)
                    {
                        ssWhere += "'" + SqlQuote((avAddList1.ClassWrites as GestionBase.ClassWrite.FLienFourMarques)[i].No_Fournisseur) + "',";
                    }
                }
            }
            // Drops the trailing comma left by the last item, e.g. "no_marque IN ('A','B',"
            // becomes "no_marque IN ('A','B'". This assumes _Parent is one of the two page types;
            // otherwise ssWhere is empty and Remove(-1) throws.
            ssWhere = ssWhere.Remove(ssWhere.Length - 1);
            ssWhere += ")";

            // The filter is only reassigned when the clause text differs from the last one
            // applied, so an unchanged link list leaves SqlAddWhere untouched.
            if (ssWhere != "" && ssWhere != _cacheRef)
            {
                _cacheRef = ssWhere;
                avAddList1.Browse.SqlAddWhere = ssWhere;
            }
        }

        /// <summary>
        /// Runs before each list fetch so the filter matches the current links.
        /// </summary>
        private void avAddList1_Browse_EventAvantGesliste(object sender, EventArgs e)
        {
            CalculWhere();
        }

        /// <summary>
        /// Designer layout of twelve columns: name, three address lines, postcode, city, two
        /// phones, fax and three mail fields. Only column 1's text is changed at run time by the
        /// branch taken. The EventAvantGesliste subscription set here is what connects each list
        /// fetch to CalculWhere.
        /// </summary>
        private void InitializeComponent()
        {
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.avAddList1 = new LanveTo.AvAddList();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader5 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader6 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader7 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader8 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader9 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader10 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader11 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader12 = new Browse.BrowseColumnHeader();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.avAddList1);
            this.vGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(508, 172);
            this.vGroupBox1.TabIndex = 1;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Gestion des";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // avAddList1
            // 
            this.avAddList1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.avAddList1.AvRechFilePlus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.avAddList1.AvRechFilePlus.BackColor = System.Drawing.SystemColors.Control;
            this.avAddList1.AvRechFilePlus.FormSize = new System.Drawing.Size(0, 0);
            this.avAddList1.AvRechFilePlus.IgnoreRef = "";
            this.avAddList1.AvRechFilePlus.Location = new System.Drawing.Point(0, 0);
            this.avAddList1.AvRechFilePlus.Name = "avRechFilePlus1";
            this.avAddList1.AvRechFilePlus.PreActiveRechereche = false;
            this.avAddList1.AvRechFilePlus.Size = new System.Drawing.Size(220, 21);
            this.avAddList1.AvRechFilePlus.TabIndex = 5;
            this.avAddList1.AvRechFilePlus.TableToUse = RenraLix.AvRechFile.table.Marque;
            this.avAddList1.AvRechFilePlus.Titre = "";
            this.avAddList1.BackColor = System.Drawing.SystemColors.Control;
            this.avAddList1.Browse.ActiveLecture = false;
            this.avAddList1.Browse.AllowDrop = true;
            this.avAddList1.Browse.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.avAddList1.Browse.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avAddList1.Browse.BackColor_ligne2 = System.Drawing.Color.White;
            this.avAddList1.Browse.BCreer = null;
            this.avAddList1.Browse.BLien = null;
            this.avAddList1.Browse.BModifier = null;
            this.avAddList1.Browse.BSelect = null;
            this.avAddList1.Browse.BSupprimer = null;
            this.avAddList1.Browse.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.avAddList1.Browse.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.avAddList1.Browse.ColorGrille = System.Drawing.Color.LightGray;
            this.avAddList1.Browse.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.avAddList1.Browse.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.avAddList1.Browse.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.avAddList1.Browse.ColorTotal = System.Drawing.Color.MediumVioletRed;
            this.avAddList1.Browse.Columns.AddRange(new Browse.BrowseColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader2,
            this.browseColumnHeader3,
            this.browseColumnHeader4,
            this.browseColumnHeader5,
            this.browseColumnHeader6,
            this.browseColumnHeader7,
            this.browseColumnHeader8,
            this.browseColumnHeader9,
            this.browseColumnHeader10,
            this.browseColumnHeader11,
            this.browseColumnHeader12});
            this.avAddList1.Browse.ForeColor = System.Drawing.SystemColors.WindowText;
            this.avAddList1.Browse.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avAddList1.Browse.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avAddList1.Browse.LinkedTabForms = null;
            this.avAddList1.Browse.Location = new System.Drawing.Point(0, 27);
            this.avAddList1.Browse.Name = "browse1";
            this.avAddList1.Browse.SelectNiveauTree = 0;
            this.avAddList1.Browse.Size = new System.Drawing.Size(496, 120);
            this.avAddList1.Browse.SqlAddWhereAvancer = "";
            this.avAddList1.Browse.SqlHavingFiltre = "";
            this.avAddList1.Browse.SQLLien = "";
            this.avAddList1.Browse.SupportLocalization = false;
            this.avAddList1.Browse.TabIndex = 8;
            this.avAddList1.Browse.TailleHeader = 20;
            this.avAddList1.Browse.Tailleligne = 18;
            this.avAddList1.Browse.TailleSupHeader = 20;
            this.avAddList1.Browse.Text = "browse1";
            this.avAddList1.Browse.TreeColumn = null;
            this.avAddList1.Browse.TypeFormSaisie = "";
            this.avAddList1.Browse.UneLigneSur_2 = true;
            this.avAddList1.Browse.EventAvantGesliste += new System.EventHandler(this.avAddList1_Browse_EventAvantGesliste);
            this.avAddList1.Location = new System.Drawing.Point(6, 19);
            this.avAddList1.Name = "avAddList1";
            this.avAddList1.Size = new System.Drawing.Size(496, 147);
            this.avAddList1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.avAddList1, "");
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "nom";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader1.ColForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.ListView = this.avAddList1.Browse;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Marque";
            this.browseColumnHeader1.Width = 85;
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ChampSQL = "adresse1";
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader2.ColForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.Style;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ListView = this.avAddList1.Browse;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.Text = "Adresse (1)";
            this.browseColumnHeader2.Width = 75;
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.ChampSQL = "adresse2";
            this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader3.ColForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader3.FormatChamp = Listes.ColumnCasing.Style;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.ListView = this.avAddList1.Browse;
            this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.Text = "Adresse (2)";
            this.browseColumnHeader3.Width = 75;
            // 
            // browseColumnHeader4
            // 
            this.browseColumnHeader4.ChampSQL = "adresse3";
            this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader4.ColForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader4.FormatChamp = Listes.ColumnCasing.Style;
            this.browseColumnHeader4.IconPackImg = null;
            this.browseColumnHeader4.ListView = this.avAddList1.Browse;
            this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.Text = "Adresse (3)";
            this.browseColumnHeader4.Width = 75;
            // 
            // browseColumnHeader5
            // 
            this.browseColumnHeader5.ChampSQL = "code_postal";
            this.browseColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader5.ColForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader5.IconPackImg = null;
            this.browseColumnHeader5.ListView = this.avAddList1.Browse;
            this.browseColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.Text = "Code postal";
            this.browseColumnHeader5.Width = 75;
            // 
            // browseColumnHeader6
            // 
            this.browseColumnHeader6.ChampSQL = "ville";
            this.browseColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader6.ColForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader6.IconPackImg = null;
            this.browseColumnHeader6.ListView = this.avAddList1.Browse;
            this.browseColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.Text = "Ville";
            this.browseColumnHeader6.Width = 75;
            // 
            // browseColumnHeader7
            // 
            this.browseColumnHeader7.ChampSQL = "Tel1";
            this.browseColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader7.IconPackImg = null;
            this.browseColumnHeader7.ListView = this.avAddList1.Browse;
            this.browseColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.Text = "Téléphone";
            this.browseColumnHeader7.Width = 70;
            // 
            // browseColumnHeader8
            // 
            this.browseColumnHeader8.ChampSQL = "Tel2";
            this.browseColumnHeader8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader8.IconPackImg = null;
            this.browseColumnHeader8.ListView = this.avAddList1.Browse;
            this.browseColumnHeader8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.Text = "Téléphone (2)";
            this.browseColumnHeader8.Width = 70;
            // 
            // browseColumnHeader9
            // 
            this.browseColumnHeader9.ChampSQL = "fax";
            this.browseColumnHeader9.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader9.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader9.IconPackImg = null;
            this.browseColumnHeader9.ListView = this.avAddList1.Browse;
            this.browseColumnHeader9.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader9.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader9.Text = "Fax";
            this.browseColumnHeader9.Width = 60;
            // 
            // browseColumnHeader10
            // 
            this.browseColumnHeader10.ChampSQL = "mail_sc";
            this.browseColumnHeader10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader10.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader10.IconPackImg = null;
            this.browseColumnHeader10.ListView = this.avAddList1.Browse;
            this.browseColumnHeader10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader10.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader10.Text = "EMail Service Commercial";
            this.browseColumnHeader10.Width = 60;
            // 
            // browseColumnHeader11
            // 
            this.browseColumnHeader11.ChampSQL = "mail_sl";
            this.browseColumnHeader11.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader11.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader11.IconPackImg = null;
            this.browseColumnHeader11.ListView = this.avAddList1.Browse;
            this.browseColumnHeader11.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader11.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader11.Text = "EMail Service Livraison";
            this.browseColumnHeader11.Width = 60;
            // 
            // browseColumnHeader12
            // 
            this.browseColumnHeader12.ChampSQL = "mail_su";
            this.browseColumnHeader12.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader12.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader12.IconPackImg = null;
            this.browseColumnHeader12.ListView = this.avAddList1.Browse;
            this.browseColumnHeader12.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader12.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader12.Text = "EMail Support";
            this.browseColumnHeader12.Width = 60;
            // 
            // GestionFourMarques
            // 
            this.Controls.Add(this.vGroupBox1);
            this.FormHeight = 150;
            this.FormMinimumSize = new System.Drawing.Size(470, 150);
            this.FormSize = new System.Drawing.Size(470, 150);
            this.FormWidth = 470;
            this.Name = "GestionFourMarques";
            this.Size = new System.Drawing.Size(508, 172);
            this.Titre = "Gestion marques";
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
