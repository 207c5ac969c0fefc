using System;

using RepGestionSQL;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Salesperson record.
    /// </summary>
    public class LVendeur : TClassWrite
    {
        internal string _I_No_Vendeur = "";
        internal int _C_Code_Vendeur;
        internal string _C_Nom = "";
        internal string _C_Prenom = "";

        public int Code_Vendeur { get { return _C_Code_Vendeur; } set { if (_C_Code_Vendeur != value) { _C_Code_Vendeur = value; _Modifier = true; } } }
        public string Nom { get { return _C_Nom; } set { if (_C_Nom != value) { _C_Nom = value; _Modifier = true; } } }
        public string Prenom { get { return _C_Prenom; } set { if (_C_Prenom != value) { _C_Prenom = value; _Modifier = true; } } }

        public static LVendeur CreateOnVendeur(string No_Vendeur, SQLDirectReader Source)
        {
            LVendeur Vendeur = new LVendeur();
            Vendeur.Traitment = Source;
            Vendeur.Read(String.Format("vendeur.no_vendeur = '{0}'", (No_Vendeur ?? "").Replace("'", "''")));
            return Vendeur;
        }

        /// <summary>
        /// Builds a salesperson from an input row: index 0 is the code, 1 the last name, 2 the
        /// first name, 3 the number. It is left unmarked as modified.
        /// </summary>
        public static LVendeur CreateOnSaisie(Object[] Donnees)
        {
            LVendeur V = new LVendeur();

            V._I_No_Vendeur = (string)Donnees[3];
            // Throws if the code cannot be converted to an integer.
            V._C_Code_Vendeur = Convert.ToInt32(Donnees[0]);
            V._C_Nom = (string)Donnees[1];
            V._C_Prenom = (string)Donnees[2];

            return V;
        }

        // Read by the till start (093 OVentes.InitNewDebit/DebutDeLaVente).
        /// <summary>Calculation profile of the till the seller works on (not a column).</summary>
        public string No_ProfilCalcul = "";
        /// <summary>'O' when the seller earns commission (vendeur.commissionne, read by the till through usp_plr_getvendeurcommisionne).</summary>
        public char Commissionne = 'N';

        /// <summary>
        /// The seller of that number, or null when no row has it.
        /// </summary>
        public static LVendeur CreateOnCode_Vendeur(string No_Vendeur, SQLDirectReader Source)
        {
            LVendeur Vendeur = CreateOnVendeur(No_Vendeur, Source);
            return Vendeur.ReadOk() ? Vendeur : null;
        }

        /// <summary>
        /// A seller that stands for no row (a till without a known cashier).
        /// </summary>
        public static LVendeur CreateDefault(SQLDirectReader Source)
        {
            LVendeur Vendeur = new LVendeur();
            Vendeur.Traitment = Source;
            return Vendeur;
        }
    }
}
