/*
 * A dialog that lists the named colours that are opaque and not system colours, by their
 * translated names, with a preview panel that follows the selection. The constructor fills
 * _Couleurs and the list box in the same step, so an item's index in the list is its colour's
 * index in _Couleurs. Both the selection handler and ColorSelect rely on that. The Select button,
 * a double-click or Enter closes the form with OK, and Cancel or Escape closes it with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using MelnoBex.Templates;
using ObnoTor;
using LoadResources;

namespace RenraLix
{
    /// <summary>
    /// Colour picker that AvCouleurs opens when FenetreWindow is off: the named colours, each shown
    /// by its name in the user's language; Sélectionner closes it with OK and the chosen colour in
    /// ColorSelect.
    /// </summary>
    public class SelecteCouleur : VForm
    {
        private VListBox vListCouleurs;
        private Panel vApercu;
        private VButtonTemplate vBok;
        private VButtonTemplate vBannuler;
        /// <summary>
        /// Parallel to vListCouleurs.Items. Entries are unnamed ARGB colours.
        /// </summary>
        private List<Color> _Couleurs = new List<Color>();
        /// <summary>
        /// Stays Color.Empty until a colour is picked or ColorSelect is set.
        /// </summary>
        private Color _ColorSelect = Color.Empty;

        /// <summary>
        /// Name of a named colour (KnownColor) in the user's language.
        /// </summary>
        public static string ConvertLangueCouleur(string NomCouleur)
        {
            return LoadPack.Translate(NomCouleur);
        }

        /// <summary>
        /// Colour chosen in the list; set, it selects that colour when the list holds it.
        /// </summary>
        public Color ColorSelect
        {
            get { return _ColorSelect; }
            set
            {
                _ColorSelect = value;
                vApercu.BackColor = value;
                // The value is reduced to its ARGB value first, because Color equality also
                // compares names. A named colour would otherwise not match the unnamed entry
                // stored for the same shade.
                int Index = _Couleurs.IndexOf(Color.FromArgb(value.ToArgb()));
                // A colour not in the list still becomes ColorSelect and fills the preview, but
                // the list selection is left as it was.
                if (Index >= 0)
                {
                    // When the index changes, this raises SelectedIndexChanged, which replaces
                    // _ColorSelect with the stored unnamed colour.
                    vListCouleurs.SelectedIndex = Index;
                }
            }
        }

        public SelecteCouleur()
        {
            InitializeComponent();
            // Les couleurs nommées, sans les couleurs système ni la transparence.
            foreach (KnownColor Nom in Enum.GetValues(typeof(KnownColor)))
            {
                Color Couleur = Color.FromKnownColor(Nom);
                // The alpha test drops Transparent. The Contains check skips any name whose ARGB
                // value is already listed, so each shade appears once.
                if (!Couleur.IsSystemColor && Couleur.A == 255 && !_Couleurs.Contains(Color.FromArgb(Couleur.ToArgb())))
                {
                    _Couleurs.Add(Color.FromArgb(Couleur.ToArgb()));
                    // Added in the same step as the colour, which keeps both lists aligned.
                    vListCouleurs.Items.Add(ConvertLangueCouleur(Nom.ToString()));
                }
            }
        }

        private void InitializeComponent()
        {
            this.vListCouleurs = new VListBox();
            this.vApercu = new Panel();
            this.vBok = new VButtonTemplate();
            this.vBannuler = new VButtonTemplate();
            this.SuspendLayout();
            this.vListCouleurs.Location = new Point(8, 8);
            this.vListCouleurs.Size = new Size(200, 180);
            this.vListCouleurs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.vListCouleurs.SelectedIndexChanged += new EventHandler(this.vListCouleurs_SelectedIndexChanged);
            this.vListCouleurs.DoubleClick += new EventHandler(this.vBok_Click);
            this.vApercu.Location = new Point(216, 8);
            this.vApercu.Size = new Size(60, 60);
            this.vApercu.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.vApercu.BorderStyle = BorderStyle.FixedSingle;
            this.vBok.ButtonTemplate = VButtonTemplateType.Select;
            this.vBok.Location = new Point(104, 196);
            this.vBok.Click += new EventHandler(this.vBok_Click);
            this.vBannuler.ButtonTemplate = VButtonTemplateType.Cancel;
            this.vBannuler.Location = new Point(200, 196);
            this.vBannuler.Click += new EventHandler(this.vBannuler_Click);
            this.AcceptButton = this.vBok;
            this.CancelButton = this.vBannuler;
            this.ClientSize = new Size(284, 228);
            this.Controls.Add(this.vListCouleurs);
            this.Controls.Add(this.vApercu);
            this.Controls.Add(this.vBok);
            this.Controls.Add(this.vBannuler);
            this.Name = "SelecteCouleur";
            this.Text = LoadPack.Translate("Sélection d'une couleur");
            this.ResumeLayout(false);
        }

        private void vListCouleurs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When nothing is selected the index is -1, and the previous colour is kept.
            if (vListCouleurs.SelectedIndex >= 0)
            {
                _ColorSelect = _Couleurs[vListCouleurs.SelectedIndex];
                vApercu.BackColor = _ColorSelect;
            }
        }

        /// <summary>
        /// The list's double-click is also wired here, so double-clicking an item accepts it.
        /// </summary>
        private void vBok_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void vBannuler_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
