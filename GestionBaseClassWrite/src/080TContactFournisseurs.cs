/*
 * Represents a supplier contact. The contact data comes from AContact, this class adds the
 * supplier number with change tracking, and CreateContactFournisseur loads one row by key through
 * the given reader.
 */
using System;
using System.Windows;
using RepGestionSQL;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
    public class TContactFournisseurs : TClassWrites<TContactFournisseur>
    {
    }

    public class TContactFournisseur : AContact
    {
        internal string _I_No_ContactFournisseur = "";
        internal string _C_No_Fournisseur = "";

        public TContactFournisseur()
        {
            // The inherited _Pays member gets the alias "CPAYS" here, so the alias is already in
            // place before the factory below calls Read.
            _Pays.AliasTable = "CPAYS";
        }


        public string No_Fournisseur
        {
            get { return _C_No_Fournisseur; }
            set
            {
                if (_C_No_Fournisseur != value)
                {
                    _C_No_Fournisseur = value;
                    _Modifier = true;
                }
            }
        }

        public static TContactFournisseur CreateContactFournisseur(string No_ContactFournisseur, SQLDirectReader Source)
        {
            TContactFournisseur Repertoire = new TContactFournisseur();

            Repertoire.Traitment = Source;

            Repertoire.Read("contactfournisseur.no_contactfournisseur = '" + (No_ContactFournisseur ?? "").Replace("'", "''") + "'");

            return Repertoire;
        }
    }
}
