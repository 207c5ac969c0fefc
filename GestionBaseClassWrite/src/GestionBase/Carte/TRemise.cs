using System;
namespace GestionBase.Carte
{
    /// <summary>
    /// Carte de fidelitï¿½ ï¿½ remise
    /// </summary>
    [Serializable]
    public class TRemise : TOptionCarte
    {
        /// <summary>
        /// Used when the card has no custom discount, unless ForcerPourcentageDefaut applies it
        /// anyway.
        /// </summary>
        private decimal _PourcentageDefaut;
        private bool _ForcerPourcentageDefaut = false;
        private bool _MeilleurPrixDeVente = false;

        public bool ForcerPourcentageDefaut
        {
            get
            {
                return _ForcerPourcentageDefaut;
            }
            set
            {
                _ForcerPourcentageDefaut = value;
            }
        }
        /// <summary>
        /// Dï¿½fnit si on prend le prix le moins cher : entre remise exceptionnelle, remise carte et remise famille. Si cela ï¿½te false la remise sera prioritaire ou non selon la CarteFide.Priorite.
        /// </summary>
        public bool MeilleurPrixDeVente
        {
            get
            {
                return _MeilleurPrixDeVente;
            }
            set
            {
                _MeilleurPrixDeVente = value;
            }
        }

        /// <summary>
        /// Dï¿½termine la remise appliquï¿½ si pas de remise personnalisï¿½.
        /// </summary>
        public decimal PourcentageDefaut
        {
            get
            {
                return _PourcentageDefaut;
            }
            set
            {
                _PourcentageDefaut = value;
            }
        }


        public TRemise()
        {
            ActionCarte = TypeCarte.CarteRemise;
        }
    }
}
