/*
 * Fills a live-query list with one member's purchases, one line per sale. FormatQuery reads
 * FamilleClient to choose between the family query and the member-only query, and sends the single
 * search argument. FillData turns each result row, a string array read by fixed column position,
 * into an Achat. The handler added in the constructor then copies each Achat onto twenty-one
 * display cells. FamilleClient must therefore be set before the query is formatted for it to take
 * effect.
 */
using System;
using System.Collections.Generic;
using Listes;
using LanveTo;
using RepGestionBase.Utilitaires;
using RepCommon;

namespace Clients {
    /// <summary>
    /// Classe pour gérer l'affichage en live des tickets d'un membre
    /// </summary>
    internal class BrowseMemAchats : BrowseMemLiveQuery<Achat, string> {

        /// <summary>
        /// Read only in FormatQuery: true selects the family purchases query, false the member's
        /// own purchases, and the choice applies the next time the query is formatted.
        /// </summary>
        public bool FamilleClient;

        /// <summary>
        /// Constructeur
        /// </summary>
        public BrowseMemAchats() {
            // Subscribing here routes the drawing of every line through the mapping method below
            // for the whole life of the browser.
            AppelLigneParLigne += new BrowseMem<Achat>.TAppelLigneParLigne(BrowseMemAchats_AppelLigneParLigne);
        }

        /// <summary>
        /// The cell indexes 0 to 20 are fixed and must match the column layout of the list. Cells
        /// that show several values at once receive an object array rather than a single value.
        /// </summary>
        void BrowseMemAchats_AppelLigneParLigne(List<Achat> Liste, Achat DonneeDansListe, BListViewItem Ligne) {
            Ligne.data[0].donnee = DonneeDansListe.Date_Vte;                                                                // date
            Ligne.data[1].donnee = DonneeDansListe.Qte_Vte;                                                                 // qte
            // The price travels with its currency symbol so the cell can show the amount in that
            // currency; PVT below is handled the same way.
            Ligne.data[2].donnee = new object[] { DonneeDansListe.Pv, DonneeDansListe.Symbole_Monnaie };                    // PV
            Ligne.data[3].donnee = new object[] { DonneeDansListe.Pvt, DonneeDansListe.Symbole_Monnaie };                   // PVT
            Ligne.data[4].donnee = DonneeDansListe.Vendeur;                                                                 // Vendeur
            Ligne.data[5].donnee = new object[] { DonneeDansListe.Code_Rfs, DonneeDansListe.Lib_Rfs };                       // Réfèrence
            Ligne.data[6].donnee = new object[] { DonneeDansListe.Code_Magasin, DonneeDansListe.Nom_Magasin, DonneeDansListe.Ville_Magasin, DonneeDansListe.Nom_Societe };      // Magasin
            Ligne.data[7].donnee = DonneeDansListe.Lib_Taille;                                                              // pointure
            Ligne.data[8].donnee = DonneeDansListe.Code_Modele;                                                             // Modele
            Ligne.data[9].donnee = DonneeDansListe.Crit1;                                                                   // Coloris
            Ligne.data[10].donnee = DonneeDansListe.Crit2;                                                                  // Matière
            Ligne.data[11].donnee = DonneeDansListe.Crit3;                                                                  // vue
            Ligne.data[12].donnee = DonneeDansListe.Crit4;                                                                  // hauteur
            Ligne.data[13].donnee = DonneeDansListe.Lib_Modele;                                                             // nom du modele
            Ligne.data[14].donnee = DonneeDansListe.Lib_Ctit;                                                               // famille modele
            Ligne.data[15].donnee = DonneeDansListe.Nom_Marque;                                                             // marque 
            Ligne.data[16].donnee = DonneeDansListe.Caisse;                                                                 // caisse
            // The ticket number is wrapped in a one-element array, unlike the other single values,
            // so this cell receives the same array form as the composite cells.
            Ligne.data[17].donnee = new object[] { DonneeDansListe.N_Debit };                                               // ticket
            Ligne.data[18].donnee = DonneeDansListe.Nom;                                                                    // membre
            Ligne.data[19].donnee = DonneeDansListe.Prenom;                                                                 // membre
            Ligne.data[20].donnee = DonneeDansListe.Code;                                                                   // membre
        }

        /// <summary>
        /// fonction de remplissage de parametre de la LiveQuery avant de l'éxécuter
        /// </summary>
        /// <param name="Query">liveQuery</param>
        protected override void FormatQuery(LiveQuery Query, string Args) {
            if (FamilleClient) {
                Query.TypeRequete = LiveQuery.Queries.AchatsFamilleClient;
            }
            else {
                Query.TypeRequete = LiveQuery.Queries.AchatsMembre;
            }
            // The caller's argument becomes the query's only parameter, whichever query type was
            // chosen above.
            Query.Args = new string[] { Args };
        }

        /// <summary>
        /// permet le remplissage de la liste passée en paramètre a partir du tableau de résultat d'une LiveQuery
        /// </summary>
        /// <param name="resultat">résultat d'une LiveQuery</param>
        /// <param name="lignes">liste a remplir</param>
        protected override void FillData(List<string[]> resultat, ref Achat[] lignes) {
            // i walks lignes in step with resultat, so lignes needs at least as many slots as
            // there are rows or the write throws IndexOutOfRangeException; any extra slots stay
            // null.
            int i = 0;
            Achat achat;
            // Every row is read up to index 30, so each must hold at least 31 columns.
            foreach (string[] s in resultat) {
                achat = new Achat();
                achat.No_membre = s[0];
                achat.Nom = s[1];
                achat.Prenom = s[2];
                achat.No_detvte = s[3];
                achat.No_critmod = s[4];
                // The date is read only from its first ten characters, so any time part is
                // dropped; a value of fewer than ten characters, or null, leaves Date_Vte at its
                // default rather than throwing.
                if (s[5] != null && s[5].Length >= 10) achat.Date_Vte = DateTime.Parse(s[5].Substring(0, 10));
                int autre;
                // A missing or unparsable quantity leaves Qte_Vte at the value Achat starts with
                // instead of throwing; the two prices below follow the same rule.
                if (s[6] != null && int.TryParse(s[6], out autre)) achat.Qte_Vte = autre;
                decimal autre2;
                // decimal.TryParse without a culture uses the current culture, so whether "12,50"
                // reads as 12.50 depends on the machine's regional settings.
                if (s[7] != null && decimal.TryParse(s[7], out autre2)) achat.Pv = autre2;
                decimal autre3;
                if (s[8] != null && decimal.TryParse(s[8], out autre3)) achat.Pvt = autre3;
                achat.Symbole_Monnaie = s[9];
                achat.Code_Rfs = s[10];
                achat.Lib_Rfs = s[11];
                achat.Code_Magasin = s[12];
                achat.Nom_Magasin = s[13];
                achat.Ville_Magasin = s[14];
                achat.Nom_Societe = s[15];
                achat.Lib_Taille = s[16];
                achat.Code_Modele = s[17];
                achat.Crit1 = s[18];
                achat.Crit2 = s[19];
                achat.Crit3 = s[20];
                achat.Crit4 = s[21];
                achat.Lib_Modele = s[22];
                achat.Lib_Ctit = s[23];
                achat.Nom_Marque = s[24];
                achat.Caisse = s[25];
                achat.N_Debit = s[26];
                achat.Code = s[27];
                // The seller is kept as the three columns 28 to 30 together, and the whole array
                // goes into display cell 4.
                achat.Vendeur = new string[] { s[28], s[29], s[30] };
                lignes[i++] = achat;
            }
        }
    }
}
