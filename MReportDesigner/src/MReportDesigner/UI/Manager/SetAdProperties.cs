using System;
using System.Windows.Forms;
using MelnoBex;
using MelnoBex.Templates;

namespace MReportDesigner.UI.Manager
{
    /// <summary>
    /// Permet de définir des propriétés avancées concernant l'edition
    /// </summary>
    public partial class SetAdProperties : ObnoTor.VForm
    {
        #region Propriétés

        /// <summary>
        /// Holds the value given to PublishDatas. Only OK replaces it with the control's value, so
        /// after Cancel it still holds the value that was passed in.
        /// </summary>
        private float _PhotoSize;
        /// <summary>
        /// Définit la taille des photos dans le texte, en mm
        /// </summary>
        public float PhotoSize
        {
            get { return _PhotoSize; }
        }

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur simple
        /// </summary>
        public SetAdProperties()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructeur avec les paramètres par défaut
        /// </summary>
        /// <param name="PhotoSize">Taille des photos dans le texte, en mm</param>
        public SetAdProperties(float PhotoSize)
            : this()
        {
            PublishDatas(PhotoSize);
        }

        /// <summary>
        /// Can be called again to reload the dialog. It overwrites both the stored size and the
        /// displayed value.
        /// </summary>
        public void PublishDatas(float PhotoSize)
        {
            // Recopie locale des valeurs
            _PhotoSize = PhotoSize;

            // The designer sets the control's Minimum to 5, so the value passed in should respect
            // the control's range.
            vNumericUpDown1.Value = (decimal)_PhotoSize;
        }

        #endregion

        #region Actions

        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void vButtonTemplate2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // The size is copied back only on OK. Cancel leaves PhotoSize as it was before the
            // dialog opened.
            _PhotoSize = (float)vNumericUpDown1.Value;
            Close();
        }

        #endregion
    }
}
