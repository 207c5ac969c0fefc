namespace RepGestionBase.Replication
{
	using System;
	using System.Text;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	
	using TemplateObjet;

	using logger;

	using RepClient;
	using RepCommon;
	using RepEnvironment = RepGestionBase.RepEnvironment;
	


	/// <summary>
	/// InsUpdateConditionMagic génèrera une instruction update
	/// </summary>
	/// 
	[Serializable]
	public class InsUpdateConditionMagic : InstructionUpdate
	{

		/// <summary>
		/// Condition pour le update...
		/// </summary>
		public string Condition
		{
			get { return _Condition;}
			set	{ _Condition = value; }
		}

		/// <summary>
		/// No Internes pour le update...
		/// </summary>
		public Field[] INumbers
		{
			get { return _INumbers;}
			set	{ _INumbers = value; }
		}


		/// <summary>
		/// _Condition Informations membre...
		/// </summary>
		protected string _Condition = "";

		/// <summary>
		/// No internes Informations membre...
		/// </summary>
		protected Field[] _INumbers = new Field[0];


		/// <summary>
		/// Tableaux des valeurs internes projetés...
		/// </summary>
		[NonSerialized]
		[XmlIgnore]
		protected string[] _IMappedNo = new string[0];

		
		/// <summary>
		/// Constructeur surchargé...
		/// </summary>
		public InsUpdateConditionMagic () : base()
		{
        }
	
		/// <summary>
		/// Constructeur surchargé...
		/// </summary>
		/// <param name="table"></param>
		/// <param name="modifs"></param>
		public InsUpdateConditionMagic (string table, Field[] modifs) : base (table, modifs, "")
		{
		}


		/// <summary>
		/// Constructeur surchargé...
		/// </summary>
		/// <param name="table"></param>
		/// <param name="modifs"></param>
		/// <param name="condition"></param>
		public InsUpdateConditionMagic (string table, Field[] modifs, string condition) : base (table, modifs, "")
		{
			_Condition = condition;
		}


		/// <summary>
		/// Constructeur surchargé...
		/// </summary>
		/// <param name="table"></param>
		/// <param name="modifs"></param>
		/// <param name="condition"></param>
		public InsUpdateConditionMagic (string table, Field[] modifs, string condition, Field[] No_Internes) : base (table, modifs, "")
		{
			_Condition = condition;
			_INumbers = No_Internes;
		}


		/// <summary>
		/// Constructeur surchargé
		/// C'est sur un update simple, indiquer que si aucun tuple n'est trouvé, on génère une erreur...
		/// </summary>
		/// <param name="ErrSiPasDeTupleTrouve"></param>
		public InsUpdateConditionMagic (bool ErrSiPasDeTupleTrouve) : base()
		{
			Erreur = ErrSiPasDeTupleTrouve;				
	    }
	

		/// <summary>
		/// Constructeur surchargé
		/// C'est sur un update simple, indiquer que si aucun tuple n'est trouvé, on génère une erreur...
		/// </summary>
		/// <param name="ErrSiPasDeTupleTrouve"></param>
		public InsUpdateConditionMagic (string table, Field[] modifs, bool ErrSiPasDeTupleTrouve) : this (table, modifs)
		{
			Erreur = ErrSiPasDeTupleTrouve;		
		}
		
		
		/// <summary>
		/// Constructeur surchargé
		/// </summary>
		/// <param name="ErrSiPasDeTupleTrouve"></param>
		public InsUpdateConditionMagic (string table, Field[] modifs, string condition, bool ErrSiPasDeTupleTrouve) : this (table, modifs, condition)
		{
			Erreur = ErrSiPasDeTupleTrouve;		
		}


		/// <summary>
		/// Constructeur surchargé
		/// </summary>
		/// <param name="ErrSiPasDeTupleTrouve"></param>
		public InsUpdateConditionMagic (string table, Field[] modifs, string condition, Field[] No_Internes, bool ErrSiPasDeTupleTrouve) : this (table, modifs, condition, No_Internes)
		{
			Erreur = ErrSiPasDeTupleTrouve;		
		}
		

		/// <summary>
		/// Compare to instructions
		/// </summary>
		/// <param name="Instr"></param>
		/// <returns></returns>
		public override bool CompareTo(Instruction Instr)
		{		   
            return ((int)AutoObject.StaticCompareTo(this, Instr)) == 0;
		}



		/// <summary>
		/// Génère la requête Sql pour la requete Update...
		/// </summary>
		/// <returns></returns>
		protected internal override string _SqlQuery()
		{
			StringBuilder SqlQuery = new StringBuilder();

			SqlQuery.Append("UPDATE ");
			SqlQuery.Append(_Table);
			SqlQuery.Append(" SET ");

			foreach (Field Fld in _Fields)
			{
				SqlQuery.Append(Fld.Champ);
				SqlQuery.Append(" = ");
				if (Fld is UField) SqlQuery.Append(Fld.Champ).Append(" + ");
				SqlQuery.Append(Fld.SafeValue(_Operation._Environment, _Operation._SqlConnection, false));
				SqlQuery.Append(", ");
			}
		
			SqlQuery = SqlQuery.Remove(SqlQuery.Length - 2, 2);
			SqlQuery.AppendFormat(" WHERE ", new object[0]);
			SqlQuery.AppendFormat(_Condition, _IMappedNo);
		
			return SqlQuery.ToString();
		}


		/// <summary>
		/// Genère les instructions sql pour la requete update...
		/// </summary>
		/// <param name="Operation"></param>
		/// <param name="Version"></param>
		/// <param name="NoReturns"></param>
		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{		
			_InitEnvironement(Operation);

			#region Gère les DicMagic ...

			if (TypeInstruction == TypeInstruction.Replicateur)
			{	// Rechercher tous les magic possible...
				List<Field> LstFields = new List<Field>();

				foreach (Field Fld in _Fields)
				{	// Si nous avons à faire à un champ magic...
					if (Fld is MagicField)
					{	//
						uint IdMagic = (Fld as MagicField).MagicID;

						if (Fld.Value == "")
						{	// Si la donnée est vide, prendre dans le dictionnaire magic la valeur
							if (Operation._EspaceOperation._DicMagic.ContainsKey(IdMagic))
								LstFields.Add(new Field(Fld.Champ, Operation._EspaceOperation._DicMagic[IdMagic].Valeur));
							else
								// Gènere une erreur sinon...
								throw new UEG_Exception(16777373);
						}
						else
							if (!Operation._EspaceOperation._DicMagic.ContainsKey(IdMagic))
							// Mais si la donné n'est pas vide, il faut la rajouter dans le dictionnaire...
							Operation._EspaceOperation._DicMagic.Add(IdMagic, new NoReturns.IDRetour(IdMagic, Fld.Value, true));
						// FIN Traitement des magics
					}
					// FIN traitement des objets magics
				}

				// Rajouter enfin les valeurs de la nouvelle liste...
				foreach (Field Fld in LstFields) _Fields.Add(Fld);
			}

			#endregion



			// Verifier si _Condition n'a pas de valeur on génère le Update à partir du No_Interne...
			if (_Condition == "")
			{
				_Condition = string.Format("{0} = {1}", ChampInterne(), @"'{0}'");
				_INumbers = new Field[] { new Field(ChampInterne(), _Fields.ValeurChamp(ChampInterne())) };
			}


			NoReturn NoReturn = new NoReturn(this, _Table);

			// Forcer le changement de numero de code...
			_ChangeNumeroKey();

			{
				// Traiter les fields de conditions...
				int i = 0;
				
				_IMappedNo = new string[_INumbers.Length];
				foreach (Field Fld in _INumbers)
				{	// Transformer le numero en fait en numero interne réel...
					string NumChamp = Fld.Champ.Substring(3);
					_IMappedNo[i] = _ReturnRNoInterne(Fld.Champ, Fld.Value, NumChamp);
					Fld.Value = _IMappedNo[i];
					i++;
				}

				// Executer en fait l'instruction....
				_Execute();

				// On ne gère pas de reversion dans ces conditions..
				// En effet, les mappages des no internes est réelle..
				if (TypeInstruction != TypeInstruction.Replicateur && _Operation._Environment.Daemon.IsTLR && this.MAJUpdate)
					// Rajouter instruction dans la suite pour les envois ...
				{
					Fields LstFields = new Fields();
					foreach (Field Fld in _Fields)
						if (!(Fld is UField))
							LstFields.Add(Fld);

					InsUpdateConditionMagic Update = new InsUpdateConditionMagic(_Table, LstFields.ToArray(), _Condition, _INumbers, Erreur);
					Update.DNRAM = this.DNRAM;

					AddUpdate(Update);
				}

				// L'ordre n'a plus d'importance ici...
				TypeInstruction = RepCommon.TypeInstruction.Replicateur;
				NoReturns.Add(NoReturn);
			}
		}
	}
}
