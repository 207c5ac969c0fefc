using System;
using System.Collections.Generic;

using System.Windows.Forms;

using TemplateObjet.ParamsControl;

namespace Parametrage.Controls
{
    /// <summary>
    /// Classe qui permet de créer ou de mettre à jour un control de paramétrage affichant du texte (une seule ligne)
    /// Ce type de parametre ne peux évidemment contenir que du text.
    /// Ce lien doit se faire dans la procedure d'appel des parametres sinon l'affiche ne sera pas 
    /// identique pour tous les utilisateurs.
    /// </summary>
    internal class CParamText : CParam
    {
        /// <summary>
        /// Constructeur à utiliser pour initialiser un nouveau objet, lorsque l'on a
        /// ni panel, ni toltip, ni indexTab
        /// </summary>
        /// <param name="definition">Parametre</param>
        /// <param name="valeurs">Valeur du parametre</param>
        /// <param name="ListDesControlParametre">Liste des controls de parametrage (doit etre remplie apres coup)</param>
        public CParamText(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        /// <summary>
        /// Affecte la valeur du control
        /// </summary>
        public override object SetParametre
        {
            // Call only after ConstructControl. A value that is neither a string nor null makes
            // the cast throw. Changing Text raises TextChanged, which updates ParamValue and the
            // caller's handler.
            set { this.vTextBox1.Text = (string)value; }
        }

        /// <summary>
        /// Appel la toute premiere fois
        /// </summary>
        /// <param name="pParent">Panel parent, où le control sera rajouter à sa liste de composant</param>
        /// <param name="toolTip">Control tolltip</param>
        /// <param name="TabIndex">Tabindex</param>
        /// <param name="WhereIAm">Y</param>
        /// <param name="myEventHandler">EventHandler (permet l'inclusion d'un nouveau evenement sur destruction du control)</param>
        /// <param name="Right">True=edition autorisée ; False=edition non autorisée</param>
        /// <returns>Le Y de la prochaine case</returns>
        public override int ConstructControl(Control pParent, MelnoBex.VTooltip toolTip,
            ref int TabIndex, int WhereIAm, EventHandler myEventHandler, Boolean Right)
        {
            _OriginalEnabledFlag = Right;
            GeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);

            this.vTextBox1 = new MelnoBex.VTextBox();
            MelnoBex.VLabel vLabel1 = new MelnoBex.VLabel();

            //Panel
            this.GeneratedControl.Size = new System.Drawing.Size(264, 28);

            //vTextBox
            this.vTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // The label spans 0 to 88 and the box spans 104 to 248, which leaves a 16-pixel gap
            // and keeps both within the 264-wide panel.
            this.vTextBox1.Location = new System.Drawing.Point(104, 0);
            this.vTextBox1.Size = new System.Drawing.Size(144, 21);
            this.vTextBox1.TabIndex = 0;
            // Set before TextChanged is hooked below, so loading the stored text raises neither
            // handler.
            this.vTextBox1.Text = (string)ParamValue;
            if (toolTip != null) toolTip.SetToolTip(this.vTextBox1, Definition.Description);

            //vLabel1
            vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            vLabel1.Location = new System.Drawing.Point(0, 4);
            vLabel1.Size = new System.Drawing.Size(88, 20);
            vLabel1.TabIndex = 1;
            vLabel1.Text = Definition.Title;
            if (toolTip != null) toolTip.SetToolTip(vLabel1, Definition.Description);


            this.GeneratedControl.Controls.Add(vLabel1);
            this.GeneratedControl.Controls.Add(this.vTextBox1);
            this.GeneratedControl.Location = new System.Drawing.Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            this.GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
            this.GeneratedControl.Height = 24;
            this.GeneratedControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GeneratedControl.Tag = this;



            // Own handler first, so ParamValue is current when myEventHandler runs.
            this.vTextBox1.TextChanged += new EventHandler(vTextBox1_TextChanged);
            if (myEventHandler != null)
                this.vTextBox1.TextChanged += myEventHandler;
            this.GeneratedControl.Enabled = Right;
            this.GeneratedControl.TabIndex = TabIndex++;
            pParent.Controls.Add(this.GeneratedControl);

            // 24 + 8 = 32, the amount the caller moves down for the next control.
            return (this.GeneratedControl.Height + 8);
        }

        /// <summary>
        /// Recuperre la nouvelle valeur de la saisie
        /// </summary>
        /// <param name="sender">VTextbox</param>
        /// <param name="e">Arg</param>
        void vTextBox1_TextChanged(object sender, EventArgs e)
        {
            // TextChanged fires on every keystroke, so ParamValue follows each edit, not just the
            // final one.
            ParamValue = ((MelnoBex.VTextBox)sender).Text;
        }


        #region Attibut supplémentaire

        /// <summary>
        /// Control Textbox en cas de changement de valeur
        /// </summary>
        private MelnoBex.VTextBox vTextBox1;
        #endregion


    }
}
