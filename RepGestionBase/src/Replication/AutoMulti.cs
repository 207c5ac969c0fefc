/*
 * Computes 64-bit ids whose low 14 bits hold the insert's NUR and whose upper bits grow per table.
 * The first id per table, NUR and licence comes from the database, later ones from a shared static
 * cache.
 */
using System;
using System.Threading;
using System.Collections.Generic;

namespace RepGestionBase.Replication
{
	/// <summary>
	/// Gestion de l'autocalcul des champs id. GID_MULTI
	/// </summary>
	[Serializable]
	public class AutoMulti:AutoCalCul
	{
		/// <summary>
		/// constructrice vide pour la serialisation
		/// </summary>
		public AutoMulti():base(true)
		{
		}
		/// <summary>
		/// Constructrice qui prends le nom du champ en paramettre
		/// </summary>
		public AutoMulti(string ChampAutoCalcul):this()
		{
			_ChampAutoCalcul = ChampAutoCalcul;
		}

		protected internal override void CalCul(InstructionInsert InstructionInsert, NoReturns NoReturns, Dictionary<uint, NoReturns.IDRetour> DicMagic)
		{
			// The query masks off the low 14 bits of ids ending in this NUR and adds 16384 + NUR
			// to their maximum: NUR 5 with max 32773 gives 49157, while no match gives 16389.
			SetSQLAutoCalcul(string.Format("SELECT CASE WHEN max({2} & ~{0}) + {3} is null THEN {1} ELSE max({2} & ~{0})+ {1} END FROM {4} WHERE ({2} & {0} = {3})",
				16383L, 16384L + InstructionInsert.NUR, _ChampAutoCalcul, InstructionInsert.NUR, InstructionInsert.Table), InstructionInsert.Table);
			base.CalCul(InstructionInsert, NoReturns, DicMagic);
		}

		protected override string CalculChampAuto(InstructionInsert InstructionInsert)
		{
			_Mutex.WaitOne();
			try
			{
				string Key = string.Format("{0}-{1}-{2}", InstructionInsert.Table, InstructionInsert.NUR, InstructionInsert._Operation._Environment.Daemon.Licence.LicenceID);
				if(!_MaxMulti.ContainsKey(Key))
				{
					string Donne =  base.CalculChampAuto(InstructionInsert);
					_MaxMulti.Add(Key, Convert.ToInt64(Donne));
					return Donne;
				}else 
				{
					// Next id keeps the same low bits, one step of 16384 higher, without querying
					// the table.
					long Donne = _MaxMulti[Key] + 16384L;
					_MaxMulti[Key] = Donne;
					return Donne.ToString();
				}
			}
			finally
			{
				_Mutex.ReleaseMutex();
			}
		}

		private static Mutex _Mutex = new Mutex();
		/// <summary>
		/// Last id handed out per key, shared across instances and threads under _Mutex.
		/// </summary>
		private static Dictionary<string, long> _MaxMulti = new Dictionary<string, long>();
		/// <summary>
		/// Makes the next id for each key come from the database again.
		/// </summary>
		public static void ClearBuffer()
		{
			_Mutex.WaitOne();
			try		{	_MaxMulti.Clear();		}
			finally	{	_Mutex.ReleaseMutex();	}
		}
	}
}
