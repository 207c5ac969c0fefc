/*
 * Edits a rounding mode's list of bounds. Assigning Arrondi binds the browse to that object's
 * BorneArrondis and refills it. Creating, modifying or deleting a bound opens the FromBornArrondi
 * form named by TypeFormSaisie, and each of those events first hands the form the edited rounding
 * object. After a validation the list is rebound and the control raises its own
 * EventApresValidation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelnoBex;
using Listes;
using TemplateObjet.ParamsControl.TypeParametre;

namespace Parametrage.Controls
{
    /// <summary>
    /// Saisie d'un mode d'arrondi : la liste de ses bornes (BorneArrondi) avec les boutons créer,
    /// modifier et supprimer, chaque borne étant saisie dans un FromBornArrondi (comme
    /// ControlAfficheur avec FromAffichage).
    /// </summary>
    public class ControlArrondi : VUserControl
    {
        /// <summary>
        /// Backing delegate for the explicit event accessors. It is null while nobody listens,
        /// which is why it is raised with ?.Invoke.
        /// </summary>
        private System.EventHandler _EventApresValidation;
        /// <summary>
        /// Evenement renvoyé apres la validation de la saisie d'une borne
        /// </summary>
        [System.ComponentModel.Category("Event Browse")]
        [System.ComponentModel.Browsable(true)]
        public event System.EventHandler EventApresValidation
        {
            add { _EventApresValidation = (System.EventHandler)System.Delegate.Combine(_EventApresValidation, value); }
            remove { _EventApresValidation = (System.EventHandler)System.Delegate.Remove(_EventApresValidation, value); }
        }

        /// <summary>
        /// The initializer does not run the setter, so the browse gets no bounds list until Arrondi
        /// is assigned.
        /// </summary>
        private Arrondi _Arrondi = Arrondi.Empty();

        /// <summary>
        /// Getter / Setter de l'arrondi saisi
        /// </summary>
        public Arrondi Arrondi
        {
            get { return _Arrondi; }
            set
            {
                // The field is set before the browse is rebound, so later form events receive the
                // new rounding object.
                _Arrondi = value;
                browseArrondi.Liste = _Arrondi.BorneArrondis;
                browseArrondi.GeneListeNonThread();
            }
        }

        /// <summary>
        /// Titre affiché sur le cadre
        /// </summary>
        public override string Text
        {
            get { return vGroupBox.Text; }
            set { vGroupBox.Text = value; }
        }

        public ControlArrondi()
        {
            InitializeComponent();
            browseArrondi.AppelLigneParLigne += new BrowseMem<BorneArrondi>.TAppelLigneParLigne(_AfficheLigne);
        }

        /// <summary>
        /// Fills one row per bound: lower bound, description of its rounding type, then the decimal
        /// position of its first ArrondireAs entry, or an empty cell when it has none.
        /// </summary>
        private void _AfficheLigne(List<BorneArrondi> Liste, BorneArrondi Borne, BListViewItem Ligne)
        {
            Ligne.data[0].donnee = Borne.BorneInferieur;
            Ligne.data[1].donnee = TemplateObjet.EnumDescription.ReturnDescription(null, Borne.TArrondi);
            Ligne.data[2].donnee = Borne.ArrondireAs.Count > 0 ? (object)Borne.ArrondireAs[0].PositionVirgule : "";
            // The slot just past the last visible column holds the bound itself.
            Ligne.data[browseArrondi.Columns.Count].donnee = Borne;
        }

        /// <summary>
        /// Donne l'arrondi édité au form de saisie de la borne
        /// </summary>
        private void browseArrondi_EventApresCreation(object sender, EventRecord e)
        {
            ((FromBornArrondi)e.CtrlModif)._Arrondi = _Arrondi;
        }

        /// <summary>
        /// Rebinds the browse to the current object's bound list before passing the event on to
        /// this control's listeners.
        /// </summary>
        private void browseArrondi_EventApresValidation(object sender, EventArgs e)
        {
            browseArrondi.Liste = _Arrondi.BorneArrondis;
            _EventApresValidation?.Invoke(sender, e);
        }

        private System.ComponentModel.IContainer components = null;
        private VGroupBox vGroupBox;
        private BrowseMem<BorneArrondi> browseArrondi;
        private MelnoBex.Templates.VButtonTemplate vBCreer;
        private MelnoBex.Templates.VButtonTemplate vBModifier;
        private MelnoBex.Templates.VButtonTemplate vSupprimer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.vGroupBox = new VGroupBox();
            this.browseArrondi = new BrowseMem<BorneArrondi>();
            this.vBCreer = new MelnoBex.Templates.VButtonTemplate();
            this.vBModifier = new MelnoBex.Templates.VButtonTemplate();
            this.vSupprimer = new MelnoBex.Templates.VButtonTemplate();
            this.vGroupBox.SuspendLayout();
            this.SuspendLayout();

            this.vBCreer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.vBCreer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
            this.vBCreer.ImageFromIconPack = "Creer";
            this.vBCreer.Location = new System.Drawing.Point(6, 152);
            this.vBCreer.Size = new System.Drawing.Size(75, 23);
            this.vBCreer.TabIndex = 1;
            this.vBCreer.Text = LoadResources.LoadPack.Translate("&Créer");

            this.vBModifier.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.vBModifier.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            this.vBModifier.ImageFromIconPack = "Modifier";
            this.vBModifier.Location = new System.Drawing.Point(87, 152);
            this.vBModifier.Size = new System.Drawing.Size(75, 23);
            this.vBModifier.TabIndex = 2;
            this.vBModifier.Text = LoadResources.LoadPack.Translate("&Modifier");

            this.vSupprimer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.vSupprimer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vSupprimer.ImageFromIconPack = "Supprimer";
            this.vSupprimer.Location = new System.Drawing.Point(168, 152);
            this.vSupprimer.Size = new System.Drawing.Size(83, 23);
            this.vSupprimer.TabIndex = 3;
            this.vSupprimer.Text = LoadResources.LoadPack.Translate("&Supprimer");

            this.browseArrondi.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.browseArrondi.BCreer = this.vBCreer;
            this.browseArrondi.BModifier = this.vBModifier;
            this.browseArrondi.BSupprimer = this.vSupprimer;
            this.browseArrondi.Columns.AddRange(new BColumnHeader[] {
                new BColumnHeader { Text = LoadResources.LoadPack.Translate("A partir de"), Width = 90 },
                new BColumnHeader { Text = LoadResources.LoadPack.Translate("Type d'arrondi"), Width = 100 },
                new BColumnHeader { Text = LoadResources.LoadPack.Translate("Arrondi à"), Width = 70 } });
            this.browseArrondi.Location = new System.Drawing.Point(6, 18);
            this.browseArrondi.Size = new System.Drawing.Size(236, 128);
            this.browseArrondi.TabIndex = 0;
            this.browseArrondi.TypeFormSaisie = "Parametrage.Controls.FromBornArrondi, Parametrage";
            this.browseArrondi.EventApresCreation += new PEventArpreConstructeur(this.browseArrondi_EventApresCreation);
            this.browseArrondi.EventApresModification += new PEventArpreConstructeur(this.browseArrondi_EventApresCreation);
            this.browseArrondi.EventApresSuppression += new PEventArpreConstructeur(this.browseArrondi_EventApresCreation);
            this.browseArrondi.EventApresValidation += new System.EventHandler(this.browseArrondi_EventApresValidation);

            // The box has the control's size before its parts are anchored in it: they keep their
            // margins when it fills a larger page.
            this.vGroupBox.Size = new System.Drawing.Size(248, 184);
            this.vGroupBox.Controls.Add(this.browseArrondi);
            this.vGroupBox.Controls.Add(this.vBCreer);
            this.vGroupBox.Controls.Add(this.vBModifier);
            this.vGroupBox.Controls.Add(this.vSupprimer);
            this.vGroupBox.Dock = DockStyle.Fill;
            this.vGroupBox.TabStop = false;

            this.Controls.Add(this.vGroupBox);
            this.Name = "ControlArrondi";
            this.Size = new System.Drawing.Size(248, 184);
            this.vGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
