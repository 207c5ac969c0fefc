using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using RepCommon;
using TemplateObjet;

namespace RepGestionBase.Replication
{
	//<summary>
	//	 InstructionUpdate exécute une commande sql de mise à jour sur un ensemble de tupples.
	//</summary>
	[Serializable]
	public class InstructionUpdateWithCondition : InstructionUpdate
	{
		public InstructionUpdateWithCondition()
		{
		}

		public InstructionUpdateWithCondition(string table, params Field[] modifs) : base(table, modifs, "")
		{
		}

		public InstructionUpdateWithCondition(string table, Field[] modifs, string condition) : base(table, modifs, "")
		{
			_Condition = condition;
		}

		public InstructionUpdateWithCondition(string table, Field[] modifs, string condition, params Field[] No_Internes) : base(table, modifs, "")
		{
			_Condition = condition;
			_INumbers = No_Internes;
		}

		public InstructionUpdateWithCondition(string table, Field modif, string condition, params Field[] No_Internes) : this(table, new Field[] { modif }, condition, No_Internes)
		{
		}

		public InstructionUpdateWithCondition(bool ErrSiPasDeTupleTrouve)
		{
			Erreur = ErrSiPasDeTupleTrouve;
		}


		public InstructionUpdateWithCondition(string table, Field[] modifs, bool ErrSiPasDeTupleTrouve)
			: this(table, modifs)
		{
			Erreur = ErrSiPasDeTupleTrouve;
		}


		public InstructionUpdateWithCondition(string table, Field[] modifs, string condition, bool ErrSiPasDeTupleTrouve)
			: this(table, modifs, condition)
		{
			Erreur = ErrSiPasDeTupleTrouve;
		}

		public InstructionUpdateWithCondition(string table, Field[] modifs, string condition, Field[] No_Internes, bool ErrSiPasDeTupleTrouve)
			: this(table, modifs, condition, No_Internes)
		{
			Erreur = ErrSiPasDeTupleTrouve;
		}

		#region "Propriétés"

		public string Condition
		{
			get
			{
				return _Condition;
			}

			set
			{
				_Condition = value;
			}
		}

		public Field[] INumbers
		{
			get
			{
				return _INumbers;
			}

			set
			{
				_INumbers = value;
			}
		}

		#endregion //Propriétés

		#region "Variables Protégées"

		protected string _Condition = "";
		protected Field[] _INumbers = new Field[0];
		[NonSerialized]
		[XmlIgnore]
		protected string[] _IMappedNo = new string[0];

		#endregion // Variables Protégées

		#region Implémentation IInstruction

		public override bool CompareTo(Instruction Instr)
		{
			return AutoObject.StaticCompareTo(this, Instr) == 0;
		}

		protected internal override string _SqlQuery()
		{
			StringBuilder SqlQuery = new StringBuilder();

			// Début de l'instruction
			SqlQuery.Append("UPDATE ");
			SqlQuery.Append(_Table);
			SqlQuery.Append(" SET ");

			// Gestion des Fields
			foreach (Field Field in _Fields)
			{
				SqlQuery.Append(Field.Champ);
				SqlQuery.Append(" = ");
				if (Field is UField) SqlQuery.Append(Field.Champ).Append(" + ");
				SqlQuery.Append(Field.SafeValue(_Operation._Environment, _Operation._SqlConnection, false));
				SqlQuery.Append(", ");
			}
			SqlQuery = SqlQuery.Remove(SqlQuery.Length - 2, 2);

			// Condition
			SqlQuery.AppendFormat(" WHERE ");
			object[] MappedValues = new object[_IMappedNo.Length];
			for (int i = 0; i < _IMappedNo.Length; ++i)
				MappedValues[i] = _IMappedNo[i] == null ? null : StringSQL.AddSlash(_IMappedNo[i]);
			SqlQuery.AppendFormat(_Condition, MappedValues);

			return SqlQuery.ToString();
		}

		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			_InitEnvironement(Operation);

			// Détermine une query de type rensaren si le Condition est inexistant...
			if (_Condition == "")
			{
				_Condition = string.Format("{0} = {1}", ChampInterne(), "'{0}'");
				_INumbers = new Field[] { new Field(ChampInterne(), _Fields.ValeurChamp(ChampInterne())) };
			}

			NoReturn nRet = new NoReturn(this, _Table);

			// Est-ce que cette instruction possede une clé primaire?
			_ChangeNumeroKey();

			// Est-ce qu'on doit encoder une requette spéciale?
			int _i = 0;
			_IMappedNo = new string[_INumbers.Length];
			foreach (Field f in _INumbers)
			{
				string s = f.Champ.Substring(3);

				_IMappedNo[_i] = _ReturnRNoInterne(f.Champ, f.Value, s);
				f.Value = _IMappedNo[_i];
				++_i;
			}
			_Execute();

			// Avons nous besoin de générer une instruction de mise à jour?
			// On pouura la favoriser lors du nettoyage des instructions..
			// Pas le nettoyage des instructions de replication des postes esclaves, car
			// les information essentiel pour la requette générique on été perdues!
			if (TypeInstruction == TypeInstruction.Replicateur && _Operation._Environment.Daemon.IsTLR && MAJUpdate)
			{
				// Cloner les champs pour retirer les UFields
				Fields fs = new Fields();
				foreach (Field f in _Fields)
				{
					if (!(f is UField))
						fs.Add(f);
				}
				InstructionUpdateWithCondition ins = new InstructionUpdateWithCondition(_Table, fs.ToArray(), _Condition, _INumbers, this.Erreur);
				ins.DNRAM = this.DNRAM;
				AddUpdate(ins);
			}

			// Le peut pas être une opération Duale, car elle est toujours concidérée comme générique dans le serveur Rensaren.
			TypeInstruction = TypeInstruction.Replicateur;

			// Instructions enfant...
			if (Instructions.Count > 0)
			{
				foreach (Instruction instruction in Instructions)
				{
					instruction._WriteSql(Operation, Version, NoReturns);
				}
			}

			NoReturns.Add(nRet);
		}

		#endregion
	}
}
