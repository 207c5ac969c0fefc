/*
 * Points the inherited store settings at the _view_magasinc view, with its own save name, joined
 * tables and key column, and lets Filtre narrow the rows to the stores active in an AvMagasin
 * filter.
 */
using Browse;
using JaldaNex;
using Listes;
using RepCommon;
using TemplateObjet.API;
using TemplateObjet.ParamsControl;

namespace BaseSetup
{
    public class ParamMagasinsc : ParamMagasins
    {
        #region Constructeurs
        public ParamMagasinsc() : base()
        {
            NomDeSauveGarde = "transfertmagasinc";
            // LEFT JOIN keeps stores that have no matching country, currency or company.
            browse.SqlAddTable = "_view_magasinc AS m LEFT JOIN pays AS p ON (p.no_pays = m.no_pays) LEFT JOIN monnaies AS s ON (s.no_monnaies = m.no_monnaies) LEFT JOIN societe AS o ON (o.no_societe = m.no_societe)";
            browse.SqlChampDeReference = "m.no_magasinc";
        }
        #endregion

        #region Redefinition de fonction des bases
        /// <summary>
        /// A null filter, or one of any other type, leaves SqlAddWhere unchanged.
        /// </summary>
        public override void Filtre(object Filtre)
        {
            // Filtrage par magasins
            if (Filtre != null)
            {
                if (Filtre is RenraLix.AvMagasin)
                {
                    string Magasins = "";

                    foreach (InfosReaders.InfosMagasin Row in ((RenraLix.AvMagasin)Filtre).MagasinsDispo)
                    {
                        if (((RenraLix.AvMagasin)Filtre).IsActif(Row))
                        {
                            // For example, active stores 3 and 7 build ", 3, 7", which
                            // Substring(2) cuts to "3, 7", giving m.no_magasinc IN (3, 7).
                            Magasins += ", " + Row.NoMagasin;
                        }
                    }

                    if (Magasins != "")
                    {
                        Magasins = Magasins.Substring(2);

                        browse.SqlAddWhere = string.Format("m.no_magasinc IN ({0})", Magasins);
                    }
                    else
                        browse.SqlAddWhere = "m.no_magasinc = '0'"; // Dans ce cas, on ne souhaite voir aucun magasin.
                }
            }
        }
        #endregion
    }
}
