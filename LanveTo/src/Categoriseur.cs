/*
 * A user control that wraps a VListViewIcones with a breadcrumb bar and a search box. Each
 * navigation event from the list rebuilds _Arborescence, the path from the top level down to the
 * target category, and redraws one button per level in vPanelArbo. Clicking a breadcrumb navigates
 * there and trims the deeper levels, and the root button clears the path. The search box compares
 * accent-folded lowercase titles across every item under Root; picking a result selects that item
 * and raises SelectedChange. Most public members forward to the inner list, whose events are
 * passed on as SelectedChange, DoubleClic, OnModify and RefreshListe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TemplateObjet.Interfaces;
using JaldaNex;
using System.Windows.Forms;
using System.Drawing;
using MelnoBex;

namespace LanveTo
{
    public class Categoriseur : VUserControl
    {
        /// <summary>
        /// The gap in pixels placed after each breadcrumb button; it is also subtracted (Count + 1)
        /// times when DrawButtons computes the width limit.
        /// </summary>
        private static int _MargeBouttons = 4;

        /// <summary>
        /// The levels from the top down to the current category, with nameless levels left out; the
        /// order of the list is the left-to-right order of the buttons.
        /// </summary>
        private List<CategoryPath> _Arborescence = new List<CategoryPath>();

        public event EventHandler SelectedChange;

        private System.ComponentModel.IContainer components = null;
        private VListViewIcones vListViewIcones1;
        private VButton vButtonRoot;
        private VPanel vPanelArbo;
        private VAutoCompleteSearch vAutoCompleteSearch1;

        public string ImgDefaultDossier
        {
            get { return vListViewIcones1.ImgDossier; }
            set { vListViewIcones1.ImgDossier = value; }
        }

        public Categoriseur()
        {
            InitializeComponent();
            this.vListViewIcones1.BeforeNavigationChanged += new VListViewIcones.NavigationEventHandler(vListViewIcones1_BeforeNavigationChanged);
            this.vListViewIcones1.SelectedChanged += delegate(object sender, EventArgs e)
            {
                if (this.SelectedChange != null)
                    this.SelectedChange(sender, e);
            };

            this.vListViewIcones1.SelectedChangedDoubleClick += delegate(object Source, EventArgs e)
            {
                if (DoubleClic != null)
                    DoubleClic(Source, e);
            };

            this.vListViewIcones1.ModifiedElement += delegate(VListViewIcones Source, VListViewIcones.ModificationEventArgs Args)
            {
                // Edited items go to the virtual OnModify, so a subclass can react; the base class
                // does nothing with them.
                this.OnModify(Args.EditedItems);
            };

            this.vListViewIcones1.RefreshRequested += delegate(object sender, EventArgs e)
            {
                // RefreshListe is virtual, so an override in a subclass runs whenever the list
                // asks for a refresh.
                this.RefreshListe();
            };
        }

        public void ClearItems()
        {
            this.vListViewIcones1.ClearItems();
        }

        protected virtual void RefreshListe()
        {
            vListViewIcones1.GenListe();
        }

        /// <summary>
        /// Walks up the parents from the target, keeping only named levels, then reverses the list.
        /// For example, target C under B under A under a root with an empty Nom collects C, B, A,
        /// which becomes A, B, C.
        /// </summary>
        void vListViewIcones1_BeforeNavigationChanged(VListViewIcones Source, VListViewIcones.NavigationEventArgs Args)
        {
            CategoryPath cp = Args.To;
            // The whole path is rebuilt on every navigation, so the old levels must be cleared
            // first.
            this._Arborescence.Clear();
            do
            {
                if (cp.Nom != "")
                    this._Arborescence.Add(cp);
                cp = cp.Parent;
            } while (cp != null);
            this._Arborescence.Reverse();
            this.DrawButtons();

        }

        private void vButtonRoot_Click(object sender, EventArgs e)
        {
            this._Arborescence.Clear();
            this.DrawButtons();
            this.vListViewIcones1.GoRoot();
        }

        // delegation of the vListViewIcones

        public ListView.ListViewItemCollection Items
        {
            get
            {
                return this.vListViewIcones1.Items;
            }
        }

        public CategoryPath Root
        {
            get
            {
                return vListViewIcones1.Root;
            }
        }

        public TemplateObjet.Interfaces.ICategorizableItem SelectedItem
        {
            set
            {
                vListViewIcones1.SelectedItem = value;
            }
            get
            {
                return vListViewIcones1.SelectedItem;
            }
        }

        public bool SelectedEntry(string EntryName)
        {
            return vListViewIcones1.SelectedEntry(EntryName);
        }

        public void GenListe()
        {
            vListViewIcones1.GenListe();
        }
        public void AddItem(Rights CurrentRights, ICategorizableItem Item)
        {
            this.vListViewIcones1.AddItem(CurrentRights, Item);
        }
        public void AddItems(Rights CurrentRights, List<ICategorizableItem> Items)
        {
            this.vListViewIcones1.AddItems(CurrentRights, Items);
        }

        private void DrawButtons()
        {
            if (this._Arborescence.Count > 0)
            {
                double xPos = 0;
                int controlWidth = this.vPanelArbo.Size.Width;
                // All the operands are ints, so the division truncates. With a panel width of 296
                // and 3 levels: (296 - 4*4) / 3 = 280 / 3 = 93.
                double Largeur = (controlWidth - (this._Arborescence.Count + 1) * Categoriseur._MargeBouttons) / this._Arborescence.Count;
                Graphics g = this.CreateGraphics();
                List<VButton> buttons = new List<VButton>();

                foreach (CategoryPath cp in this._Arborescence)
                {
                    VButton bouton = new VButton();
                    bouton.Text = cp.Nom;
                    bouton.Tag = cp;
                    double width = g.MeasureString(cp.Nom, bouton.Font).Width + 6; //Marge
                    // Text wider than the per-level share is clamped to Largeur, and AutoEllipsis
                    // shortens the label; narrower text keeps its measured width plus 6, so the
                    // buttons are packed from the left.
                    if (width > Largeur)
                    {
                        bouton.Size = new Size((int)Math.Floor(Largeur), 23);
                        bouton.Location = new Point((int)xPos, 0);
                        xPos += Largeur + Categoriseur._MargeBouttons;
                    }
                    else
                    {
                        bouton.Size = new Size((int)width, 23);
                        bouton.Location = new Point((int)xPos, 0);
                        xPos += width + Categoriseur._MargeBouttons;
                    }
                    bouton.AutoEllipsis = true;
                    bouton.Click += new EventHandler(bouton_Click);
                    buttons.Add(bouton);
                }
                // The old buttons are removed only after the new ones are built, then the new ones
                // are added in a single AddRange.
                this.ViderBoutons();
                this.vPanelArbo.Controls.AddRange(buttons.ToArray());
            }
            else
                this.ViderBoutons();
        }

        private void ViderBoutons()
        {
            // The collection is copied first because disposing a child control removes it from its
            // parent's Controls, which would disturb a loop over the live collection.
            foreach (Control c in this.vPanelArbo.Controls.Cast<Control>().ToList())
                c.Dispose();
            this.vPanelArbo.Controls.Clear();
        }

        void bouton_Click(object sender, EventArgs e)
        {
            // Tag holds the CategoryPath that DrawButtons stored on the button.
            CategoryPath cp = (CategoryPath)((VButton)sender).Tag;
            this.vListViewIcones1.GoDir(cp);
            int index = this._Arborescence.IndexOf(cp);
            if (index >= 0)
            {
                // Keeps the levels up to and including the clicked one. For example, with the path
                // A, B, C, clicking A (index 0) calls RemoveRange(1, 2) and leaves A. Clicking the
                // last level removes nothing but still redraws.
                this._Arborescence.RemoveRange(index + 1, this._Arborescence.Count - index - 1);
                this.DrawButtons();
            }
        }

        /// <summary>
        /// An empty hook called with the items edited in the list; subclasses override it.
        /// </summary>
        protected virtual void OnModify(ICategorizableItem[] ModifiedItems)
        {
        }

        public event EventHandler DoubleClic;

        /// <summary>
        /// Lowercases the text and replaces only the listed accented letters. For example, "Élève"
        /// becomes "élève" and then "eleve". Other accents such as à or ç are left as they are.
        /// </summary>
        private string RemoveAccents(string Original)
        {
            string texte2Trav = Original.ToLower().Replace('é', 'e').Replace('è', 'e');
            texte2Trav = texte2Trav.Replace('ê', 'e').Replace('î', 'i').Replace('ô', 'o').Replace('ï', 'i').Replace('ë', 'e');
            return texte2Trav;
        }

        private void vAutoCompleteSearch1_Search(VAutoCompleteSearch Source, VAutoCompleteSearch.SearchEventArgs Args)
        {
            string Find = this.RemoveAccents(Args.SearchString);
            // The search covers every item under Root, not only the folder currently shown.
            ICategorizableItem[] BaseItems = this.vListViewIcones1.Root.GetAllItems();

            foreach (ICategorizableItem rd in BaseItems)
            {
                // Both sides are folded the same way, so the match is a case- and
                // accent-insensitive substring test. The result shows the original Titre and keeps
                // the item as its Ref.
                if (RemoveAccents(rd.Titre).Contains(Find))
                    Args.FoundObjects.Add(new VAutoCompleteSearch.FoundableObject(rd.Titre, rd));
            }
        }

        private void vAutoCompleteSearch1_FoundSelected(VAutoCompleteSearch Source, VAutoCompleteSearch.FoundSelectedEventArgs Args)
        {
            // A result without an item reference is ignored. For a valid pick, SelectedChange is
            // raised here with the search box as sender.
            if (Args.SelectedItem != null && Args.SelectedItem.Ref != null)
            {
                this.vListViewIcones1.SelectedItem = (ICategorizableItem)Args.SelectedItem.Ref;
                if (this.SelectedChange != null)
                    this.SelectedChange(Source, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vButtonRoot = new MelnoBex.VButton();
            this.vPanelArbo = new MelnoBex.VPanel();
            this.vAutoCompleteSearch1 = new LanveTo.VAutoCompleteSearch();
            this.vListViewIcones1 = new LanveTo.VListViewIcones();
            this.SuspendLayout();
            // 
            // vButtonRoot
            // 
            this.vButtonRoot.IconSize = 32;
            this.vButtonRoot.ImageFromIconPack = "defaulticon";
            this.vButtonRoot.Location = new System.Drawing.Point(0, 3);
            this.vButtonRoot.MultiLineLabel = true;
            this.vButtonRoot.Name = "vButtonRoot";
            this.vButtonRoot.Size = new System.Drawing.Size(23, 23);
            this.vButtonRoot.TabIndex = 1;
            this.vButtonRoot.UseVisualStyleBackColor = true;
            this.vButtonRoot.Click += new System.EventHandler(this.vButtonRoot_Click);
            // 
            // vPanelArbo
            // 
            this.vPanelArbo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vPanelArbo.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelArbo.Location = new System.Drawing.Point(27, 3);
            this.vPanelArbo.Name = "vPanelArbo";
            this.vPanelArbo.Size = new System.Drawing.Size(296, 23);
            this.vPanelArbo.TabIndex = 2;
            // 
            // vAutoCompleteSearch1
            // 
            this.vAutoCompleteSearch1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vAutoCompleteSearch1.Location = new System.Drawing.Point(330, 6);
            this.vAutoCompleteSearch1.Name = "vAutoCompleteSearch1";
            this.vAutoCompleteSearch1.Size = new System.Drawing.Size(150, 20);
            this.vAutoCompleteSearch1.TabIndex = 3;
            this.vAutoCompleteSearch1.FoundSelected += new LanveTo.VAutoCompleteSearch.FoundSelectedEventHandler(this.vAutoCompleteSearch1_FoundSelected);
            this.vAutoCompleteSearch1.Search += new LanveTo.VAutoCompleteSearch.SearchEventHandler(this.vAutoCompleteSearch1_Search);
            // 
            // vListViewIcones1
            // 
            this.vListViewIcones1.AllowDrop = true;
            this.vListViewIcones1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vListViewIcones1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vListViewIcones1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vListViewIcones1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.vListViewIcones1.ColorGrille = System.Drawing.Color.LightGray;
            this.vListViewIcones1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.vListViewIcones1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.vListViewIcones1.DefaultItemImage = "Traitement16";
            this.vListViewIcones1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.vListViewIcones1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vListViewIcones1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vListViewIcones1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vListViewIcones1.FullRowSelect = true;
            this.vListViewIcones1.HeaderImageList = null;
            this.vListViewIcones1.HideSelection = false;
            this.vListViewIcones1.LabelEdit = true;
            this.vListViewIcones1.Location = new System.Drawing.Point(0, 32);
            this.vListViewIcones1.MultiSelect = false;
            this.vListViewIcones1.Name = "vListViewIcones1";
            this.vListViewIcones1.SelectedItem = null;
            this.vListViewIcones1.Size = new System.Drawing.Size(483, 275);
            this.vListViewIcones1.TabIndex = 0;
            this.vListViewIcones1.UseCompatibleStateImageBehavior = false;
            // 
            // Categoriseur
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vAutoCompleteSearch1);
            this.Controls.Add(this.vPanelArbo);
            this.Controls.Add(this.vButtonRoot);
            this.Controls.Add(this.vListViewIcones1);
            this.Name = "Categoriseur";
            this.Size = new System.Drawing.Size(483, 310);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
