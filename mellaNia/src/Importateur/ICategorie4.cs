/*
 * Configures the shared base importer for the fourth category level: it reports the Cat4 import
 * type, gives translated titles for the job and its processing step, and supplies the target table
 * plus its label and code columns.
 */
using System;
using LoadResources;
using mellaNia.Common;
using mellaNia.Utilitaire;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using RepCommon;

namespace mellaNia.Importateur
{
	public class ICategorie4:IBaseGeneral
	{
		public ICategorie4(IExtracteur IExtracteur, 
			ParamsValues UserParams, 
			OptionImp OptionImp,
			String No_Param_Referencier)
            : base(IExtracteur, UserParams, OptionImp, No_Param_Referencier)
		{
		}

        public override TImp TypeImport
		{
			get{
                return TImp.Cat4;
            }
		}

		public override String TitreTraitement
		{
			get
			{
				return
					LoadResources.LoadPack.Translate("Importation des catégories 4");
			}
		}

		public override String ActionTraitement
		{
			get
			{
				return 
					LoadResources.LoadPack.Translate("Traitement des catégories 4");
			}
		}

		/// <summary>
		/// The table name and the two column names below are handed to the base importer as plain
		/// strings, so they must match the database schema exactly.
		/// </summary>
		public override string Table{get{ return "categorie4";}}
		public override string Nom{get{ return "libelle";}}
		public override string Code{get{ return "code_categorie4";}}
	}
}
