using GestionBase;
using GestionBase.ClassWrite;

namespace GestionVte.Lot.ClassWrites
{
    public class PLigMvts : TClassWrites<PLigMvt>
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public PLigMvts()
        {
        }
    }

    public class PLigMvt : TLigMvt
    {
        /// <summary>
        /// Used as the key into TLot.EntMvts to find the store's movement header. An empty value
        /// matches only a header stored under "".
        /// </summary>
        private string _No_Magasin = "";

        /// <summary>
        /// Magasin de la ligne de MVT
        /// </summary>
        public string No_Magasin
        {
            get
            {
                return _No_Magasin;
            }
            set
            {
                _No_Magasin = value;
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public PLigMvt()
        {
        }
    }
}
