/*
 * Carries the context of one sale at the till as public fields: store, pricing, currencies,
 * cashier, seller, member, payment modes and store policy. Most fields start empty or unset and
 * are filled by other code before use.
 */
using System;
using GestionBase;
using Parametre;
using GestionBase.ClassWrite;

namespace Ventes
{
    public class InfoVente
    {
        public String No_Magasin = "";
        /// <summary>
        /// Read from the current user's settings when the object is created, so a later change to
        /// those settings does not affect an existing instance.
        /// </summary>
        public String No_Tarification = CurrentUser.Params.Comportement.TarificationDefaut;
        public String No_Monnaies = "";
        public String No_Pays = "";
        /// <summary>
        /// Stays at DateTime.MinValue until a sale date is assigned.
        /// </summary>
        public DateTime Date_Vte = DateTime.MinValue;
        /// <summary>
        /// HTMLBons.Generation uses this as the currency symbol for bon amounts.
        /// </summary>
        public String SymboleMonetaire = "";
        public quaveZa.ParamVente OptionsVente;
        public String No_Caissier = "";
        public String No_EntVte;
        public LVendeur Vendeur;
        public LMembre Membre;
        public LMonnaies Monnaie;
        public LMonnaies SDMonnaie;
        public LGroupe_Taxe TaxeDefaut;
        public LCarte Carte;
        public OComptes OComptes;
        /// <summary>
        /// Collection that HTMLBons.Generation turns into the bons table.
        /// </summary>
        public OBons OBons;
        public TReglement ReglementES;
        public TReglement ReglementRF;
        public TReglement ReglementRA;
        public TReglement ReglementCPP;
        public TReglement ReglementRGC;
        public TReglement ReglementAC;
        public TReglement ReglementAR;
        public TParamChAuto ParamChAuto;
        public int MinPoint;
        public int Caisse;
        public int Code_Magasin;
        public String NomMagasin;
        public String VilleMagasin;
        public String NomSociete;
        public String NomMonnaies;
        public String OrdreCheque;
        public bool Cloture;
        public String No_Double_Monnaie;
        public bool FinDejournee;
        // Filled by the till start (OVentes.InitNewDebit/DebutDeLaVente).
        public decimal TaxeValCommandeClient;
        public String CodeBoutique = "";
        public TOutilVendeur OutilVendeur;
        public TMagasin Magasin;
        public String CodeGroupeClient = "";
        public TPolitiqueMagasin PolitiqueMagasin;
        /// <summary>Promotion handler of the till (GestionVte PromFE).</summary>
        public object PromoEnCours;
        public long CodeSecteurCaissier;
    }
}
