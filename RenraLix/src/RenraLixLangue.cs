/*
 * Keeps a text box and a LocalizableString in step, one text per culture, with the culture taken
 * from a linked AvLangage selector. When the selector's culture changes, the box loads that
 * culture's text. When the box text changes, it is written back under the selector's current
 * culture. Without a selector, neither direction happens.
 */
using LoadResources;
using System;
using MelnoBex;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace RenraLix
{
    public class RenraLixLangue : VTextBox
    {
        LocalizableString _LangElement = new LocalizableString();

        AvLangage _LangageSelector = null;
        [Browsable(true)]
        [Description("Lie cet objet au sélecteur de langue de la fenêtre"), Category("Lien")]
        public AvLangage LangageSelector
        {
            get
            {
                return _LangageSelector;
            }
            set
            {
                // The old selector is unhooked first so a relinked control does not react to both
                // selectors.
                if (_LangageSelector != null)
                {
                    _LangageSelector.SelectedCultureChanged -= this._LangageSelector_SelectedCultureChanged;
                }
                _LangageSelector = value;
                if (_LangageSelector != null)
                {
                    _LangageSelector.SelectedCultureChanged += this._LangageSelector_SelectedCultureChanged;
                }
            }
        }

        [Category("Lien"), Browsable(true), Description("Lie cet objet à un objet de langage utilisé pour la sauvegarde")]
        public LocalizableString LangElement
        {
            get
            {
                return _LangElement;
            }
            set
            {
                _LangElement = value;
                // Null is replaced by an empty LocalizableString, so the element is never null
                // after this setter.
                if (_LangElement == null)
                {
                    _LangElement = new LocalizableString();
                }
                if (_LangElement != null && _LangageSelector != null)
                {
                    // If this changes the text, TextChanged writes the same value back under the
                    // same culture.
                    this.Text = _LangElement[_LangageSelector.SelectedCulture];
                }
            }
        }

        void _LangageSelector_SelectedCultureChanged(AvLangage Source, CultureInfo CultureSelected)
        {
            if (_LangElement != null)
            {
                this.Text = _LangElement[CultureSelected];
            }
        }

        public RenraLixLangue()
        {
            this.TextChanged += new EventHandler(RenraLixLangue_TextChanged);
        }

        void RenraLixLangue_TextChanged(object sender, EventArgs e)
        {
            if (_LangElement != null && _LangageSelector != null)
            {
                // Each edit overwrites only the entry for the culture selected at that moment,
                // leaving the other cultures' texts untouched.
                _LangElement[_LangageSelector.SelectedCulture] = this.Text;
            }
        }

    }
}
