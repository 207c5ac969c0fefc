/*
 * A dialog that has the user pick one supplier for each brand that has several. The constructor
 * takes a brand-to-suppliers map and a brand-to-label map and queues the list, and Load installs
 * ConstructionList to build one row per brand with several suppliers. Selecting a supplier cell
 * filters the shared supplier search to that row's brand, and a validated edit records the
 * search's choice in _VerifyListing under the brand key. OK closes with DialogResult.OK only when
 * every row holds a supplier; the caller then reads SelectedFournisseurs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RenraLix;

using ObnoTor;
using MelnoBex;
using MelnoBex.Templates;

using TemplateObjet;
using Listes;
using RepCommon;

using GestionBase;
using System.Collections.Generic;

namespace SaisieCodeBarres
{
    /// <summary>
    /// Sélection d'un fournisseur unique pour chaque marque.
    /// </summary>
    public class SelectFournisseurs : ObnoTor.VForm
    {
        private System.ComponentModel.IContainer components = null;
        private Listes.ListeAvecBouton listeAvecBouton1;
        private Listes.BColumnHeader bColumnHeader1;
        private Listes.BColumnHeader bColumnHeader2;
        private MelnoBex.Templates.VButtonTemplate vOk;
        private MelnoBex.VLabel vLabelExplain;
        private MelnoBex.Templates.VButtonTemplate vAnnuler;

        /// <summary>
        /// Only set by the constructor and not read anywhere in this class; they are carried
        /// through for the caller to read back after the dialog closes.
        /// </summary>
        public string No_EntMvtBar;
        public bool Force_Update;

        #region Constructeurs
        #region Constructeur classique
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public SelectFournisseurs()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Form
            //
            InitializeComponent();

            // The search must be bound to the supplier table before it is wrapped and registered
            // as the column editor.
            _AvFournisseur.TableToUse = AvRechFile.table.Fournisseur;
            // Registered at index 0 of ControlSaisies; ValideEdit looks the editor up by the
            // column's TypeSaisie.
            listeAvecBouton1.ControlSaisies.Add(new AvRControlSaisie(_AvFournisseur));
            bColumnHeader2.FormatChamp = ColumnCasing.Style;
            // Supplier names are shown through FormatString.Style, taking the first reader field
            // as the text.
            bColumnHeader2.procStyle = new ProcedureFormatage.PTransform(_TransformNiveau);
            // Stays Cancel unless the OK handler finds every row filled, so closing by any other
            // way reports Cancel.
            DialogResult = DialogResult.Cancel;
        }
        #endregion Constructeur classique

        /// <summary>
        /// Customized constructeur
        /// </summary>
        public SelectFournisseurs(Dictionary<string, List<string>> marqFourns, Dictionary<string, string> marques, string no_entmvtbar, bool force)
            : this()
        {
            this._MarqFourns = marqFourns;
            this._Marques = marques;
            this.No_EntMvtBar = no_entmvtbar;
            this.Force_Update = force;

            // The list builder is attached on Load; GeneListe below only queues the load, which
            // reads it once the form has loaded.
            Load += SelectFournisseurs_Load;
            listeAvecBouton1.GeneListe();
        }

        public SelectFournisseurs(Dictionary<string, List<string>> marqFourns, Dictionary<string, string> marques, string no_entmvtbar, bool force, OpRec OpRec)
            : this(marqFourns, marques, no_entmvtbar, force)
        {
            // The four-argument constructor has already run and queued the list, so OpRec is set
            // after the list load is requested.
            this.OpRec = OpRec;
        }
        #endregion constructeurs

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees designer components only on an explicit dispose, then lets the base form
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        private void InitializeComponent()
        {
            this.listeAvecBouton1 = new Listes.ListeAvecBouton();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.vLabelExplain = new MelnoBex.VLabel();
            this.vAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.SuspendLayout();
            // 
            // listeAvecBouton1
            // 
            this.listeAvecBouton1.ActiveLecture = false;
            this.listeAvecBouton1.AllowDrop = true;
            this.listeAvecBouton1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listeAvecBouton1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listeAvecBouton1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeAvecBouton1.BCreer = null;
            this.listeAvecBouton1.BModifier = null;
            this.listeAvecBouton1.BSelect = null;
            this.listeAvecBouton1.BSupprimer = null;
            this.listeAvecBouton1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeAvecBouton1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeAvecBouton1.ColorGrille = System.Drawing.Color.LightGray;
            this.listeAvecBouton1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.listeAvecBouton1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeAvecBouton1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.listeAvecBouton1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeAvecBouton1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1,
            this.bColumnHeader2});
            this.listeAvecBouton1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeAvecBouton1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeAvecBouton1.Location = new System.Drawing.Point(12, 46);
            this.listeAvecBouton1.Name = "listeAvecBouton1";
            this.listeAvecBouton1.SaisieBox = true;
            this.listeAvecBouton1.SelectNiveauTree = 0;
            this.listeAvecBouton1.Size = new System.Drawing.Size(514, 179);
            this.listeAvecBouton1.TabIndex = 0;
            this.listeAvecBouton1.TailleHeader = 20;
            this.listeAvecBouton1.Tailleligne = 18;
            this.listeAvecBouton1.TailleSupHeader = 20;
            this.listeAvecBouton1.Text = "listeAvecBouton1";
            this.vToolTip.SetToolTip(this.listeAvecBouton1, "");
            this.listeAvecBouton1.TreeColumn = null;
            this.listeAvecBouton1.TypeFormSaisie = "";
            this.listeAvecBouton1.SelectEdit += new Listes.BListView.PEdit(this.listeAvecBouton1_SelectEdit);
            this.listeAvecBouton1.ValideEdit += new Listes.BListView.PEdit(this.listeAvecBouton1_ValideEdit);
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this.listeAvecBouton1;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Text = "Marque";
            this.bColumnHeader1.Width = 150;
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.ColonneEdit = true;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.ListView = this.listeAvecBouton1;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.Text = "Fournisseurs";
            this.bColumnHeader2.TypeSaisie = 1;
            this.bColumnHeader2.Width = 220;
            // 
            // vOk
            // 
            this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            ((System.Windows.Forms.Button)this.vOk).DialogResult = System.Windows.Forms.DialogResult.None;
            this.vOk.IconSize = 32;
            this.vOk.Image = null;
            this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOk.ImageFromIconPack = "Ok";
            this.vOk.Location = new System.Drawing.Point(370, 231);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 1;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // vLabelExplain
            // 
            this.vLabelExplain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelExplain.BackColor = System.Drawing.Color.Transparent;
            this.vLabelExplain.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelExplain.Location = new System.Drawing.Point(12, 9);
            this.vLabelExplain.Name = "vLabelExplain";
            this.vLabelExplain.Size = new System.Drawing.Size(514, 34);
            this.vLabelExplain.TabIndex = 2;
            this.vLabelExplain.Text = "Plusieurs fournisseurs sont possibles pour une marque donnée. Veuillez sélectionner un seul fournisseur pour chaque marque.";
            this.vToolTip.SetToolTip(this.vLabelExplain, "");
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
            this.vAnnuler.Location = new System.Drawing.Point(451, 231);
            this.vAnnuler.MultiLineLabel = true;
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vAnnuler.TabIndex = 3;
            this.vAnnuler.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vAnnuler, "");
            this.vAnnuler.UseVisualStyleBackColor = true;
            this.vAnnuler.Click += new System.EventHandler(this.vAnnuler_Click);
            // 
            // SelectFournisseurs
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vAnnuler;
            this.ClientSize = new System.Drawing.Size(538, 266);
            this.Controls.Add(this.vAnnuler);
            this.Controls.Add(this.vLabelExplain);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.listeAvecBouton1);
            this.Name = "SelectFournisseurs";
            this.Text = "Selection des fournisseurs par marque";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);
        }
        #endregion

        #region Gestion du sélecteur de fournisseur
        /// <summary>
        /// One search control serves every row: SelectEdit sets its filter, ValideEdit reads its
        /// Choix, and the OK check points at it when a row is unfilled.
        /// </summary>
        private AvRechFile _AvFournisseur = new AvRechFile();

        /// <summary>
        /// Brand key to candidate suppliers; only the count of each list is used here, to decide
        /// which brands get a row.
        /// </summary>
        private Dictionary<string, List<string>> _MarqFourns = new Dictionary<string, List<string>>();
        /// <summary>
        /// Brand key to display label; every brand with several suppliers must have an entry here.
        /// </summary>
        private Dictionary<string, string> _Marques = new Dictionary<string, string>();

        /// <summary>
        /// Brand key to chosen supplier, filled only by validated edits, so brands never edited are
        /// absent.
        /// </summary>
        public Dictionary<string, string> _VerifyListing = new Dictionary<string, string>();

        /// <summary>
        /// Defaults to Reception when the constructor without OpRec is used.
        /// </summary>
        public RepCommon.OpRec OpRec = OpRec.RD;
        #endregion Gestion du sélecteur de fournisseur
        #region Domaine public
        /// <summary>
        /// Flattens the choices into pairs: brand key at even indexes, chosen supplier at the next
        /// odd index. With two brands the list holds four strings.
        /// </summary>
        public List<string> SelectedFournisseurs
        {
            get
            {
                // Pair order follows the dictionary's enumeration, not the row order shown in the
                // list.
                List<string> output = new List<string>();
                foreach (KeyValuePair<string, string> pair in _VerifyListing)
                {
                    output.Add(pair.Key);
                    output.Add(pair.Value);
                }
                return output;
            }
        }
        #endregion Domaine public

        #region Méthodes Private
        /// <summary>
        /// Reader[0] is cast to string, so a non-string first field throws InvalidCastException
        /// rather than being formatted.
        /// </summary>
        private string _TransformNiveau(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] Reader)
        {
            return TemplateObjet.API.FormatString.Style((string)Reader[0]);
        }
        #endregion Méthodes Private

        private void SelectFournisseurs_Load(object sender, EventArgs e)
        {
            // Set on Load rather than in the constructor, so the queued GeneListe call finds the
            // builder once the form exists.
            listeAvecBouton1.ThreadStart = new Listes.ListeAvecBouton.ListDelegateOrder(ConstructionList);
        }

        /// <summary>
        /// Charge les marques ayant plusieurs fournisseurs possibles
        /// </summary>
        /// <param name="IndexDeSelection"></param>
        /// <param name="ItemsTrie"></param>
        private void ConstructionList(ref BListViewItem IndexDeSelection, BListViewItemCollection ItemsTrie)
        {
            // Only brands with more than one supplier get a row; single-supplier brands never
            // reach the dialog and never appear in _VerifyListing.
            foreach(KeyValuePair<string, List<string>> pair in _MarqFourns)
            {
                if (pair.Value.Count > 1)
                {
                    // Two cells to match the two columns: brand label, then supplier.
                    BListViewItem newlist = new BListViewItem(2);
                    // Throws KeyNotFoundException if a brand key in _MarqFourns has no label in
                    // _Marques.
                    newlist.data[0].donnee = _Marques[pair.Key];
                    // The brand key travels in the Tag so edit handlers can read it back
                    // regardless of the shown label.
                    newlist.data[0].Tag = pair.Key;
                    // Starts as an empty pair so the OK check sees the row as not yet chosen.
                    newlist.data[1].donnee = new object[] { "", "" };
                    ItemsTrie.Add(newlist);
                }
            }
        }

        private void listeAvecBouton1_SelectEdit(object sender, EventArgsEdit e)
        {
            // Convert.ToString turns a null Tag into an empty filter instead of throwing.
            string key = Convert.ToString(listeAvecBouton1.Items[e.Ligne].data[0].Tag);
            // Restricts the supplier search to the brand of the row being edited.
            _AvFournisseur.Filtre = key;
        }

        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            bool okFlag = true;
            foreach (BListViewItem item in listeAvecBouton1.Items)
            {
                // A row counts as unfilled when its cell is null, not an object array, or its
                // second element is empty; the first such row stops validation.
                if (item.data[1].donnee == null || (!(item.data[1].Donnee is object[])) || Convert.ToString(((object[])item.data[1].Donnees)[1]) == "")
                {
                    // Instead of closing, points the user at the supplier search control; the loop
                    // stops at the first unfilled row.
                    new VCtrlHotSpot(_AvFournisseur, 150994945);
                    okFlag = false;
                    break;
                }
            }
            if (okFlag)
            {
                // DialogResult is set before Close so the caller sees OK rather than the Cancel
                // preset in the constructor.
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void listeAvecBouton1_ValideEdit(object sender, EventArgsEdit e)
        {
            // On verifie la colonne edite
            BColumnHeader col = listeAvecBouton1.Columns[e.Colonne];
            // Editor chosen by the column's TypeSaisie index into ControlSaisies.
            ControlSaisie ctrl = listeAvecBouton1.ControlSaisies[col.TypeSaisie];
            // A failed validation records nothing, so any earlier choice for that brand stays in
            // _VerifyListing.
            if (ctrl.OnValidating())
            {
                string marq = (string)listeAvecBouton1.Items[e.Ligne].data[0].Tag;
                // Re-editing a brand replaces its earlier choice, so each brand keeps one
                // supplier.
                if (_VerifyListing.ContainsKey(marq))
                {
                    // The stored value is the search control's current choice, not the text shown
                    // in the cell.
                    _VerifyListing[marq] = _AvFournisseur.Choix;
                }
                else
                {
                    _VerifyListing.Add(marq, _AvFournisseur.Choix);
                }
            }
        }

        private void vAnnuler_Click(object sender, EventArgs e)
        {
            // Closes without touching DialogResult, which is still the Cancel set in the
            // constructor.
            this.Close();
        }
    }
}
