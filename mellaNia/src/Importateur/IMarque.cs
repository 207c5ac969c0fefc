/*
 * Configures the general base importer for brands: rows go to the marque table, with nom as the
 * name column and code_marque as the code column. When a brand is inserted, it also receives the
 * default country and gets a link row to the current supplier.
 */
using mellaNia.Common;
using mellaNia.Utilitaire;
using TemplateObjet.ParamsControl;

namespace mellaNia.Importateur
{
    public class IMarque : IBaseGeneral
    {
        public IMarque(IExtracteur IExtracteur, ParamsValues UserParams, OptionImp OptionImp, string No_Param_Referencier) : base(IExtracteur, UserParams, OptionImp, No_Param_Referencier) { }
        public override TImp TypeImport { get { return TImp.Marque; } }
        public override string TitreTraitement { get { return LoadResources.LoadPack.Translate("Importation des marques"); } }
        public override string ActionTraitement { get { return LoadResources.LoadPack.Translate("Traitement des marques"); } }
        public override string Table { get { return "marque"; } }
        public override string Nom { get { return "nom"; } }
        public override string Code { get { return "code_marque"; } }

        /// <summary>
        /// Every inserted brand gets the user's default country in no_pays.
        /// </summary>
        protected override void GenerationFieldInsert(_ImportBase ImportBase, RepGestionBase.Replication.Fields Fields)
        {
            Fields.Add(new RepGestionBase.Replication.Field("no_pays", _UserParams.Comportement.PaysDefaut));
        }
        protected override void AddInsert(_ImportBase ImportBase, RepGestionBase.Replication.Instruction Instruction)
        {
            // Adds a lienfourmarque link to the insert instruction, pairing no_marque with the
            // supplier held in _No_Fournisseur. No_marque is passed as an empty string here.
            RepGestionBase.Replication.InstInsLien InstInsLien = new RepGestionBase.Replication.InstInsLien("lienfourmarque", new RepGestionBase.Replication.Field("no_marque", string.Empty), new RepGestionBase.Replication.Field("no_fournisseur", _No_Fournisseur));
            Instruction.Instructions.Add(InstInsLien);
        }
    }
}
