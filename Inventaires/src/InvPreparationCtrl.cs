/*
 * A WinForms control that edits one Inventaire (date, label, keep-quantity and private flags, XML
 * filter) and exchanges it as XML through ICronConfControl. Assigning Inventaire, whether
 * directly, through the constructor or through LoadFromString, pushes its values into the controls
 * via _Bind. SaveToString calls Check, which validates the input and writes the controls back into
 * that same instance before serializing it. An empty string from SaveToString means validation
 * failed.
 */
using System;
using MelnoBex;
using Filters;
using LienSGBDM;
using System.Windows.Forms;
using LienSGBDM.UIs;
using System.Data.Common;
using TemplateObjet;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionBase.Utilitaire.Inventaires;
using ExtractionWindow;
using ObnoTor;

namespace Inventaires
{
    public class InvPreparationCtrl : VUserControl,ICronConfControl
    {
         /// <summary>
         /// When true, Check rejects inventory dates later than today; it is false by default.
         /// </summary>
         private bool _ControlDate;
         private System.ComponentModel.IContainer components;
         private AvDate avDate1;
         private VLabel vLabel1;
         private VLabel vLabel2;
         private SchemaTextBox vTextBox1;
         private VCheckBox vCheckBoxKeepQty;
         private FiltersControl filtersControl1;
         private VGroupBox vGroupBox1;
         private VGroupBox vGroupBox2;
         private FileSchema fileSchema1;
         private VCheckBox vCheckBoxInvPrivate;

         public bool ControlDate
         {
             get { return _ControlDate; }
             set { _ControlDate = value; }
         }
         /// <summary>
         /// Informations propre l'inventaire
         /// </summary>
        public Inventaire Inventaire
        {
            get { return _Inventaire; }
            set 
            { 
                 _Inventaire = value;
                 // A null assignment becomes an empty Inventaire, so _Bind and Check never
                 // dereference null.
                 if (_Inventaire == null)
                 {
                     _Inventaire = new Inventaire();
                 }
                 _Bind();
            }
        }
        Inventaire _Inventaire = new Inventaire();

        /// <summary>
        /// Constructeur du contrôle de préparation d'inventaire.
        /// </summary>
        public InvPreparationCtrl()
        {
            InitializeComponent();
            // Binds the default Inventaire so the controls hold values before a real one is
            // assigned.
            _Bind();

            avDate1.Focus();
        }
        /// <summary>
        /// Constructeur avec l'inventaire à afficher.
        /// </summary>
        public InvPreparationCtrl(Inventaire Inventaire)
            : this()
        {
             this.Inventaire = Inventaire;
        }

        /// <summary>
        /// Binding des controles pour affichage des paramètres
        /// </summary>
        void _Bind()
        {
             avDate1.Date = _Inventaire.Date;
            vCheckBoxKeepQty .Checked =_Inventaire.KeepQty;
            vTextBox1.Text =_Inventaire.Name;
            // Each bind creates a new filter component, which discards any filter set earlier
            // through SetFilterComponent. Call SetFilterComponent after assigning Inventaire.
            filtersControl1.ExtractComponent = new ExtractionWindow.FrontEndFilterComponent();
            filtersControl1.ExtractComponent.FilterQuery(_Inventaire.GetFilterQuery());
            filtersControl1.ExtractComponent.XMLFilter = _Inventaire.XMLFilter;
            filtersControl1.ExtractComponent.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            filtersControl1.ExtractComponent.RestrictQuarantines = true;

            vCheckBoxInvPrivate.Checked =_Inventaire.Private;

            // A null NoInvent takes the else branch. That branch forces keep-quantity on,
            // overriding the stored KeepQty, and locks the private box.
            if (_Inventaire.NoInvent == "")
            {
                vCheckBoxKeepQty.Enabled = false;
                vCheckBoxInvPrivate.Enabled = true;
            }
            else
            {
                vCheckBoxKeepQty.Enabled = true;
                vCheckBoxKeepQty.Checked = true;
                vCheckBoxInvPrivate.Enabled = false;
            }

        }

        public void SetFilterComponent(Filters.FilterComponent FilterComponent)
        {
            // Only the XMLFilter is copied from the given component. A null argument is ignored.
            if (FilterComponent != null)
            {
                this.filtersControl1.ExtractComponent.XMLFilter = FilterComponent.XMLFilter;
            }
        }
        
        /// <summary>
        /// Transformation des valeurs entrées par l'utilisateur dans l'objet _Inventaire
        /// </summary>
        /// <returns></returns>
        bool Check()
        {
            // Drops the time of day, so 14:30 on a given day is stored as midnight of that day.
            _Inventaire.Date = new DateTime(this.avDate1.Date.Year, this.avDate1.Date.Month, this.avDate1.Date.Day);

            //on ne peut pas mettre plus récente que la date du jour
            if (_Inventaire.Date > new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day) && _ControlDate)
            {
                // Flags the date control and stops before the label or flags are copied.
                new VCtrlHotSpot(avDate1, 150994984);
                return false;
            }

            // Rejects blank or whitespace-only labels, but the untrimmed text is stored below.
            if (vTextBox1.Text.Trim() == "")
            {
                new VCtrlHotSpot(vTextBox1, 150994945);
                return false;
            }

            _Inventaire.Name = vTextBox1.Text;
            _Inventaire.KeepQty = vCheckBoxKeepQty.Checked;
            // Private is written only while the box is enabled, which _Bind allows only when
            // NoInvent was empty.
            if (vCheckBoxInvPrivate.Enabled)
            {
                _Inventaire.Private = vCheckBoxInvPrivate.Checked;
            }
            _Inventaire.XMLFilter = filtersControl1.ExtractComponent.XMLFilter;

            return true;
        }

        #region implémentation de l'interface ICronConfControl


        public void LoadFromString(string XML)
        {
            // Replaces the edited instance and rebinds every control through the property setter.
            this.Inventaire = SerializableXml<Inventaire>.LoadFromXML(XML);
        }

        public void PostData(string NoProfil)
		{
		}

        public string SaveToString()
        {
            // Callers must treat the empty result as a validation failure, not as valid XML.
            if (!Check())
            {
                return "";
            }
            return _Inventaire.ToXml();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.avDate1 = new ObnoTor.AvDate();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vTextBox1 = new LienSGBDM.UIs.SchemaTextBox();
            this.fileSchema1 = new LienSGBDM.UIs.FileSchema(this.components);
            this.vCheckBoxKeepQty = new MelnoBex.VCheckBox();
            this.filtersControl1 = new ExtractionWindow.FiltersControl();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.vCheckBoxInvPrivate = new MelnoBex.VCheckBox();
            this.vGroupBox1.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // avDate1
            // 
            this.avDate1.BackColor = System.Drawing.SystemColors.Control;
            this.avDate1.DateMin = null;
            this.avDate1.Location = new System.Drawing.Point(17, 42);
            this.avDate1.Name = "avDate1";
            this.avDate1.Size = new System.Drawing.Size(101, 21);
            this.avDate1.TabIndex = 1;
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(14, 23);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(110, 16);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Date de l'inventaire";
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(134, 23);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(116, 16);
            this.vLabel2.TabIndex = 2;
            this.vLabel2.Text = "Libellé de l'inventaire";
            // 
            // vTextBox1
            // 
            this.vTextBox1.Champs = "libelle";
            this.vTextBox1.FileSchema = this.fileSchema1;
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(137, 42);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(359, 20);
            this.vTextBox1.TabIndex = 3;
            // 
            // fileSchema1
            // 
            this.fileSchema1.Table = "invent";
            // 
            // vCheckBoxKeepQty
            // 
            this.vCheckBoxKeepQty.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.vCheckBoxKeepQty.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxKeepQty.ImageFromIconPack = null;
            this.vCheckBoxKeepQty.Location = new System.Drawing.Point(0, 524);
            this.vCheckBoxKeepQty.Name = "vCheckBoxKeepQty";
            this.vCheckBoxKeepQty.Size = new System.Drawing.Size(208, 16);
            this.vCheckBoxKeepQty.TabIndex = 2;
            this.vCheckBoxKeepQty.Text = "Conserver les quantités saisies";
            this.vCheckBoxKeepQty.UseVisualStyleBackColor = true;
            // 
            // filtersControl1
            // 
            this.filtersControl1.BackColor = System.Drawing.SystemColors.Control;
            this.filtersControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filtersControl1.ExtractComponent = null;
            this.filtersControl1.Location = new System.Drawing.Point(6, 19);
            this.filtersControl1.MinimumSize = new System.Drawing.Size(507, 205);
            this.filtersControl1.Name = "filtersControl1";
            this.filtersControl1.Size = new System.Drawing.Size(579, 410);
            this.filtersControl1.TabIndex = 0;
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.avDate1);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.vTextBox1);
            this.vGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(591, 77);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Informations sur l'inventaire";
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.filtersControl1);
            this.vGroupBox2.Location = new System.Drawing.Point(0, 83);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Padding = new System.Windows.Forms.Padding(6);
            this.vGroupBox2.Size = new System.Drawing.Size(591, 435);
            this.vGroupBox2.TabIndex = 1;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Données concernées par l'inventaire";
            // 
            // vCheckBoxInvPrivate
            // 
            this.vCheckBoxInvPrivate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.vCheckBoxInvPrivate.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxInvPrivate.ImageFromIconPack = null;
            this.vCheckBoxInvPrivate.Location = new System.Drawing.Point(167, 524);
            this.vCheckBoxInvPrivate.Name = "vCheckBoxInvPrivate";
            this.vCheckBoxInvPrivate.Size = new System.Drawing.Size(418, 16);
            this.vCheckBoxInvPrivate.TabIndex = 3;
            this.vCheckBoxInvPrivate.Text = "Inventaire privé (NE SERA PAS CONSERVE EN CAS DE SYNCHRONISATION)";
            this.vCheckBoxInvPrivate.UseVisualStyleBackColor = true;
            // 
            // InvPreparationCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vCheckBoxInvPrivate);
            this.Controls.Add(this.vCheckBoxKeepQty);
            this.Controls.Add(this.vGroupBox2);
            this.Controls.Add(this.vGroupBox1);
            this.Name = "InvPreparationCtrl";
            this.Size = new System.Drawing.Size(591, 540);
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.vGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
