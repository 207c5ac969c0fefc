/*
 * Shows a drop-down list of cultures taken from one of three sources chosen by TypeList, sorted by
 * display name, with the current language or culture preselected. SearchCultures rebuilds the list
 * at construction and each time TypeList is set. It wraps each CultureInfo in a LangInfo so the
 * combo box shows its DisplayName. The control itself is the IComparer used for that sort.
 * Selection changes in the inner combo box are passed on through SelectedCultureChanged.
 * SelectedCulture falls back to the LoadPack current language or culture when nothing is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using Globalization = System.Globalization;
using LoadResources;

namespace RenraLix
{
    public class AvLangage : VUserControl, IComparer<Globalization.CultureInfo>
    {
        #region Composants

        /// <summary>
        /// Designer container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MelnoBex.VComboBox vComboBox1;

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
            this.vComboBox1.MaximumSize = new System.Drawing.Size(4000, 0);
            this.vComboBox1.MinimumSize = new System.Drawing.Size(100, 0);
            this.vComboBox1.Name = "vComboBox1";
            this.vComboBox1.Size = new System.Drawing.Size(139, 21);
            this.vComboBox1.TabIndex = 0;
            this.vComboBox1.SelectedIndexChanged += new System.EventHandler(this.vComboBox1_SelectedIndexChanged);
            // 
            // AvLangage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vComboBox1);
            this.MaximumSize = new System.Drawing.Size(4000, 21);
            this.MinimumSize = new System.Drawing.Size(100, 21);
            this.Name = "AvLangage";
            this.Size = new System.Drawing.Size(139, 21);
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructeur


        public AvLangage()
        {
            // The child combo box must exist before SearchCultures fills it.
            InitializeComponent();
            // Runs with _TypeCultures still at its default, so the list first holds
            // LoadPack.NeutralCultures.
            SearchCultures();
        }

        /// <summary>
        /// Rebuilds the list from the source chosen by _TypeCultures and sorts it by display name.
        /// It then preselects the entry matching the current language or culture. The constructor
        /// runs this with the default RensarenLanguages, the first member.
        /// </summary>
        private void SearchCultures()
        {
            // Clearing first keeps repeated TypeList changes from stacking entries.
            vComboBox1.Items.Clear();
            List<Globalization.CultureInfo> Resultats = new List<Globalization.CultureInfo>();
            // A value outside the three named members leaves the list empty.
            switch (_TypeCultures)
            {
                case AvLangageType.RensarenLanguages:
                    Resultats.AddRange(LoadPack.NeutralCultures);
                    break;
                case AvLangageType.RensarenRegions:
                    Resultats.AddRange(LoadPack.FormatCultures);
                    break;
                case AvLangageType.SystemCodesISO:
                    Resultats.AddRange(Globalization.CultureInfo.GetCultures(Globalization.CultureTypes.SpecificCultures));
                    break;
                default:
                    break;
            }

            // Passing this makes the sort use Compare below, which orders by DisplayName.
            Resultats.Sort(this);

            foreach (Globalization.CultureInfo culture in Resultats)
            {
                LangInfo infos = new LangInfo(culture);
                vComboBox1.Items.Add(infos);

                // Languages match on the two-letter code alone, so a current language with code
                // "fr" selects an entry whose code is "fr". Regions and ISO codes must match the
                // full IETF tag, such as "fr-FR". If several entries match, the last one added
                // stays selected.
                switch (_TypeCultures)
                {
                    case AvLangageType.RensarenLanguages:
                        if (culture.TwoLetterISOLanguageName == LoadResources.LoadPack.CurrentLangage.TwoLetterISOLanguageName)
                        {
                            // Setting SelectedItem here raises SelectedIndexChanged, so
                            // SelectedCultureChanged subscribers are notified during a rebuild.
                            vComboBox1.SelectedItem = infos;
                        }
                        break;
                    case AvLangageType.RensarenRegions:
                    case AvLangageType.SystemCodesISO:
                    default:
                        if (culture.IetfLanguageTag == LoadResources.LoadPack.CurrentCulture.IetfLanguageTag)
                        {
                            vComboBox1.SelectedItem = infos;
                        }
                        break;
                }
            }
        }

        #endregion

        #region Propriétés et méthodes

        /// <summary>
        /// Wrapper whose ToString gives the combo box its displayed text, while keeping the
        /// CultureInfo for SelectedCulture.
        /// </summary>
        private class LangInfo
        {
            public Globalization.CultureInfo Info;

            public LangInfo(Globalization.CultureInfo Info)
            {
                this.Info = Info;
            }

            public override string ToString()
            {
                return Info.DisplayName;
            }
        }

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedLangCode
        {
            get
            {
                // Reads through SelectedCulture, so with nothing selected it returns the fallback
                // culture's tag.
                return SelectedCulture.IetfLanguageTag;
            }
            set
            {
                // The match ignores case, so "EN-us" selects the entry tagged "en-US". With no
                // match the current selection stays as it was.
                string strValue = value.ToLower();

                foreach (LangInfo item in vComboBox1.Items)
                {
                    if (item.Info.IetfLanguageTag.ToLower() == strValue)
                    {
                        vComboBox1.SelectedItem = item;
                        break;
                    }
                }
            }
        }
 
        private AvLangageType _TypeCultures;
        public AvLangageType TypeList
        {
            get
            {
                return (_TypeCultures);
            }
            set
            {
                // Setting the type always rebuilds and reselects, even when the value is
                // unchanged.
                _TypeCultures = value;
                SearchCultures();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public Globalization.CultureInfo SelectedCulture
        {
            get
            {
                Globalization.CultureInfo CultureToReturn = null;
                if (vComboBox1.SelectedItem != null)
                    CultureToReturn = (vComboBox1.SelectedItem as LangInfo).Info;

                // Fallback by list type: languages return LoadPack.CurrentLangage, while regions
                // and ISO codes return LoadPack.CurrentCulture.
                if (CultureToReturn == null)
                {
                    switch (_TypeCultures)
                    {
                        case AvLangageType.RensarenLanguages:
                            CultureToReturn = LoadPack.CurrentLangage;
                            break;
                        case AvLangageType.RensarenRegions:
                        case AvLangageType.SystemCodesISO:
                            CultureToReturn = LoadPack.CurrentCulture;
                            break;
                    }
                }

                return CultureToReturn;
            }
        }

        public delegate void SelectedCultureChangedEventHandler(AvLangage Source, Globalization.CultureInfo CultureSelected);
        public event SelectedCultureChangedEventHandler SelectedCultureChanged;

        #endregion

        private void vComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedCultureChanged != null)
                SelectedCultureChanged(this, (vComboBox1.SelectedItem as LangInfo).Info);
        }

        #region IComparer<CultureInfo> Membres

        public int Compare(Globalization.CultureInfo x, Globalization.CultureInfo y)
        {
            // Culture-sensitive string comparison of the two display names.
            return x.DisplayName.CompareTo(y.DisplayName);
        }

        #endregion

        #region Enum

        public enum AvLangageType
        {
            /// <summary>
            /// The Description attributes carry a French label for each list type.
            /// </summary>
            [System.ComponentModel.Description("Langues supportées")]
            RensarenLanguages,
            [System.ComponentModel.Description("Régions supportées")]
            RensarenRegions,
            [System.ComponentModel.Description("Codes ISO supportés")]
            SystemCodesISO
        }

        #endregion
    }
}
