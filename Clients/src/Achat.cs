/*
 * Plain data holder for one record: public fields that other code fills and reads, with no methods
 * or validation of its own.
 */
using System;
using System.Windows.Forms;
using GestionBase;
using LoadResources;
using MelnoBex;
using TemplateRecord;
using TemplateObjet;
using ObnoTor;
using TelleLio;
using Browse;
using RepCommon;
using RepClient;
using RepGestionSQL;
using VReport;
using System.Data.SqlClient;
using LectureCodeBarres;
using Parametre;

namespace Clients
{
    public class Achat
    {
        /// <summary>
        /// String fields start as empty strings rather than null, so callers can compare or
        /// concatenate them before anything is assigned.
        /// </summary>
        public string No_membre = "", Nom = "", Prenom = "", No_detvte = "";
        public string No_critmod = "";
        /// <summary>
        /// Has no initializer, so it stays DateTime.MinValue until assigned; the int and decimal
        /// fields below likewise start at zero.
        /// </summary>
        public DateTime Date_Vte;
        public int Qte_Vte;
        public decimal Pv;
        public decimal Pvt;
        /// <summary>
        /// This is the only field without an initializer that holds a reference, so it is null
        /// until a caller assigns an array.
        /// </summary>
        public string[] Vendeur;
        public string Symbole_Monnaie = "";
        public string Code_Rfs = "";
        public string Lib_Rfs = "";
        public string Code_Magasin = "";
        public string Nom_Magasin = "";
        public string Ville_Magasin = "";
        public string Nom_Societe = "";
        public string Lib_Taille = "";
        public string Code_Modele = "";
        public string Crit1 = "";
        public string Crit2 = "";
        public string Crit3 = "";
        public string Crit4 = "";
        public string Lib_Modele = "";
        public string Lib_Ctit = "";
        public string Nom_Marque = "";
        public string Caisse = "";
        public string N_Debit = "";
        public string Code = "";
    }
}
