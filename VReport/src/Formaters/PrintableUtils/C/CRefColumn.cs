/*
 * A single column titled with the report's reference title in the render culture. It holds one
 * cell with the default column style, shifted by the schema's HLLSpace.
 */
using System.Xml.Serialization;
using VReport.Configuration;
using VReport.Utilitaires;

namespace VReport.Formaters.PrintableUtils.C
{
	public class CRefColumn : CSingleColumn
	{
		public CRefColumn(CSchema Schema)
			: base(Schema, new PrintableString(Schema.Set.Report.RefTitle[Schema.Set.RenderCulture]), "")
		{
			CCell Add = new CCell(this, this.Schema.Styles.GetStyleForColumn(null), null, null, null);
			Add.Decay = this.Schema.Styles.HLLSpace;
			Cells.Add(Add);
		}
	}
}
