/*
 * Reuses the purchase-order report but keys headers and lines on the entmulti and ligmulti
 * columns, so rows are grouped by those values rather than by order number. The TriParModele flag
 * is always forced on, and rows are sorted ascending by {NO_CRITMOD}. The line level is turned
 * into text whose label is always "-".
 */
using System;
using VReport.Configuration;
using RepCommon;
using TemplateObjet;
using Filters;
using VReport.Constantes;
namespace EditionsSpec.Bons
{
	public class MultiBonsCommande : BonsCommande
	{
		protected override void ForceParams()
		{
			this.Params |= ParamMvtEdition.TriParModele;
		}
		protected override string GetNoEnt()
		{
			return "e.entmulti";
		}
		protected override string GetNoLigne()
		{
			return "l.ligmulti";
		}
		protected override string GetCodeLigne()
		{
			// The line code is the same column as the line key, l.ligmulti.
			return this.GetNoLigne();
		}
		protected override DataSetSorter GetSort()
		{
			return new DataSetSorter(new DataSetSorter.Descriptor[]{
				new DataSetSorter.Descriptor("{NO_CRITMOD}", ReportSortOrder.Ascending)
			});
		}
		public MultiBonsCommande(TemplateObjet.ParamsControl.ParamsValues UserParam, FilterComponent Filter, params string[] NoBons)
			: base(UserParam, Filter, NoBons)
		{
		}
		protected override void FinishCodeLigneLevel(VReport.Configuration.LevelParameter level)
		{
			level.Type = ElementFieldType.Texte;
			level.GetLibelle += new VReport.Configuration.ElementParameter.GetLibelleHandler(level_GetLibelle);
		}

		void level_GetLibelle(VReport.Configuration.ElementParameter Source, object Data, ref VReport.Configuration.ElementParameter.ElementLib Libelle)
		{
			// Ignores Source and Data, so every line-level entry shows the same "-" label.
			Libelle = new VReport.Configuration.ElementParameter.ElementLib(0, "-");
		}
	}
}
