/*
 * Maps a row of the famille table for website publishing. It adds the integer ordre column to what
 * the base class selects, reads and writes, and always sends an empty smart_url.
 */
using TemplateObjet;
using System.Data;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using ObnoTor;
using RepCommon;
using RepClient;


namespace iCatalog.ExtensionInternet
{
	public class ExtensionInternetFamille : ExtensionInternetWithSummary
	{
		#region Champs

		public int Ordre;

		#endregion

		#region ExtensionInternet

		public override string GetSqlTable ()
		{
			return "famille";
		}

        protected override string GetMoreSqlFieldsFromSqlQuery()
        {
            // The leading comma appends ordre to the base column list, so LoadFrom can find it by
            // name.
            return base.GetMoreSqlFieldsFromSqlQuery() + ", ordre";
        }
        public override void LoadFrom(System.Data.IDataReader Reader)
        {
            base.LoadFrom(Reader);
            Ordre = Reader.GetInt32(Reader.GetOrdinal("ordre"));
        }


        protected override void MoreFieldsOnCreate(Fields Fields)
        {
            base.MoreFieldsOnCreate(Fields);

            Fields.Add(new Field("ordre", Ordre));
			Fields.Add(new Field("smart_url", ""));
		}
		protected override void MoreFieldsOnUpdate(Fields Fields)
		{
			// Updates reuse the create fields, so each update also rewrites smart_url to an empty
			// string.
			this.MoreFieldsOnCreate(Fields);
		}

		#endregion
	}
}
