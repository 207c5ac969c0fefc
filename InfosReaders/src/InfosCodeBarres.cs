/*
 * Holds one barcode together with the product criterion and the size it designates; each member is
 * a plain get/set over its field, with no validation or lookup.
 */
namespace InfosReaders
{
    public class InfosCodeBarres
    {
        private string _CodeBarres = "";
        public string CodeBarres
        {
            get
            {
                return _CodeBarres;
            }
            set
            {
                _CodeBarres = value;
            }
        }

        private InfosProduit _Critere = InfosProduit.Empty;
        public InfosProduit Critere
        {
            get
            {
                return _Critere;
            }
            set
            {
                _Critere = value;
            }
        }

        private InfosTaille _Taille = InfosTaille.Empty;
        public InfosTaille Taille
        {
            get
            {
                return _Taille;
            }
            set
            {
                _Taille = value;
            }
        }
        
        /// <summary>
        /// Overwrites all three defaults, so a null argument leaves null where the empty string or
        /// Empty instances would otherwise stand.
        /// </summary>
        public InfosCodeBarres(string cb, InfosProduit critere, InfosTaille taille)
        {
            _CodeBarres = cb;
            _Critere = critere;
            _Taille = taille;
        }
    }
}
