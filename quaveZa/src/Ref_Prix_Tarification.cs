/*
 * Reference table for prix_tarification: each new row object takes no_article and no_tarification
 * from the first two elements of Champs, cast to an object array, and a pv of 0.
 */
using System;
using RepMetier;

namespace quaveZa
{
    class Ref_Prix_Tarification : TRefTable
    {
        public Ref_Prix_Tarification()
            : base("prix_tarification")
        {
            base.EvAddNewClassTable += new EventHandler<TRefTable.EventArgsAddNewClassTable>(delegate(object sender, TRefTable.EventArgsAddNewClassTable e)
            {
                e.ClassTable["no_article"] = ((object[])e.Champs)[0];
                e.ClassTable["no_tarification"] = ((object[])e.Champs)[1];
                e.ClassTable["pv"] = 0m;
            });
        }
    }
}
