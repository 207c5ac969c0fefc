/*
 * Lists the account entries of a member or of a client family in a grid fed by a live query.
 * FormatQuery picks the query and passes its argument, FillData turns each returned row of strings
 * into a Compte, and the row handler registered in the constructor copies each Compte into the
 * display cells. FamilleClient must be set before the query is formatted, since it is read only
 * there.
 */
using LanveTo;
using Listes;
using System;
using System.Collections.Generic;

using MelnoBex;
using MelnoBex.Templates;
using Filters;
using ObnoTor;

using GestionBase.ClassWrite;

using LienSGBDM;

using RepGestionBase.Utilitaires;

using Port;

namespace Clients
{
    class BrowseMemComptes : BrowseMemLiveQuery<Compte, string>
    {
        public BrowseMemComptes()
            : base()
        {
            this.AppelLigneParLigne += new BrowseMem<Compte>.TAppelLigneParLigne(BrowseMemComptes_AppelLigneParLigne);
        }

        /// <summary>
        /// Cells are filled by position, so this order must match the column layout of the list. A
        /// cell given an object array combines several values, e.g. cell 3 holds the amount and the
        /// currency symbol. No_Compte, No_Membre and No_Modreg are loaded but not shown.
        /// </summary>
        void BrowseMemComptes_AppelLigneParLigne(List<Compte> Liste, Compte DonneeDansListe, BListViewItem Ligne)
        {
            Ligne.data[0].donnee = DonneeDansListe.Date;
            Ligne.data[1].donnee = DonneeDansListe.Type;
            Ligne.data[2].donnee = new object[] { DonneeDansListe.Libelle };
            Ligne.data[3].donnee = new object[] { DonneeDansListe.Montant, DonneeDansListe.Symbole_Monnaie };
            Ligne.data[4].donnee = new object[] { DonneeDansListe.Code_Magasin, DonneeDansListe.Nom_Magasin, DonneeDansListe.Ville_Magasin, DonneeDansListe.Nom_Societe };
            Ligne.data[5].donnee = DonneeDansListe.Code;
            Ligne.data[6].donnee = DonneeDansListe.Date_Dif;
            Ligne.data[7].donnee = DonneeDansListe.Caisse;
            Ligne.data[8].donnee = new object[] { DonneeDansListe.N_Debit };
            Ligne.data[9].donnee = DonneeDansListe.Nom;
            Ligne.data[10].donnee = DonneeDansListe.Prenom;
        }

        public bool FamilleClient;
        protected override void FormatQuery(LiveQuery Query, string Args)
        {
            if (FamilleClient)
                Query.TypeRequete = LiveQuery.Queries.ComptesFamilleClient;
            else
                Query.TypeRequete = LiveQuery.Queries.ComptesMembre;
            Query.Args = new string[] { Args };
        }

        /// <summary>
        /// Each row must hold at least 18 columns in this order, and lignes needs at least as many
        /// slots as resultat has rows, since i is not bounded.
        /// </summary>
        protected override void FillData(List<string[]> resultat, ref Compte[] lignes)
        {
            int i = 0;
            foreach (string[] resultatitem in resultat)
            {
                Compte z = new Compte();
                // Only the first ten characters are parsed, so a trailing time part is dropped; a
                // null or shorter value leaves Date at its default.
                if (resultatitem[0] != null && resultatitem[0].Length >= 10)
                    z.Date = DateTime.Parse(resultatitem[0].Substring(0, 10));
                z.Type = resultatitem[1];
                z.Libelle = resultatitem[2];
                decimal mont;
                // A value that does not parse leaves Montant at 0, unlike the date parse above,
                // which throws.
                if (decimal.TryParse(resultatitem[3], out mont))
                    z.Montant = mont;
                z.Symbole_Monnaie = resultatitem[4];
                z.Code_Magasin = resultatitem[5];
                z.Nom_Magasin = resultatitem[6];
                z.Ville_Magasin = resultatitem[7];
                z.Nom_Societe = resultatitem[8];
                z.Code = resultatitem[9];
                z.Date_Dif = resultatitem[10];
                z.Caisse = resultatitem[11];
                z.N_Debit = resultatitem[12];
                z.Nom = resultatitem[13];
                z.Prenom = resultatitem[14];
                z.No_Compte = resultatitem[15];
                z.No_Membre = resultatitem[16];
                z.No_Modreg = resultatitem[17];
                lignes[i++] = z;
            }

        }

    }



}
