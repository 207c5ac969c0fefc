/*
 * Describes the article table to the table framework. On construction, the article reference
 * builds a price-rate collection and limits reading and writing to seven article columns. On
 * adding a row, it fills the criterion, store and size from the passed values and sets the three
 * purchase prices to zero.
 */
using UtilGraphique = TemplateObjet;
using UtilSystDiag = System.Diagnostics;

using GestionBase;
using RepCommon;
using RepGestionBase;
using InfosReaders;
using GestionBase.ClassWrite;

using RepGestionBase.Replication;

using RepGestionSQL;
using RepMetier;

namespace quaveZa
{
    /// <summary>
    /// La collection des articles
    /// </summary>
    class Articles : TClassTables
    {
        public Articles(TRefTable RefTable) : base(RefTable) { }

        public override TClassTable NewClassTable() { return new Article(_Parent, _RefTable); }
    }

    /// <summary>
    /// La référence sur la table article
    /// </summary>
    class Ref_Article : TRefTable
    {
        public Ref_Article() : base("article")
        {
            EvConstruction +=
                delegate (object sender, EventArgsConstruction e)
                {
                    new TClassTables(e.Parent, new Ref_Prix_Tarification());// reference dans prix_tarification
                    // Every column is first set to Ignore, so only the columns named on the next
                    // line end up as ReadWrite.
                    e.Parent.Comportement.ForceAll(TypeRW.Ignore);
                    e.Parent.Comportement.Force(TypeRW.ReadWrite, "no_article", "no_magasin", "no_critmod", "no_libtaille", "pa_hc", "pa", "pamp");
                };


            EvAddNewClassTable +=
                delegate (object sender, EventArgsAddNewClassTable e)
                {
                    // e.Champs must be an object array of at least three items in the order
                    // criterion, store, size; otherwise the cast or the indexing throws.
                    e.ClassTable["no_critmod"]   = ((object[])e.Champs)[0];
                    e.ClassTable["no_magasin"]   = ((object[])e.Champs)[1];
                    e.ClassTable["no_libtaille"] = ((object[])e.Champs)[2];
                    // The m suffix stores decimal zeros rather than boxed ints.
                    e.ClassTable["pa_hc"]        = 0m;
                    e.ClassTable["pa"]           = 0m;
                    e.ClassTable["pamp"]         = 0m;
                };
        }
    }


}
