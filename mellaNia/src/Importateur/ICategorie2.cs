/*
 * Sets up the generic import for second-level categories: it supplies the shared base import with
 * its import type, translated title and action texts, and the table and column names to use. It
 * adds no logic of its own.
 */
using mellaNia.Common;
using mellaNia.Utilitaire;
using TemplateObjet.ParamsControl;
using LoadResources;

namespace mellaNia.Importateur
{
    public class ICategorie2 : IBaseGeneral
    {
        /// <summary>
        /// Every constructor argument goes unchanged to the base class.
        /// </summary>
        public ICategorie2(IExtracteur IExtracteur, ParamsValues UserParams, OptionImp OptionImp, string No_Param_Referencier)
            : base(IExtracteur, UserParams, OptionImp, No_Param_Referencier)
        {
        }

        public override TImp TypeImport
        {
            get { return TImp.Cat2; }
        }

        public override string TitreTraitement
        {
            get { return LoadPack.Translate("Importation des catégories 2"); }
        }

        public override string ActionTraitement
        {
            get { return LoadPack.Translate("Traitement des catégories 2"); }
        }

        /// <summary>
        /// Table, Nom and Code together name the storage target: table categorie2, label column
        /// libelle and key column code_categorie2.
        /// </summary>
        public override string Table
        {
            get
            {
                return "categorie2";
            }
        }

        public override string Nom
        {
            get
            {
                return "libelle";
            }
        }

        public override string Code
        {
            get
            {
                return "code_categorie2";
            }
        }
    }
}
