/*
 * Field whose string value can be made unique within a table column by appending a counter suffix,
 * checked case-insensitively with a count query.
 */
namespace RepGestionBase.Replication
{
	using RepCommon;
	using RepGestionSQL;
	using System;
	using System.Data;
	using System.Xml.Serialization;
	using TemplateObjet;

	[Serializable]
	public class AutoIncrementStringField : Field
	{
		public AutoIncrementStringField() : base()
		{
		}

		public AutoIncrementStringField(string champ, string value) : base(champ, value)
		{
		}

		/// <summary>
		/// Tries Value, then "Value (2)", "Value (3)" and so on until the count query returns zero,
		/// then stores that candidate; with "Blue" and "Blue (2)" taken, Value becomes "Blue (3)".
		/// The loop has no upper bound.
		/// </summary>
		public void AssureUnicity(ProgressTraitment AssureTraitment, IDbConnection SqlConnection, string table)
		{
			int count = 1;
			string valTest;

			while (true)
			{
				if (count > 1)
				{
					valTest = Value + " (" + count + ")";
				}
				else
				{
					valTest = Value;
				}

				int nbRes = 0;

				SQLDirectReader requeteCount = new SQLDirectReader(SqlConnection, "SELECT count(" + Champ + ") FROM " + table + " WHERE LOWER(" + Champ + ") = LOWER('" + (valTest ?? "").Replace("'", "''") + "')");
				requeteCount.DatasTraitment +=
					delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
					{
						while (SqlDataResult.DataReader.Read())
						{
							nbRes = SqlDataResult.DataReader.GetInt32(0);
						}
					};
				((ProgressTraitment)requeteCount).Execute(AssureTraitment);

				if (nbRes > 0)
				{
					count++;
				}
				else
				{
					this.Value = valTest;
					return;
				}
			}
		}
	}
}
