/*
 * Records, for one promotion unit, the model numbers and sub-family numbers it covers, plus a
 * quantity and a link to its parent group. Two dictionaries serve as sets: the Add methods skip
 * numbers already present, and the Existe methods answer membership lookups.
 */
using System.Collections.Generic;
using RepGestionSQL;
using Templates;

namespace GestionVte.Lot.GestionPromo
{
    internal sealed class PromoUnite
    {
        public readonly PromoGroup Parent;
        internal string RequeteArticle = "";
        internal string RequeteRFS = "";
        /// <summary>
        /// Defaults to 1 when no quantity is assigned.
        /// </summary>
        public int Qte = 1;
        public string No_PromoUnite = "";
        /// <summary>
        /// Only the keys matter here; every stored value is true.
        /// </summary>
        private Dictionary<string, bool> _Modeles = new Dictionary<string, bool>();
        private Dictionary<string, bool> _SousFamille = new Dictionary<string, bool>();
        public PromoUnite()
        { }
        public PromoUnite(PromoGroup Parent)
        {
            this.Parent = Parent;
        }
        public bool ExisteModele(string No_Modele)
        {
            return _Modeles.ContainsKey(No_Modele);
        }
        /// <summary>
        /// This checks the sub-family set, not the model set.
        /// </summary>
        public bool ExisteRFS(string No_Modele)
        {
            return _SousFamille.ContainsKey(No_Modele);
        }
        /// <summary>
        /// A number that is already present is skipped, so Dictionary.Add never throws for a
        /// duplicate; a null key still throws from ContainsKey.
        /// </summary>
        internal void AddModeles(string No_Modele)
        {
            if (!_Modeles.ContainsKey(No_Modele))
                _Modeles.Add(No_Modele, true);
        }
        internal void AddSousFamille(string No_SousFamille)
        {
            if (!_SousFamille.ContainsKey(No_SousFamille))
                _SousFamille.Add(No_SousFamille, true);
        }

    }
}
