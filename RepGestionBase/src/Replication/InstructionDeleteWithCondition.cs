using System;
using System.Xml.Serialization;

using TemplateObjet;
using RepCommon;
using RepGestionSQL;

namespace RepGestionBase.Replication
{
	/// <summary>
	/// Permet de détruire un élément
	/// </summary>
	[Serializable]
	public class InstructionDeleteWithCondition : InstructionDelete
	{
		/// <summary>
		/// Condition de destruction
		/// </summary>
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
		/// <summary>
		/// Numéros internes
		/// </summary>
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
		/// <summary>
		/// Condition de destruction
		/// </summary>
		protected string _Condition = "";
		/// <summary>
		/// Numéros internes
		/// </summary>
		protected Field[] _INumbers = new Field[0];
		/// <summary>
		/// Numéro interne en sortie de traitement
		/// </summary>
		[NonSerialized()]
		[XmlIgnore()]
		protected string[] _IMappedNo = new string[0];

		#region Constructeurs
		/// <summary>
		/// Constructeur d'instruction de suppression
		/// </summary>
		public InstructionDeleteWithCondition()
		{
		}
		/// <summary>
		/// Permet de créer des instructions de type delete de la base
		/// </summary>
		/// <param name="table">Nom de la table</param>
		/// <param name="condition">La condition</param>
		public InstructionDeleteWithCondition(string table, string condition)
			: base(table, "")
		{
			_Condition = condition;
		}
		/// <summary>
		/// Permet de créer des instructions de type delete de la base
		/// </summary>
		/// <param name="table">Nom de la table</param>
		/// <param name="condition">La condition</param>
		/// <param name="no_internes">Les numéros internes à surveiller</param>
		public InstructionDeleteWithCondition(string table, string condition, Field[] no_internes)
			: base(table, "")
		{
			_Condition = condition;
			_INumbers = no_internes;
		}
		/// <summary>
		/// Permet de créer des instructions de type delete de la base
		/// </summary>
		/// <param name="ErrSiPasDeTupleTrouve">ErrSiPasDeTupleTrouve</param>
		public InstructionDeleteWithCondition(bool ErrSiPasDeTupleTrouve)
		{
			Erreur = ErrSiPasDeTupleTrouve;
		}
		/// <summary>
		/// Permet de créer des instructions de type delete de la base
		/// </summary>
		/// <param name="table">Nom de la table</param>
		/// <param name="condition">La condition</param>
		/// <param name="ErrSiPasDeTupleTrouve">ErrSiPasDeTupleTrouve</param>
		public InstructionDeleteWithCondition(string table, string condition, bool ErrSiPasDeTupleTrouve)
			: this(table, condition)
		{
			Erreur = ErrSiPasDeTupleTrouve;
		}
		/// <summary>
		/// Permet de créer des instructions de type delete de la base
		/// </summary>
		/// <param name="table">Nom de la table</param>
		/// <param name="condition">La condition</param>
		/// <param name="no_internes">Les numéros internes à surveiller</param>
		/// <param name="ErrSiPasDeTupleTrouve">ErrSiPasDeTupleTrouve</param>
		public InstructionDeleteWithCondition(string table, string condition, Field[] no_internes, bool ErrSiPasDeTupleTrouve)
			: this(table, condition, no_internes)
		{
			Erreur = ErrSiPasDeTupleTrouve;
		}
		#endregion

		#region Surcharges
		/// <summary>
		/// Comparaison à une autre
		/// </summary>
		/// <param name="Instr">Instruction</param>
		/// <returns>State</returns>
		public override bool CompareTo(Instruction Instr)
		{
			return AutoObject.StaticCompareTo(this, Instr) == 0;
		}
		#endregion

		#region Méthodes d'accès
		/// <summary>
		/// Renvoie la requête sql delete
		/// </summary>
		/// <returns>Requête sql</returns>
		protected internal override string _SqlQuery()
		{
			string Request = string.Format(@"DELETE FROM {0} WHERE {1}", _Table, string.Format(_Condition, _IMappedNo));
			return Request;
		}
		#endregion

		#region Méthodes d'écritures
		/// <summary>
		/// Méthode interne permettant la création des requêtes sql
		/// </summary>
		/// <param name="Operation">Environement d'exécution des requêtes sql</param>
		/// <param name="Version">n° de version</param>
		/// <param name="NoReturns">Liste des retours du no_interne</param>
		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			_ErreurSiPasDeModif = false;
			_InitEnvironement(Operation);

			NoReturn NoInterneLien = new NoReturn(this, _Table);

			{
				int CountLocale = 0;
				_IMappedNo = new string[_INumbers.Length];

				//On commence à remplacer les numéros par les bons ones !
				foreach (Field ChampTest in _INumbers)
				{
					string champ = ChampTest.Champ.Substring(3);
					_IMappedNo[CountLocale] = _ReturnRNoInterne(ChampTest.Champ, ChampTest.Value, champ);

					ChampTest.Value = _IMappedNo[CountLocale];
					CountLocale++; ;
				}

				_Execute();
			}

			this.TypeInstruction = TypeInstruction.Replicateur;

			//Sous instructions
			if (this.Instructions.Count != 0)
			{
				foreach (Instruction element in this.Instructions)
				{
					element._WriteSql(Operation, Version, NoReturns);
				}
			}

			NoReturns.Add(NoInterneLien);
		}
		#endregion
	}
}
