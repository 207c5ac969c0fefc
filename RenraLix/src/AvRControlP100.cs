/*
 * Numeric control for percentages. The editor shows 0 to 100 with two decimals, while Donnee
 * exposes the matching fraction: reads divide the base value by 100 and writes multiply by 100.
 */
using System;
using System.Windows.Forms;
using Listes;

namespace RenraLix
{
	/// <summary>
	/// AvRControlP100.
	/// </summary>
	public class AvRControlP100 : AvRControlNumerique
	{
		#region Constructeur
		public AvRControlP100()
		{                                                                                                                                                                                                                                       
			InitializeComponent();
			// These limits apply to the displayed percentage, so Donnee ranges from 0 to 1.
			this.AvNumerique.Minimum = 0;
			this.AvNumerique.Maximum = 100;
			this.AvNumerique.DecimalPlaces = 2;

        }
		#endregion //
        #region Code généré par le Concepteur de composants


        #region DECLARATION des OBJETS et VARIABLES
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region INITIALISATION DU CONTROLE

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // AvRControlP100
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            components = new System.ComponentModel.Container();
        }
        #endregion


        #region Comportement propre à ce contrôle
        public override Object Donnee
        {
            // A base value of 12.5 reads back as 0.125.
            get { return (double)base.Donnee / 100; }
            // The value is converted with BListView.ConvertDouble and scaled, so setting 0.125
            // shows 12.5 in the editor.
            set { base.Donnee = BListView.ConvertDouble(value) * 100; }
        }
        #endregion Comportement propre à ce contrôle
	}
}
