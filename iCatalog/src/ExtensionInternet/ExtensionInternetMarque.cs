/*
 * Maps the extra columns of the "marque" table onto an internet-extension record: the query gains
 * description2 and smart_url, LoadFrom reads them back by name, and both create and update write
 * them. The SmartURL value passes through SmartURLize before it is stored.
 */
using System.Data;
using System.Text;

using RepGestionBase.Replication;

namespace iCatalog.ExtensionInternet
{
    public class ExtensionInternetMarque : ExtensionInternetWithSummary
    {
        #region Variables
        public string Description2 = "";
        public string SmartURL = "";
        #endregion

        #region SQL

        protected override string GetMoreSqlFieldsFromSqlQuery()
        {
            // The leading comma appends these columns to the field list built by the base class,
            // so the base must always return at least one field.
            return base.GetMoreSqlFieldsFromSqlQuery() + ", description2, smart_url";
        }

        public override void LoadFrom(IDataReader Reader)
        {
            base.LoadFrom(Reader);

            // Columns are looked up by name, so this only works when the reader came from a query
            // that includes the fields added in GetMoreSqlFieldsFromSqlQuery.
            Description2 = Reader.GetString(Reader.GetOrdinal("description2"));
            SmartURL = Reader.GetString(Reader.GetOrdinal("smart_url"));
        }

        protected override void MoreFieldsOnCreate(Fields Fields)
        {
            base.MoreFieldsOnCreate(Fields);
            Fields.Add(new Field("description2", Description2));
            // Only the written value is passed through SmartURLize; the SmartURL field itself
            // keeps whatever was typed until the record is reloaded.
            Fields.Add(new Field("smart_url", SmartURLize(SmartURL)));
        }

        protected override void MoreFieldsOnUpdate(Fields Fields)
        {
            base.MoreFieldsOnUpdate(Fields);
            Fields.Add(new Field("description2", Description2));
            Fields.Add(new Field("smart_url", SmartURLize(SmartURL)));
        }

        public override string GetSqlTable()
        {
            return "marque";
        }
        #endregion
    }
}
