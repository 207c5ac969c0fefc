/*
 * Holds the sales options of a till as public fields with their defaults, with one shared instance
 * kept in the static OptionVente. SelectParamBon maps a voucher type to one of the five OptionsBon
 * fields. DefDefautArrondi builds the default rounding given to both rounding fields, and
 * OnChangementDeClavier raises a static keyboard-change event. Clone copies the object through
 * AutoObject.StaticClone.
 */
using System;
using TemplateObjet.ParamsControl.TypeParametre;
using RepCommon;

namespace quaveZa
{
    /// <summary>
    /// pramètre AJ-23386: Ajout d'options de vente.
    /// </summary>
    public class ParamVente : ICloneable
    {
        /// <summary>
        /// Static and not readonly, so it can be replaced by another instance; code that kept the
        /// earlier reference keeps seeing the earlier values.
        /// </summary>
        public static ParamVente OptionVente = new ParamVente();

        /// <summary>
        /// Every option flag in this first group starts false; the settings further down carry
        /// their own defaults, many of them true.
        /// </summary>
        public bool AutoCaissier = false;
        public bool TactileBas = false;
        public bool TactileDroite = false;
        public bool OpenClavier = false;
        public bool IdentFondCaisse = false;
        public bool EnAveugle = false;
        public bool SortieBanque = false;
        public bool Bons = false;
        public bool SortieBouillard = false;
        public bool SortieFeuilleJournee = false;
        public bool DeviseSup = false;
        public bool TauxFlottant = false;
        public bool DetaxeFlottant = false;
        public bool DetaxeSup = false;
        public bool OpenTiroir = false;
        public bool ValiderLeCodeDebit = false;
        public bool RefuserLesArticleInexistant = false;
        public bool BP100Solde = false;
        public bool BP100Remise = false;
        public bool Localisation = false;
        public bool ForceSaisieLocalisation = false;
        public bool Promotion = false;
        /// <summary>
        /// Renvoi le paramétre en rapport avec le type de Bon.
        /// </summary>
        public OptionsBon SelectParamBon(TType_Bon Type_Bon)
        {
            // Returns null for any type not listed, so callers must test the result. A non-null
            // result is the field itself, so changing it changes these options.
            OptionsBon optData = null;
            switch (Type_Bon)
            {
                case TType_Bon.ChequeCadeaux: optData = ChequeCadeaux; break;
                case TType_Bon.Avoir: optData = Avoirs; break;
                case TType_Bon.Arrhes: optData = Arrhes; break;
                case TType_Bon.Acompte: optData = Acomptes; break;
                case TType_Bon.BonCadeaux: optData = BonsCadeaux; break;
                default: break;
            }
            return optData;
        }

        public String No_Caissier = 16384.ToString();
        public bool ListeDesMagasin = true;
        public bool LigneCommande = true;
        public bool LigneDateCommande = true;
        public String No_TactileBas = "0";
        public String No_TactileDroite = "0";
        /// <summary>
        /// Each field gets its own object from a separate call, so changing the solde rounding does
        /// not alter the remise rounding.
        /// </summary>
        public Arrondi ArrondiRemise = DefDefautArrondi();
        public Arrondi ArrondiSolde = DefDefautArrondi();
        public String TaxeVenteDefaut = 16384.ToString();
        public bool MajAuto = true;
        public bool Negatif = true;
        public bool GestionFondCaisse = true;
        public bool GestionRemiseBanque = true;
        public Int32 ErreurAveugle = 3;
        public bool SortieZ = true;
        public bool Detailcaisse = true;
        public bool ClientBrouillard = true;
        public bool ZA4 = true;
        public bool DetailVendeur = true;
        public bool DocComptable = true;
        public bool OpenTiroirES = true;
        public Int32 P100Solde = 100;
        public Int32 P100Remise = 100;
        public bool AutoVendeur = true;
        public TypeAffichageVte TypeAffichageVte = TypeAffichageVte.ModeleCritereTaille;
        public OptionsBon ChequeCadeaux = new OptionsBon();
        public OptionsBon Avoirs = new OptionsBon();
        public OptionsBon Arrhes = new OptionsBon();
        public OptionsBon Acomptes = new OptionsBon();
        public OptionsBon BonsCadeaux = new OptionsBon();

        /// <summary>
        /// Static, so subscribers are shared across all instances and stay attached until they
        /// unsubscribe.
        /// </summary>
        public static event EventHandler ChangementDeClavier;

        /// <summary>
        /// Builds a new rounding with one bound of type Aucun holding two default ArrondireA
        /// entries; each call returns a separate object.
        /// </summary>
        public static Arrondi DefDefautArrondi()
        {
            Arrondi arr = new Arrondi();
            arr.BorneArrondis.Add(new BorneArrondi());
            arr.BorneArrondis[0].TArrondi = BorneArrondi.TypeArrondi.Aucun;
            arr.BorneArrondis[0].ArrondireAs.Add(new ArrondireA());
            arr.BorneArrondis[0].ArrondireAs.Add(new ArrondireA());
            return arr;
        }

        /// <summary>
        /// Raises the static event with a null sender and empty arguments; the null test avoids an
        /// exception when nobody has subscribed.
        /// </summary>
        public static void OnChangementDeClavier()
        {
            if (ChangementDeClavier != null)
            {
                ChangementDeClavier(null, EventArgs.Empty);
            }
        }

        // Read by the till start (093 OVentes.InitNewDebit/DebutDeLaVente).
        public bool IsParametrage = false;
        public decimal RemiseDefaut = 0;
        public decimal Fidelite = 0;
        public long NumMiniDebut = 0;
        public long NumMiniFin = 0;
        public bool DebitUnique = false;
        public bool BoutiqueActive = false;
        public String Code_Magasin = "";
        public String CodeGroupeClient = "";
        public String Politique = "";
        public bool PasseMDP = false;
        public String SymboleMonnaies = "";
        /// <summary>Promotion handler shared by the sales of this till (093 PromFE), set once.</summary>
        public object Promo = null;

        #region ICloneable Members

        /// <summary>
        /// The copy is made by AutoObject.StaticClone, so whether nested objects such as the
        /// OptionsBon and Arrondi fields end up shared is decided there.
        /// </summary>
        public object Clone()
        {
            return TemplateObjet.AutoObject.StaticClone(this);
        }

        #endregion
    }
}
