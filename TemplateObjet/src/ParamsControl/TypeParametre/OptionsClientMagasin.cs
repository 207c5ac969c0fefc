using System;
using System.ComponentModel;

using TemplateObjet.API;

namespace TemplateObjet.ParamsControl.TypeParametre
{
    /// <summary>
    /// Options relatives aux clients en magasin
    /// </summary>
    [Serializable()]
    public class OptionsClientMagasin : AutoObject
    {
        /// <summary>
        /// Choix de fidélisation du client
        /// </summary>
        public enum TFidelisation
        {
            /// <summary>
            /// These are the labels shown for each choice. Aucune is 0, the value a new instance
            /// starts with.
            /// </summary>
            [Description("Aucune")]
            Aucune,
            [Description("Par chèques cadeaux")]
            Cheque,
            [Description("Par Carte de fidélisation")]
            Carte,
        }

        /// <summary>
        /// Left unassigned, so it starts as Aucune.
        /// </summary>
        TFidelisation _Fidelisation;

        /// <summary>
        /// Choix de fidélisation du client
        /// </summary>
        public TFidelisation Fidelisation
        {
            get { return _Fidelisation; }
            set { _Fidelisation = value; }
        }

        /// <summary>
        /// Options de saisie des cartes cadeaux
        /// </summary>
        public OptionsBonCadeaux BonCadeaux
        {
            // Read-only. The instance is created with the object and is never replaced, so callers
            // change its options in place.
            get { return _BonCadeaux; }
        }
        OptionsBonCadeaux _BonCadeaux = new OptionsBonCadeaux();
    }
}
