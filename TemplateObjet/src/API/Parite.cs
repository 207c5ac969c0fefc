using System;

namespace TemplateObjet.API
{
    /// <summary>
    /// Les methodes de calcul de parité
    /// </summary>
    public enum CalculParite
    {
        /// <summary>Division</summary>
        Div = 0,
        /// <summary>Multiplication</summary>
        Multi = 1,
    }

    /// <summary>
    /// Opérations de parité de monnaies
    /// </summary>
    public class Parite
    {
        /// <summary>
        /// Parité de la monnaie 1
        /// </summary>
        public decimal PariteMonnaie1 = 1.0M;

        /// <summary>
        /// Parité de la monnaie 2
        /// </summary>
        public decimal PariteMonnaie2 = 1.0M;

        // Calculs des parité
        /// <summary>
        /// Calcul de la parité de la monnaie 1, Div ou Multi
        /// </summary>
        public CalculParite CalculParite1 = CalculParite.Multi;

        /// <summary>
        /// Calcul de la parité de la monnaie 2, Div ou Multi
        /// </summary>
        public CalculParite CalculParite2 = CalculParite.Multi;

        /// <summary>
        /// Crée un objet Parité
        /// </summary>
        public Parite()
        {
        }

        /// <summary>
        /// Crée un objet Parité
        /// </summary>
        /// <param name="Parite1">Parité 1</param>
        /// <param name="FlagCalculParite1"><code>CalculParite</code>Mode de calcul pour la PariteMonnaie1. soit CalculParite.Div ou CalculParite.Multi</param>
        /// <param name="Parite2">Parité 2</param>
        /// <param name="FlagCalculParite2"><code>CalculParite</code>Mode de calcul pour la PariteMonnaie2. soit CalculParite.Div ou CalculParite.Multi</param>
        public Parite(decimal Parite1, CalculParite FlagCalculParite1, decimal Parite2, CalculParite FlagCalculParite2)
        {
            PariteMonnaie1 = Parite1;
            PariteMonnaie2 = Parite2;
            CalculParite1 = FlagCalculParite1;
            CalculParite2 = FlagCalculParite2;
        }

        /// <summary>
        /// Crée un objet Parité
        /// </summary>
        /// <param name="Parite1">Parité 1</param>
        /// <param name="FlagCalculParite1"><code>int</code>Mode de calcul pour la PariteMonnaie1. bit 0 à 0 = CalculParite.Div ou à 1 = CalculParite.Multi</param>
        /// <param name="Parite2">Parité 2</param>
        /// <param name="FlagCalculParite2"><code>int</code>Mode de calcul pour la PariteMonnaie2. bit 0 à 0 = CalculParite.Div ou à 1 = CalculParite.Multi</param>
        public Parite(decimal Parite1, int FlagCalculParite1, decimal Parite2, int FlagCalculParite2)
        {
            PariteMonnaie1 = Parite1;
            PariteMonnaie2 = Parite2;
            // Only bit 0 is read: 1 gives Multi, 0 gives Div. So 3 gives Multi and 2 gives Div.
            CalculParite1 = (CalculParite)(FlagCalculParite1 & 1);
            CalculParite2 = (CalculParite)(FlagCalculParite2 & 1);
        }

        /// <summary>
        /// Converti un montant de la monnaie de reference en monnaie 1
        /// </summary>
        /// <param name="Montant">Le montant à convertir</param>
        /// <param name="Round">Arrondi</param>
        /// <returns>Le montant converti</returns>
        public decimal MonnaieRefToMonnaie1(decimal Montant, int Round)
        {
            // With the defaults (parity 1, Multi), every conversion returns the amount, only
            // rounded. Div divides the reference amount by the parity. A zero parity returns 0
            // instead of throwing.
            if (this.CalculParite1 == CalculParite.Div)
            {
                if (PariteMonnaie1 != 0) return System.Math.Round(Montant / PariteMonnaie1, Round);
                return 0;
            }
            // Math.Round throws if Round is outside 0 to 28.
            return System.Math.Round(Montant * PariteMonnaie1, Round);
        }

        /// <summary>
        /// Converti un montant de la monnaie de reference en monnaie 2
        /// </summary>
        /// <param name="Montant">Le montant à convertir</param>
        /// <param name="Round">Arrondi</param>
        /// <returns>Le montant converti</returns>
        public decimal MonnaieRefToMonnaie2(decimal Montant, int Round)
        {
            if (this.CalculParite2 == CalculParite.Div)
            {
                if (PariteMonnaie2 != 0) return System.Math.Round(Montant / PariteMonnaie2, Round);
                return 0;
            }
            return System.Math.Round(Montant * PariteMonnaie2, Round);
        }

        /// <summary>
        /// Converti un montant de la monnaie 1 en monnaie de reference
        /// </summary>
        /// <param name="Montant">Le montant à convertir</param>
        /// <param name="Round">Arrondi</param>
        /// <returns>Le montant converti</returns>
        public decimal Monnaie1ToMonnaieRef(decimal Montant, int Round)
        {
            // Inverse of MonnaieRefToMonnaie1: Div multiplies back. With parity 2 Multi, 10 in the
            // reference currency becomes 20, and 20 comes back as 10.
            if (this.CalculParite1 == CalculParite.Div)
            {
                return System.Math.Round(Montant * PariteMonnaie1, Round);
            }
            if (PariteMonnaie1 != 0) return System.Math.Round(Montant / PariteMonnaie1, Round);
            return 0;
        }

        /// <summary>
        /// Converti un montant de la monnaie 2 en monnaie de reference
        /// </summary>
        /// <param name="Montant">Le montant à convertir</param>
        /// <param name="Round">Arrondi</param>
        /// <returns>Le montant converti</returns>
        public decimal Monnaie2ToMonnaieRef(decimal Montant, int Round)
        {
            if (this.CalculParite2 == CalculParite.Div)
            {
                return System.Math.Round(Montant * PariteMonnaie2, Round);
            }
            if (PariteMonnaie2 != 0) return System.Math.Round(Montant / PariteMonnaie2, Round);
            return 0;
        }

        /// <summary>
        /// Converti un montant de la monnaie 1 en monnaie 2
        /// </summary>
        /// <param name="Montant">Le montant à convertir</param>
        /// <param name="Round">Arrondi</param>
        /// <returns>Le montant converti</returns>
        public decimal Monnaie1ToMonnaie2(decimal Montant, int Round)
        {
            // The intermediate step keeps 28 decimals, the most Math.Round allows, so only the
            // result is rounded. With parity1 Multi 3 and parity2 Multi 2, 10 gives 6.67 at 2
            // places. Rounding the intermediate first would give 6.66.
            return MonnaieRefToMonnaie2(Monnaie1ToMonnaieRef(Montant, 28), Round);
        }

        /// <summary>
        /// Converti un montant de la monnaie 2 en monnaie 1
        /// </summary>
        /// <param name="Montant">Le montant à convertir</param>
        /// <param name="Round">Arrondi</param>
        /// <returns>Le montant converti</returns>
        public decimal Monnaie2ToMonnaie1(decimal Montant, int Round)
        {
            return MonnaieRefToMonnaie1(Monnaie2ToMonnaieRef(Montant, 28), Round);
        }
    }
}
