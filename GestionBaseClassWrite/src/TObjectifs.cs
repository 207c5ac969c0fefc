/*
 * Loads the objectives of one store over a date range and indexes them by sale date for direct
 * lookup.
 */
using System;
using System.Collections.Generic;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
	public class TObjectifs : TClassWrites<TObjectif>
	{
		#region Variables
		/// <summary>
		/// Filled only by CreateObjectifs, so an instance built any other way answers null for
		/// every date.
		/// </summary>
		private Dictionary<DateTime, TObjectif> _HashCache = new Dictionary<DateTime, TObjectif>();
		#endregion

		#region Attributs

		public TObjectif this[DateTime Date]
		{
			get
			{
				// Lookup uses exact DateTime equality, time part included; a missing date returns
				// null rather than throwing.
				if (_HashCache.ContainsKey(Date))
				{
					return _HashCache[Date];
				}
				return null;
			}
		} 
		#endregion
		#region static
		public static TObjectifs CreateObjectifs(string No_Mag , DateTime PeriodStart , DateTime PeriodEnd , SQLDirectReader Source)
		{
			TObjectifs Objectifs = new TObjectifs();
			Objectifs.Traitment = Source;
			// Both period bounds are inclusive, and the store number has its single quotes
			// doubled.
			Objectifs.Read("objectif.no_magasin = '" + (No_Mag ?? "").Replace("'", "''") + "' AND objectif.date_vte >= '"+StringSQL.FormatSQLDate(PeriodStart)+"' AND objectif.date_vte <= '"+StringSQL.FormatSQLDate(PeriodEnd)+"'");
			foreach( TObjectif Objectif in  Objectifs)
				Objectifs._HashCache.Add(Objectif._C_Date_Vte , Objectif);
			return Objectifs;
		}
		#endregion
	}
}
