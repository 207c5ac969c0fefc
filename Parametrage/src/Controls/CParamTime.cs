using System;
using System.Collections.Generic;

using System.Windows.Forms;

using TemplateObjet.ParamsControl;

namespace Parametrage.Controls
{
    /// <summary>
    /// Classe qui permet de créer ou de mettre à jour un control de paramétrage affichant un DateTime
    /// affichant uniquement l'heure.
    /// Ce type de parametre ne peux évidemment contenir que des DateTime affichant l'heure.
    /// Ce lien doit se faire dans la procedure d'appel des parametres sinon l'affiche ne sera pas 
    /// identique pour tous les utilisateurs.
    /// </summary>
    internal class CParamTime : CParam
    {
        /// <summary>
        /// Constructeur à utiliser pour initialiser un nouveau objet, lorsque l'on a
        /// ni panel, ni toltip, ni indexTab
        /// </summary>
        /// <param name="definition">Parametre</param>
        /// <param name="valeurs">Valeur du parametre</param>
        /// <param name="ListDesControlParametre">Liste des controls de parametrage (doit etre remplie apres coup)</param>
        public CParamTime(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        /// <summary>
        /// Affecte la valeur du control
        /// </summary>
        public override object SetParametre
        {
            // Call only after ConstructControl, since the picker does not exist before it. Setting
            // Value raises ValueChanged, so ParamValue and the caller's handler follow this new
            // value.
            set { vDateTimePicker1.Value = Convert.ToDateTime(value); }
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

            this.vDateTimePicker1 = new MelnoBex.VDateTimePicker();
            MelnoBex.VLabel vLabel1 = new MelnoBex.VLabel();

            //Panel
            this.GeneratedControl.Size = new System.Drawing.Size(264, 28);

            //vDateTimePicker1
            this.vDateTimePicker1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vDateTimePicker1.Location = new System.Drawing.Point(74, 0);
            this.vDateTimePicker1.Size = new System.Drawing.Size(174, 21);
            this.vDateTimePicker1.TabIndex = 0;
            this.vDateTimePicker1.Format = DateTimePickerFormat.Time;
            // Spin buttons instead of the calendar drop-down, which is of no use when only the
            // time is shown.
            this.vDateTimePicker1.ShowUpDown = true;
            // The stored value is loaded before ValueChanged is hooked below, so the initial load
            // raises neither handler. A string that does not parse as a date makes
            // Convert.ToDateTime throw.
            this.vDateTimePicker1.Value = Convert.ToDateTime(ParamValue);
            if (toolTip != null) toolTip.SetToolTip(this.vDateTimePicker1, Definition.Description);

            //vLabel1
            vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            vLabel1.Location = new System.Drawing.Point(0, 4);
            vLabel1.Size = new System.Drawing.Size(58, 20);
            vLabel1.TabIndex = 1;
            vLabel1.Text = Definition.Title;
            if (toolTip != null) toolTip.SetToolTip(vLabel1, Definition.Description);


            this.GeneratedControl.Controls.Add(vLabel1);
            this.GeneratedControl.Controls.Add(this.vDateTimePicker1);
            // 8-pixel margin on each side of the parent's display area. For example, a display
            // width of 300 gives a panel 284 wide.
            this.GeneratedControl.Location = new System.Drawing.Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            this.GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
            // Replaces the height of 28 given by Size above. The returned step is computed from
            // this value.
            this.GeneratedControl.Height = 24;
            this.GeneratedControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GeneratedControl.Tag = this;



            // Handlers run in subscription order, so ParamValue is already updated when
            // myEventHandler runs.
            this.vDateTimePicker1.ValueChanged += new EventHandler(vDateTimePicker1_ValueChanged);
            if (myEventHandler != null)
                this.vDateTimePicker1.ValueChanged += myEventHandler;
            this.GeneratedControl.Enabled = Right;
            this.GeneratedControl.TabIndex = TabIndex++;
            pParent.Controls.Add(this.GeneratedControl);

            // 24 + 8 = 32. Since the panel sits at WhereIAm + 8, the next one starts 8 pixels
            // below this one.
            return (this.GeneratedControl.Height + 8);
        }

        /// <summary>
        /// Recuperre la nouvelle valeur du control de saisie
        /// </summary>
        /// <param name="sender">VDateTimePicker</param>
        /// <param name="e">Arg</param>
        void vDateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            // Text follows the Time format set above, so the value kept is the time as displayed.
            // It is read back through Convert.ToDateTime on the next construction.
            ParamValue = ((MelnoBex.VDateTimePicker)sender).Text;
        }


        #region Attibut supplémentaire

        /// <summary>
        /// Control DateTimePicker en cas de changement de valeur
        /// </summary>
        private MelnoBex.VDateTimePicker vDateTimePicker1;
        #endregion


    }
}
