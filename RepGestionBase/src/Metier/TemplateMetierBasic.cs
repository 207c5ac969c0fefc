/*
 * Holds a list of business objects with a two-phase mode. After Logout, Add and AddRange put items
 * into a pending list. Commit appends that list to the normal list and RollBack discards it; both
 * end the pending mode. Every method locks the instance, so adding and mode changes from different
 * threads do not interleave.
 */
using System;
using System.Collections.Generic;
using RepGestionBase.Utilitaire;
using RepGestionBase.Replication;
using logger;
using RepGestionSQL;
using RepCommon;

namespace RepGestionBase.Metier
{
	public abstract class TemplateMetierBasic<TClass> : IMetier
		where TClass : class
	{
		private List<TClass> _ListNormal = new List<TClass>();
		private List<TClass> _ListLogout = new List<TClass>();
		private bool _Logout;

		protected List<TClass> ListNormal
		{
			get { return _ListNormal; }
		}

		protected TemplateMetierBasic()
		{
		}
		public void Logout()
		{
			lock (this)
			{
				// A second Logout before Commit or RollBack throws.
				if (_Logout)
					throw new Exception("0x100008D");
				_Logout = true;
			}
		}
		public void Add(TClass Class)
		{
			lock (this)
			{
				if(_Logout)
				{
					_ListLogout.Add(Class);
				}else
				{
					_ListNormal.Add(Class);
				}
			}
		}
		public void AddRange(List<TClass> LClass)
		{
			lock (this)
			{
				if (_Logout)
				{
					_ListLogout.AddRange(LClass);
				}
				else
				{
					_ListNormal.AddRange(LClass);
				}
			}
		}
		public void Commit()
		{
			lock (this)
			{
				_ListNormal.AddRange(_ListLogout);
				_ListLogout.Clear();
				_Logout = false;
			}
		}
		public void RollBack()
		{
			lock (this)
			{
				_ListLogout.Clear();
				_Logout = false;
			}
		}

		public abstract Instructions InstructionWrite();
		public abstract void Load(params object[] Param);
	}

}
