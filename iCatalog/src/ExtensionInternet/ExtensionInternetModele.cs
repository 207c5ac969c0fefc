/*
 * Maps a model record to and from replication instructions, adding an integer home_rating to the
 * summary fields. GetSqlQuery selects columns in a fixed order that LoadFrom reads by position,
 * except summary, which it reads by name. GetInstructionCreate builds the full field list.
 * GetInstructionUpdate compares against the instance passed as Other and emits only the changed
 * fields. It falls back to creation when no reference is stored, and returns null when nothing
 * changed.
 */
using System;

namespace iCatalog.ExtensionInternet
{
	public class ExtensionInternetModele : ExtensionInternetWithSummary
	{
		public int		Home_rating;

		#region Interface abstract methods

		public override string GetSqlTable()
		{
			return "modele";
		}

		public override string GetSqlQuery(string Reference)
		{
			// Null becomes empty, and doubling single quotes keeps the value inside the SQL
			// literal, so ab'c becomes ab''c.
			string reference = (Reference ?? "").Replace("'", "''");

			// {1} is the table name, so this reads si_modele filtered by no_modele; the column
			// order must match the ordinals used in LoadFrom.
			return string.Format("SELECT no_si_{1}, no_si_site, libelle, description, home_rating, summary FROM si_{1} WHERE no_{1} = '{0}'", reference, GetSqlTable());
		}

		public override void LoadFrom(System.Data.IDataReader Reader)
		{
			this.NoSIReference = Reader.GetString(0);
			this.NoSISite = Reader.GetString(1);
			this.Libelle = Reader.GetString(2);
			this.Description = Reader.GetString(3);
			// GetInt32 at ordinal 4 requires home_rating to come back as an integer column.
			this.Home_rating = Reader.GetInt32(4);
			this.Summary = Reader.GetString(Reader.GetOrdinal("summary"));
		}

		public override RepGestionBase.Replication.Instruction GetInstructionCreate(string RefExtended)
		{
			RepGestionBase.Replication.Fields fields = new RepGestionBase.Replication.Fields();

			fields.Add( new RepGestionBase.Replication.Field[] {
				new RepGestionBase.Replication.Field("libelle", this.Libelle),
				new RepGestionBase.Replication.Field("description", this.Description),
				new RepGestionBase.Replication.Field("no_si_site", this.NoSISite),
				new RepGestionBase.Replication.Field("home_rating", this.Home_rating),
				new RepGestionBase.Replication.Field("no_" + GetSqlTable(), RefExtended) } );

			MoreFieldsOnCreate(fields);

			return new RepGestionBase.Replication.InstInsToUpdate("si_" + GetSqlTable(), fields);
		}

		public override RepGestionBase.Replication.Instruction GetInstructionUpdate(string RefExtended, ExtensionInternetGeneral Other)
		{
			// An empty NoSIReference means no si_ row was loaded, so an insert-to-update
			// instruction is built instead.
			if (this.NoSIReference == "")
			{
				return GetInstructionCreate(RefExtended);
			}

			RepGestionBase.Replication.Fields fields = new RepGestionBase.Replication.Fields();

			// The cast throws InvalidCastException if Other is not an ExtensionInternetModele.
			if (((ExtensionInternetModele) Other).Home_rating != this.Home_rating)
			{
				fields.Add( new RepGestionBase.Replication.Field("home_rating", this.Home_rating));
			}

			if (Other.Libelle != this.Libelle)
			{
				fields.Add( new RepGestionBase.Replication.Field("libelle", this.Libelle));
			}

			if (Other.Description != this.Description)
			{
				fields.Add( new RepGestionBase.Replication.Field("description", this.Description));
			}

			// Whatever MoreFieldsOnCreate adds counts toward the Count check below.
			MoreFieldsOnCreate(fields);

			if (fields.Count > 0)
			{
				// Key fields are added only after the check, so on their own they never trigger an
				// update.
				fields.Add( new RepGestionBase.Replication.Field("no_" + GetSqlTable(), RefExtended));
				fields.Add( new RepGestionBase.Replication.Field("no_si_site", this.NoSISite));

				return new RepGestionBase.Replication.InstructionUpdate("si_" + GetSqlTable(), fields, this.NoSIReference);
			}

			// Null tells the caller there is nothing to replicate.
			return null;
		}

		#endregion
	}
}
