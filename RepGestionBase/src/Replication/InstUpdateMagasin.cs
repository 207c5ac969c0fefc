using System;

using TemplateObjet;
using RepGestionSQL;

namespace RepGestionBase.Replication
{
	public class InstUpdateMagasin : InstructionUpdate
	{
		#region Constructeurs
		public InstUpdateMagasin()
		{
		}
		/// <param name="table">Nom de la table</param>
		/// <param name="fields">Paramètres des instructions</param>
		/// <param name="No_Interne">No_Interne</param>
		public InstUpdateMagasin(string table, Field[] fields, string No_Interne)
			: base(table, fields, No_Interne)
		{        }
		/// <param name="table">Nom de la table</param>
		/// <param name="fields">Paramètres des instructions</param>
		/// <param name="No_Interne">No_Interne</param>
		public InstUpdateMagasin(string table, Fields fields, string No_Interne)
			: base(table, fields, No_Interne)
		{        }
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
			_InitEnvironement(Operation);

			//On récupère le no_interne du magasin
			string StrDepotMagasin = this.Fields.ValeurChampNull("code_depot");
			if (StrDepotMagasin != null && StrDepotMagasin != "%nil%")
			{

				string Magasin = _ReturnRNoInterne("magasin", StrDepotMagasin, "no_magasin");
				this.Fields.Add(new Field("code_depot", Magasin));
			}

			base._WriteSql(Operation, Version, NoReturns);
		}
		#endregion
	}
}
