/*
 * Holds supplier–brand links that share one supplier number. Add(string) builds a link from the
 * given key and the current No_Fournisseur, so that number must be set first. Remove(string) drops
 * only the first link whose No_Marque matches and ignores any later ones.
 */
using System.Windows;
using RepCommon;

namespace GestionBase.ClassWrite
{
    public class TLienFourMarques : TClassWrites<TLienFourMarque>, IUpdateClassWrite
    {
        private string _No_Fournisseur = "";

        public string No_Fournisseur
        {
            get { return _No_Fournisseur; }
            set { _No_Fournisseur = value; }
        }

        public void Add(string No_Interne)
        {
            Add(new TLienFourMarque(No_Interne, _No_Fournisseur));
        }

        public void Remove(string No_Interne)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].No_Marque == No_Interne)
                {
                    Remove(this[i]);
                    break;
                }
            }
        }
    }
}
