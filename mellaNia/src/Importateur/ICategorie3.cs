/*
 * Sets up the category 3 import on the IBaseGeneral base: TypeImport picks the Cat3 settings from
 * OptionImp, and Table, Nom and Code name the table and its name and code columns.
 */
using TemplateObjet;
using TemplateObjet.ParamsControl;
using RepCommon;

namespace mellaNia.Importateur
{
    public class ICategorie3 : IBaseGeneral
    {
        public ICategorie3(Utilitaire.IExtracteur IExtracteur, ParamsValues UserParams, Common.OptionImp OptionImp, string No_Param_Referencier)
            : base(IExtracteur, UserParams, OptionImp, No_Param_Referencier) { }
        /// <summary>
        /// This value picks the fields and options for this import inside OptionImp.
        /// </summary>
        public override Common.TImp TypeImport { get { return Common.TImp.Cat3; } }
        public override string TitreTraitement { get { return LoadResources.LoadPack.Translate("Importation des catégories 3"); } }
        public override string ActionTraitement { get { return LoadResources.LoadPack.Translate("Traitement des catégories 3"); } }
        public override string Table { get { return "categorie3"; } }
        public override string Nom { get { return "libelle"; } }
        public override string Code { get { return "code_categorie3"; } }
    }
}
