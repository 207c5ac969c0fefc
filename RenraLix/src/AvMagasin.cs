using System;
using System.ComponentModel;
using System.Windows.Forms;
using InfosReaders;
using LienSGBDM;
using MelnoBex;

namespace RenraLix
{
    /// <summary>
    /// Choix d'un magasin parmi ceux que le poste a chargés à la connexion (SGBDM.Magasins) : une
    /// case à cocher qui active le choix, et la liste des magasins. Choix rend le numéro du magasin
    /// choisi.
    /// </summary>
    public class AvMagasin : VUserControl
    {
        /// <summary>
        /// Présentation du contrôle.
        /// </summary>
        public enum TypeAvMagasin
        {
            Normal,
            Magasin
        }

        private System.ComponentModel.IContainer components = null;
        private VCheckBox vCheckBox;
        private VComboBox vComboBoxMagasins;
        private TypeAvMagasin _TMagasin = TypeAvMagasin.Normal;

        [Category("AvMagasin"), DefaultValue(TypeAvMagasin.Normal)]
        public TypeAvMagasin TMagasin
        {
            get { return _TMagasin; }
            set { _TMagasin = value; }
        }

        /// <summary>
        /// Cache la case à cocher : le choix est alors toujours actif.
        /// </summary>
        [Category("AvMagasin"), DefaultValue(false)]
        public bool HideCheckBox
        {
            get { return !vCheckBox.Visible; }
            set
            {
                vCheckBox.Visible = !value;
                vComboBoxMagasins.Left = value ? 0 : vCheckBox.Right;
                vComboBoxMagasins.Width = Width - vComboBoxMagasins.Left;
            }
        }

        /// <summary>
        /// Numéro du magasin choisi ; "" sans choix.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Choix
        {
            get
            {
                InfosMagasin Mag = vComboBoxMagasins.SelectedItem as InfosMagasin;
                return Mag == null ? "" : Mag.NoMagasin;
            }
            set
            {
                vComboBoxMagasins.SelectedItem = null;
                foreach (InfosMagasin Mag in vComboBoxMagasins.Items)
                    if (Mag.NoMagasin == value)
                        vComboBoxMagasins.SelectedItem = Mag;
            }
        }

        /// <summary>
        /// Named by 004 BaseSetup (ParamMagasinsc/d, the transfer store lists filtered by this
        /// control): the stores offered.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InfosMagasin[] MagasinsDispo
        {
            get
            {
                InfosMagasin[] Mags = new InfosMagasin[vComboBoxMagasins.Items.Count];
                vComboBoxMagasins.Items.CopyTo(Mags, 0);
                return Mags;
            }
        }

        /// <summary>
        /// Named by 004 BaseSetup: whether the store passes the filter of this control, that is
        /// every store while the choice is not active (box shown and unchecked), else the chosen one.
        /// </summary>
        public bool IsActif(InfosMagasin Mag)
        {
            if (Mag != null && _Inactifs.Contains(Mag.NoMagasin))
                return false;
            if (vCheckBox.Visible && !vCheckBox.Checked)
                return true;
            return Mag != null && Mag.NoMagasin == Choix;
        }

        public AvMagasin()
        {
            InitializeComponent();
            foreach (InfosMagasin Mag in SGBDM.Magasins)
                vComboBoxMagasins.Items.Add(Mag);
            if (vComboBoxMagasins.Items.Count > 0)
                vComboBoxMagasins.SelectedIndex = 0;
            vComboBoxMagasins.SelectedIndexChanged += delegate (object sender, EventArgs e)
            {
                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            };
        }

        private void vCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            vComboBoxMagasins.Enabled = vCheckBox.Checked;
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }

        private void vComboBoxMagasins_Format(object sender, ListControlConvertEventArgs e)
        {
            InfosMagasin Mag = e.ListItem as InfosMagasin;
            if (Mag != null)
                e.Value = TemplateObjet.API.FormatString.Style(Mag.Libelle);
        }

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
            this.vCheckBox = new VCheckBox();
            this.vComboBoxMagasins = new VComboBox();
            this.SuspendLayout();
            // 
            // vCheckBox
            // 
            this.vCheckBox.Location = new System.Drawing.Point(0, 2);
            this.vCheckBox.Name = "vCheckBox";
            this.vCheckBox.Size = new System.Drawing.Size(18, 17);
            this.vCheckBox.TabIndex = 0;
            this.vCheckBox.Checked = true;
            this.vCheckBox.CheckedChanged += new EventHandler(this.vCheckBox_CheckedChanged);
            // 
            // vComboBoxMagasins
            // 
            this.vComboBoxMagasins.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.vComboBoxMagasins.DropDownStyle = ComboBoxStyle.DropDownList;
            this.vComboBoxMagasins.FormattingEnabled = true;
            this.vComboBoxMagasins.Location = new System.Drawing.Point(18, 0);
            this.vComboBoxMagasins.Name = "vComboBoxMagasins";
            this.vComboBoxMagasins.Size = new System.Drawing.Size(189, 21);
            this.vComboBoxMagasins.TabIndex = 1;
            this.vComboBoxMagasins.Format += new ListControlConvertEventHandler(this.vComboBoxMagasins_Format);
            // 
            // AvMagasin
            // 
            this.Controls.Add(this.vComboBoxMagasins);
            this.Controls.Add(this.vCheckBox);
            this.Name = "AvMagasin";
            this.Size = new System.Drawing.Size(207, 21);
            this.ResumeLayout(false);
        }

        // Named by 031 Objectif and 009 FicheStock (as AvVendeur has them).

        /// <summary>
        /// Déclenché quand le choix change (magasin choisi, case cochée ou décochée).
        /// </summary>
        [Browsable(true), Category("Rensaren Event")]
        public event EventHandler DataChanged;

        /// <summary>
        /// Intitulé de la case à cocher.
        /// </summary>
        [Category("AvMagasin"), DefaultValue("")]
        public string Intitule
        {
            get { return vCheckBox.Text; }
            set { vCheckBox.Text = value; }
        }

        /// <summary>
        /// Largeur de la case à cocher et de son intitulé ; la liste prend le reste.
        /// </summary>
        [Category("AvMagasin")]
        public int LongueurIntitule
        {
            get { return vCheckBox.Width; }
            set
            {
                vCheckBox.Width = value;
                vComboBoxMagasins.Left = vCheckBox.Visible ? value : 0;
                vComboBoxMagasins.Width = Width - vComboBoxMagasins.Left;
            }
        }

        /// <summary>
        /// Magasin choisi ; null sans choix.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InfosMagasin SelectedMagasin
        {
            get { return vComboBoxMagasins.SelectedItem as InfosMagasin; }
            set { Choix = value == null ? "" : value.NoMagasin; }
        }

        /// <summary>
        /// Tous les magasins : le choix n'est pas actif (case décochée), comme IsActif le lit.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Checked
        {
            get { return !vCheckBox.Checked; }
            set { vCheckBox.Checked = !value; }
        }

        // Named by 009 FicheStock: the stores where the model stands are active, the others
        // stay in the list but no longer pass IsActif, until SetAllMagasinActive.
        private readonly System.Collections.Generic.List<string> _Inactifs = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Rend actifs tous les magasins du poste.
        /// </summary>
        public void SetAllMagasinActive()
        {
            _Inactifs.Clear();
        }

        /// <summary>
        /// Rend le magasin actif (Actif) ou inactif.
        /// </summary>
        public void SetActivity(InfosMagasin Mag, bool Actif)
        {
            _Inactifs.Remove(Mag.NoMagasin);
            if (!Actif)
                _Inactifs.Add(Mag.NoMagasin);
        }

        /// <summary>
        /// Named by 087 StockIdeal (BrowseStockIdeal.ResetBrowse): back to the state the control
        /// starts in, the first store of the post chosen and every store active.
        /// </summary>
        public void SetHome()
        {
            _Inactifs.Clear();
            if (vComboBoxMagasins.Items.Count > 0)
                vComboBoxMagasins.SelectedIndex = 0;
        }
    }
}
