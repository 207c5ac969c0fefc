/*
 * Gathers sale lines (ligvte) for one invoice and then emits the database instructions to create
 * it. AddDebit can be called repeatedly: each call reads shop, currency and member for the given
 * ids, checks them against values kept from earlier calls, then records the ids. CreateBill
 * requires a member and a shop to have been found. It returns an insert into facture with one
 * nested update of ligvte per recorded id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TemplateObjet;
using System.Data;
using RepGestionSQL;
using RepGestionBase;
using RepGestionBase.Replication;
using RepCommon;

namespace EditionsSpec.Facture
{
	public class BillMaker
	{
		private string _NoMagasin;
		private string _NoMembre;
		private string _NoMonnaies;
		private List<string> _No_Debits = new List<string>();
		/// <summary>
		/// Captured when the object is created and used as the invoice date.
		/// </summary>
		private DateTime _Date = DateTime.Now;
		public BillMaker(ProgressTraitment InitTraitment, string NoMagasin)
		{
		}
		/// <summary>
		/// Member and shop keep the first non-empty value read, so lines from a different shop are
		/// accepted silently. A member (other than none) or currency that differs from the first
		/// one throws, and in that case none of this call's ids are recorded.
		/// </summary>
		public void AddDebit(ProgressTraitment AddTraitment, IDbConnection SqlConnection, params string[] no_debit)
		{
			var R = new SQLDirectReader(SqlConnection, String.Format("SELECT e.no_magasin, m.no_monnaies, c.no_membre " +
				"FROM ligvte AS l " +
				"LEFT JOIN carte AS c ON (c.no_carte = l.no_carte) " +
				"LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte) " +
				"LEFT JOIN magasin AS m ON (m.no_magasin = e.no_magasin) " +
				"WHERE l.no_ligvte IN ({0})", StringSQL.GenerationIN(no_debit)));
			// The handler runs inside Execute. An exception thrown here escapes before AddRange,
			// so the ids of a rejected call are not kept.
			R.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
			{
				while (SqlDataResult.DataReader.Read())
				{
					var NoMagasin = SqlDataResult.DataReader.GetString(0);
					var NoMonnaies = SqlDataResult.DataReader.GetString(1);
					var NoMembre = SqlDataResult.DataReader.GetString(2);
					if (_NoMagasin == null || _NoMagasin == "")
						_NoMagasin = NoMagasin;
					// The currency is assigned before the comparison, so the first row always
					// passes the check.
					if (_NoMonnaies == null || _NoMonnaies == "")
						_NoMonnaies = NoMonnaies;
					if (_NoMonnaies != NoMonnaies)
						throw new Exception(LoadResources.LoadPack.Translate("Les factures ne peuvent pas cumuler des débits aux monnaies différentes !"));
					if (_NoMembre == null || _NoMembre == "")
						_NoMembre = NoMembre;
					// A row with an empty member is accepted alongside any member.
					if (NoMembre != null && NoMembre != "" && _NoMembre != NoMembre)
						throw new Exception(LoadResources.LoadPack.Translate("Les factures ne peuvent pas cumuler des débits de clients différents !"));
				}
			};
			R.Execute(AddTraitment);
			_No_Debits.AddRange(no_debit);
		}
		public Instructions CreateBill()
		{
			// This throws if no AddDebit call has yet produced a non-empty member or shop.
			if (_NoMembre == null || _NoMembre == "")
				throw new Exception(LoadResources.LoadPack.Translate("La facture n'est pas rattachée à un client !"));
			if (_NoMagasin == null || _NoMagasin == "")
				throw new Exception(LoadResources.LoadPack.Translate("La facture n'est pas rattachée à un magasin !"));
			var Is = new Instructions();
			// The insert carries an AutoNumFacture calculation built over code_ent, no_magasin and
			// date_facture.
			Instruction I = new InstructionInsert("facture",
					new Field[] {
						new Field("date_facture", StringSQL.FormatSQLDate(_Date)),
						new Field("no_membre", _NoMembre),
						new Field("no_magasin", _NoMagasin),
					},
				new AutoCalCul[] { new AutoNumFacture("code_ent", "no_magasin", "date_facture"), });
			// Each update of no_facture (passed as null) is nested in the insert's own
			// Instructions. An id recorded twice yields two updates.
			foreach (string id in _No_Debits)
				I.Instructions.Add(new InstructionUpdate("ligvte",
					new Field[] {
						new Field("no_facture", null)
					}, id));
			Is.Add(I);
			return Is;
		}
	}
}
