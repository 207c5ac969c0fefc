/*
 * Pairs a replication priority with an operation id and converts to and from the text
 * "priority-opid"; Priority 2 and OpId 15 give "2-15".
 */
namespace RepGestionBase.Replication.Utilities
{
	using RepCommon;
	using Constantes = RepCommon.Constantes;
	using System;
	using System.Text;

	public struct PriorityOPID
	{
		public Constantes.RepPriorities Priority;
		public ulong OpId;

		/// <summary>
		/// Default priority (integer 0) with OpId 0.
		/// </summary>
		public static PriorityOPID Empty
		{
			get
			{
				PriorityOPID priorityOpid = new PriorityOPID();
				priorityOpid.OpId = 0L;

				return priorityOpid;
			}
		}

		public override string ToString()
		{
			StringBuilder txt = new StringBuilder();

			txt.Append((int)Priority);
			txt.Append('-');
			txt.Append(OpId);

			return txt.ToString();
		}

		public PriorityOPID(string Txt)
		{
			// Needs at least two parts; extra parts are ignored, and non-numeric parts make
			// Convert throw.
			string[] liste = Txt.Split('-');

			if (liste.Length < 2)
			{
				throw new ArgumentException(LoadResources.LoadPack.Translate("Paramètre inattendu !"), "PriorityOPID");
			}

			Priority = (Constantes.RepPriorities)System.Convert.ToInt32(liste[0]);
			OpId = System.Convert.ToUInt64(liste[1]);
		}

		public PriorityOPID(Constantes.RepPriorities Priority, ulong OpId)
		{
			this.Priority = Priority;
			this.OpId = OpId;
		}
	}
}
