/*
 * Month picker built on a drop-down list of the twelve month names, each translated through
 * LoadPack, with combo index 0 as January. Value converts between the combo index and a month
 * number from 1 to 12. Any selection change raises DataChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using LoadResources;

using MelnoBex;

namespace RenraLix
{
    /// <summary>
    /// Contrôle ComboboxMonth
    /// </summary>

    /// <exclude />
    public class AvComboMonth : VUserControl, IHotModifiableCtrl
    {
        private System.ComponentModel.IContainer components = null;
        private MelnoBex.VComboBox vComboBox1;

        /// <summary>
        /// Retourne ou définit le mois sélectionné (1-janvier à 12-décembre)
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Value
        {
            get
            {
                // Index plus one, so index 0 gives 1 for January and index 11 gives 12; with
                // nothing selected it gives 0.
                return (this.vComboBox1.SelectedIndex + 1);
            }
            set
            {
                // Accepts 0 to 12, and 0 maps to index -1, which clears the selection. Values
                // outside that range throw a translated ArgumentException.
                if (value > -1 && value < 13)
                    this.vComboBox1.SelectedIndex = value - 1;
                else
                    throw new System.ArgumentException(LoadPack.Translate("Index de mois invalide!"));
            }
        }

        /// <summary>
        /// Constructeur et initialisation des mois 
        /// </summary>
        public AvComboMonth()
        {
            InitializeComponent();

            // The order of this array fixes the index-to-month mapping that Value relies on.
            vComboBox1.Items.AddRange(new string[]{LoadPack.Translate("Janvier"),
                                                           LoadPack.Translate("Février"),
                                                           LoadPack.Translate("Mars"),
                                                           LoadPack.Translate("Avril"),
                                                           LoadPack.Translate("Mai"),
                                                           LoadPack.Translate("Juin"),
                                                           LoadPack.Translate("Juillet"),
                                                           LoadPack.Translate("Août"),
                                                           LoadPack.Translate("Septembre"),
                                                           LoadPack.Translate("Octobre"),
                                                           LoadPack.Translate("Novembre"),
                                                           LoadPack.Translate("Décembre")});
            // Selected before the handler is attached, so construction raises no DataChanged.
            this.vComboBox1.SelectedIndex = 0;
            vComboBox1.SelectedIndexChanged+=new EventHandler(vComboBox1_SelectedIndexChanged);
        }

        void vComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(_DataChanged != null)
                _DataChanged(this, EventArgs.Empty);
        }

        private event System.EventHandler _DataChanged;
        public event System.EventHandler DataChanged
        {
            add { _DataChanged+=value; }
            remove { _DataChanged-=value; }
        }

        public void SelectToCorrect()
        {
            // Selects the combo box text so the user can correct it.
            this.vComboBox1.SelectAll();
        }

        /// <summary>
        /// Raises DataChanged without a selection change.
        /// </summary>
        public void OnDataChanged()
        {
            if (_DataChanged != null)
                _DataChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Releases the designer container, if there is one, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.vComboBox1 = new MelnoBex.VComboBox();
            this.SuspendLayout();
            // 
            // vComboBox1
            // 
            this.vComboBox1.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            this.vComboBox1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vComboBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vComboBox1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vComboBox1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vComboBox1.FormattingEnabled = true;
            this.vComboBox1.Location = new System.Drawing.Point(0, 0);
            this.vComboBox1.Name = "vComboBox1";
            this.vComboBox1.Size = new System.Drawing.Size(121, 21);
            this.vComboBox1.TabIndex = 0;
            // 
            // AvComboMonth
            // 
            this.Controls.Add(this.vComboBox1);
            this.MaximumSize = new System.Drawing.Size(10000, 21);
            this.MinimumSize = new System.Drawing.Size(10, 21);
            this.Name = "AvComboMonth";
            this.Size = new System.Drawing.Size(121, 21);
            this.ResumeLayout(false);
        }
    }
}
