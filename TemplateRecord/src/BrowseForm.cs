using System;
using System.Windows.Forms;

using logger;

using Listes;

namespace TemplateRecord
{
	// <summary><para>Classe de formulaire de la fenêtre de recherche dans un browser pour un VGridBDD</para></summary>
	public class BrowseForm : ObnoTor.VForm, IBrowseRecordFormTemplateContainer, IBrowseRecordFormTemplate
	{
	#region Accesseurs
		// <summary><para>Retourne la liste des magasins pour envoyer un message au réplicateur</para></summary>
		public string [] No_Magasins
		{
			// Always null in this class; DeletingData passes this value to SendToReplicateur as
			// the store list.
			get
			{
				return null;
			}
		}
	#endregion

	#region Attributs
		// <summary><para>Indique si l'enregistrement a été validé</para></summary>
		protected bool _EngOk = false;

		// <summary>Référence du dernier objet interrogé pour un éventuel message d'erreur</summary>
		protected object _No_Interne = null;
	#endregion

		// <summary>Component designer</summary>
		private System.ComponentModel.IContainer components = null;

	#region Contructeurs
		// <summary>Disposes resources</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// BrowseForm
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(719, 434);
			this.Name = "BrowseForm";
			this.Text = "";
			this.vToolTip.SetToolTip(this, "");
			this.ResumeLayout(false);
		}
		#endregion

		// <summary>Contructeur pour la classe de fenêtre de recherche</summary>
		public BrowseForm()
		{
			InitializeComponent();
		}
	#endregion

	#region Méthodes virtuelles publiques
		// <summary><para>Retourne l'indicateur que l'on peut revenir sur une fenetre de sélection vierge après la sélection</para></summary>
		// <returns><para>Vrai s'il faut faire revenir l'utilisateur automatiquement sur une fenetre de sélection vierge après la sélection. Faux autrement</para></returns>
		public virtual bool GetCanGetBack()
		{
			return false;
		}

		// <summary>Retourne le champ que l'on peut associer directement à un autre champ</summary>
		// <returns>Champ pouvant se substituer à ce champ</returns>
		public virtual IBrowseRecordFormTemplate GetContain()
		{
			return this;
		}

		// <summary>Initialise le lien vers la fenetre "Revenir sur une page de séléction vierge" si la saisie est correcte</summary>
		public virtual void InitGetBack()
		{
		}

		// <summary><para>Change l'option que l'on veut un retour automatique sur une fenetre de sélection vierge après la sélection</para></summary>
		// <param name="Value">La nouvelle valeur de l'option pour indiquer un retour automatique sur une fenetre de sélection vierge après la sélection</param>
		public virtual void SetCanGetBack(bool Value)
		{
		}

		// <summary>Change le titre de la fenetre</summary>
		// <param name="Title">Nouveau titre</param>
		public virtual void SetTitle(string Title)
		{
			Text = Title;
		}
	#endregion

	#region Construction
		// <summary>Création de l'espace fenêtre</summary>
		// <param name="parent">Formulaire parent de la fenêtre en création</param>
		// <returns>Formulaire représentant l'espace enfant</returns>
		public virtual ObnoTor.VForm CreateRecordWindow( Form Parent )
		{
			Owner = Parent;
			return this;
		}
	#endregion

	#region Destruction protoype physique
		/// <summary>
		/// Carries the DeleteRecord arguments through the progress job's ContextData to its worker
		/// and completion handlers.
		/// </summary>
		protected class DeleteDataInfos
		{
			public readonly System.EventHandler WhenFinishCall;
			public readonly object [] Quarantaine;
			public readonly object [] Reference;

			public DeleteDataInfos( object [] Ref, object [] Quarantine, System.EventHandler EndHandler )
			{
				Reference = Ref;
				Quarantaine = Quarantine;
				WhenFinishCall = EndHandler;
			}
		}

		// <summary>Retourne la priorité correspondant au type d'opération à réaliser</summary>
		// <returns>La priorité</returns>
		protected virtual RepCommon.Constantes.RepPriorities GetOpPriority()
		{
			return RepCommon.Constantes.RepPriorities.High;
		}

		public virtual void DeleteRecord( object [] reference, object [] Quarantaine, EventHandler WhenFinishCall )
		{
			// GetWindow is this form. Add-ons are built before the job starts so that DeletingData
			// can walk LoadedAddons. The progress dialog is owned by Owner, which
			// CreateRecordWindow sets.
			ObnoTor.VForm Form = GetWindow();
			Form.ConstructPluginsAddons();

			DesignProgress.Traitment DeleteTraitment = new DesignProgress.Traitment();
			DeleteTraitment.QuietTime = 300;
			DeleteTraitment.Title = LoadResources.LoadPack.Translate( "Isolation d'un enregistrement..." );
			DeleteTraitment.Stats.AddStep( new TemplateObjet.ProgressStep(
				LoadResources.LoadPack.Translate( "Mise à jour de la quarantaine" ),
				LoadResources.LoadPack.Translate( "Le logiciel demande au service de réplication d'appliquer vos modifications, merci de bien vouloir patienter." ),
				false ) );

			DeleteTraitment.ContextData = new DeleteDataInfos( reference, Quarantaine, WhenFinishCall );
			DeleteTraitment.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler( traitment_DeleteComplete );
			DeleteTraitment.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler( traitment_Delete );
			DeleteTraitment.BeginExecute( Form.Owner  );

			// Set as soon as the job is launched, whatever its outcome; GetIfRecordValidated
			// reports this flag.
			_EngOk = true;
		}

		private void traitment_Delete( DesignProgress.Traitment Source, TemplateObjet.ProgressStats stats )
		{
			stats.ChangeToStep( 0, 3 );
			stats.CurrentNbMade++;

			DeleteDataInfos dataInfos = ( DeleteDataInfos ) Source.ContextData;
			DeletingData( Source, dataInfos.Reference, dataInfos.Quarantaine );
		}

		private void traitment_DeleteComplete( DesignProgress.Traitment Source, Exception ex, ref bool ExHandled )
		{
			DeleteDataInfos dataInfos = ( DeleteDataInfos ) Source.ContextData;

			// This runs whether or not ex is set, so the handler is called even after a failed
			// send. ex is not passed on and ExHandled is left as it is. WhenFinishCall must not be
			// null.
			dataInfos.WhenFinishCall( this, EventArgs.Empty );
		}

		protected virtual void DeletingData( DesignProgress.Traitment DeleteTraitment, object [] reference, object[] Quarantaine )
		{
			RepGestionBase.Replication.Instructions instructions = new RepGestionBase.Replication.Instructions();

			// reference and Quarantaine are parallel arrays: Quarantaine needs at least
			// reference.Length items or indexing throws. An empty reference still sends an empty
			// instruction list.
			for( int i = 0; i < reference.Length; i++ )
				instructions.Add( InstructionsDelete( Convert.ToString( reference [i] ), Convert.ToString( Quarantaine [i] ) ) );
			ObnoTor.VForm form = GetWindow();
			// Add-ons see and may extend the full list before it is sent, so their instructions go
			// in the same message.
			foreach( object oAddon in form.LoadedAddons )
				if( oAddon is IRecordInstructionsPlugin )
					( oAddon as IRecordInstructionsPlugin ).OnInstructionsDelete( this, DeleteTraitment, reference, instructions );

			RepClient.RepMessage answer = LienSGBDM.SGBDM.SendToReplicateur( DeleteTraitment, GetOpPriority(), instructions, No_Magasins );

			// Any answer other than SENDED throws; the exception reaches traitment_DeleteComplete
			// as ex.
			if( answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK )
				throw new RepGestionBase.RepException( answer );
		}

		/// <summary>
		/// The default wraps one InstructionDelete per record; override this to emit several
		/// instructions per record.
		/// </summary>
		protected virtual RepGestionBase.Replication.Instructions InstructionsDelete( string reference, string Quarantaine )
		{
			RepGestionBase.Replication.Instructions instructions = new RepGestionBase.Replication.Instructions();
				instructions.Add( InstructionDelete( reference, Quarantaine ) );
			return instructions;
		}

		/// <summary>
		/// Must be overridden while the default InstructionsDelete is in use; this version always
		/// throws.
		/// </summary>
		protected virtual RepGestionBase.Replication.Instruction InstructionDelete( string reference, string Quarantaine )
		{
			throw new UEG_Exception( 16777243, "InstructionDelete" );	
		}
	#endregion

	#region Gestion de la récupération des données
		// <summary>Retourne la référence actuelle</summary>
		// <returns>Référence interne de l'élément en courant d'utilisation</returns>
		public virtual object GetActiveReference()
		{
			return _No_Interne;
		}

		public virtual bool GetIfRecordValidated()
		{
			return _EngOk;
		}

		public virtual bool GetIfWantToBeRecalled()
		{
			return false;
		}
		// <summary>Retourne la fenêtre</summary>
		// <returns>Fenêtre correspondant à cetteobjet</returns>
		public ObnoTor.VForm GetWindow()
		{
			return this;
		}
		
		public virtual void LoadData( object Reference )
		{
			_No_Interne = Reference;
			ObnoTor.VForm form = GetWindow();
			form.ConstructPluginsAddons();
			// A null or empty reference means a new record: the form is shown at once, with no
			// load job.
			if( ( _No_Interne == null ) || ( _No_Interne.ToString() == "" ) )
			{
				EnCreation();
				form.ShowOwned();
			}
			else
			{
				// Otherwise the form stays hidden until traitment_LoadComplete shows it after a
				// successful load.
				DesignProgress.Traitment LoadingTraitment = new DesignProgress.Traitment();
				LoadingTraitment.Title = LoadResources.LoadPack.Translate( "Chargement des données..." );

				LoadingTraitment.Stats.AddStep( new TemplateObjet.ProgressStep(
					LoadResources.LoadPack.Translate( "Chargement principal" ),
					LoadResources.LoadPack.Translate( "Le logiciel charge les données principales depuis la base, merci de bien vouloir patienter." ),
					false ) );

				// The second step exists only when there are add-ons. traitment_Load moves to step
				// 1 under the same test, so keep both tests matching.
				if( form.LoadedAddons.Length > 0 )
					LoadingTraitment.Stats.AddStep( new TemplateObjet.ProgressStep(
						LoadResources.LoadPack.Translate( "Chargements secondaires" ),
						LoadResources.LoadPack.Translate( "Le logiciel charge les données des extensions depuis la base, merci de bien vouloir patienter." ),
						false ) );

				LoadingTraitment.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler( traitment_LoadComplete );
				LoadingTraitment.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler( traitment_Load );
				LoadingTraitment.BeginExecute( form.Owner );	
			}
		}

		// <summary>Informe le containeur qu'il gère une nouvelle insertion</summary>
		public virtual void EnCreation()
		{
		}

		private void traitment_Load( DesignProgress.Traitment Source, TemplateObjet.ProgressStats stats )
		{
			ObnoTor.VForm form = GetWindow();
			object [] oExtensions = form.LoadedAddons;

			// Slot 0 holds the main data, plus one slot per add-on. Example: 2 add-ons give an
			// array of 3.
			object [] LoadedData = new object[oExtensions.Length + 1];
			int nbData = 0;

			// Stored before loading so that traitment_LoadComplete finds the array.
			Source.ContextData = LoadedData;

			stats.ChangeToStep( 0, 3 );
			stats.CurrentNbMade++;
			LoadedData[nbData++] = LoadingData( Source );

			if( form.LoadedAddons.Length > 0 )
			{
				stats.ChangeToStep( 1, 3 );
				stats.CurrentNbMade++;

				// Add-ons receive the whole array with slot 0 already filled and place their own
				// data in it.
				foreach( object oAddon in form.LoadedAddons )
					if( oAddon is IRecordInstructionsPlugin )
						( oAddon as IRecordInstructionsPlugin ).OnInstructionsDataLoading( this, Source, _No_Interne, LoadedData );
			}
		}

		private void traitment_LoadComplete( DesignProgress.Traitment Source, Exception ex, ref bool ExHandled )
		{
			ObnoTor.VForm form = GetWindow();

			if( ex != null )
			{
				// On a load error the form is killed instead of shown. Errors from Kill are
				// ignored, and ExHandled is not set.
				try { if( form != null ) form.Kill(); }
				catch{}
			}
			else
			{
				object [] LoadedData = ( object[] ) Source.ContextData;

				// Only slot 0 reaches DataLoaded; the add-on slots are not passed on here.
				DataLoaded( LoadedData[0] );
				form.ShowOwned();
			}
		}

		protected virtual object LoadingData( DesignProgress.Traitment ReadingTraitment )
		{
			return null;
		}

		protected virtual void DataLoaded( object LoadedData )
		{
		}
	#endregion

	#region Gestion de la sauvegarde
		// <summary>Change l'option que l'on veut un retour automatique sur une fenetre de sélection vierge après la sélection</summary>
		// <param name="Value">La nouvelle valeur de l'option pour indiquer un retour automatique sur une fenetre de sélection vierge après la sélection</param>
		public virtual void SetAgainFlag( bool Value )
		{
		}
	#endregion

	#region Gestion du contexte commun de recherché
		public virtual void SetBrowseContext(object Data)
		{
		}
	#endregion
	}
}
