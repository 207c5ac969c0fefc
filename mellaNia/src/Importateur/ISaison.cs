/*
 * Configures the generic import in IBaseGeneral for seasons. The constructor forwards all its
 * arguments unchanged, and the overrides supply the import type, the translated titles, and the
 * table and column names.
 */
using LoadResources;
using mellaNia.Common;
using mellaNia.Utilitaire;
using TemplateObjet.ParamsControl;

namespace mellaNia.Importateur
{
    public class ISaison : IBaseGeneral
    {
        public ISaison(IExtracteur IExtracteur, ParamsValues UserParams, OptionImp OptionImp, string No_Param_Referencier) :
            base(IExtracteur, UserParams, OptionImp, No_Param_Referencier)
        { }

        public override TImp TypeImport { get { return TImp.Saison; } }
        public override string TitreTraitement { get { return LoadPack.Translate("Importation des saisons"); } }
        public override string ActionTraitement { get { return LoadPack.Translate("Traitement des saisons"); } }

        /// <summary>
        /// Table "saison", name column "libelle" and code column "code_saison" are returned as
        /// fixed strings.
        /// </summary>
        public override string Table { get { return "saison"; } }
        public override string Nom { get { return "libelle"; } }
        public override string Code { get { return "code_saison"; } }
    }
}
