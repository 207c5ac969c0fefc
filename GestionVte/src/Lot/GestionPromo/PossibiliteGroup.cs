/*
 * Splits sale lines into single units, one Indice each, for a given promotion unit.
 */
using System.Collections.Generic;
using GestionBase.ClassWrite;

namespace GestionVte.Lot.GestionPromo {
    internal sealed class PossibiliteGroup {
        public readonly PromoUnite PromoUnite;
        public bool Trier;
        public List<Indice> Indices = new List<Indice>();

        public PossibiliteGroup() {
        }

        public PossibiliteGroup(PromoUnite PromoUnite) {
            this.PromoUnite = PromoUnite;
        }

        public void AddDetVte(TDetVte DetVte) {
            // Adds one unit for each unit of absolute quantity: QT_Vte of -3 gives three indices
            // with Cpt 0, 1 and 2, and a zero quantity adds none.
            for (int i = 0 ; i < System.Math.Abs(DetVte.QT_Vte) ; i++) {
                Indices.Add(new Indice(i, DetVte));
            }
        }

        public sealed class Indice { //représente un produit
            public readonly Key Key;
            public readonly int Qte;
            public readonly TDetVte DetVte;
            public readonly decimal PV;


            public Indice() {
            }

            public Indice(int Cpt, TDetVte DetVte) {
                Key = new Key(Cpt, DetVte);
                this.DetVte = DetVte;
                // Qte keeps only the sign and PV holds the per-unit price: PVT 30 with QT_Vte -3
                // gives Qte -1 and PV 10; a zero quantity leaves both at 0.
                if (DetVte.QT_Vte != 0) {
                    Qte = DetVte.QT_Vte / System.Math.Abs(DetVte.QT_Vte);
                    PV = DetVte.PVT / System.Math.Abs(DetVte.QT_Vte);
                }
            }
        }


        public struct Key {
            internal readonly int Cpt;
            internal readonly TDetVte DetVte;

            internal Key(int Cpt, TDetVte DetVte) {
                this.Cpt = Cpt;
                this.DetVte = DetVte;
            }
        }
    }
}
