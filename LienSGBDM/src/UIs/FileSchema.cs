using System;
using System.ComponentModel;

using MelnoBex;
using TemplateObjet;
using NetworkLayer;

using LoadResources;
using RepCommon;
using Parametre;
using logger;

namespace LienSGBDM.UIs
{
	/// <summary>
	/// Description résumée de FileSchema.
	/// </summary>
	public class FileSchema : System.ComponentModel.Component
	{
		private System.ComponentModel.IContainer components = null;
		
		#region Constructeurs
		public FileSchema()
		{
			// Cet appel est requis par le Concepteur de composants.
			InitializeComponent();
		}

		/// <summary> 
		/// Prend en charge la prise en charge pour un constructeur plus rapide
		/// </summary>
		public FileSchema(System.ComponentModel.IContainer container)
		{
			// Registering in the container makes the container dispose this component along with
			// its owner.
			container.Add(this);
			InitializeComponent();

		}
		#endregion

		#region Propriétés
		[Browsable(false)]
		public InfoTable InfoTable
		{
			get
			{
				return _InfoTable;
			}
		}

		[Category("Table"), DefaultValue(""), Description("Retourne ou définit la table associée à FileSchema"), Browsable(true)]
		public String Table
		{
			set
			{
				_Table = value;
                // Outside design mode the table is resolved immediately; in design mode only the
                // name is stored.
                if (!Params.DesignMode)
                {

                    try
                    {
						// Any failure, including an unknown table, is swallowed: InfoTable may
						// then be null or still hold the previous table, and the event is not
						// raised.
						_InfoTable = SGBDM.ListeConnexions.BaseSchema.ReturnObject(_Table);
                        if (_InfoTable == null)
                            throw new UEG_Exception(UEG_Exception.Erreurs.erreur, this._Table);
                        else
                        {
                            // Listeners (such as SchemaTextBox) are notified only when the lookup
                            // succeeds.
                            if (ChangementDeLaTable != null) ChangementDeLaTable(this, EventArgs.Empty);
                        }

                    }
                    catch
                    {
                    }
                }
			}
			get
			{
				return _Table;
			}
		}

		#endregion

		#region Variables privées

		private string _Table;
		protected internal InfoTable _InfoTable;
		
		#endregion

		#region Evenements
		[Category("Property Changed"), Description("Intervient lors du changement de la table")]
		public event EventHandler ChangementDeLaTable;
		#endregion

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
	}
}
