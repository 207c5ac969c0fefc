using System;
using System.Text;
using System.Windows.Forms;
using TemplateObjet;
using Microsoft.Win32;
using logger;
using RepCommon;
using RepCommon.Constantes;
using RepGestionBase;
using System.Data;
using RepGestionBase.Replication;
using System.Data.SqlClient;
using RepGestionSQL;
using RepGestionBase.Utilitaire;
using mellaNia.Common;

namespace mellaNia.Utilitaire
{
	/// <summary>
	/// Réplicateur pour l'importation
	/// </summary>
	public class IEReplicateur : IExtracteur
	{
		public OptionImp OptionImp
		{
			get { return _OptionImp; }
		}
		RepEnvironment _RepEnvironment;
		OptionImp _OptionImp;

		/// <summary>
		/// Constructeur
		/// </summary>
		public IEReplicateur(ProgressTraitment CronTraitment, IDbConnection SqlConnection,RepEnvironment RepEnvironment, string No_Param_Referencier)
			: base(CronTraitment, SqlConnection)
		{
			_RepEnvironment = RepEnvironment;
			// With an empty or null identifier no settings are loaded and OptionImp stays null
			// until SetOption is called.
			if(No_Param_Referencier!="" && No_Param_Referencier!=null)
			{
				// Quotes are doubled before being inlined so the identifier stays inside its
				// string literal.
				SQLDirectReader Reader = new SQLDirectReader(SqlConnection, string.Format("SELECT donneexml FROM param_referencier WHERE no_param_referencier = '{0}'", No_Param_Referencier.Replace("'", "''")));
				Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
				Reader.Execute(CronTraitment);
				// Reads the object that reader_DatasTraitment placed in ContextReturnData during
				// Execute, so this must follow Execute.
				_OptionImp = (OptionImp)Reader.ContextReturnData;
			}
		}

		/// <summary>
		/// traitement pour charger une paramétrage d'import
		/// </summary>
		private void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			// Only the first row is read; any further rows with the same identifier are ignored.
			if (SqlDataResult.DataReader.Read() == true)
			{
				OptionImp stt = SerializableXml<OptionImp>.LoadFromXML(SqlDataResult.DataReader.GetString(0));
				Reader.ContextReturnData = stt;
			}
			else
				throw new UEG_Exception(16777320, new object[0]);//Aucun paramétrage d'import n'a été trouvé.
		}

		/// <summary>
		/// Traitement envoi au replicateur
		/// </summary>
		public override RepGestionBase.Replication.NoReturns SendToReplicateur(ProgressTraitment Source, RepGestionBase.Replication.Instructions Instructions)
		{
			// Without an explicit priority, instructions are sent as urgent.
			return SendToReplicateur(Source, Instructions, RepPriorities.Urgent);
		}
		/// <summary>
		/// Traitement DoReplicateur
		/// </summary>
		public override RepGestionBase.Replication.NoReturns SendToReplicateur(ProgressTraitment Source, RepGestionBase.Replication.Instructions Instructions, RepPriorities RepPriorities)
		{
			// Each call wraps the instructions in a fresh single-entry operation sent through this
			// object's environment and connection.
			RepGestionBase.Replication.Operation Operation = new RepGestionBase.Replication.Operation();
			Operation.Instructions.Add(Instructions);
			Operation.Priority = RepPriorities;

			return Operation.TraitementOperation(Source, _RepEnvironment,_SqlConnection);
		}

		/// <summary>
		/// Traitement envoi au replicateur
		/// </summary>
		public override RepGestionBase.Replication.NoReturns SendToReplicateur(ProgressTraitment Source, RepGestionBase.Replication.Instruction Instruction)
		{
			// Same urgent default as the overload taking several instructions.
			return SendToReplicateur(Source, Instruction, RepPriorities.Urgent);
		}
		/// <summary>
		/// Traitement DoReplicateur
		/// </summary>
		public override RepGestionBase.Replication.NoReturns SendToReplicateur(ProgressTraitment Source, RepGestionBase.Replication.Instruction Instruction, RepPriorities RepPriorities)
		{
			RepGestionBase.Replication.Operation Operation = new RepGestionBase.Replication.Operation();
			Operation.Instructions.Add(Instruction);
			Operation.Priority = RepPriorities;
			return Operation.TraitementOperation(Source, _RepEnvironment, _SqlConnection);
		}

		/// <summary>
		/// Comportement du TraitementIfGraphique du réplicateur
		/// </summary>
		public override bool Graphique
		{
			// Always false, so this replicator reports that it is not graphical.
			get { return false; }
		}

		/// <summary>
		/// Récupération des infos tables du caddie
		/// </summary>
		public override InfoTables InfoTables
		{
			get { return _RepEnvironment.Daemon.SqlPool.BaseSchema; }
		}

		/// <summary>
		/// Donner l'identifiant du poste caddie
		/// </summary>
		public override int ID
		{
			get { return _RepEnvironment.Daemon.Environment.NUR; }
		}

		/// <summary>
		/// Récupération du numéro de profil 
		/// </summary>
		public override string No_Profil
		{
			get { return _RepEnvironment.UserParams.No_Profil; }
		}


		/// <summary>
		/// Traitement envoi au replicateur
		/// </summary>
		public override NoReturns SendToReplicateur(ProgressTraitment Source, string Commande, object donnee)
		{
			// Only the daily sales update command is handled; any other command raises an
			// exception naming it.
			switch (Commande)
			{
				case "MAJVTE":
					// The payload must be a ParameCaisse, otherwise the cast throws.
					MAJJournee MAJ = new MAJJournee(Source, _RepEnvironment, SqlConnection,(ParameCaisse) donnee);
					return MAJ.MettreAJour();
				default:
					throw new UEG_Exception(16777334, new object[]{Commande});//Impossible de gérer la commande '{0}'.
			}
		}

		/// <summary>
		/// Affectation de OptionImp
		/// </summary>
		public void SetOption(OptionImp OptionImp)
		{
			// Replaces any settings loaded by the constructor.
			_OptionImp = OptionImp;
		}
	}
}
