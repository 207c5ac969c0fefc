/*
 * Edits one EtiquetteField through a user control. SetField stores the field, and Bind copies its
 * values into the controls with _loading set, so control events do not write back during loading.
 * Each handler then writes one property, or a group of properties, into _Field and raises
 * ValueChanged. Name, lib and data changes also raise NameValueChanged, RefLibValueChanged or
 * DataUIDChanged so the host can react. Colours and gradient modes are always rewritten together
 * by UpdateColor, and bounds are rebuilt from all four numerics. Linking to data goes through the
 * SelectElements dialog and FillLibCombo, which lists the chosen element's SQLGetRowLibs queries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ObnoTor;
using TelleLio;
using MReportDesigner.UI.Manager;
using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using VReport;
using VReport.Constantes;
using VReport.Etiquette;
using VReport.Configuration;

namespace BaseSetup.Etiquettes
{
    public partial class FieldEtiquetteConfig : MelnoBex.VUserControl
    {
        /// <summary>
        /// Element collection that Bind searches for linked fields and that is passed to the
        /// selection dialog. Only the collection constructor sets it, and Bind needs it whenever
        /// the field's UID begins with "{".
        /// </summary>
        internal ManagedReports.Elements.EMElementsCollection _EMCollection;

        /// <summary>
        /// Field being edited. It is a fresh EtiquetteField until SetField replaces it, and every
        /// handler writes into it.
        /// </summary>
        private EtiquetteField _Field = new EtiquetteField();

        public FieldEtiquetteConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the controls exist before the collection is
        /// stored.
        /// </summary>
        public FieldEtiquetteConfig(ManagedReports.Elements.EMElementsCollection collection)
            : this()
        {
            _EMCollection = collection;
        }

        [Description("L'utilisateur a changé une valeur"), Category("Comportement")]
        public event System.EventHandler ValueChanged;
        [Description("L'utilisateur a changé le nom du champ"), Category("Comportement")]
        public event System.EventHandler NameValueChanged;
        [Description("L'utilisateur a changé le libellé d'une référence"), Category("Comportement")]
        public event System.EventHandler RefLibValueChanged;
        [Description("L'utilisateur a changé la donnée"), Category("Comportement")]
        public event System.EventHandler DataUIDChanged;

        /// <summary>
        /// Replaces the edited field and pushes all its values into the controls. Call it before
        /// the user edits; otherwise changes go to the default field.
        /// </summary>
        public void SetField(EtiquetteField field)
        {
            _Field = field;
            Bind();
        }

        /// <summary>
        /// NameValueChanged fires before the general ValueChanged, so a listener to both sees the
        /// name change first.
        /// </summary>
        private void OnNameChange()
        {
            if (NameValueChanged != null)
                NameValueChanged(this, EventArgs.Empty);
            OnValueChange();
        }
        private void OnRefLibChange()
        {
            if (RefLibValueChanged != null)
                RefLibValueChanged(this, EventArgs.Empty);
            OnValueChange();
        }
        private void OnValueChange()
        {
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises only DataUIDChanged. Callers that also need ValueChanged raise it themselves, as
        /// UpdateLib does.
        /// </summary>
        private void OnDataUIDChange()
        {
            if (DataUIDChanged != null)
                DataUIDChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// True while Bind copies _Field into the controls. Handlers that check it skip writing
        /// back and raising events, so loading a field does not mark it as changed.
        /// </summary>
        private bool _loading;
        private void Bind()
        {
            try
            {
                // Set inside the try so the finally block clears it even if a conversion below
                // throws.
                _loading = true;
                vTextBox1.Text = _Field.Name;
                // Enums cross over by number: the field's alignment becomes an int and is cast to
                // the combo's enum, and avComboBoxEnumA_DataChanged casts back the same way.
                avComboBoxEnumA.SelectedItem = (EtiquetteAlignment)Convert.ToInt32(_Field.Alignment);
                avComboBoxEnumAV.SelectedItem = (EtiquetteLineAlignment)Convert.ToInt32(_Field.LineAlignment);

                avComboBoxEnumBack.SelectedItem = (EtiquetteDegradMode)Convert.ToInt32(_Field.BackColorDegradeMode);
                avComboBoxEnumFore.SelectedItem = (EtiquetteDegradMode)Convert.ToInt32(_Field.ForeColorDegradeMode);
                avComboBoxEnumFrame.SelectedItem = (EtiquetteDegradMode)Convert.ToInt32(_Field.FrameColorDegradeMode);

                avComboBoxEnumMoney.SelectedItem = _Field.Symbole;

                vCheckBox2.Checked = _Field.KeepArticleRef;
                vCheckBoxAutoCesure.Checked = _Field.AutoCesure;

                avCouleursBackColor1.Color = _Field.BackColor1.ToGdiColor();
                avCouleursBackColor2.Color = _Field.BackColor2.ToGdiColor();
                // Any LibFormat other than Longest checks the box, which UpdateLib maps back to
                // Shortest.
                if (_Field.LibFormat == ReportLibFormat.Longest)
                    vCheckBox1.Checked = false;
                else
                    vCheckBox1.Checked = true;

                // Font
                System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
                // Each PDF style flag maps to the matching GDI flag. For example, Bold|Underline
                // becomes FontStyle.Bold|FontStyle.Underline; flags outside these four are not
                // carried over.
                if ((_Field.Font.Style & PdfSharp.Drawing.XFontStyleEx.Bold) > 0)
                    style |= System.Drawing.FontStyle.Bold;
                if ((_Field.Font.Style & PdfSharp.Drawing.XFontStyleEx.Italic) > 0)
                    style |= System.Drawing.FontStyle.Italic;
                if ((_Field.Font.Style & PdfSharp.Drawing.XFontStyleEx.Strikeout) > 0)
                    style |= System.Drawing.FontStyle.Strikeout;
                if ((_Field.Font.Style & PdfSharp.Drawing.XFontStyleEx.Underline) > 0)
                    style |= System.Drawing.FontStyle.Underline;
                // The GDI font is built from family name, size and style only; avFont1_DataChanged
                // does the reverse conversion.
                avFont1.SelectFont = new System.Drawing.Font(_Field.Font.FontFamily.Name, System.Convert.ToSingle(_Field.Font.Size),
                                                             style);

                avCouleursForeColor1.Color = _Field.ForeColor1.ToGdiColor();
                avCouleursForeColor2.Color = _Field.ForeColor2.ToGdiColor();

                avCouleursFrameColor1.Color = _Field.FrameColor1.ToGdiColor();
                avCouleursFrameColor2.Color = _Field.FrameColor2.ToGdiColor();
                // Written with the current culture's ToString, which
                // vTextBoxFrameWidth_DataChanged parses back with Convert.ToSingle under the same
                // culture.
                vTextBoxFrameWidth.Text = _Field.FrameWidth.ToString();

                vCheckBoxShadow.Checked = _Field.TxtShadow; 
                avRControlNumerique1.Value = Convert.ToDecimal(_Field.Orientation);
                avRControlNumerique2.Value = Convert.ToDecimal(_Field.Bounds.X);
                avRControlNumerique3.Value = Convert.ToDecimal(_Field.Bounds.Y);
                avRControlNumerique4.Value = Convert.ToDecimal(_Field.Bounds.Width);
                avRControlNumerique5.Value = Convert.ToDecimal(_Field.Bounds.Height);

                // A UID starting with "{" is treated as a link to an element of _EMCollection.
                // Anything else is a free name, which vTextBox1_Validated produces by copying Name
                // into FieldUID.
                if (_Field.FieldUID.StartsWith("{"))
                {
                    ManagedReports.Elements.EMElement el = null;
                    // A UID that is absent from the collection leaves el null. The field then
                    // still binds, with text-only transformations and an empty, disabled lib list.
                    if (_EMCollection.ContainsKey(_Field.FieldUID))
                    {
                        el = (ManagedReports.Elements.EMElement)_EMCollection[_Field.FieldUID];
                    }
                    // Transformation du texte
                    avComboBoxEnum3.Enabled = true;
                    if (el != null)
                    {
                        // Only transformations compatible with the element's type are offered. The
                        // filter runs before the stored value is selected, so that value is
                        // matched against the filtered list.
                        avComboBoxEnum3.Filter(ElementParameter.GetCompatibleTextTransformations(el.Type, true));
                    }
                    else
                    {
                        avComboBoxEnum3.Filter(ElementParameter.GetCompatibleTextTransformations(ElementFieldType.Texte, true));
                    }
                    avComboBoxEnum3.SelectedItem = _Field.TextTransformation;


                    FillLibCombo(el);
                    // A linked field takes its name from the element, so typing a name is
                    // disabled.
                    vTextBox1.Enabled = false;
                }
                else
                {
                    // An unlinked field has no transformation, so None is shown and the combo is
                    // locked.
                    avComboBoxEnum3.SelectedItem = TextTransformations.None;
                    avComboBoxEnum3.Enabled = false;

                    FillLibCombo(null);
                    vTextBox1.Enabled = true;
                }
            }
            finally
            {
                _loading = false;
            }
        }

        /// <summary>
        /// Runs when focus leaves the box, and is skipped while the box is disabled for linked
        /// fields. Renaming overwrites FieldUID as well, so the field becomes an unlinked name.
        /// </summary>
        private void vTextBox1_Validated(object sender, EventArgs e)
        {
            if (!_loading && vTextBox1.Enabled)
            {
                _Field.Name = vTextBox1.Text;
                _Field.FieldUID = _Field.Name;
                OnNameChange();
            }
        }

        private void vCheckBoxShadow_CheckedChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                _Field.TxtShadow = vCheckBoxShadow.Checked;
                OnValueChange();
            }
        }

        /// <summary>
        /// Reverse of the mapping in Bind: GDI style flags become PDF flags, starting from 0, which
        /// means no style bits.
        /// </summary>
        private void avFont1_DataChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                System.Drawing.FontStyle style = avFont1.SelectFont.Style;
                XFontStyle style2 = 0;
                if ((style & System.Drawing.FontStyle.Bold) > 0)
                    style2 |= XFontStyle.Bold;
                if ((style & System.Drawing.FontStyle.Italic) > 0)
                    style2 |= XFontStyle.Italic;
                if ((style & System.Drawing.FontStyle.Strikeout) > 0)
                    style2 |= XFontStyle.Strikeout;
                if ((style & System.Drawing.FontStyle.Underline) > 0)
                    style2 |= XFontStyle.Underline;

                _Field.Font = new XFont(avFont1.SelectFont.Name, avFont1.SelectFont.Size, style2);
                OnValueChange();
            }
        }

        private void avRControlNumerique1_DataChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                _Field.Orientation = System.Convert.ToSingle(avRControlNumerique1.Value);
                OnValueChange();
            }
        }

        /// <summary>
        /// The combo holds EtiquetteAlignment values; the cast to XStringAlignment relies on the
        /// two enums sharing numbers.
        /// </summary>
        private void avComboBoxEnumA_DataChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                _Field.Alignment = (XStringAlignment)avComboBoxEnumA.SelectedItem;
                OnValueChange();
            }
        }

        private void avComboBoxEnumAV_DataChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                _Field.LineAlignment = (XLineAlignment)avComboBoxEnumAV.SelectedItem;
                OnValueChange();
            }
        }

        /// <summary>
        /// Shared by all four coordinate numerics. It rebuilds the whole rectangle from the current
        /// values, so changing X to 12.50 keeps Y, width and height as shown.
        /// </summary>
        private void avRControlNumerique3_DataChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                _Field.Bounds = new System.Drawing.RectangleF(System.Convert.ToSingle(avRControlNumerique2.Value),
                                                              System.Convert.ToSingle(avRControlNumerique3.Value),
                                                              System.Convert.ToSingle(avRControlNumerique4.Value),
                                                              System.Convert.ToSingle(avRControlNumerique5.Value));
                OnValueChange();
            }
        }
        /// <summary>
        /// Text that Convert.ToSingle cannot parse, including an empty box, sets the width to 0
        /// instead of throwing. For example, "abc" gives 0 and "2" gives 2.
        /// </summary>
        private void vTextBoxFrameWidth_DataChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                try
                {
                    _Field.FrameWidth = System.Convert.ToSingle(vTextBoxFrameWidth.Text);
                }
                catch
                {
                    _Field.FrameWidth = 0;
                }
                OnValueChange();
            }
        }

        /// <summary>
        /// Rewrites all six colours and three gradient modes from the controls in one pass, so any
        /// colour or mode handler leaves _Field matching the display. Colours travel as ARGB ints;
        /// modes travel as ints cast to XLinearGradientMode.
        /// </summary>
        private void UpdateColor()
        {
            if (!_loading)
            {
                _Field.BackColor1 = XColor.FromArgb(avCouleursBackColor1.Color.ToArgb());
                _Field.BackColor2 = XColor.FromArgb(avCouleursBackColor2.Color.ToArgb());

                _Field.ForeColor1 = XColor.FromArgb(avCouleursForeColor1.Color.ToArgb());
                _Field.ForeColor2 = XColor.FromArgb(avCouleursForeColor2.Color.ToArgb());

                _Field.FrameColor1 = XColor.FromArgb(avCouleursFrameColor1.Color.ToArgb());
                _Field.FrameColor2 = XColor.FromArgb(avCouleursFrameColor2.Color.ToArgb());

                _Field.BackColorDegradeMode = (XLinearGradientMode)System.Convert.ToInt32(avComboBoxEnumBack.SelectedItem);
                _Field.ForeColorDegradeMode = (XLinearGradientMode)System.Convert.ToInt32(avComboBoxEnumFore.SelectedItem);
                _Field.FrameColorDegradeMode = (XLinearGradientMode)System.Convert.ToInt32(avComboBoxEnumFrame.SelectedItem);
                OnValueChange();
            }
        }

        #region Gestion des liaisons et de la lib

        /// <summary>
        /// Opens the element selection dialog owned by the hosting form. The choice arrives later
        /// through selector_SelectedElement, not as a return value.
        /// </summary>
        private void vButton1_Click(object sender, EventArgs e)
        {
            // ouverture de la sélection des données
            SelectElements fch = new SelectElements(_EMCollection, new List<string>(), false);
            fch.WantAll = true;
            fch.SelectedElement += new SelectElements.SelectedElementEventHandler(selector_SelectedElement);
            fch.ShowOwned(this.FindForm());
        }

        /// <summary>
        /// Links the field to the chosen element: name and UID are copied and the lib list is
        /// refilled. It then raises NameValueChanged and ValueChanged, followed by DataUIDChanged.
        /// </summary>
        void selector_SelectedElement(SelectElements Source, ManagedReports.Elements.EMElement SelectedElement)
        {
            // Déclenchement de l'ajout selon le type
            _Field.Name = SelectedElement.Name.ToString();
            _Field.FieldUID = SelectedElement.UID;
            // Chargement des libs
            FillLibCombo(SelectedElement);
            OnNameChange();
            OnDataUIDChange();
        }

        /// <summary>
        /// Clears the list first. A null element therefore leaves the list empty and disables the
        /// lib combo, its label and the money combo.
        /// </summary>
        private void FillLibCombo(ManagedReports.Elements.EMElement SelectedElement)
        {
            vComboBoxLib.Items.Clear();
            if (SelectedElement != null)
            {
                ManagedReports.Elements.EMSQLQuery lib_sel = null;
                foreach (ManagedReports.Elements.EMSQLQuery query in SelectedElement.SQLGetRowLibs)
                {
                    vComboBoxLib.Items.Add(query);
                    // Matching is by UID. If several queries share it, the last one wins, because
                    // the loop keeps overwriting lib_sel.
                    if (query.UID == _Field.FieldUIDLibs)
                        lib_sel = query;
                }

                vComboBoxLib.Enabled = true;
                vLabelLib.Enabled = true;


                // A currency symbol only applies to amounts and prices (the sheet puts it on Money
                // and UnitPrice data, 094 PlancheEtiquettesDataSet), so the symbol combo is enabled
                // for those types alone.
                if (SelectedElement.Type == ElementFieldType.Money || SelectedElement.Type == ElementFieldType.UnitPrice)
                {
                    avComboBoxEnumMoney.Enabled = true;
                }
                else
                {
                    avComboBoxEnumMoney.Enabled = false;
                }

                // When no query matches the stored FieldUIDLibs, the freshly cleared combo stays
                // without a selection.
                if (lib_sel != null)
                    vComboBoxLib.SelectedItem = lib_sel;
            }
            else
            {
                avComboBoxEnumMoney.Enabled = false;
                vComboBoxLib.Enabled = false;
                vLabelLib.Enabled = false;
            }
        }

        private void vComboBoxLib_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                // A null selection, as after Items.Clear, is ignored, so FieldUIDLibs keeps its
                // value.
                if (vComboBoxLib.SelectedItem != null)
                {
                    ManagedReports.Elements.EMSQLQuery query = (ManagedReports.Elements.EMSQLQuery)vComboBoxLib.SelectedItem;
                    _Field.FieldUIDLibs = query.UID;
                    OnRefLibChange();
                }
            }
        }

        #endregion

        /// <summary>
        /// Compares the stored colours before UpdateColor writes the new ones. If the two were
        /// equal, the second picker follows the first; for example, white/white changed to red
        /// becomes red/red.
        /// </summary>
        private void avCouleursFrameColor1_DataChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                if (_Field.FrameColor1 == _Field.FrameColor2)
                    avCouleursFrameColor2.Color = avCouleursFrameColor1.Color;

                // Mettre a jour les autres couleurs si aucun degradé
                UpdateColor();
            }
        }

        private void avCouleursFrameColor2_Load(object sender, EventArgs e)
        {
            if (!_loading)
            {
                UpdateColor();
            }
        }

        /// <summary>
        /// Same follow rule as for the frame: equal stored fore colours make the second picker copy
        /// the first before everything is saved.
        /// </summary>
        private void avCouleursForeColor1_DataChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                if (_Field.ForeColor1 == _Field.ForeColor2)
                    avCouleursForeColor2.Color = avCouleursForeColor1.Color;

                UpdateColor();
            }
        }

        private void avCouleursForeColor2_DataChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                UpdateColor();
            }
        }

        /// <summary>
        /// Same follow rule for the background pair, so a plain background stays plain when its
        /// first colour changes.
        /// </summary>
        private void avCouleursBackColor1_DataChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                if (_Field.BackColor1 == _Field.BackColor2)
                    avCouleursBackColor2.Color = avCouleursBackColor1.Color;

                UpdateColor();
            }
        }

        private void avCouleursBackColor2_DataChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                UpdateColor();
            }
        }

        private void avComboBoxEnumFrame_DataChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                // Mettre a jour les couleurs selon les nécessités
                UpdateColor();
            }
        }

        private void avComboBoxEnumFore_DataChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                // Mettre a jour les couleurs selon les nécessités
                UpdateColor();
            }
        }

        private void avComboBoxEnumBack_DataChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                // Mettre a jour les couleurs selon les nécessités
                UpdateColor();
            }
        }

        private void avComboBoxEnum3_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateLib();
        }

        private void vCheckBox1_Click(object sender, EventArgs e)
        {
            UpdateLib();
        }

        /// <summary>
        /// A checked box means Shortest, otherwise Longest. The transformation is read as an int
        /// and cast to TextTransformations, and both ValueChanged and DataUIDChanged are raised.
        /// </summary>
        private void UpdateLib()
        {
            if (!_loading)
            {
                if (vCheckBox1.Checked)
                    _Field.LibFormat = ReportLibFormat.Shortest;
                else
                    _Field.LibFormat = ReportLibFormat.Longest;
                _Field.TextTransformation = (TextTransformations)System.Convert.ToInt32(avComboBoxEnum3.SelectedItem);
                OnValueChange();
                OnDataUIDChange();
            }
        }

        private void vCheckBoxShadow_DataChanged(object sender, EventArgs e)
        {
            _Field.Symbole = (EtiquetteMoneyMode)avComboBoxEnumMoney.SelectedItem;
            OnNameChange();
        }

        /// <summary>
        /// The symbol is stored at once, even while _loading is set; only UpdateLib's notifications
        /// are gated.
        /// </summary>
        private void avComboBoxEnumMoney_DataChanged(object sender, EventArgs e)
        {
            _Field.Symbole = (EtiquetteMoneyMode)avComboBoxEnumMoney.SelectedItem;
            UpdateLib();
        }

        /// <summary>
        /// The assignment runs even during Bind, which writes back the value just copied from the
        /// field; UpdateLib then skips its events.
        /// </summary>
        private void vCheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            _Field.KeepArticleRef = vCheckBox2.Checked;
            UpdateLib();
        }

        /// <summary>
        /// Like vCheckBox2: the value is always stored, and the notification depends on _loading
        /// inside UpdateLib.
        /// </summary>
        private void vCheckBoxAutoCesure_CheckedChanged(object sender, EventArgs e)
        {
            _Field.AutoCesure = vCheckBoxAutoCesure.Checked;
            UpdateLib();
        }
    }
}
