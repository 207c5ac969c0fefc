/*
 * Extends AModele with a sub-family and a tax group object, both created at construction, marked
 * NonWrited and exposed read-only.
 */
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
    public class LModele : AModele
    {
        [NonWrited] internal TSous_Famille _Sous_Famille = new TSous_Famille();
        [NonWrited] internal LGroupe_Taxe _Groupe_Taxe = new LGroupe_Taxe();

        public LGroupe_Taxe Groupe_Taxe { get { return _Groupe_Taxe; } }
        public TSous_Famille Sous_Famille { get { return _Sous_Famille; } }
    }
}
