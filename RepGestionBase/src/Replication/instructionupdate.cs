using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using logger;
using RepCommon;
using TemplateObjet;

namespace RepGestionBase.Replication
{
	//<summary>
	//	 InstructionUpdate exécute une commande sql de mise à jour d'un tupple dont la table
	//	 et la valeur de la clé primaire sont connue.
	//</summary>
	[Serializable]
	public class InstructionUpdate : InstructionIU, IInstructionCascade
	{
		protected uint _NumeroMagic = 0;

		[XmlAttribute("Numero")]
		public string Numero
		{
			get
			{
				return _Numero;
			}
			set
			{
				_Numero = value;
			}
		}

		[XmlAttribute("Magic")]
		public uint NumeroMagic
		{
			get
			{
				return _NumeroMagic;
			}
			set
			{
				_NumeroMagic = value;
			}
		}

		public InstructionUpdate()
		{
		}

		public InstructionUpdate(string table, Field[] fields, string Numero)
			: base(table, fields)
		{
			_Numero = Numero;
		}

		public InstructionUpdate(string table, Fields fields, string Numero)
			: base(table, fields)
		{
			_Numero = Numero;
		}

		public InstructionUpdate(string table, Field[] fields, MagicNumber Numero)
			: base(table, fields)
		{
			_NumeroMagic = Numero.Magic;
		}

		public InstructionUpdate(string table, Fields fields, MagicNumber Numero)
			: base(table, fields)
		{
			_NumeroMagic = Numero.Magic;
		}

		public bool MAJUpdate = true;
		protected string _Numero = "";

		#region Implémentation IInstruction

		public override bool CompareTo(Instruction Instr)
		{
			return AutoObject.StaticCompareTo(this, Instr) == 0;
		}

		protected internal override string _SqlQuery()
		{
			// Condition
			if (_Fields.Count == 0)
				return "";

			StringBuilder SqlQuery = new StringBuilder();

			// Début de l'instruction
			SqlQuery.Append("UPDATE ");
			SqlQuery.Append(_Table);
			SqlQuery.Append(" SET ");

			// Gestion des Fields
			foreach (Field Field in _Fields)
			{
				if (Field is UField)
				{
					SqlQuery.Append(Field.Champ);
					SqlQuery.Append(" = ");
					SqlQuery.Append(Field.Champ);
					SqlQuery.Append(" + ");
					SqlQuery.Append(Field.SafeValue(_Operation._Environment, _Operation._SqlConnection, false));
					SqlQuery.Append(", ");
				}
				else
				{
					SqlQuery.Append(Field.Champ);
					SqlQuery.Append(" = ");
					SqlQuery.Append(Field.SafeValue(_Operation._Environment, _Operation._SqlConnection, false));
					SqlQuery.Append(", ");
				}
			}
			SqlQuery = SqlQuery.Remove(SqlQuery.Length - 2, 2);

			// Condition
			SqlQuery.AppendFormat(" WHERE {0} = '{1}'", _ChampInterne, StringSQL.AddSlash(_Numero));

			return SqlQuery.ToString();
		}

		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			_InitEnvironement(Operation);

			NoReturn nret = new NoReturn(this, _Table);
			// Opération Duale?
			if (TypeInstruction == TypeInstruction.Replicateur)
			{
				// On vérifie si on a pas le no interne ici
				_Fields.Add(new Field(ChampInterne(), _Numero));

				// Est-ce que cette instruction possede une clé primaire?
				_ChangeNumeroKey();

				// Est-ce que le Numero est déjà dans la table...
				_Numero = _Fields.ValeurChamp(ChampInterne());

				// Faisons nos tests spécifique sur le no interne pour les opérations Duale
				if (_Exist(_Numero) == true)
				{
					// Est-ce que cette table possède un autre champs unique?
					if (_ExistChampUnique(true))
					{
						// Avons nous une valeur différente?
						string base_value = _ReturnChampUnique();
						string repli_value = _Numero;

						if (base_value == repli_value)
						{
							// C'est le même...
							// On applique directement
							_Execute();
						}
						else
						{
							// Soit Planter l'opération, soit réutiliser le numéro trouver en base...
							_GestionMappage(repli_value, base_value);

							// Modifions tous les champs interne dans l'instruction courante...
							_WarpNoInterne(repli_value, base_value);

							// On remplace le champs interne dans l'instruction courant...
							_Fields.Add(new Field(_ChampInterne, base_value));

							// On change le numéro...
							_Numero = base_value;

							// On exécute...
							_Execute();
						}
					}
					else
					{
						// On applique directement
						_Execute();
					}

					// Avons nous besoin de générer une instruction de mise à jour?
					// Nous devons trouver le no interne correspondant
					// Not le nettoyage des instructions de replication des postes esclaves!
					if (_Operation._Environment.Daemon.IsTLR && MAJUpdate)
					{
						// Cloner les champs pour retirer les UFields
						Fields fs = new Fields();
						foreach (Field f in _Fields)
						{
							if (!(f is UField))
								fs.Add(f);
						}
						InstructionUpdate ins;
						ins = new InstructionUpdate(_Table, fs, _Numero);
						ins.DNRAM = this.DNRAM;
						this.AddUpdate(ins);
					}
				}
				else
				{
					// On a pas trouvé le no interne chercher
					LogWarning(new UEG_Exception(33554432 + 115
							, _Fields.ValeurChamp(_ChampInterne), _Table));
				}
			}
			else
			{
				// Est-ce qu'on a un changement de no interne?
				if (_NumeroMagic > 0)
				{
					// Recherche dans la magic map
					if (Operation._EspaceOperation._DicMagic.ContainsKey(_NumeroMagic))
						_Numero = Operation._EspaceOperation._DicMagic[_NumeroMagic].Valeur;
					else
						throw new UEG_Exception(16777216 + 157);
				}

				// On génère le no interne de cette table sur le serveur.
				nret.No_Interne = Convert.ToInt64(_Numero);

				// Execution de l'instruction ...
				_Execute();
			}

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
			// On fait un insert au lieu d'un Return car lorsque le client va revenir,
			// les instructions vont être triée par ordre chronologique et donc le
			// no interne va se retrouver au bon endroit...
			NoReturns.Add(nret);
		}

		public void StopCascade()
		{
			this.MAJUpdate = false;
		}

		public bool DoCascade()
		{
			return this.MAJUpdate;
		}

		public void SetReplicateurInstruction()
		{
			this.TypeInstruction = TypeInstruction.Replicateur;
		}

		public Instruction GetInstruction()
		{
			return this;
		}

		#endregion
	}
}
