/*
 * Gathers sale lines under a key together with the promotion units that apply to them.
 */
using System.Collections.Generic;
using GestionBase.ClassWrite;

namespace GestionVte.Lot.GestionPromo {
    internal sealed class GroupVente {
        public readonly string Key;
        public Dictionary<TDetVte, bool> DetVtes = new Dictionary<TDetVte, bool>();
        public List<PromoUnite> PromoUnites = new List<PromoUnite>();

        public GroupVente() {
        }

        public GroupVente(string Key) {
            this.Key = Key;
        }

        /// <summary>
        /// Duplicates are ignored, and each new line enters with the flag false.
        /// </summary>
        public void AddDetVte(TDetVte DetVte) {
            if (!DetVtes.ContainsKey(DetVte)) {
                DetVtes.Add(DetVte, false);
            }
        }
    }
}
