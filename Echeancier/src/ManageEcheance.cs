/*
 * Maps one instalment row of the ligech table to an object, linked to its parent ManageEcheancier.
 * Rows are read through the shared SELECT built by GetBaseQuery, either into an existing instance
 * (LoadFromNoEcheance) or as a new list (GetEcheancesWithCondition). Changes go back as
 * Instruction objects that the caller runs. SaveEcheance returns an insert or an update.
 * DeleteEcheance returns a quarantine change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LoadResources;
using LienSGBDM;
using RepCommon;
using RepGestionSQL;
using RepGestionBase.Replication;
using System.Data;
using System.Data.SqlClient;

using TemplateObjet;
using RepGestionBase;

namespace Echeancier
{
	public class ManageEcheance
	{

		#region Propriétés

		private readonly string _NoEcheance = "";
		/// <summary>
		/// Per-instance mutex, so two LoadFromNoEcheance calls on the same object cannot write its
		/// fields at the same time.
		/// </summary>
		private System.Threading.Mutex _Mutex = new System.Threading.Mutex();
		/// <summary>
		/// Defaults to the construction time until a load or the setter replaces it.
		/// </summary>
		private DateTime _DatePaiement = System.DateTime.Now;
		private String _NoTypeReglement = null;
		private Decimal _Montant = 0;
		private StatutEcheance _StatutPaiement = new StatutEcheance();
		private Decimal _Pourcentage = 0;

		/// <summary>
		/// Supplies no_entech when saving; SaveEcheance reads its NoEcheancier, so it must not be
		/// null there.
		/// </summary>
		readonly ManageEcheancier _EcheancierParent;

		public string LibTypeReglement;

		public bool BModified;

		public string NoEcheance
		{
			get { return _NoEcheance; }
		}

		public DateTime DatePaiement
		{
			get { return _DatePaiement; }
			set { _DatePaiement = value; }
		}

		public String NoTypeReglement
		{
			get { return _NoTypeReglement; }
			set { _NoTypeReglement = value; }
		}

		public Decimal Montant
		{
			get { return _Montant; }
			set { _Montant = value; }
		}

		public StatutEcheance StatutPaiement
		{
			get { return _StatutPaiement; }
			set { _StatutPaiement = value; }
		}

		public Decimal Pourcentage
		{
			get { return _Pourcentage; }
			set { _Pourcentage = value; }
		}

		#endregion

		#region Constructeur

		/// <summary>
		/// An empty noEcheance marks an instalment not yet stored, which makes SaveEcheance produce
		/// an insert.
		/// </summary>
		public ManageEcheance(ManageEcheancier echeancier, String noEcheance)
		{
			_EcheancierParent = echeancier;
			_NoEcheance = noEcheance;

		}
		#endregion

		#region Méthodes lecture d'un échéancier du la base

		/// <summary>
		/// Aliases every column with an l_ prefix, which both readers look up by name through
		/// GetOrdinal. The condition is appended verbatim, so callers must escape any values they
		/// put in it.
		/// </summary>
		public static String GetBaseQuery(String condition)
		{
			StringBuilder query = new StringBuilder();
			query.Append("SELECT l.no_ligech AS l_no_ligech, l.no_regech AS l_no_regech, l.date_ech AS l_date_ech, l.somme AS l_somme, ");
			query.Append("l.flag AS l_flag, l.pourcentage AS l_pourcentage ");
			query.Append("FROM ligech AS l ");

			query.AppendFormat("WHERE {0}", condition);
			return query.ToString();
		}

		public void LoadFromNoEcheance(TemplateObjet.ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, String NoEcheance)
		{
			// Rejects both null and the empty string before the mutex is taken.
			if (NoEcheance == "" || NoEcheance == null) throw new ArgumentException(LoadPack.Translate("Aucune échéance n'a été précisée pour le chargement !"));
			_Mutex.WaitOne();
			try
			{
				// Doubles single quotes so the value stays one SQL literal, for example A'1
				// becomes 'A''1'.
				String condition = String.Format("l.no_ligech = '{0}'", NoEcheance.Replace("'", "''"));
				SQLDirectReader sqlReader = new SQLDirectReader(SqlPool, ManageEcheance.GetBaseQuery(condition));
				sqlReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
				{
					// Each row overwrites the fields, so the last row wins. With no rows the
					// fields keep their values, and _NoEcheance is never changed by the load.
					while (SqlDataResult.DataReader.Read())
					{
						Reader.CancelCheck();
						_DatePaiement = SqlDataResult.DataReader.GetDateTime(SqlDataResult.DataReader.GetOrdinal("l_date_ech"));
						_Montant = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("l_somme"));
						_NoTypeReglement = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("l_no_regech"));
						_StatutPaiement = (StatutEcheance)SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("l_flag"));
						_Pourcentage = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("l_pourcentage"));
					}
				};
				sqlReader.Execute(LoadingTraitment);
			}
			finally
			{
				_Mutex.ReleaseMutex();
			}
		}

		/// <summary>
		/// Reads through the global LienSGBDM.SGBDM.ListeConnexions pool, not a pool passed by the
		/// caller. The condition goes straight into the WHERE clause.
		/// </summary>
		static public List<ManageEcheance> GetEcheancesWithCondition(TemplateObjet.ProgressTraitment Source, ManageEcheancier EchancierParent, String Condition)
		{
			StringBuilder query = new StringBuilder();
			query.Append(GetBaseQuery(Condition));
			List<ManageEcheance> retour = new List<ManageEcheance>();
			SQLDirectReader sqlReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query.ToString());
			sqlReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
			{
				while (SqlDataResult.DataReader.Read())
				{
					Reader.CancelCheck();
					// Every row becomes a new instance with the same parent, keyed by its
					// no_ligech.
					ManageEcheance echeance = new ManageEcheance(EchancierParent, SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("l_no_ligech")));
					echeance.DatePaiement = SqlDataResult.DataReader.GetDateTime(SqlDataResult.DataReader.GetOrdinal("l_date_ech"));
					echeance.Montant = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("l_somme"));
					echeance.NoTypeReglement = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("l_no_regech"));
					echeance.StatutPaiement = (StatutEcheance)SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("l_flag"));
					echeance.Pourcentage = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("l_pourcentage"));
					retour.Add(echeance);
				}
			};
			sqlReader.Execute(Source);
			// The list is filled inside the callback during Execute, so it is complete here. It is
			// empty when nothing matches.
			return retour;
		}

		#endregion

		#region Méthodes requetes SQL

		static public Instruction DeleteEcheance(string noEcheance, string etatQuarantaine)
		{
			TypeQuarantaine quarantaine = TypeQuarantaine.Enable;
			// Only the exact string "0" puts the instalment in quarantine (Enable); every other value,
			// including null or an empty string, restores it (Disable).
			if (etatQuarantaine != "0")
				quarantaine = TypeQuarantaine.Disable;
			return new InstructionQuarantaine("ligech", noEcheance, quarantaine);
		}

		/// <summary>
		/// Only builds the instruction; nothing is written until the caller executes it.
		/// </summary>
		public Instruction SaveEcheance()
		{
			List<Field> lst = new List<Field>();

			Field[] base_lst = {
									new Field("date_ech", _DatePaiement),
									new Field("no_regech", _NoTypeReglement),
									new Field("somme", _Montant),
									new Field("flag", (int)_StatutPaiement),
									new Field("pourcentage", _Pourcentage),
								};
			lst.AddRange(base_lst);
			// The link to the schedule is written only when the parent already has a number.
			if (_EcheancierParent.NoEcheancier != "")
				lst.Add(new Field("no_entech", _EcheancierParent.NoEcheancier));

			// An empty number gives an insert; otherwise the update targets the row with this
			// _NoEcheance.
			if (_NoEcheance == "")
				return new InstructionInsert("ligech", lst.ToArray());
			else
				return new InstructionUpdate("ligech", lst.ToArray(), _NoEcheance);

		}
		#endregion
	}
}
