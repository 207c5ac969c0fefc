using System;
using GestionBase.ClassWrite;
using DesignProgress;
using MelnoBex;
using TemplateRecord;
using LienSGBDM.UIs;
using ObnoTor;

namespace Clients
{
    /// <summary>
    /// Edit form for one barcode row of the code table, used both to add and to change a customer
    /// barcode.
    /// </summary>
    public class ModifCodeBarre : RecordMemTClassWrite
    {
        #region Variables
        private GestionBase.ClassWrite.TCode _Code;
        private GestionBase.ClassWrite.TCodes _Codes;
        private System.ComponentModel.IContainer components;
        private MelnoBex.VLabel vLabel3;
        private LienSGBDM.UIs.SchemaTextBox vTextBox1;
        #endregion

        #region Procédures générées par le Concepteur Windows Form
        /// <summary>
        /// Constructeur
        /// </summary>
        public ModifCodeBarre()
        {
            InitializeComponent();
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Revoie le nom de la table Code
        /// </summary>
        /// <returns></returns>
        protected override string GetSQLTableName()
        {
            return "code";
        }

        /// <summary>
        /// Donne le titre de la fenêtre en cas de création
        /// </summary>
        /// <returns></returns>
        protected override string GetTitleOnCreate()
        {
            return "Ajout d'un code barres";
        }

        /// <summary>
        /// Donne le titre de la fenêtre en cas de modification
        /// </summary>
        /// <returns></returns>
        protected override string GetTitleOnUpdate()
        {
            return "Changement d'un code barres";
        }

        /// <summary>
        /// Revoie le blanc de la classe en mode création
        /// </summary>
        /// <returns></returns>
        protected override GestionBase.ClassWrite.TClassWrite CreationTClassWrite()
        {
            // New records are always created with the clients code type. The type is not editable
            // on this form.
            this._Code = new GestionBase.ClassWrite.TCode();
            this._Code.Type = RepCommon.TTypeDeCode.Client;

            return this._Code;
        }

        /// <summary>
        /// Renvoie l'enregistrement à modifier
        /// </summary>
        /// <param name="LoadingTraitment"></param>
        /// <returns></returns>
        protected override GestionBase.ClassWrite.TClassWrite ModificationTClassWrite(Traitment LoadingTraitment)
        {
            // In modification the form works on the reference record itself. It must be a TCode or
            // the cast throws.
            this._Code = (GestionBase.ClassWrite.TCode)this._Reference;

            return this._Code;
        }

        /// <summary>
        /// Ouvre les différents objets
        /// </summary>
        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
        }

        /// <summary>
        /// Vérifie que le formulaire est correctement rempli
        /// </summary>
        /// <returns></returns>
        protected override bool CheckData()
        {
            bool Retour = true;

            // Only an empty field is rejected; spaces pass. The hotspot marks the box with the
            // message identified by that number.
            if (this.vTextBox1.Text == "")
            {
                new VCtrlHotSpot(this.vTextBox1, 150994945);
                Retour = false;
            }

            return Retour;
        }

        /// <summary>
        /// Charge les données dans les objets
        /// </summary>
        /// <param name="LoadedData"></param>
        protected override void DataLoaded(object LoadedData)
        {
            // Loaded data must be a TCode. Only its Code value is shown.
            GestionBase.ClassWrite.TCode NewRef = (GestionBase.ClassWrite.TCode)LoadedData;
            this.vTextBox1.Text = NewRef.Code;
        }

        /// <summary>
        /// Implémente l'enregistrement en cours à partir des objets
        /// </summary>
        /// <param name="TModule"></param>
        protected override void Implementation(GestionBase.ClassWrite.TClassWrite TModule)
        {
            GestionBase.ClassWrite.TCode _code = (GestionBase.ClassWrite.TCode)TModule;

            // The typed text is copied back into the record as its Code.
            _code.Code = this.vTextBox1.Text;
        }

        /// <summary>
        /// Mets à jour la liste bindingSource du Browse
        /// </summary>
        /// <param name="Data"></param>
        public override void SetBrowseContext(object Data)
        {
            // The browse list is kept both as TCodes and in the base _ClassWrites field. Data must
            // be a TCodes or the cast throws.
            this._Codes = (GestionBase.ClassWrite.TCodes)Data;
            this._ClassWrites = this._Codes;
        }
        #endregion

        #region Code généré par le Concepteur Windows Forms

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vLabel3 = new MelnoBex.VLabel();
            this.vTextBox1 = new LienSGBDM.UIs.SchemaTextBox();
            this.SuspendLayout();
            // 
            // vLabel3
            // 
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(3, 12);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(64, 13);
            this.vLabel3.TabIndex = 0;
            this.vLabel3.Text = "&Code barres";
            // 
            // vTextBox1
            // 
            this.vTextBox1.Champs = "code";
            this.vTextBox1.FileSchema = this.TableSchema;
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(134, 9);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(205, 20);
            this.vTextBox1.TabIndex = 1;
            // 
            // ModifCodeBarre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.vTextBox1);
            this.Controls.Add(this.vLabel3);
            this.Name = "ModifCodeBarre";
            this.Size = new System.Drawing.Size(348, 38);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
