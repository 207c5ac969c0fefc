/*
 * Builds a one-row composite control: a label, an enumeration drop-down list and a translated
 * Apply button, laid out left to right in a 336 by 24 area. Title, Enumeration and SelectedItem
 * read and write the inner label and list directly. The DropDown and SelectedIndexChanged events
 * are passed straight through to the list. A click on the button becomes EvAppliquer, and the
 * handler of that event decides what is configured.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using TemplateObjet.ParamsControl;

namespace Parametrage.Controls
{
    /// <summary>
    /// Choix d'une valeur d'énumération (titre, liste) et bouton "Appliquer" qui lance la
    /// configuration automatique (FonctionAutoConfigure) des autres paramètres de la page.
    /// Les événements de la liste sont ceux de la AvComboBoxEnum intérieure (elle en est
    /// l'émetteur) ; EvAppliquer a ce contrôle pour émetteur.
    /// </summary>
    public class AutoConfigure : VUserControl
    {
        /// <summary>
        /// Configure les autres paramètres d'après la valeur choisie.
        /// </summary>
        public delegate void FonctionAutoConfigure(AutoConfigure AutoConfigure, Dictionary<string, CParam> ListDesControlParametre, ParamsValues Valeurs);

        private VLabel vLabel;
        private AvComboBoxEnum avComboBoxEnum;
        private MelnoBex.Templates.VButtonTemplate vAppliquer;

        /// <summary>
        /// Après un clic sur "Appliquer"
        /// </summary>
        public event EventHandler EvAppliquer;

        public string Title
        {
            get { return vLabel.Text; }
            set { vLabel.Text = value; }
        }

        public string Enumeration
        {
            get { return avComboBoxEnum.Enumeration; }
            set { avComboBoxEnum.Enumeration = value; }
        }

        public object SelectedItem
        {
            get { return avComboBoxEnum.SelectedItem; }
            set { avComboBoxEnum.SelectedItem = value; }
        }

        /// <summary>
        /// The add and remove accessors store nothing here; handlers go onto the inner list, so
        /// removal works only with the same delegate instance that was added.
        /// </summary>
        public event EventHandler DropDown
        {
            add { avComboBoxEnum.DropDown += value; }
            remove { avComboBoxEnum.DropDown -= value; }
        }

        public event EventHandler SelectedIndexChanged
        {
            add { avComboBoxEnum.SelectedIndexChanged += value; }
            remove { avComboBoxEnum.SelectedIndexChanged -= value; }
        }

        public AutoConfigure()
        {
            vLabel = new VLabel();
            avComboBoxEnum = new AvComboBoxEnum();
            vAppliquer = new MelnoBex.Templates.VButtonTemplate();
            // Layout is suspended while the three children are positioned, and ResumeLayout(false)
            // at the end resumes it without forcing an immediate layout pass.
            SuspendLayout();

            vLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            vLabel.Location = new Point(0, 4);
            vLabel.Size = new Size(88, 20);
            vLabel.TabIndex = 2;

            // The list and button are anchored right and top, so they keep their distance from the
            // right edge when the control is widened, while the label, anchored on all sides,
            // takes up the extra width; at the default size the label spans 0 to 88, the list 104
            // to 248 and the button 252 to 332.
            avComboBoxEnum.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            avComboBoxEnum.DrawMode = DrawMode.OwnerDrawFixed;
            avComboBoxEnum.DropDownStyle = ComboBoxStyle.DropDownList;
            avComboBoxEnum.Location = new Point(104, 0);
            avComboBoxEnum.Size = new Size(144, 21);
            avComboBoxEnum.TabIndex = 0;

            vAppliquer.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            vAppliquer.Location = new Point(252, 0);
            vAppliquer.Size = new Size(80, 23);
            vAppliquer.TabIndex = 1;
            vAppliquer.Text = LoadResources.LoadPack.Translate("Appliquer");
            vAppliquer.Click += new EventHandler(vAppliquer_Click);

            Controls.Add(vLabel);
            Controls.Add(avComboBoxEnum);
            Controls.Add(vAppliquer);
            Size = new Size(336, 24);
            ResumeLayout(false);
        }

        private void vAppliquer_Click(object sender, EventArgs e)
        {
            // With no subscriber nothing happens; the sender passed is this control, not the
            // button.
            EvAppliquer?.Invoke(this, EventArgs.Empty);
        }
    }
}
