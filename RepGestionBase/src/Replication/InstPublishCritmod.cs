/*
 * Publishes a critmod to a site, first making sure the site has an si_ entry for each grouping of
 * the critmod's model: sous_famille, famille, rayon, marque, modele, four categories and its
 * themes. In replicator mode it reads those grouping numbers in one batch, then checks in a second
 * batch which ones the site already holds. It queues an InstructionInsert for each missing one.
 * The two SQLDirectReader batches share one _Data object through ContextReturnData, filled by
 * their handlers. The queued inserts are written before the base instruction.
 */
namespace RepGestionBase.Replication
{
	using logger;
	using RepCommon;
	using RepGestionSQL;
	using System;
	using System.Xml.Serialization;
	using TemplateObjet;
	

	// Critère modèle
	public class InstPublishCritmod : InstInsToUpdate
	{
		/// <summary>
		/// Exposes the queued grouping inserts to XML serialization under the element names Insp
		/// and Inp.
		/// </summary>
		[XmlArray("Insp"), XmlArrayItem("Inp")]
		public Instructions InstrsParent
		{
			get
			{
				return _InstrsParent;
			}
		}

		private Instructions _InstrsParent = new Instructions();

		/// <summary>
		/// Grouping numbers of the model plus one create flag per grouping, starting true and
		/// cleared when the number reads as null or the site already holds it; themes use two
		/// lists, every theme read and those still to create.
		/// </summary>
		private class _Data
		{
			public string no_sous_famille = "";
			public string no_famille = "";
			public string no_rayon = "";
			public string no_marque = "";
			public string no_categorie1 = "";
			public string no_categorie2 = "";
			public string no_categorie3 = "";
			public string no_categorie4 = "";
			public string no_modele = "";
			public System.Collections.Generic.List<string> no_themes = new System.Collections.Generic.List<string>();
			public bool create_sous_famille = true;
			public bool create_famille = true;
			public bool create_rayon = true;
			public bool create_marque = true;
			public bool create_categorie1 = true;
			public bool create_categorie2 = true;
			public bool create_categorie3 = true;
			public bool create_categorie4 = true;
			public bool create_modele = true;
			public System.Collections.Generic.List<string> no_themes_to_create = new System.Collections.Generic.List<string>();
		}

		public InstPublishCritmod()
		{
		}

		public InstPublishCritmod(string table, Field[] fields) : 
				base(table, fields)
		{
		}

		public InstPublishCritmod(string table, Fields fields) : 
				base(table, fields)
		{
		}

		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			_InitEnvironement(Operation);

			// TypeInstruction is read before base._WriteSql runs; only the replicator case looks
			// up and queues groupings.
			if (TypeInstruction == TypeInstruction.Replicateur)
			{
				string no_critmod = _Fields.ValeurChamp("no_critmod");
				string no_si_site = _Fields.ValeurChamp("no_si_site");

				// Both numbers are required; a null or empty one throws ArgumentException with a
				// translated message.
				if ((no_critmod == null) || (no_critmod == ""))
				{
					throw new System.ArgumentException(LoadResources.LoadPack.Translate("Le numéro de critère n'est pas renseigné !"), "no_critmod");
				}

				if ((no_si_site == null) || (no_si_site == ""))
				{
					throw new System.ArgumentException(LoadResources.LoadPack.Translate("Le numéro de site n'est pas renseigné !"), "no_si_site");
				}

				string no_critmod_sql = no_critmod.Replace("'", "''");
				string no_si_site_sql = no_si_site.Replace("'", "''");

				// Query 0 reads the model's groupings and query 1 its themes;
				// readInfos_DatasTraitment tells them apart by UID.
				SQLDirectReader readInfos = new SQLDirectReader(Operation._SqlConnection, new SQLQuery[] {
					new SQLQuery(0, "SELECT m.no_marque, f.no_rayon,rfs.no_famille,m.no_sous_famille, m.no_modele, m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4 FROM critmod AS c LEFT JOIN modele as m ON (m.no_modele = c.no_modele) LEFT JOIN sous_famille AS rfs ON (rfs.no_sous_famille = m.no_sous_famille) LEFT JOIN famille AS f ON (f.no_famille = rfs.no_famille) WHERE c.no_critmod = '" + no_critmod_sql + "'"),
					new SQLQuery(1, "SELECT mt.no_theme FROM critmod AS c LEFT JOIN thememodele AS mt ON (mt.no_modele = c.no_modele) WHERE c.no_critmod = '" + no_critmod_sql + "'") });
				readInfos.DatasTraitment += this.readInfos_DatasTraitment;
				// The same _Data instance feeds both batches, so the existence checks act on the
				// flags set by the first.
				_Data result = new _Data();

				((ProgressTraitment)readInfos).ContextReturnData = result;

				((ProgressTraitment)readInfos).Execute(Operation._OperationProgressTraitment);

				string condition = "";

				// With no theme, the IN filter is left out and query 10 returns every theme of the
				// site, which changes nothing since the to-create list is empty.
				if (result.no_themes.Count > 0)
				{
					condition = string.Format("AND no_theme IN ({0})", StringSQL.GenerationIN(result.no_themes));
				}

				// One query per grouping, UIDs 1 to 10; any returned row means the site already
				// holds that grouping.
				SQLDirectReader verifyExists = new SQLDirectReader(Operation._SqlConnection, new SQLQuery[] {
					new SQLQuery(1, string.Format("SELECT no_si_sous_famille FROM si_sous_famille WHERE no_si_site = '{0}' AND no_sous_famille = '{1}'",
					no_si_site_sql, _QuoteSql(result.no_sous_famille))),
					new SQLQuery(2, string.Format("SELECT no_si_famille FROM si_famille WHERE no_si_site = '{0}' AND no_famille = '{1}'", no_si_site_sql, _QuoteSql(result.no_famille))),
					new SQLQuery(3, string.Format("SELECT no_si_rayon FROM si_rayon WHERE no_si_site = '{0}' AND no_rayon = '{1}'", no_si_site_sql, _QuoteSql(result.no_rayon))),
					new SQLQuery(4, string.Format("SELECT no_si_marque FROM si_marque WHERE no_si_site = '{0}' AND no_marque = '{1}'", no_si_site_sql, _QuoteSql(result.no_marque))),
					new SQLQuery(5, string.Format("SELECT no_si_modele FROM si_modele WHERE no_si_site = '{0}' AND no_modele = '{1}'", no_si_site_sql, _QuoteSql(result.no_modele))),
					new SQLQuery(6, string.Format("SELECT no_si_categorie1 FROM si_categorie1 WHERE no_si_site = '{0}' AND no_categorie1 = '{1}'", no_si_site_sql, _QuoteSql(result.no_categorie1))),
					new SQLQuery(7, string.Format("SELECT no_si_categorie2 FROM si_categorie2 WHERE no_si_site = '{0}' AND no_categorie2 = '{1}'", no_si_site_sql, _QuoteSql(result.no_categorie2))),
					new SQLQuery(8, string.Format("SELECT no_si_categorie3 FROM si_categorie3 WHERE no_si_site = '{0}' AND no_categorie3 = '{1}'", no_si_site_sql, _QuoteSql(result.no_categorie3))),
					new SQLQuery(9, string.Format("SELECT no_si_categorie4 FROM si_categorie4 WHERE no_si_site = '{0}' AND no_categorie4 = '{1}'", no_si_site_sql, _QuoteSql(result.no_categorie4))),
					new SQLQuery(10, string.Format("SELECT no_theme FROM si_theme WHERE no_si_site = '{0}' {1}", no_si_site_sql, condition)) });
				verifyExists.DatasTraitment += this.verifyExists_DatasTraitment;

				((ProgressTraitment)verifyExists).ContextReturnData = result;

				((ProgressTraitment)verifyExists).Execute(Operation._OperationProgressTraitment);

				// Each flag still true after both batches yields one InstructionInsert with an
				// empty libelle and description; if si_rayon already has this rayon for the site,
				// case 3 cleared create_rayon and no si_rayon insert is queued.
				if (result.create_sous_famille)
				{
					_InstrsParent.Add(new InstructionInsert("si_sous_famille", new Field[] { new Field("no_sous_famille", result.no_sous_famille), new Field("no_si_site", no_si_site), new Field("libelle", ""), new Field("description", "") }));
				}

				if (result.create_famille)
				{
					_InstrsParent.Add(new InstructionInsert("si_famille", new Field[] { new Field("no_famille", result.no_famille), new Field("no_si_site", no_si_site), new Field("libelle", ""), new Field("description", "") }));
				}

				if (result.create_rayon)
				{
					_InstrsParent.Add(new InstructionInsert("si_rayon", new Field[] { new Field("no_rayon", result.no_rayon), new Field("no_si_site", no_si_site), new Field("libelle", ""), new Field("description", "") }));
				}

				if (result.create_modele)
				{
					_InstrsParent.Add(new InstructionInsert("si_modele", new Field[] { new Field("no_modele", result.no_modele), new Field("no_si_site", no_si_site), new Field("libelle", ""), new Field("description", "") }));
				}

				if (result.create_marque)
				{
					_InstrsParent.Add(new InstructionInsert("si_marque", new Field[] { new Field("no_marque", result.no_marque), new Field("no_si_site", no_si_site), new Field("libelle", ""), new Field("description", "") }));
				}

				if (result.create_categorie1)
				{
					_InstrsParent.Add(new InstructionInsert("si_categorie1", new Field[] { new Field("no_categorie1", result.no_categorie1), new Field("no_si_site", no_si_site), new Field("libelle", ""), new Field("description", "") }));
				}

				if (result.create_categorie2)
				{
					_InstrsParent.Add(new InstructionInsert("si_categorie2", new Field[] { new Field("no_categorie2", result.no_categorie2), new Field("no_si_site", no_si_site), new Field("libelle", ""), new Field("description", "") }));
				}

				if (result.create_categorie3)
				{
					_InstrsParent.Add(new InstructionInsert("si_categorie3", new Field[] { new Field("no_categorie3", result.no_categorie3), new Field("no_si_site", no_si_site), new Field("libelle", ""), new Field("description", "") }));
				}

				if (result.create_categorie4)
				{
					_InstrsParent.Add(new InstructionInsert("si_categorie4", new Field[] { new Field("no_categorie4", result.no_categorie4), new Field("no_si_site", no_si_site), new Field("libelle", ""), new Field("description", "") }));
				}

				// Themes found in si_theme were removed by case 10, so only the missing ones are
				// inserted.
				foreach (string no_theme in result.no_themes_to_create)
				{
					_InstrsParent.Add(new InstructionInsert("si_theme", new Field[] { new Field("no_theme", no_theme), new Field("no_si_site", no_si_site), new Field("libelle", ""), new Field("description", "") }));
				}
			}

			// Runs in every mode, so outside the replicator case the list is written as it already
			// stands; these inserts go out ahead of the critmod record written by base._WriteSql.
			foreach (Instruction instr in _InstrsParent)
			{
				instr._WriteSql(Operation, Version, NoReturns);
			}

			base._WriteSql(Operation, Version, NoReturns);
		}

		/// <summary>
		/// Treats null as 0, so the lookup of a grouping missing from the LEFT JOIN stays valid SQL
		/// ('' is no number for PostgreSQL); that grouping is not created anyway.
		/// </summary>
		private static string _QuoteSql(string value)
		{
			return (value ?? "0").Replace("'", "''");
		}

        /// <summary>
        /// Handler for the existence batch: every row read clears the create flag of its query's
        /// grouping, and for themes removes the found number from the to-create list.
        /// </summary>
        private void verifyExists_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			_Data data = (_Data)((ProgressTraitment)Reader).ContextReturnData;

			// CancelCheck is called for every row read, in both handlers.
			while (SqlDataResult.DataReader.Read())
			{
				((ProgressTraitment)Reader).CancelCheck();

				switch (SqlDataResult.Query.UID)
				{
						case 1:
							data.create_sous_famille = false;
							break;
						case 2:
							data.create_famille = false;
							break;
						case 3:
							data.create_rayon = false;
							break;
						case 4:
							data.create_marque = false;
							break;
						case 5:
							data.create_modele = false;
							break;
						case 6:
							data.create_categorie1 = false;
							break;
						case 7:
							data.create_categorie2 = false;
							break;
						case 8:
							data.create_categorie3 = false;
							break;
						case 9:
							data.create_categorie4 = false;
							break;
						case 10:
							// A site theme that is not in the model's list is ignored.
							if (data.no_themes_to_create.Contains(SqlDataResult.DataReader.GetString(0)))
							{
								data.no_themes_to_create.Remove(SqlDataResult.DataReader.GetString(0));
							}
							break;
				}
			}
		}

		/// <summary>
		/// Handler for the first batch: query 0 fills the grouping numbers and create flags, and
		/// the other query rebuilds both theme lists.
		/// </summary>
		private void readInfos_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			_Data data = (_Data)((ProgressTraitment)Reader).ContextReturnData;

			if (SqlDataResult.Query.UID == 0)
			{

				while (SqlDataResult.DataReader.Read())
				{
					((ProgressTraitment)Reader).CancelCheck();

					// A NULL column, for example when the model or one of its groupings is
					// missing, reads as null and that grouping is not created.
					data.no_marque = SqlDataResult.DataReader.GetString(0);
					data.no_rayon = SqlDataResult.DataReader.GetString(1);
					data.no_famille = SqlDataResult.DataReader.GetString(2);
					data.no_sous_famille = SqlDataResult.DataReader.GetString(3);
					data.no_modele = SqlDataResult.DataReader.GetString(4);
					data.no_categorie1 = SqlDataResult.DataReader.GetString(5);
					data.no_categorie2 = SqlDataResult.DataReader.GetString(6);
					data.no_categorie3 = SqlDataResult.DataReader.GetString(7);
					data.no_categorie4 = SqlDataResult.DataReader.GetString(8);
					// A grouping stays to be created only if its number was read as non-null; a
					// later existence hit can still clear the flag.
					data.create_marque = (data.no_marque != null);
					data.create_rayon = (data.no_rayon != null);
					data.create_famille = (data.no_famille != null);
					data.create_sous_famille = (data.no_sous_famille != null);
					data.create_modele = (data.no_modele != null);
					data.create_categorie1 = (data.no_categorie1 != null);
					data.create_categorie2 = (data.no_categorie2 != null);
					data.create_categorie3 = (data.no_categorie3 != null);
					data.create_categorie4 = (data.no_categorie4 != null);
				}
			}
			else
			{
				// Both lists are cleared before reading, so the to-create list starts as a copy of
				// the theme numbers.
				data.no_themes_to_create.Clear();
				data.no_themes.Clear();

				while (SqlDataResult.DataReader.Read())
				{
					((ProgressTraitment)Reader).CancelCheck();

					object val = SqlDataResult.DataReader.GetValue(0);

					// The LEFT JOIN yields a NULL theme for a model without themes; NULL and empty
					// numbers are skipped.
					if ((val != null) && (!(val is DBNull)))
					{
						string no_theme = System.Convert.ToString(val);

						if ((no_theme != null) && (no_theme != ""))
						{
							data.no_themes.Add(no_theme);
							data.no_themes_to_create.Add(no_theme);
						}
					}
				}
			}
		}

		/// <summary>
		/// Before creation, an empty libelle or description is given an explicit field with an
		/// empty value.
		/// </summary>
		protected override void AvantCreation()
		{
			string libelle = _Fields.ValeurChamp("libelle");

			if (libelle == "")
			{
				_Fields.Add(new Field("libelle", ""));
			}

			string description = _Fields.ValeurChamp("description");

			if (description == "")
			{
				_Fields.Add(new Field("description", ""));
			}
		}
	}
}
