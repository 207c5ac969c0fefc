using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using LienSGBDM.UIs;
using Browse;using Parametre;using Listes;using Filters;using InfosReaders;using MelnoBex;using System.Xml;using ObnoTor;using ExtractionWindow;using DesignProgress;using System.Diagnostics;


namespace RenraLix
{
	/// <summary>
	/// Contrôle de saisie formaté de n° de téléphone
	/// </summary>
	public class AvPhone : SchemaTextBox
	{
		#region Variables privées

		/// <summary>
		/// Numéro de téléphone sous sa forme SQL
		/// </summary>
		private string _Number = "";

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Propriétés

		/// <summary>
		/// Numéro de téléphone sous sa forme SQL
		/// </summary>
		public string Number
		{
			get
			{
				return _Number;
			}
			// Setting the number always rewrites Text in display form using the current user's
			// settings, so Text and Number stay in step.
			set
			{
				_Number = value;
				Text = RepCommon.ProcedureFormatage.DisplayNumber(Parametre.CurrentUser.Params, _Number);
			}
		}
		#endregion
		#region Fonctions Publics
		public AvPhone()
		{
			InitializeComponent();

			// Normalizing on Validated rather than on each keystroke lets the user type freely;
			// Number is only refreshed once the control loses focus and validation passes.
			this.Validated += new EventHandler(PhoneBox_Validated);
		}

		#endregion
		#region Fonctions Private

		private void PhoneBox_Validated(object sender, System.EventArgs e)
		{
			// Trimmed text is converted to the database form, then the Number setter reformats
			// Text for display, so a typed number is shown reformatted after leaving the box.
			Number = RepCommon.StringSQL.PhoneNumberToSQL(this.Text.Trim());
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur de composants
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#endregion
	}
}
