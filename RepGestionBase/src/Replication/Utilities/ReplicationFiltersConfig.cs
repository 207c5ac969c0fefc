/*
 * Loads the job type and the stores a replicator handles, from its rep_replicateur row and its
 * store group, and compares two such filters. When store filtering is off, or no store is found,
 * Magasins is null. In that case Load returns before SqlArrayMagasins is built, so that field
 * keeps its previous value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using RepGestionSQL;
using TemplateObjet;

namespace RepGestionBase.Replication.Utilities
{
	public class ReplicationFiltersConfig
	{
		public string[] Magasins;
		public RepCommon.Constantes.JobTypes JobType;
		public string SqlArrayMagasins = "";

		public ReplicationFiltersConfig()
		{

		}
		/// <summary>
		/// The comparison is order-sensitive; Load sorts Magasins, so the same set loaded twice
		/// compares equal. A null list and a non-null list are never the same.
		/// </summary>
		public bool IsSameAs(ReplicationFiltersConfig OtherGroup)
		{
			if (this.JobType != OtherGroup.JobType) return false;
			if (this.Magasins == null && OtherGroup.Magasins == null) return true;
			if (this.Magasins != null && OtherGroup.Magasins != null)
			{
				if (this.Magasins.Length == OtherGroup.Magasins.Length)
				{
					for (int IdxMagasin = 0; IdxMagasin < this.Magasins.Length; IdxMagasin++)
					{
						if (this.Magasins[IdxMagasin] != OtherGroup.Magasins[IdxMagasin]) return false;
					}
					return true;
				}
			}
			return false;
		}
		public void Load(ProgressTraitment loadTraitment, System.Data.IDbConnection SqlConnection, string NoReplicateur)
		{
			string sqlExecV;
			{
				string no_groupe_magasins = "";
				string no_magasin = "";
				RepClient.Utilitaires.RepRemoteConfig config = null;

				//JobType
				sqlExecV = "SELECT no_magasin, no_groupe_magasins, repconf FROM rep_replicateur WHERE no_rep_replicateur = " + Convert.ToInt64(NoReplicateur);
				SQLDirectReader configreader = new SQLDirectReader(SqlConnection, sqlExecV);
				configreader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
				{
					// Only the first row is read; when there is no row, ArgumentException is
					// thrown.
					if (SqlDataResult.DataReader.Read())
					{
						config = (RepClient.Utilitaires.RepRemoteConfig)TemplateObjet.SerializableXml<RepClient.Utilitaires.RepRemoteConfig>.LoadFromXML(SqlDataResult.DataReader.GetString(2));
						no_magasin = SqlDataResult.DataReader.GetString(0);
						no_groupe_magasins = SqlDataResult.DataReader.GetString(1);
					}
					else
						throw new ArgumentException("Réplicateur inconnu !");
				};
				configreader.Execute(loadTraitment);
				this.JobType = config.JobType;

				if (!config.RepFiltreMagasin)
				{
					this.Magasins = null;
					return;
				}
				else
				{
					List<string> magasinsGroupes = new List<string>();
					if (no_groupe_magasins != null && no_groupe_magasins != "")
					{
						sqlExecV = "SELECT mg.no_magasin FROM magasin_groupe mg LEFT JOIN groupe_magasins gm ON (mg.no_groupe_magasins=gm.no_groupe_magasins) ";
						sqlExecV += String.Format("WHERE gm.no_groupe_magasins={0} ORDER BY mg.no_magasin",no_groupe_magasins);
						SQLDirectReader readerMagasins = new SQLDirectReader(SqlConnection, sqlExecV);
						readerMagasins.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
						{
							// Duplicate stores are skipped. The replicator's own store is added
							// after the group's stores, unless it is already present.
							while (SqlDataResult.DataReader.Read())
							{
								string noMagasin = SqlDataResult.DataReader.GetString(0);
								if (!magasinsGroupes.Contains(noMagasin))
									magasinsGroupes.Add(noMagasin);
							}
						};
						readerMagasins.Execute(loadTraitment);
					}
					if (no_magasin != null && no_magasin != "" && !magasinsGroupes.Contains(no_magasin))
						magasinsGroupes.Add(no_magasin);
					if (magasinsGroupes.Count < 1)
					{
						this.Magasins = null;
						return;
					}
					else
					{
						// Sorting puts the replicator's own store in order with the group's, so
						// IsSameAs compares the same sequence for the same set.
						magasinsGroupes.Sort();
						this.Magasins = magasinsGroupes.ToArray();
					}
				}
			}
			// Built from the final sorted list, wrapped in ARRAY[...] and cast to bigint[].
			this.SqlArrayMagasins = "ARRAY[" + RepCommon.StringSQL.GenerationIN(this.Magasins) + "] :: bigint[]";
		}
	}
}
