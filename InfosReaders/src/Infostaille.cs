/*
 * Reads size labels from the libtaille table into getter-only InfosTaille objects. CreateFromNos
 * selects the requested numbers under alias lt. A static row handler turns each row into an object
 * through CreateFromDataReader and appends it to the list held in the reader's ContextData.
 * CreateFromNo returns the first result, or null when no row matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TemplateObjet.API;
using RepCommon;

namespace InfosReaders {

	public class InfosTaille : IInfosReader {
		public string NoLibTaille {
			get { return _NoLibTaille; }
		}

		public string Libelle {
			get { return _Libelle; }
		}


		private string _NoLibTaille = "";
		private string _Libelle = "";

		public static InfosTaille Empty {
			get {
				return new InfosTaille();
			}
		}

		private InfosTaille() { }


		#region List
		/// <summary>
		/// With alias lt the columns come back as lt_no_libtaille and lt_libelle, and
		/// CreateFromDataReader relies on those names.
		/// </summary>
		public static string GetSqlFields(string libtaille_alias) {
			return		libtaille_alias + ".no_libtaille AS " + libtaille_alias + "_no_libtaille, " +
						libtaille_alias + ".libelle AS " + libtaille_alias + "_libelle";
		}

		/// <summary>
		/// Returns null when no size label has that number, otherwise the first row read.
		/// </summary>
		public static InfosTaille CreateFromNo(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.ISqlConnectionsPool SqlPool, string No) {
			InfosTaille[] infos = CreateFromNos(LoadingTraitment, SqlPool, No);

			if (infos.Length < 1) {
				return null;
			} else {
				return infos[0];
			}
		}

		public static InfosTaille[] CreateFromNos(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.ISqlConnectionsPool SqlPool, params string[] Nos) {
			RepGestionSQL.SQLDirectReader Reader = new RepGestionSQL.SQLDirectReader(SqlPool, "SELECT " + GetSqlFields("lt") + " FROM libtaille AS lt WHERE lt.no_libtaille IN (" + StringSQL.GenerationIN(Nos) + ")");
			List<InfosTaille> infoslist = new List<InfosTaille>();
			Reader.ContextData = infoslist;
			Reader.DatasTraitment += loadFromNo_DatasTraitment;

			Reader.Execute(LoadingTraitment);

			return infoslist.ToArray();
		}
		#endregion

		#region inappropriate methods
		private static void loadFromNo_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult) {
			List<InfosTaille> infoslist = (List<InfosTaille>)Reader.ContextData;
			while (SqlDataResult.DataReader.Read()) {
				Reader.CancelCheck();

				infoslist.Add(InfosTaille.CreateFromDataReader("lt", SqlDataResult.DataReader));
			}
		}

		public static InfosTaille CreateFromDataReader(string alias, IDataReader DataReader) {
			InfosTaille Infos = new InfosTaille();

			Infos._NoLibTaille =			DataReader.GetString(DataReader.GetOrdinal(alias + "_no_libtaille"));
			Infos._Libelle =				DataReader.GetString(DataReader.GetOrdinal(alias + "_libelle"));

			return Infos;
		}
		#endregion

		public string ToString(TemplateObjet.ParamsControl.ParamsValues UserParam) {
			// Upper-cases the label using the current culture's rules, and UserParam is not used.
			return _Libelle.ToUpper();
		}
	}
}
