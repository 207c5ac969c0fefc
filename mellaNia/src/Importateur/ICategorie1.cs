/*
 * Configures a generic import for the first category level. ICategorie1 adds no logic of its own
 * and only overrides IBaseGeneral members. It returns TImp.Cat1 as its import kind, translated
 * title and action texts, and fixed table and column strings, while the constructor hands every
 * dependency to the base class.
 */
using GestionBase;
using TemplateObjet.ParamsControl;
using mellaNia.Utilitaire;
using System.Windows.Forms;
using mellaNia.Common;

namespace mellaNia.Importateur
{
    public class ICategorie1 : IBaseGeneral
    {
        #region MEMBRE
        #endregion

        #region PUBLIC

        public override TImp TypeImport { get { return TImp.Cat1; } }
        public override string TitreTraitement
        {
            get
            {
                // The French literal is what Translate receives, so editing it changes the input
                // to the translation lookup.
                return LoadResources.LoadPack.Translate("Importation des catégories 1");
            }
        }

        public override string ActionTraitement
        {
            get
            {
                return LoadResources.LoadPack.Translate("Traitement des catégories 1");
            }
        }

        public override string Table
        {
            get
            {
                return "categorie1";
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
                return "code_categorie1";
            }
        }
        /// <summary>
        /// Adds no state: all four arguments go unchanged to the base constructor.
        /// </summary>
        public ICategorie1(IExtracteur IExtracteur, ParamsValues UserParams, OptionImp OptionImp, string No_Param_Referencier)
            : base(IExtracteur, UserParams, OptionImp, No_Param_Referencier)
        {
        }

        #endregion
    }
}
