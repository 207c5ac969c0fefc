using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using RenraLix;
using TemplateObjet.ParamsControl;

namespace Parametrage.Controls
{
    /// <summary>
    /// Paramètre choisi dans une table de la base par un AvRechFile (RenraLix) : la valeur du
    /// paramètre est la référence (Choix) de l'enregistrement choisi. Chaque sous-classe fixe la
    /// table et la valeur de départ dans UpdateControl.
    /// </summary>
    public abstract class CParamRenraLix : CParam
    {
        protected AvRechFile AvRechFile;

        public override object SetParametre
        {
            set
            {
                AvRechFile.Choix = (string)value;
            }
        }

        public CParamRenraLix(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        /// <summary>
        /// Fixe la table de recherche et la valeur affichée au départ.
        /// </summary>
        protected abstract void UpdateControl(AvRechFile AvRechFile);

        /// <summary>
        /// Affiche le libellé de l'enregistrement dont la référence est la valeur du paramètre.
        /// </summary>
        protected void AffichageLibelle()
        {
            AvRechFile.Choix = Convert.ToString(ParamValue);
        }

        /// <summary>
        /// Libellé à gauche, AvRechFile à droite, dans un PanelIndicateur ; retourne la hauteur
        /// utilisée.
        /// </summary>
        public override int ConstructControl(Control pParent, VTooltip toolTip, ref int TabIndex, int WhereIAm, EventHandler myEventHandler, bool Right)
        {
            _OriginalEnabledFlag = Right;

            GeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);
            AvRechFile = new AvRechFile();
            VLabel vLabel1 = new VLabel();

            GeneratedControl.Size = new Size(264, 28);

            AvRechFile.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            AvRechFile.Location = new Point(104, 0);
            AvRechFile.Size = new Size(144, 24);
            AvRechFile.TabIndex = 0;
            if (toolTip != null) toolTip.SetToolTip(AvRechFile, Definition.Description);

            vLabel1.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            vLabel1.Location = new Point(0, 4);
            vLabel1.Size = new Size(88, 20);
            vLabel1.TabIndex = 1;
            vLabel1.Text = Definition.Title;
            if (toolTip != null) toolTip.SetToolTip(vLabel1, Definition.Description);

            GeneratedControl.Controls.Add(vLabel1);
            GeneratedControl.Controls.Add(AvRechFile);
            GeneratedControl.Location = new Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
            GeneratedControl.Height = 26;
            GeneratedControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            GeneratedControl.Tag = this;

            UpdateControl(AvRechFile);

            AvRechFile.DataValidated += new EventHandler(AvRechFile_DataValidated);
            if (myEventHandler != null)
                AvRechFile.DataValidated += myEventHandler;

            GeneratedControl.Enabled = Right;
            GeneratedControl.TabIndex = TabIndex++;
            pParent.Controls.Add(GeneratedControl);
            return GeneratedControl.Height + 8;
        }

        private void AvRechFile_DataValidated(object sender, EventArgs e)
        {
            ParamValue = ((AvRechFile)sender).Choix;
        }
    }
}
