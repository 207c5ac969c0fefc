/*
 * Sets up a store list over the _view_magasind view, joined to the country, currency and company
 * tables, and keyed on m.no_magasind. Filtre narrows that list to the stores an AvMagasin filter
 * marks active. Any other filter object, or null, leaves the WHERE clause unchanged.
 */
using System;
using RenraLix;
using InfosReaders;

namespace BaseSetup
{
    public class ParamMagasinsd : ParamMagasins
    {
        public ParamMagasinsd() : base()
        {
            base.NomDeSauveGarde = "transfertmagasind";
            // The join aliases m, p, s and o are the prefixes that SqlChampDeReference and the
            // WHERE clauses built in Filtre must use.
            browse.SqlAddTable = "_view_magasind AS m LEFT JOIN pays AS p ON (p.no_pays = m.no_pays) LEFT JOIN monnaies AS s ON (s.no_monnaies = m.no_monnaies) LEFT JOIN societe AS o ON (o.no_societe = m.no_societe)";
            browse.SqlChampDeReference = "m.no_magasind";
        }


        public override void Filtre(object Filtre)
        {
            if (Filtre != null)
            {
                AvMagasin avmagasin = Filtre as AvMagasin;
                if (avmagasin != null)
                {
                    string s = "";
                    foreach (InfosMagasin mag in avmagasin.MagasinsDispo)
                    {
                        if (avmagasin.IsActif(mag))
                        {
                            s += ", " + mag.NoMagasin;
                        }
                    }
                    if (s != "")
                    {
                        // The loop puts ", " before every number, so the first two characters are
                        // dropped. For example, active stores 3 and 7 give ", 3, 7", which becomes
                        // "3, 7" and then "m.no_magasind IN (3, 7)".
                        s = s.Substring(2);
                        browse.SqlAddWhere = String.Format("m.no_magasind IN ({0})", s);
                    }
                    else
                    {
                        // When no store is active, this condition on '0' stands in for an empty IN
                        // list, which SQL does not allow.
                        browse.SqlAddWhere = "m.no_magasind = '0'";
                       
                    }
                }
            }
        }
    }
}
