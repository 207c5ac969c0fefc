using System;
using System.Windows.Forms;
using System.ComponentModel;
using MelnoBex.Designers;
using System.Drawing.Design;

using System.Xml.XPath;
using utilitaires;
using LoadResources;
using Parametre;

namespace MelnoBex
{
    /// <summary>
    /// VDatePicker.
    /// </summary>
    /// <Date>15/07/2007</Date>
    public class VDateTimePicker : DateTimePicker,  IHotModifiableCtrl
    {

        /// <summary>
        /// Raised whenever Value changes, with this control as sender and empty arguments.
        /// </summary>
        [Browsable(true), Description("Evénement produit lorsque la valeur principale du contrôle change"), Category("Rensaren Event")]
        public event System.EventHandler DataChanged;

        /// <summary>
        /// le focus selectionne tout le texte par défaut 
        /// Mais des fois ce n'est pas ce qu'on veut
        /// </summary>
        public void SelectToCorrect()
        {
        }

        /// <summary>
        /// Lets callers raise DataChanged themselves, with the same arguments as a value change.
        /// </summary>
        public void OnDataChanged()
        {
            if (DataChanged != null)
                DataChanged(this, System.EventArgs.Empty);
        }

        public VDateTimePicker()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            // Subscribed after InitializeComponent so every later Value change is relayed through
            // DataChanged.
            this.ValueChanged += new EventHandler(MyValueChanged);
        }

        /// <summary>
        /// Relaie le changement de valeur par l'événement DataChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <Date>15/07/2007</Date>
        private void MyValueChanged(object sender, EventArgs e)
        {
            if (DataChanged != null)
                DataChanged(this, System.EventArgs.Empty);
        }
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support. Do not modify the content of this method!
		/// </summary>
		private void InitializeComponent()
		{
		}
        #endregion
    }
}
