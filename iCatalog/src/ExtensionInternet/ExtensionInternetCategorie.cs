/*
 * Adds a smart_url column to the category extension records. The base field list gets ",
 * smart_url" appended, LoadFrom reads that column by name after the base fields, and both the
 * create and update field lists carry it after passing it through SmartURLize. The four concrete
 * subclasses differ only in the table name they return, so every category level shares this
 * mapping.
 */
using System.Text;

namespace iCatalog.ExtensionInternet
{
	public abstract class ExtensionInternetCategorie : ExtensionInternetWithSummary
	{
		public string	SmartURL = "";

		#region Interface abstract methods

		protected override string GetMoreSqlFieldsFromSqlQuery()
		{
			return base.GetMoreSqlFieldsFromSqlQuery() + ", smart_url";
		}

		public override void LoadFrom(System.Data.IDataReader Reader)
		{
			base.LoadFrom(Reader);

			// Read by column name rather than by position, because smart_url is appended after
			// whatever fields the base query already selects.
			this.SmartURL = Reader.GetString(Reader.GetOrdinal("smart_url"));
		}

		protected override void MoreFieldsOnCreate(RepGestionBase.Replication.Fields Fields)
		{
			base.MoreFieldsOnCreate (Fields);

			Fields.Add( new RepGestionBase.Replication.Field("smart_url", SmartURLize(this.SmartURL)));
		}

		protected override void MoreFieldsOnUpdate(RepGestionBase.Replication.Fields Fields)
		{
			base.MoreFieldsOnUpdate (Fields);

			// Unlike change-only fields, smart_url is added to every update list, whether or not
			// it differs from the stored value.
			Fields.Add( new RepGestionBase.Replication.Field("smart_url", SmartURLize(this.SmartURL)));
		}

		#endregion
	}

	public class ExtensionInternetCategorie1 : ExtensionInternetCategorie
	{
		#region Interface abstract methods

		public override string GetSqlTable()
		{
			return "categorie1";
		}

		#endregion
	}

	public class ExtensionInternetCategorie2 : ExtensionInternetCategorie
	{
		#region Interface abstract methods

		public override string GetSqlTable()
		{
			return "categorie2";
		}

		#endregion
	}

	public class ExtensionInternetCategorie3 : ExtensionInternetCategorie
	{
		#region Interface abstract methods

		public override string GetSqlTable()
		{
			return "categorie3";
		}

		#endregion
	}

	public class ExtensionInternetCategorie4 : ExtensionInternetCategorie
	{
		#region Interface abstract methods

		public override string GetSqlTable()
		{
			return "categorie4";
		}

		#endregion
	}
}
