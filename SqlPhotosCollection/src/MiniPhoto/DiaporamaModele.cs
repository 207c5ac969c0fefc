using System;
using System.ComponentModel;
using System.Windows.Forms;
using MelnoBex;
using System.Runtime.CompilerServices;

namespace SqlPhotosCollection.MiniPhoto
{
	/// <summary>
	/// Description résumée de DiaporamaModele.
	/// </summary>
	public class DiaporamaModele : Diaporama
	{
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Evenement sur le changement d'état alternatif de 'Photo Identique pour tous les critères'
		/// </summary>
		public event EventHandler EvChangeCheckPhotoModele = null;

		private MelnoBex.VMenuItem _Separateur;
		private MelnoBex.VMenuItem _EnregistrementModele;

		/// <summary>
		/// Permet de savoir dans les parametre si le diaporama vient des diaporamas par défaut
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool PhotoModele
		{
			// The flag is stored in the current user's comfort parameters, so it is shared by
			// every DiaporamaModele instance for that user and defaults to false.
			get
			{return (bool) Parametre.CurrentUser.ConfortParams.GetParam("DiaporamaModele", "Photo Identique", false );}
			set
			{Parametre.CurrentUser.ConfortParams.SetParam("DiaporamaModele", "Photo Identique", value );}
		}

		/// <summary>
		/// The two menu entries are appended to the inherited context menu, after the designer
		/// setup, so the base items come first.
		/// </summary>
		public DiaporamaModele()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			this._Separateur = new VMenuItem( "-" );
			this._EnregistrementModele = new VMenuItem( LoadResources.LoadPack.Translate("Photo identique pour tous les critères") );
			this._EnregistrementModele.Click += new EventHandler(this._EnregistrementModele_Click);
			// ActiveChecked is set so the entry can show a check mark that reflects PhotoModele.
			this._EnregistrementModele.ActiveChecked = true;
			// Séparateur
			this.vContextMenuStripSPC.MenuItems.AddRange(new VMenuItem[]{this._Separateur,this._EnregistrementModele});
			this.vContextMenuStripSPC.Popup += new EventHandler(this.vContextMenuStripSPC_Popup);

			// The base class raises DiaporamaBinding to get the instruction that links the
			// slideshow to the current reference.
			DiaporamaBinding += new NewDiaporamaBinding(DiaporamaModele_DiaporamaBinding);
		}

		private void DiaporamaModele_DiaporamaBinding( Diaporama Source, out RepGestionBase.Replication.Instruction InstructionToExecute )
		{
			// The flag picks the link target: the shared model sequence, or the Critmod row's
			// no_sequencephoto column for this reference only.
			if( PhotoModele )
				InstructionToExecute = GestionBase.Update.SequencePhotoModele( _Collection.No_Reference , Source.NoDiaporama );
			else
				InstructionToExecute = GestionBase.Update.SequencePhoto( "Critmod" , "no_sequencephoto" , _Collection.No_Reference , Source.NoDiaporama );
		}

		/// <summary> 
		/// Nettoyage des ressources utilisées.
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
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DiaporamaModele
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "DiaporamaModele";
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// Visibility and the check state are reset on every popup, because the flag can change
		/// elsewhere while the menu is closed.
		/// </summary>
		private void vContextMenuStripSPC_Popup(object sender, EventArgs e)
		{
			if( IsModifiable )
			{
				this._Separateur.Visible = true;
				this._EnregistrementModele.Visible = true;
			}
			else
			{
				this._Separateur.Visible = false;
				this._EnregistrementModele.Visible = false;
			}

			this._EnregistrementModele.Checked = PhotoModele;
		}

		private void _EnregistrementModele_Click(object sender, EventArgs e)
		{
			// The stored flag is flipped before the event is raised, so listeners read the new
			// value.
			PhotoModele = !PhotoModele;

			// information sur changement d'état
			if( EvChangeCheckPhotoModele != null )
				EvChangeCheckPhotoModele( this , EventArgs.Empty );
		}
	}
}
