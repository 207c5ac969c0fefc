/*
 * Adds a smart_url column to the theme table's read, insert and update paths. The inherited query
 * gets the column appended, LoadFrom reads it back by name, and both create and update store it
 * through SmartURLize.
 */
using System.Data;
using MelnoBex;
using TemplateObjet;
using Parametre;
using RepCommon;
using RepGestionBase.Replication;

namespace iCatalog.ExtensionInternet
{
    /// <summary>
    /// Thème
    /// </summary>
    public class ExtensionInternetTheme : ExtensionInternetWithSummary
    {
        public string SmartURL = "";

        protected override string GetMoreSqlFieldsFromSqlQuery()
        {
            // The leading comma joins this column onto the field list the base class builds.
            return base.GetMoreSqlFieldsFromSqlQuery() + ", smart_url";
        }

        public override void LoadFrom(IDataReader Reader)
        {
            base.LoadFrom(Reader);
            // Only works when the select list includes smart_url, which
            // GetMoreSqlFieldsFromSqlQuery ensures.
            SmartURL = Reader.GetString(Reader.GetOrdinal("smart_url"));
        }

        protected override void MoreFieldsOnCreate(Fields Fields)
        {
            base.MoreFieldsOnCreate(Fields);
            // The column gets the SmartURLize result rather than the raw SmartURL value, and
            // update does the same.
            Fields.Add(new Field("smart_url", SmartURLize(SmartURL)));            
        }

        protected override void MoreFieldsOnUpdate(Fields Fields)
        {
            base.MoreFieldsOnUpdate(Fields);
            Fields.Add(new Field("smart_url", SmartURLize(SmartURL)));
        }

        public override string GetSqlTable()
        {
            return "theme";
        }
    }
}
