using System;
using System.Globalization;
using GestionBase.ClassWrite;

namespace Port
{
    /// <summary>
    /// Paramètres de la vente passés aux impressions de caisse (ticket, bande de caisse, bons,
    /// fond de caisse...). TOptionPort ne fait que les transmettre au traitement d'impression ;
    /// leurs membres viennent avec les parties qui les lisent et les remplissent (066, 072, 093).
    /// </summary>
    public class OptionVente
    {
        public DateTime Date_Vte;
        public int Caisse;
        public int Code_Magasin;
        public string No_Magasin = "";
        public string NomMagasin = "";
        public string VilleMagasin = "";
        public string NomSociete = "";
        public long N_Debit;
        public int Code_Vendeur;
        public string NomMonnaies = "";
        public string SymboleMonnaies = "";
        public string NomMonnaies2 = "";
        public string SymboleMonnaies2 = "";
        public CultureInfo Culture = LoadResources.LoadPack.CurrentCulture;
        /// <summary>
        /// Réimpression d'un ticket déjà édité.
        /// </summary>
        public bool Duplicata;
        public bool SansPrix;
        /// <summary>
        /// Imprime la TVA même quand le paramétrage du ticket ne le demande pas.
        /// </summary>
        public bool TVA;
        /// <summary>
        /// Monnaie dans laquelle le ticket est édité ; null : la monnaie de la vente (Monnaies).
        /// </summary>
        public LMonnaies Devise;
        /// <summary>
        /// Monnaie de la vente, d'où ToConvert part quand Devise est donnée.
        /// </summary>
        public LMonnaies Monnaies;

        /// <summary>
        /// Montant de la vente dans la monnaie du ticket : tel quel sans Devise, sinon converti de
        /// Monnaies vers Devise à la précision de l'utilisateur.
        /// </summary>
        public decimal ToConvert(decimal Montant)
        {
            if (Devise == null)
                return Montant;
            return Devise.ToConvert(Montant, Monnaies, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
        }
    }
}
