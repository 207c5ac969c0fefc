/*
 * Delivery slips grouped by multi-slip numbers. The override sets the Multibon flag, keys entries
 * and lines on e.entmulti and l.ligmulti, sorts on {NO_CRITMOD}, and shows each line-code level as
 * "-".
 */
using System;
using TemplateObjet.ParamsControl;
using Filters;
using RepCommon;
using VReport.Configuration;
using VReport.Constantes;

namespace EditionsSpec.Bons
{
    public class MultiBonsLivraison : BonsLivraison
    {
        public MultiBonsLivraison(ParamsValues UserParam, FilterComponent Filter, params string[] NoBons) :
            base(UserParam, Filter, NoBons) { }

        protected override void ForceParams()
        {
            // The flag is set before base.ForceParams runs, so the base sees Multibon already
            // present.
            Params |= ParamMvtEdition.Multibon;
            base.ForceParams();
        }

        protected override string GetNoEnt()
        {
            return "e.entmulti";
        }
        protected override string GetNoLigne()
        {
            return "l.ligmulti";
        }
        /// <summary>
        /// The line code reuses the multi-line number, which is why FinishCodeLigneLevel replaces
        /// its label.
        /// </summary>
        protected override string GetCodeLigne()
        {
            return GetNoLigne();
        }

        protected override DataSetSorter GetSort()
        {
            return new DataSetSorter(new DataSetSorter.Descriptor("{NO_CRITMOD}", ReportSortOrder.Ascending));
        }

        protected override void FinishCodeLigneLevel(LevelParameter level)
        {
            level.Type = ElementFieldType.Texte;
            level.GetLibelle += new ElementParameter.GetLibelleHandler(level_GetLibelle);
        }

        /// <summary>
        /// Every line-code cell gets the fixed label "-" with value 0, whatever its data.
        /// </summary>
        void level_GetLibelle(ElementParameter Source, object Data, ref ElementParameter.ElementLib Libelle)
        {
            Libelle = new ElementParameter.ElementLib(0, "-");
        }
    }
}
