/*
 * Backs a record control with a TClassWrites object, used as the baseline for saving. In creation
 * the baseline comes from CreationTClassWrites. On loading, a SQL direct reader's raw callback
 * stores the result of ModificationTClassWrites. Saving clones the baseline, lets Implementation
 * apply the form's values to the clone, and takes the clone's write instructions. WritingData
 * sends them to the replicator, picks up the new internal number in creation, notifies addons and
 * raises events. The same clone-and-apply step tells whether anything changed, and several hooks
 * throw UEG_Exception until a subclass overrides them.
 */
using System;
using System.ComponentModel;

using logger;

using DesignProgress;

namespace TemplateRecord
{
	// <summary><para>Représente un champ issu des données d'une instance de TClassWrites</para></summary>
	public class RecordTClassWrites : RecordObjectControl
	{
		/// <summary>
		/// The baseline is never changed by saving or by the modification check; both work on
		/// clones.
		/// </summary>
		protected GestionBase.ClassWrite.TClassWrites _ClassWrites = null;
		/// <summary>
		/// Set after a successful send; from then on ContainHasBeenModified reports false.
		/// </summary>
		protected bool _EnregistrementFait = false;

	#region Evenements
		[Category( "Comportement" )]
		[Browsable( true ), Description( "Evènement généré lorsque une nouvelle donnée enregistré correctement en création ou modification" )]
		public event EventHandler<EventArgsNoReturns> AfterEnregistrement;

		/// <summary>
		/// Raised at the end of WritingData outside design mode; a non-OK replicator answer throws
		/// before it is reached.
		/// </summary>
		[Category( "Comportement" )]
		[Browsable( true ), Description( "Evènement généré lorsque une écriture reusi ou non de l'enregistrement" )]
		public event EventHandler AfterTentativeEnregistrement;

		/// <summary>
		/// Raised only while IsInCreation, and after AfterEnregistrement.
		/// </summary>
		[Category( "Comportement" )]
		[Browsable( true )]
		[Description( "Evènement généré lorsque une nouvelle donnée a été créée correctement sur le réplicateur" )]
		public event EventHandler<EventArgsNoReturns> AfterCreation;
	#endregion

	#region Constructeurs
		// <summary>Constructeur libre pour la classe mère</summary>
		public RecordTClassWrites()
		{
			InitializeComponent();
		}
	#endregion

	#region Sauvegarde des données dans la base de l'annuaire
		/// <summary>
		/// Must copy the form's values into the given clone; the default throws, so saving and the
		/// modification check need an override.
		/// </summary>
		protected virtual void Implementation( GestionBase.ClassWrite.TClassWrites TModule )
		{
			throw new UEG_Exception( 16777243, "Implementation" );
		}

		// <summary>Méthode de mise à jour effective des données (dans le dérivé).</summary>
		// <param name="Cancel">Vrai pour annuler la validation en création courante</param>
		// <returns>Instructions d'écriture à envoyer</returns>
		protected override object PrepareSaving( ref bool Cancel )
		{
			try
			{
				// A null baseline means neither creation nor loading has happened.
				if( _ClassWrites == null )
					throw new UEG_Exception( 16777242 );
				
				// Working on a clone keeps the baseline intact when the save is cancelled or
				// fails.
				GestionBase.ClassWrite.TClassWrites TModule = ( GestionBase.ClassWrite.TClassWrites ) _ClassWrites.Clone();
				
				Implementation( TModule );
				
				RepGestionBase.Replication.Instructions instructions = TModule.InstructionWrite();
				// Subclasses may append extra instructions to what the clone produced.
				AddInstructions( instructions );

				// Nothing to write: for example, validating an unchanged record gives a count of
				// 0, so the save is cancelled and the window closes if CloseWindowAfterSave is
				// set. A null list is returned without cancelling.
				if( instructions != null && instructions.Count == 0 )
				{
					Cancel = true;
					if( CloseWindowAfterSave )
						GetWindow().Close();
				}
				return instructions;
			}
			catch( Exception ex )
			{
				// Any failure, including the null-baseline check above, cancels the save, kills
				// the window and rethrows wrapped.
				Cancel = true;
				GetWindow().Kill();
				throw new UEG_Exception( ex, 16777261 );
			}
		}

		protected virtual void AddInstructions( RepGestionBase.Replication.Instructions instructions )
		{
		}
	#endregion

	#region Chargement des données
		// <summary>Informe l'objet qu'il se crée</summary>
		protected override void OnOpeningCreation()
		{
			base.OnOpeningCreation();

			// The base handling runs first, then the factory provides the creation baseline.
			_ClassWrites = CreationTClassWrites();
		}
		
		protected virtual GestionBase.ClassWrite.TClassWrites CreationTClassWrites()
		{
			throw new UEG_Exception( 16777243, "CreationTClassWrites" );
		}

		protected override object LoadingData( DesignProgress.Traitment ReadingTraitment )
		{
			// Runs inside the loading Traitment; the callback replaces _ClassWrites, and if it
			// never fires the previous value is returned.
			RepGestionSQL.SQLDirectReader readall = new RepGestionSQL.SQLDirectReader( LienSGBDM.SGBDM.ListeConnexions );
			readall.RawTraitement +=new RepGestionSQL.SQLDirectReader.RawTraitementEventHandler( readall_RawTraitement );
			readall.Execute( ReadingTraitment );

			return _ClassWrites;
		}

		private void readall_RawTraitement( RepGestionSQL.SQLDirectReader Reader )
		{
			_ClassWrites = ModificationTClassWrites( Reader );
		}

		protected virtual GestionBase.ClassWrite.TClassWrites ModificationTClassWrites( RepGestionSQL.SQLDirectReader LoadingTraitment )
		{
			throw new UEG_Exception( 16777243, "ModificationTClassWrites" );
		}
	#endregion

	#region Gestion de la sauvegarde
		// <summary>Envoye la demande d'écriture de la donnée à la base de donnée</summary>
		// <param name="WritingTraitment">Traitement en cours d'exécution</param>
		// <param name="Data">Instructions d'écriture à envoyer</param>
	    protected override void WritingData( Traitment WritingTraitment, object Data )
		{
			// In design mode nothing is sent and no event is raised.
			if( !Parametre.Params.DesignMode )
			{
				RepGestionBase.Replication.Instructions instructions = Data as RepGestionBase.Replication.Instructions;

				if( instructions.Count >= 0 )
				{
					RepClient.RepMessage answer = LienSGBDM.SGBDM.SendToReplicateur( WritingTraitment, GetOpPriority(), instructions, No_Magasins );

					if( answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK )
						throw new RepGestionBase.RepException( answer );
					else
					{
						// On success, the answer's StrErr text is parsed as the XML of the
						// returned numbers.
						RepGestionBase.Replication.NoReturns noReturns = TemplateObjet.SerializableXml<RepGestionBase.Replication.NoReturns>.LoadFromXML( answer.StrErr );
						if( IsInCreation )
						{
							// An empty result for this table keeps the existing _Reference.
							string sRes = noReturns.ReturnNo_Interne( GetSQLTableName() );
							if( sRes.Length != 0 )
								_Reference = sRes;
						}

						// Addons receive DataSaved with the reference, which is already updated
						// for a creation.
						foreach( object oAddon in GetWindow().LoadedAddons )
							if( oAddon is PlugIns.Addons.IPluginSupportMessage )
								(oAddon as PlugIns.Addons.IPluginSupportMessage).GetPluginParentMessage(WritingTraitment, this, PlugIns.Addons.PluginMessage.DataSaved, _Reference);

						// The flag is set before the post-save read and the events, so handlers
						// already see no pending modification.
						_EnregistrementFait = true;
						LectureApresEnregistrement( WritingTraitment, noReturns );
						if( AfterEnregistrement != null )
							AfterEnregistrement( this, new EventArgsNoReturns( noReturns, WritingTraitment ) );
						if( IsInCreation && AfterCreation != null )
							AfterCreation( this, new EventArgsNoReturns( noReturns, WritingTraitment ) );
					}
				}

				if( AfterTentativeEnregistrement != null )
					AfterTentativeEnregistrement( this, EventArgs.Empty );
			}
		}

		protected virtual void LectureApresEnregistrement( Traitment Source, RepGestionBase.Replication.NoReturns NoReturns )
		{
		}
	#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// RecordTModules
			// 
			this.ClientSize = new System.Drawing.Size(301, 149);
			this.Name = "RecordTModules";
			this.vToolTip.SetToolTip(this, "");
			this.ResumeLayout(false);

		}
		#endregion

	#region Destruction
		protected override void DeletingData(Traitment DeleteTraitment, object[] reference, object[] Quarantaine)
		{
			// Pairs reference[i] with Quarantaine[i], one instruction each; for example two
			// references and two quarantine values give two instructions. Quarantaine must be at
			// least as long as reference, and addons are not consulted here.
			RepGestionBase.Replication.Instructions instructions = new RepGestionBase.Replication.Instructions();
			for (int i = 0; i < reference.Length; i++)
				instructions.Add(InstructionDelete( Convert.ToString(reference[i]) , Convert.ToString(Quarantaine[i]) ));

			RepClient.RepMessage answer = LienSGBDM.SGBDM.SendToReplicateur( DeleteTraitment, GetOpPriority(), instructions, No_Magasins );

			if( answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK )
				throw new RepGestionBase.RepException( answer );
		}

		/// <summary>
		/// The default throws; a subclass must override it for deletion to work.
		/// </summary>
		protected virtual RepGestionBase.Replication.Instruction InstructionDelete( string reference, string Quarantaine )
		{
			throw new UEG_Exception( 16777243, "InstructionDelete" );
		}
	#endregion

	#region Gestion du bouton Enregistrer
		// <summary>Indique s'il y a eu une modification au niveau des données</summary>
		// <returns>Vrai s'il y a eu une modification</returns>
		public override bool ContainHasBeenModified()
		{
			try
			{
				// Reports no change once saved, or when there is no baseline to compare with;
				// otherwise any write instruction from the clone counts as a change.
				if( _EnregistrementFait )
					return false;
				if( _ClassWrites == null )
					return false;

				GestionBase.ClassWrite.TClassWrites TSemH = ( GestionBase.ClassWrite.TClassWrites ) _ClassWrites.Clone();
				Implementation( TSemH );

				return TSemH.InstructionWrite().Count != 0;
			}
			catch( Exception ex )
			{
				// A failure kills the window before the wrapped exception is rethrown.
				GetWindow().Kill();
				throw new UEG_Exception( ex, 16777261 );
			}
		}
	#endregion
		
		/// <summary>
		/// Lets subclasses raise the event outside WritingData, with no Traitment attached.
		/// </summary>
		protected void OnAfterEnregistrement( RepGestionBase.Replication.NoReturns noReturns )
		{
			if( AfterEnregistrement != null )
				AfterEnregistrement( this, new EventArgsNoReturns( noReturns ) );
		}

		protected void OnAfterCreation( RepGestionBase.Replication.NoReturns noReturns )
		{
			// Like WritingData, raises the event only in creation mode.
			if( IsInCreation && AfterCreation != null )
				AfterCreation( this, new EventArgsNoReturns( noReturns ) );
		}
	}
}
