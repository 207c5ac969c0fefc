/*
 * Maps a "sous_famille" row, adding an integer "ordre" column to the inherited summary fields when
 * reading and replicating.
 */
using System.Data;
using System.Windows.Forms;
using RenraLix;

namespace iCatalog.ExtensionInternet {

public class ExtensionInternetSousFamille : ExtensionInternetWithSummary
{

	public int Ordre;

	public override void LoadFrom(IDataReader Reader)
	{
		base.LoadFrom(Reader);
		// The reader must contain "ordre", which GetMoreSqlFieldsFromSqlQuery adds to the selected
		// columns.
		Ordre = Reader.GetInt32(Reader.GetOrdinal("ordre"));
	}

	public override string GetSqlTable()
	{
		return "sous_famille";
	}

	protected override void MoreFieldsOnCreate(RepGestionBase.Replication.Fields Fields)
	{
		base.MoreFieldsOnCreate(Fields);
		Fields.Add(new RepGestionBase.Replication.Field("ordre", Ordre));
		Fields.Add(new RepGestionBase.Replication.Field("smart_url", ""));
	}

	protected override void MoreFieldsOnUpdate(RepGestionBase.Replication.Fields Fields)
	{
		// Updates send the create fields too, so "smart_url" is reset to empty on every update.
		MoreFieldsOnCreate(Fields);
	}

	protected override string GetMoreSqlFieldsFromSqlQuery()
	{
		return base.GetMoreSqlFieldsFromSqlQuery() + ", " + "ordre";
	}
}
}
