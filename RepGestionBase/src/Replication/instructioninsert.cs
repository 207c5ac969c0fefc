using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml.Serialization;
using System.Threading;
using logger;
using RepCommon;

namespace RepGestionBase.Replication
{
	//<summary>
	//	 InstructionInsert permet de construire une chaîne d'insertion, le
	//   nom de table est à spécifier une seule fois ainsi que les champs à remplir.
	//   autant d'instruction que nécessaire peuvent être rajoutées les champs ainsi
	//   remplis sont effacer pour passer à la cellule suivante.
	//</summary>
	[Serializable]
	public class InstructionInsert : InstructionIU
	{
		public InstructionInsert()
		{
		}

		public InstructionInsert(string table, params Field[] fields)
			: base(table, fields)
		{
		}

		public InstructionInsert(string table, Fields fields)
			: base(table, fields)
		{
		}

		//<summary>
		//	 Rajoute les auto calcul
		//</summary>
		//<param name="AutoCalCul"></param>
		public InstructionInsert(string table, Field[] fields, params AutoCalCul[] AutoCalCul)
			: this(table, fields)
		{
			_AutoCalCuls.AddRange(AutoCalCul);
		}

		//<summary>
		//	 Rajoute les auto calcul
		//</summary>
		//<param name="AutoCalCul"></param>
		public InstructionInsert(string table, Fields fields, params AutoCalCul[] AutoCalCul)
			: this(table, fields)
		{
			_AutoCalCuls.AddRange(AutoCalCul);
		}

		[XmlArray("AutoCs")]
		[XmlArrayItem("AutoC")]
		public AutoCalCuls AutoCalCuls
		{
			get
			{
				return _AutoCalCuls;
			}
		}
		#region "Variables Protégées"
		protected AutoCalCuls _AutoCalCuls = new AutoCalCuls();
		#endregion // Variables Protégées

		#region Implémentation IInstruction

		protected internal override string _SqlQuery()
		{
			StringBuilder SqlQuery = new StringBuilder();
			// Début de l'instruction
			SqlQuery.Append("INSERT INTO ");
			SqlQuery.Append(_Table);
			SqlQuery.Append(" (");



			// Gestion des Fields
			foreach (Field Field in _Fields)
				SqlQuery.AppendFormat("{0} ,", Field.Champ);
			SqlQuery = SqlQuery.Remove(SqlQuery.Length - 2, 2);

			SqlQuery.Append(") VALUES (");

			// Gestion des Fields
			foreach (Field Field in _Fields)
			{
				// On a besoin d'assurer la unicite de ces noms pour les instructions générique.
				if (Field is AutoIncrementStringField && TypeInstruction == TypeInstruction.Replicateur)
				{
					(Field as AutoIncrementStringField).AssureUnicity(_Operation._OperationProgressTraitment, _Operation._SqlConnection, Table);
				}
				SqlQuery.Append(Field.SafeValue(_Operation._Environment,_Operation._SqlConnection, false));
				SqlQuery.Append(", ");
			}
			SqlQuery = SqlQuery.Remove(SqlQuery.Length - 2, 2);

			SqlQuery.Append(")");
			return SqlQuery.ToString();
		}

		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			_InitEnvironement(Operation);

			// Préparons l'opération du retour client principal
			NoReturn nRet = new NoReturn(this, Table);

			// Opération Duale?
			if (TypeInstruction == TypeInstruction.Replicateur)
			{
				// Réplication...
				WriteSqlReplicateur();
			}
			else
			{
				// On calcule le NoInterne (Opération générique).

				// On effectue les autos calculs
				foreach (AutoCalCul auto in _AutoCalCuls)
				{
					auto.CalCul(this, NoReturns, Operation._EspaceOperation._DicMagic);
				}

				// On ne génère pas le No interne si l'instruction en reçoit un...
				if (!RechercheNoInterne())
				{
					// Recherche le numéros interne réel sur le serveur
					nRet.No_Interne = CalNoInterne();

					// Ajout du Champ à l'instruction
					string s = nRet.No_Interne.ToString();
					_Fields.Add(new Field(ChampInterne(), s));
					_ForceNoInterne(s);
				}

				// Execution de l'instruction ...
				_Execute();
			}

			// Gestion de la récurance sur les sous instructions
			// Le peut pas être une opération Duale, car elle est toujours concidérée comme générique dans le serveur Rensaren.
			TypeInstruction = TypeInstruction.Replicateur;

			// Instructions enfant...
			if (Instructions.Count>0)
			{
				foreach (Instruction instruction in Instructions)
				{
					instruction._WriteSql(Operation, Version, NoReturns);
				}
			}

			NoReturns.Add(nRet);
		}

		protected void WriteSqlReplicateur()
		{
			// Est-ce que cette instruction possede une clé primaire?
			_ChangeNumeroKey();

			// Ne pas recopier un enregistrement spécifique si on en a pas beson...
			// *** Pour optimiser la vitesse
			if (!_Exist())
			{
				// Avons nous d'autre clef unique a vérifier?
				if (!_ExistChampUnique())
				{
					// On applique directement
					_Execute();

					// Avons nous besoin de générer une instruction de mise à jour?
					// Pas le nettoyage des instructions de replication des postes esclaves!
					// *** Ne marchera jamais si on supprime l'enregistrement que le replica
					// *** a généré entre temps (risque d'erreur)
					if (_Operation._Environment.Daemon.IsTLR && _ForceUpdateMaster)
					{
						// Cret un clone de la liste de champs
						Fields fs = new Fields();
						foreach (Field f in _Fields)
						{
							if (!(f is UField))
								fs.Add(f);
						}
						// Retire le no interne du field update (pour éviter de faire un seconds update plemplis lorsqu'on crée l'instruction InstructionUpdate
						fs.Remove(fs.ReturnObject(_ChampInterne));
						string FieldClePrimaire = _ReturnChampUnique(ref fs);

						InstructionUpdate insU = new InstructionUpdate(_Table, fs, FieldClePrimaire);
						AddUpdate(insU);
					}
				}
				else
				{
					// Retire les Fields ufield, car ils seront recalculer lors du
					// prochain update. => peut provoquer des divergences!
					Fields fs = new Fields();
					foreach (Field f in _Fields)
					{
						if (!(f is UField))
							fs.Add(f);
					}

					// Retire le no interne
					fs.Remove(fs.ReturnObject(_ChampInterne));

					// Recherche du champs unique
					// *** Pour optimiser la vitesse
					string ChampsUnique = _ReturnChampUnique(ref fs);
					string NoInterne = _Fields.ValeurChamp(_ChampInterne);

					// Ne marchera pas si plus d'un champs principal...
					// Gestion de l'enregistrement...
					// Peut servir lors de la ré-utilisation de la base de donnée renvoyée par le serveur...
					_GestionMappage(NoInterne, ChampsUnique);

					if (_Operation._Environment.Daemon.IsTLR)
					{
						// Gestion des cascades des mise à jour pour les opérations dupliquées...
						InstructionUpdate insU = new InstructionUpdate(_Table, fs, ChampsUnique);
						AddUpdate(insU);
					}
				}
			}
			else
			{
				// On a déja trouvé le no interne...
				LogWarning(new UEG_Exception(33554432 + 116
					, _Table, _Fields.ValeurChamp(_ChampInterne)));
			}
		}

		protected bool RechercheNoInterne()
		{
			return RechercheNoInterne(Table);
		}

		protected bool RechercheNoInterne(string autretable)
		{
			return _Fields.ValeurChamp(ChampInterne(autretable)) != "";
		}

		public long IncNoInterne(long NoInterne)
		{
			return (NoInterne & ~0x3FFF) + 0x3FFF + 1 + NUR;
		}

		[NonSerialized]
		[XmlIgnore]
		private static Mutex _MutexMaxNoInterne = new Mutex();
		[NonSerialized]
		[XmlIgnore]
		private static Dictionary<string, long> _ListeH = new Dictionary<string,long>();

		public static long PreLoadMaxNoInterne(IDbConnection SqlConnection, string Table, string NoInterneField, string LicenceID, int NUR)
		{
			long NoInterneMax = 0;
			_MutexMaxNoInterne.WaitOne();
			try
			{
				IDbCommand Cmd = SqlConnection.CreateCommand();
				long NoInterneMaxTable = 0;
				int NbRows = 0;
				try
				{
					// Récupère le maximum d'un côté...
					Cmd.CommandTimeout = 10800; //3Heures
					Cmd.CommandText = string.Format("SELECT CASE WHEN max({1} & ~{0}) + {2} is null THEN {2} ELSE max({1} & ~{0})+ {2} END FROM {3} WHERE {1} & {0} = {2}", 
						0x3FFF, NoInterneField, NUR, Table);

					NoInterneMax = Convert.ToInt64(Cmd.ExecuteScalar());

					// Récupère le maximum de l'autre (pour l'instant lecture du enregistrement 0...)
					Cmd.CommandText = string.Format("SELECT max_no_interne FROM maxtable WHERE NomTable = '{0}'", Table);

					IDataReader Dr = Cmd.ExecuteReader();
					try
					{
						try
						{
							while (Dr.Read())
							{
								NoInterneMaxTable = Dr.GetInt64(0);
								++NbRows;
							}
						}
						catch (Exception ex)
						{
							throw new UEG_Exception(ex, 16777216 + 3, Cmd.CommandText);
						}
					}
					finally
					{
						Dr.Close();
					}
				}
				catch (Exception ex)
				{
					throw new UEG_Exception(ex, 16777216 + 3, Cmd.CommandText);
				}

				if ((NoInterneMaxTable & 0x3FFF) != NUR && NoInterneMaxTable != 0)
					throw new UEG_Exception(16777216 + 2  /*Le nur que vous donner {0} ne correspond pas au nur {1} du dernier enregistrement {2}*/, NUR, (NoInterneMaxTable & 0x3FFF), NoInterneMaxTable);
				// S'il n'y a pas de NUR dans la nouvelle table utilisé le max de la table de donnée...
				// Mais seulement dans le cas ou on n'a pas de données avec NUR dans cette table
				if (NoInterneMax < NoInterneMaxTable)
				{
					NoInterneMax = NoInterneMaxTable;
				}
				SetMaxNoInterne(NoInterneMax, Table, NUR, LicenceID);
				if (NoInterneMax == 0)
				{
					throw new UEG_Exception(16777216 + 3 /*Une erreur du serveur de base de donnée est survenue...*/, "no_interne = 0");
				}
			}
			finally
			{
				_MutexMaxNoInterne.ReleaseMutex();
			}

			return NoInterneMax;
		}

		public long CalNoInterne()
		{
			_MutexMaxNoInterne.WaitOne();
			try
			{

			IDbCommand Cmd = _Operation._SqlConnection.CreateCommand();
			// On va chercher le max_no_interne en mémoire
			long NoInterneMax = GetMaxNoInterne();

			if (NoInterneMax == 0)
			{
				// Recherche force le numero max contenu dans l'objet transmis
				// Recherche du numero max existant sur le serveur
				long NoInterneMaxTable = 0;
				long NoInterneMaxTableFromMaxTable = 0;
				int NbRows = 0;
				try
				{
					// Récupère le maximum d'un côté...
					Cmd.CommandTimeout = 10800; //3Heures
					Cmd.CommandText = string.Format("SELECT COALESCE(MAX({1} & ~{0}), 0) + {2} FROM {3} WHERE {1} & {0} = {2}",
						0x3FFF, _ChampInterne, NUR, _Table);

					NoInterneMaxTable = Convert.ToInt64(Cmd.ExecuteScalar());

					// Récupère le maximum de l'autre (pour l'instant lecture du enregistrement 0...)
					Cmd.CommandText = string.Format("SELECT max_no_interne FROM maxtable WHERE NomTable = '{0}'", _Table);

					IDataReader Dr = Cmd.ExecuteReader();
					try
					{
						try
						{
							while (Dr.Read())
							{
								NoInterneMaxTableFromMaxTable = Dr.GetInt64(0);
								++NbRows;
							}
						}
						catch (Exception ex)
						{
							throw new UEG_Exception(ex, 16777216 + 3, Cmd.CommandText);
						}
					}
					finally
					{
						Dr.Close();
					}
				}
				catch (Exception ex)
				{
					throw new UEG_Exception(ex, 16777216 + 3, Cmd.CommandText);
				}

				if ((NoInterneMaxTableFromMaxTable & 0x3FFF) != NUR && NoInterneMaxTableFromMaxTable != 0)
					throw new UEG_Exception(16777216 + 2  /*Le nur que vous donner {0} ne correspond pas au nur {1} du dernier enregistrement {2}*/, NUR, (NoInterneMaxTableFromMaxTable & 0x3FFF), NoInterneMaxTableFromMaxTable);
				// S'il n'y a pas de NUR dans la nouvelle table utilisé le max de la table de donnée...
				// Mais seulement dans le cas ou on n'a pas de données avec NUR dans cette table
				if (NoInterneMaxTable < NoInterneMaxTableFromMaxTable)
				{
					NoInterneMaxTable = NoInterneMaxTableFromMaxTable;
				}
				NoInterneMax = NoInterneMaxTable;
				if (NbRows == 0)
				{
					// On insert une nouvelle ligne...
					if (!this._Operation._EspaceOperation._DicInfoTableMax.ContainsKey(_Table))
					{
						Operation.InfoTableMax InfoT = new Operation.InfoTableMax();
						InfoT.Insert = true;
						InfoT.Table = _Table;
						InfoT.Max = NoInterneMaxTable.ToString();
						_Operation._EspaceOperation._DicInfoTableMax.Add(_Table, InfoT);
					}
					else
						_Operation._EspaceOperation._DicInfoTableMax[_Table].Max = NoInterneMaxTable.ToString();
				}
			}
			// Recherche du no interne possible...
			// *** Ce n'est pas la première requette
			NoInterneMax = IncNoInterne(NoInterneMax);
			SetMaxNoInterne(NoInterneMax);
			if (NoInterneMax == 0)
			{
				throw new UEG_Exception(16777216 + 3 /*Une erreur du serveur de base de donnée est survenue*/, "maxNoInterne = 0");
			}
			if (this._Operation._EspaceOperation._DicInfoTableMax.ContainsKey(_Table))
				_Operation._EspaceOperation._DicInfoTableMax[_Table].Max = NoInterneMax.ToString();
			else
			{
				Operation.InfoTableMax table = new Operation.InfoTableMax();
				table.Insert = false;
				table.Table = _Table;
				table.Max = NoInterneMax.ToString();
				_Operation._EspaceOperation._DicInfoTableMax.Add(_Table, table);
			}

			return NoInterneMax;
			}
			finally
			{
				_MutexMaxNoInterne.ReleaseMutex();
			}
		}

		public static long GetMaxNoInterne(string Table, string LicenceID, int NUR)
		{
			_MutexMaxNoInterne.WaitOne();
			try
			{
			string Cle = string.Format("{0}-{1}-{2}", Table, NUR, LicenceID);
			if (_ListeH.ContainsKey(Cle))
				return _ListeH[Cle];
			else
				return 0;
			}
			finally
			{
				_MutexMaxNoInterne.ReleaseMutex();
			}

		}

		protected virtual long GetMaxNoInterne()
		{
			return GetMaxNoInterne(_Table, _Operation._Environment.Daemon.Licence.LicenceID, NUR);
		}

		protected virtual void SetMaxNoInterne(long value)
		{
			SetMaxNoInterne(value, _Table, NUR, _Operation._Environment.Daemon.Licence.LicenceID);
		}

		protected static void SetMaxNoInterne(long value, string Table, int NUR, string LicenceID)
		{
			_MutexMaxNoInterne.WaitOne();
			try
			{
				string Cle = string.Format("{0}-{1}-{2}", Table, NUR, LicenceID);
				if (_ListeH.ContainsKey(Cle))
					_ListeH[Cle] = value;
				else
					_ListeH.Add(Cle, value);
			}
			finally
			{
				_MutexMaxNoInterne.ReleaseMutex();
			}
		}

		public static void ClearBuffer()
		{
			_MutexMaxNoInterne.WaitOne();
			try
			{
				_ListeH.Clear();
			}
			finally
			{
				_MutexMaxNoInterne.ReleaseMutex();
			}
		}
		#endregion
	}
}
