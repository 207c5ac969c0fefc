/*
 * A domain up-down that raises DataChanged whenever its text changes, whether from the control's
 * own TextChanged or from a call to OnDataChanged. Each time it turns visible, it reapplies the
 * current user's theme input color, with TagVisible filtering out every other visibility change.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using utilitaires;  

namespace MelnoBex
{
	public class VDomainUpDown : DomainUpDown, IHotModifiableCtrl , TemplateObjet.IUpdateIU
	{
        #region Evenements

        private System.EventHandler dataChanged;
        [Category("Rensaren Event")]
        [Description("Evénement produit lorsque la valeur principale du contrôle change")]
        [Browsable(true)]
        public event System.EventHandler DataChanged
        {
            // Synchronized makes add and remove lock on the instance, so handlers subscribed from
            // two threads at once are not lost.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                dataChanged = (System.EventHandler)System.Delegate.Combine(dataChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                dataChanged = (System.EventHandler)System.Delegate.Remove(dataChanged, value);
            }
        }
        #endregion
        
        public void SelectToCorrect()
        {
            
        }
        public void OnDataChanged()
        {
            // Si on a informé l’envoi, on le fait :
            if (dataChanged != null)
                dataChanged(this, EventArgs.Empty);
        }

        private bool _TagVisible;

        public VDomainUpDown()
        {

			this.SetStyle(ControlStyles.AllPaintingInWmPaint |ControlStyles.OptimizedDoubleBuffer,true);
			InitializeComponent();
			// Any text change, typed or set in code, raises DataChanged.
			this.TextChanged+= new EventHandler(VDomainUpDown_TextChanged);

        }

        private void VDomainUpDown_TextChanged(object sender, EventArgs e)
        {
            if (dataChanged != null)
                dataChanged(this, EventArgs.Empty);

        }

		#region code généré
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.VisibleChanged += new System.EventHandler(this.VDomainUpDown_VisibleChanged);
			this.ResumeLayout(false);
		}
	#endregion
		/// <summary>
		/// True only on a change to visible since the last read. Going from hidden to shown returns
		/// true and records it; going from shown to hidden records false and returns false.
		/// </summary>
		protected bool TagVisible
		{
			get
			{
				if (_TagVisible != this.Visible)
				{
					_TagVisible = this.Visible;
					return this.Visible;
				}
				return false;
			}
		}
		private void VDomainUpDown_VisibleChanged(object sender, System.EventArgs e)
		{
			if (TagVisible == true)
			{
				UpdateIU();
			}
		}
        public virtual void UpdateIU()
        {
			// In design mode the theme is not read and ForeColor keeps its value.
			if (Parametre.Params.DesignMode)
				return;

			this.ForeColor=Parametre.CurrentUser.Params.Theme.ParamsCouleurSaisie;
        }
	}
}
