/*
 * Accumulates the units picked for one promotion group, sums their unit prices so that the bonus
 * is that sum times the group's Pourcentage, and can mark its units as already used.
 */
using System.Collections.Generic;
using GestionBase.ClassWrite;

namespace GestionVte.Lot.GestionPromo {
    internal sealed class PromoEncours {
        internal List<PossibiliteGroup.Indice> Indices = new List<PossibiliteGroup.Indice>();
        public readonly PromoGroup PromoGroup;
        private decimal _TotalBonus = 0;

        public decimal Bonus {
            // Units at 10 and 15 with a Pourcentage of 0.2 give 25 × 0.2 = 5.
            get { return _TotalBonus * PromoGroup.Pourcentage; }
        }


        public PromoEncours() {
        }

        public PromoEncours(PromoGroup PromoGroup) {
            this.PromoGroup = PromoGroup;
        }

        public void AddIndice(PossibiliteGroup.Indice[] Indices) {
            this.Indices.AddRange(Indices);
            foreach (PossibiliteGroup.Indice Indice in Indices) {
                _TotalBonus += Indice.PV;
            }
        }

        /// <summary>
        /// Adds each unit key not yet present; keys already in Deja are left as they are.
        /// </summary>
        public void AddDeja(Dictionary<PossibiliteGroup.Key, bool> Deja) {
            foreach (PossibiliteGroup.Indice Indice in Indices) {
                if (!Deja.ContainsKey(Indice.Key)) {
                    Deja.Add(Indice.Key, true);
                }
            }
        }
    }
}
