/*
 * Lets a user view and reorder a Commandes object's CommandeAffichages in a list with Create,
 * Modify and Delete buttons. Setting the Commandes property loads that list into the browse and
 * redraws it synchronously. Reading the property copies the browse's list back first. When the
 * browse creates, modifies or deletes an entry, the current Commandes is handed to the
 * FromAffichage entry form. Dragging an item or using the swap button moves the command within the
 * collection, then raises EvChangePosition; browse validations are re-raised through
 * EventApresValidation.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using MelnoBex;

using ObnoTor;
using RenraLix;
using Listes;

namespace Parametrage.Controls.Afficheur
{
    /// <summary>
    /// Control qui admet, une liste, un bouton créer, un bouton modifier, un bouton supprimer, et
    /// un bouton qui permet de monter un element de liste.
    /// </summary>
    public class ControlAfficheur : VUserControl
    {
        #region Evenements
        /// <summary>
        /// Arpès la modification de position d'un item dans la liste
        /// </summary>
        public event EventHandler EvChangePosition;

        /// <summary>
        /// Backing delegate for EventApresValidation; it is null while nobody is subscribed.
        /// </summary>
        private System.EventHandler _EventApresValidation;
        /// <summary>
        /// Evenement renvoyé apres la validation de la saisie du commande affichage
        /// </summary>
        [System.ComponentModel.Category("Event Browse")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Retourne ou définit l'événement se produisant à la validation de la fenêtre de saisie. Juste avant le rafraîchissement de la liste")]
        public event System.EventHandler EventApresValidation
        {
            add
            {
                // Kept in a private field so browseAfficheur_EventApresValidation can test it and
                // raise it.
                _EventApresValidation = (System.EventHandler)System.Delegate.Combine(_EventApresValidation, value);
            }
            remove
            {
                // Delegate.Remove returns null once the last handler is removed, so the
                // forwarder's null test skips the call again.
                _EventApresValidation = (System.EventHandler)System.Delegate.Remove(_EventApresValidation, value);
            }
        }
        #endregion
        #region Propriétés
        /// <summary>
        /// Getter / Setter commandes
        /// </summary>
        public Commandes Commandes
        {
            get
            {
                // The list is copied back from the browse first, so reordering and edits made
                // there are included in the returned object.
                _Commandes.CommandeAffichages = browseAfficheur.Liste;
                // The caller gets the same instance held in _Commandes, not a copy, so changes
                // made through it reach this control.
                return _Commandes;
            }
            set
            {
                // A null value makes the next line throw. The list is rebuilt synchronously from
                // the new commands.
                _Commandes = value;
                // The browse receives the CommandeAffichages of the new object, replacing whatever
                // list it showed before.
                browseAfficheur.Liste = _Commandes.CommandeAffichages;
                browseAfficheur.GeneListeNonThread();
            }
        }
        #endregion

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ControlAfficheur()
        {
            // The designer code subscribes one handler to the browse's creation, deletion and
            // modification events. It also routes EvAvantSwap from both listDragDropper1 and
            // boutonSwap1 to a single handler.
            InitializeComponent();
        }

        /// <summary>
        /// Initialised so the getter works before any assignment.
        /// </summary>
        private Commandes _Commandes=new Commandes();

        #region Events

        #region Liste / Bouton
        /// <summary>
        /// EventApresValidation: Retransmet
        /// </summary>
        /// <param name="sender">A</param>
        /// <param name="e">Arg</param>
        private void browseAfficheur_EventApresValidation(object sender, EventArgs e)
        {
            // No subscriber means nothing is forwarded.
            if (_EventApresValidation != null)
                _EventApresValidation(sender, e);
        }

        /// <summary>
        /// EventApresCreation: Donne une référence de 
        /// la liste courante au form de saisie courant
        /// Utile pour connaitre les postes Multimoyen 
        /// déjà selectionnnés
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void browseAfficheur_EventApresCreation(object sender, EventRecord e)
        {
            ((FromAffichage)e.CtrlModif)._Commandes = _Commandes;
        }
        #endregion

        #region Drag Right <> Left
        /// <summary>
        /// EvAvantSwap LibreToJournal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listDragDropper1_EvAvantSwap(object sender, Listes.DragDroppers.SwapEventArgs e)
        {
            // The slot at Columns.Count, one past the last column, holds the CommandeAffichage.
            // Both dragging and the swap button arrive here.
            CommandeAffichage comm = (CommandeAffichage)e.Item.data[browseAfficheur.Columns.Count].Donnee;
            // Each read of Commandes goes through the getter, which first reassigns
            // CommandeAffichages from browseAfficheur.Liste. Remove and Insert therefore act on
            // what the browse currently returns.
            Commandes.CommandeAffichages.Remove(comm);
            // The index is applied after the removal. For example, with [A,B,C], moving C to 0
            // gives [A,B] and then [C,A,B].
            Commandes.CommandeAffichages.Insert(e.Index, comm);
            // Raised only after the collection has been reordered.
            if ( EvChangePosition!=null)
                EvChangePosition(this, EventArgs.Empty);
        }
        #endregion
        #endregion

        #region Composants Designer
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Its TypeFormSaisie names FromAffichage, the type that browseAfficheur_EventApresCreation
        /// casts e.CtrlModif to. If the two disagree, that cast throws.
        /// </summary>
        private BrowseAfficheur browseAfficheur;
        private MelnoBex.Templates.VButtonTemplate vBCreer;
        private MelnoBex.Templates.VButtonTemplate vSupprimer;
        private MelnoBex.Templates.VButtonTemplate vBModifier;
        /// <summary>
        /// Bound to browseAfficheur through Liste, so its swaps apply to that list and end in the
        /// shared EvAvantSwap handler.
        /// </summary>
        private Listes.DragDroppers.BoutonSwap boutonSwap1;
        /// <summary>
        /// Set to AcceptOnlyFromThis, so only items dragged from browseAfficheur itself are
        /// accepted.
        /// </summary>
        private Listes.DragDroppers.ListDragDropper listDragDropper1;
        private Listes.BColumnHeader bColumnHeader1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here and only the
            // base disposal runs. Windows Forms disposes the child controls held in Controls as
            // part of that base call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.vBCreer = new MelnoBex.Templates.VButtonTemplate();
            this.vSupprimer = new MelnoBex.Templates.VButtonTemplate();
            this.vBModifier = new MelnoBex.Templates.VButtonTemplate();
            this.boutonSwap1 = new Listes.DragDroppers.BoutonSwap();
            this.browseAfficheur = new Parametrage.Controls.Afficheur.BrowseAfficheur();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.listDragDropper1 = new Listes.DragDroppers.ListDragDropper();
            this.SuspendLayout();
            // 
            // vBCreer
            // 
            this.vBCreer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vBCreer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
            this.vBCreer.IconSize = 32;
            this.vBCreer.Image = null;
            this.vBCreer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vBCreer.ImageFromIconPack = "Creer";
            this.vBCreer.Location = new System.Drawing.Point(0, 212);
            this.vBCreer.MultiLineLabel = true;
            this.vBCreer.Name = "vBCreer";
            this.vBCreer.Size = new System.Drawing.Size(75, 23);
            this.vBCreer.TabIndex = 1;
            this.vBCreer.Text = "&Créer";
            this.vBCreer.UseVisualStyleBackColor = true;
            // 
            // vSupprimer
            // 
            this.vSupprimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vSupprimer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vSupprimer.IconSize = 32;
            this.vSupprimer.Image = null;
            this.vSupprimer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vSupprimer.ImageFromIconPack = "Supprimer";
            this.vSupprimer.Location = new System.Drawing.Point(162, 212);
            this.vSupprimer.MultiLineLabel = true;
            this.vSupprimer.Name = "vSupprimer";
            this.vSupprimer.Size = new System.Drawing.Size(83, 23);
            this.vSupprimer.TabIndex = 2;
            this.vSupprimer.Text = "&Supprimer";
            this.vSupprimer.UseVisualStyleBackColor = true;
            // 
            // vBModifier
            // 
            this.vBModifier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vBModifier.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            this.vBModifier.IconSize = 32;
            this.vBModifier.Image = null;
            this.vBModifier.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vBModifier.ImageFromIconPack = "Modifier";
            this.vBModifier.Location = new System.Drawing.Point(81, 212);
            this.vBModifier.MultiLineLabel = true;
            this.vBModifier.Name = "vBModifier";
            this.vBModifier.Size = new System.Drawing.Size(75, 23);
            this.vBModifier.TabIndex = 3;
            this.vBModifier.Text = "&Modifier";
            this.vBModifier.UseVisualStyleBackColor = true;
            // 
            // boutonSwap1
            // 
            this.boutonSwap1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.boutonSwap1.BackColor = System.Drawing.SystemColors.Control;
            this.boutonSwap1.Liste = this.browseAfficheur;
            this.boutonSwap1.Location = new System.Drawing.Point(520, 0);
            this.boutonSwap1.Name = "boutonSwap1";
            this.boutonSwap1.Size = new System.Drawing.Size(20, 206);
            this.boutonSwap1.TabIndex = 4;
            this.boutonSwap1.EvAvantSwap += new System.EventHandler<Listes.DragDroppers.SwapEventArgs>(this.listDragDropper1_EvAvantSwap);
            // 
            // browseAfficheur
            // 
            this.browseAfficheur.AllowDrop = true;
            this.browseAfficheur.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browseAfficheur.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseAfficheur.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseAfficheur.BCreer = this.vBCreer;
            this.browseAfficheur.BModifier = this.vBModifier;
            this.browseAfficheur.BSelect = null;
            this.browseAfficheur.BSupprimer = this.vSupprimer;
            this.browseAfficheur.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseAfficheur.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseAfficheur.ColorGrille = System.Drawing.Color.LightGray;
            this.browseAfficheur.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseAfficheur.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseAfficheur.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseAfficheur.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseAfficheur.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1});
            this.browseAfficheur.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseAfficheur.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseAfficheur.Liste = null;
            this.browseAfficheur.Location = new System.Drawing.Point(0, 0);
            this.browseAfficheur.Name = "browseAfficheur";
            this.browseAfficheur.Rights = JaldaNex.CSTRights.NoRightsNeeded;
            this.browseAfficheur.SelectNiveauTree = 0;
            this.browseAfficheur.Size = new System.Drawing.Size(514, 206);
            this.browseAfficheur.TabIndex = 0;
            this.browseAfficheur.TailleHeader = 20;
            this.browseAfficheur.Tailleligne = 18;
            this.browseAfficheur.TailleSupHeader = 20;
            this.browseAfficheur.Text = "browseAfficheur1";
            this.browseAfficheur.TreeColumn = null;
            this.browseAfficheur.TypeFormSaisie = "Parametrage.Controls.Afficheur.FromAffichage, Parametrage";
            this.browseAfficheur.EventApresCreation += new Listes.PEventArpreConstructeur(this.browseAfficheur_EventApresCreation);
            this.browseAfficheur.EventApresValidation += new System.EventHandler(this.browseAfficheur_EventApresValidation);
            this.browseAfficheur.EventApresSuppression += new Listes.PEventArpreConstructeur(this.browseAfficheur_EventApresCreation);
            this.browseAfficheur.EventApresModification += new Listes.PEventArpreConstructeur(this.browseAfficheur_EventApresCreation);
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this.browseAfficheur;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.PosIndex = 0;
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Text = "Texte affiché";
            this.bColumnHeader1.Width = 200;
            // 
            // listDragDropper1
            // 
            this.listDragDropper1.EvAvantSwap += new System.EventHandler<Listes.DragDroppers.SwapEventArgs>(this.listDragDropper1_EvAvantSwap);
            this.listDragDropper1.ParentListView = this.browseAfficheur;
            this.listDragDropper1.Restriction = Listes.DragDroppers.ListDragDropper.RestrictMode.AcceptOnlyFromThis;
            // 
            // ControlAfficheur
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.boutonSwap1);
            this.Controls.Add(this.vBModifier);
            this.Controls.Add(this.vSupprimer);
            this.Controls.Add(this.vBCreer);
            this.Controls.Add(this.browseAfficheur);
            this.Name = "ControlAfficheur";
            this.Size = new System.Drawing.Size(540, 235);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
