/*
 * Gives three business classes, one per reference table type, a shared way to load rows by a list
 * of internal numbers and to set their "action" flag; NewClass builds the single table that every
 * method reaches through ClassTables[0].
 */
using System;
using System.Collections.Generic;
using RepMetier;
using RepGestionBase;

namespace norteRo.Metier
{
	public abstract class MetierAction<T> : RepMetier.CMetier where T : TRefTable, new()
	{
		#region Constructeurs
		protected MetierAction()
			: base()
		{ }
		#endregion
		#region Metier

		protected override TClassTable[] NewClass()
		{
			return new TClassTable[] { new TClassTables(new T()) };
		}

		public void Load(ContexteMetier CM, List<string> Nos)
		{
			// Restricts the load to rows whose internal-number column is in Nos, so two numbers
			// give alias.column IN(...) with both values built by GenerationIN.
			Load(CM, new ChampWhere(ClassTables[0].Comportement.Alias,
				String.Format("{0}.{1} IN({2})",
				ClassTables[0].Comportement.Alias, 
				ClassTables[0].Comportement.NomNo_Interne, 
				RepCommon.StringSQL.GenerationIN(Nos))));
		}

		public void SetAction(bool Action)
		{
			foreach (TClassTable C in ClassTables[0])
			{
				C["action"] = Action;
			}
		}

		public void SetAction(string no_ent, bool Action)
		{
			foreach (TClassTable C in ClassTables[0])
			{
				ClassTables[0].GetNo(no_ent)["action"] = Action;
			}
		}

		#endregion
	}
	#region Metiers

	public class ActionMvt : MetierAction<Ref_AMvt>
	{
	}

	public class ActionCde : MetierAction<Ref_ACde>
	{
	}

	public class ActionTra : MetierAction<Ref_ATra>
	{
	}
	#endregion
}
