/*
 * Updates a row identified by its internal number. It first adds that number as a field so
 * _ChangeNumeroKey can map it, then reads the mapped value back into _Numero. On a TLR daemon, an
 * instruction already in the Replicateur state with MAJUpdate set queues a copy of itself, without
 * UField fields, through AddUpdate. Child instructions are then written in order, before this
 * instruction's NoReturn is recorded.
 */
using RepCommon;
using RepGestionBase.Utilitaire;
using System;
using logger;

namespace RepGestionBase.Replication
{
	public class InstUpdateNoInterne : InstructionUpdate
	{
		#region Constructeurs
		public InstUpdateNoInterne()
		{
		}
		public InstUpdateNoInterne(string table, Field[] fields, string Numero)
			: base(table, fields, Numero)
		{
		}
		public InstUpdateNoInterne(string table, Fields fields, string Numero)
			: base(table, fields, Numero)
		{
		}
		#endregion
		#region Fonctions principales
		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			_InitEnvironement(Operation);

			NoReturn nor = new NoReturn(this, this._Table);

			this.Fields.Add(new Field(ChampInterne(), _Numero));
			_ChangeNumeroKey();

			_Numero = this.Fields.ValeurChamp(ChampInterne());
			_Execute();
			if (_Operation._Environment.Daemon.IsTLR 
				&& this.TypeInstruction == RepCommon.TypeInstruction.Replicateur && MAJUpdate)
			{
				Fields newFields = new Fields();

				foreach(Field f in this._Fields)
				{
					if (!(f is UField))
						newFields.Add(f);
				}
				InstUpdateNoInterne iUpdate = new InstUpdateNoInterne(this._Table, newFields, this._Numero);
				AddUpdate(iUpdate);
			}
			this.TypeInstruction = TypeInstruction.Replicateur;

			if (this.Instructions.Count != 0)
			{
				foreach (Instruction i in this.Instructions)
				{
					i._WriteSql(Operation, Version, NoReturns);
				}
			}
			NoReturns.Add(nor);
		}
		#endregion
	}
}
