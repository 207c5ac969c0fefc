using System;
using System.Collections.Generic;
using RepCommon;
using RepGestionBase.Utilitaire;
using logger;
using TemplateObjet;

namespace RepGestionBase.Replication
{
	/// <summary>
	/// Intruction permettant d'executer un plugIn.
	/// </summary>
	public class InstructionTache : Instruction
	{
		private string _PlugIn = "";
		private object[] _Args;
		private List<string> _Tables = new List<string>();

		public List<string> Tables { get { return _Tables; } }

		public string PlugIn { get { return _PlugIn; } set { _PlugIn = value; } }

		public object[] Args { get { return _Args; } set { _Args = value; } }

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public InstructionTache()
		{
		}

		/// <summary>
		/// Constructeur avec PlugIn et paramètres
		/// </summary>
		/// <param name="Plugin"></param>
		/// <param name="Args"></param>
		public InstructionTache(string Plugin, params object[] Args)
		{

			_PlugIn = Plugin;
			_Args = Args;
		}

		/// <summary>
		/// Constructeur avec PlugIn, tables et paramètres
		/// </summary>
		/// <param name="Plugin"></param>
		/// <param name="Tables"></param>
		/// <param name="Args"></param>
		public InstructionTache(string Plugin, string[] Tables, params object[] Args)
			: this(Plugin, Args)
		{
			InitialisationTable(Tables);
		}

		public void InitialisationTable(params string[] Tables)
		{
			//Initialisation des tables.
			_Table = Tables[0];//La premiere table concerné par le Plugin

			foreach (string T in Tables)
				_Tables.Add(T);

			_Tables.RemoveAt(0);
		}

		protected internal override string _SqlQuery()
		{
			throw new NotSupportedException();
		}

		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			_InitEnvironement(Operation);
			NoReturn RetourSql = new NoReturn(this, _Table);
			RetourSql.Tag = Typeligne.Information;

			Type T = Type.GetType(_PlugIn, false, true);
			if (T == null)
				throw new UEG_Exception(16777364);

			IInstructionPlugin cPlugin = Activator.CreateInstance(T) as IInstructionPlugin;

			if (cPlugin == null)
				throw new UEG_Exception(16777364);

			try
			{
				Instructions insts = cPlugin.Run(Operation, this, _Args);

				foreach (Instruction i in insts)
					i._WriteSql(Operation, Version, NoReturns);

				NoReturn NoRTmp = RetourSql.NoReturns.ReturnNoReturn("logapplicatif");

				if (NoRTmp != null)
					NoRTmp.Tag = cPlugin.Typeligne;
				
			}
			catch (Exception e)
			{
				throw new UEG_Exception(e, 16777365, new object[] { cPlugin.GetTraitmentName()});
			}

			NoReturns.Add(RetourSql);
		}
	}
}
