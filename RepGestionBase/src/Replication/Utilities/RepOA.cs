/*
 * Keeps one unsigned counter per replication priority, indexed by the priority's integer value and
 * sized by the daemon's NbPrioritiesHandled. ToString writes the counters as "a;b;c;" and
 * FromString reads that form back. Enumeration yields PriorityOA pairs built from a fresh array on
 * each call, so later changes to the counters do not reach an enumeration already under way.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RepGestionBase.Replication.Utilities
{
	public class RepOA : IEnumerable<PriorityOA>
	{
		private ulong[] _OAs;

		public ulong this[RepCommon.Constantes.RepPriorities Priority]
		{
			get { return _OAs[(int)Priority]; }
			set { _OAs[(int)Priority] = value; }
		}

		public RepOA(ReplicationDaemon Daemon)
		{
			_OAs = new ulong[Daemon.NbPrioritiesHandled];
			for (int IdxOA = 0; IdxOA < _OAs.Length; IdxOA++)
			{
				_OAs[IdxOA] = 0;
			}
		}
		public PriorityOA[] ConvertToPriorityOAs()
		{
			PriorityOA[] priorityOAs = new PriorityOA[_OAs.Length];
			for (int IdxOA = 0; IdxOA < _OAs.Length; IdxOA++)
			{
				PriorityOA priorityOA = new PriorityOA();
				priorityOA.Priority = (RepCommon.Constantes.RepPriorities)IdxOA;
				priorityOA.OA = _OAs[IdxOA];
				priorityOAs[IdxOA] = priorityOA;
			}
			return priorityOAs;
		}
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			for (int IdxOA = 0; IdxOA < _OAs.Length; IdxOA++)
			{
				builder.Append(_OAs[IdxOA]);
				builder.Append(";");
			}
			return builder.ToString();
		}
		/// <summary>
		/// Empty pieces, such as the one after the trailing semicolon, are skipped, and values
		/// beyond the array's length are ignored. Counters with no value stay at 0. Example: "5;7;"
		/// with three priorities gives 5, 7 and 0.
		/// </summary>
		public static RepOA FromString(ReplicationDaemon Daemon, string Text)
		{
			RepOA repOA = new RepOA(Daemon);
			int IdxOA = 0;
			foreach (string value in Text.Split(new char[] { ';' }))
			{
				if (value != "" && IdxOA < repOA._OAs.Length)
				{
					repOA._OAs[IdxOA++] = Convert.ToUInt64(value);
				}
			}
			return repOA;
		}
		public IEnumerator<PriorityOA> GetEnumerator()
		{
			return ((IEnumerable<PriorityOA>)ConvertToPriorityOAs()).GetEnumerator();
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ConvertToPriorityOAs().GetEnumerator();
		}
	}
}
