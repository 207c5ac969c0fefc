/*
 * Plain data holder for one account entry as loaded by the account list, one field per column of
 * the query result.
 */
using LanveTo;
using ObnoTor;
using Filters;
using GestionBase.ClassWrite;
using LienSGBDM;
using Listes;
using RepGestionBase.Utilitaires;
using System;
using MelnoBex;
using MelnoBex.Templates;

namespace Clients
{
    public class Compte
    {
        /// <summary>
        /// String fields start empty rather than null, though a loader can still store null from a
        /// result column; Date and Montant default to DateTime.MinValue and 0 when left unset.
        /// </summary>
        public string Type = "";
        public DateTime Date;
        public string Libelle = "";
        public decimal Montant;
        public string Symbole_Monnaie = "";
        public string Code_Magasin = "";
        public string Nom_Magasin = "";
        public string Ville_Magasin = "";
        public string Nom_Societe = "";
        public string Code = "";
        public string Date_Dif = "";
        public string Caisse = "";
        public string N_Debit = "";
        public string Nom = "";
        public string Prenom = "";
        public string No_Compte = "";
        public string No_Membre = "";
        public string No_Modreg = "";
    }
}
