/*
 * Shows a client's invoices in a grid filtered by the record or list the user has open, and prints
 * the ones selected. The host calls ContextControlChanged with the current context control. If a
 * ClientsModif or MembreModif has an empty reference, the method calls Encrage when the form is
 * floating, takes the tab page out of its container and stops. Otherwise, when the tab is visible,
 * it builds a WHERE clause on c.no_membre, remembers it and the member number, and regenerates the
 * grid. The Editer button and a double-click on the grid both preview an invoice report for the
 * selected rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObnoTor;
using ObnoTor.FormFlottante;
using MelnoBex;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;
using LoadResources;
using LienSGBDM;
using Parametre;
using Browse;
using EditionsSpec.Facture;
using LienSGBDM.Impressions;

namespace Clients {
    public partial class ListeFactures : TabForm {
        /// <summary>
        /// Last WHERE clause handed to the grid, rewritten on each visible context change.
        /// </summary>
        private string _cacheRef = "";
        /// <summary>
        /// Member number of the last context applied; it stays empty until a context with a
        /// reference has been shown.
        /// </summary>
        private string _No_Membre = "";

        public string No_Membre {
            get { return _No_Membre; }
            set { _No_Membre = value; }
        }

        /// <summary>
        /// Column formatting runs after InitializeComponent because the columns only exist from
        /// then on; "ma" is the alias used to find the store and price columns in the query.
        /// </summary>
        public ListeFactures() {
            InitializeComponent();

            // Formatage des colonnes
            bn_debit.procStyle = new ProcedureFormatage.PTransform(ProcedureFormatage.PCode);
            AutoFormat.ForceFormat(
                bMagasin, FormatHeaderType.Magasin, new string[] { "ma", "s" }
            );

            // Colonnes de prix
            AutoFormat.AutoColonnesPrix(browseFactures, "ma");
        }

        /// <summary>
        /// Doubles single quotes so a reference can sit inside a quoted SQL literal: O'Brien
        /// becomes O''Brien. A null stays null, and String.Format then writes it as nothing.
        /// </summary>
        private static string EchapperSql(string valeur) {
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        public override void ContextControlChanged(Control ContextControl, bool IsVisible) {
            string sWhere = "";

            // Lors d'un changement d'enregistrement, on désencarde l'onglet si besoin
            if(ContextControl is ClientsModif) {
                ClientsModif c = ContextControl as ClientsModif;
                sWhere = c.Reference;

                // An empty reference means there is no saved record yet, so the tab has nothing to
                // list and is withdrawn.
                if(sWhere == "") {
                    if(ModeFenetre) {
                        Encrage();
                    }

                    // The tab page may already be detached, or not docked yet (a record opened in
                    // creation publishes its context first): nothing to remove.
                    if(this.TabPageInsert != null && this.TabPageInsert.Parent != null) {
                        ((ConteneurTabForm)this.TabPageInsert.Parent).TabPages.Remove(this.TabPageInsert);
                    }
                    // Returning here skips the regeneration even when the tab is visible.
                    return;
                }
            } else if(ContextControl is MembreModif) {
                MembreModif c = ContextControl as MembreModif;
                sWhere = c.Reference;

                if(sWhere == "") {
                    if(ModeFenetre) {
                        Encrage();
                    }

                    if(this.TabPageInsert != null && this.TabPageInsert.Parent != null) {
                        ((ConteneurTabForm)this.TabPageInsert.Parent).TabPages.Remove(this.TabPageInsert);
                    }
                    return;
                }
            }

            // On affiche les factures uniquement si l'onglet est visible
            if(IsVisible) {
                // Cleared so that a context of any other type reaches the grid with an empty
                // filter.
                sWhere = "";

                // Si c'est un browse
                if(ContextControl is Browse.Browse) {
                    Browse.Browse b = ContextControl as Browse.Browse;

                    if(b.SelectValide()) {
                        ListeClients lc = (ListeClients)ContextControl.FindForm();
                        // Checked limits the list to the selected member. Unchecked widens it to
                        // every member sharing that member's no_familleclient, so selecting one
                        // member of a family of three lists the invoices of all three.
                        if(lc.vCheckBoxChefs.Checked) {
                            sWhere = String.Format(
                                "c.no_membre = '{0}'", EchapperSql(Convert.ToString(b.ChampDeReference))
                            );
                        } else {
                            sWhere = String.Format(
                                "c.no_membre IN (SELECT m1.no_membre FROM membre AS m1 WHERE m1.no_familleclient IN(SELECT a1.no_familleclient FROM membre AS a1 WHERE a1.no_membre = '{0}'))", EchapperSql(Convert.ToString(b.ChampDeReference))
                            );
                        }
                        _No_Membre = Convert.ToString(b.ChampDeReference);
                    } else {
                        // A WHERE of "false" matches no row, so the grid is emptied when nothing
                        // valid is selected.
                        sWhere = "false";
                    }
                }
                // Si c'est une fiche individuelle de création d'un membre
                else if(ContextControl is ClientsModif) {
                    ClientsModif c = ContextControl as ClientsModif;
                    // This value is always overwritten by one of the two branches just below.
                    sWhere = "c.no_membre = '" + EchapperSql(c.Reference) + "' ";
                    
                    // The account box widens the filter to the whole family, the same way as the
                    // unchecked chefs box in the list view.
                    if(c.vCheckCompte.Checked == true) {
                        sWhere = String.Format(
                            "c.no_membre IN (SELECT m1.no_membre FROM membre AS m1 WHERE m1.no_familleclient IN(SELECT a1.no_familleclient FROM membre AS a1 WHERE a1.no_membre = '{0}'))", EchapperSql(c.Reference)
                        );
                    } else {
                        sWhere = String.Format("c.no_membre = '{0}'", EchapperSql(c.Reference));
                    }
                    _No_Membre = c.Reference;
                }
                // Si c'est une fiche individuelle de création d'un membre
                else if(ContextControl is MembreModif) {
                    MembreModif c = ContextControl as MembreModif;
                    sWhere = String.Format("c.no_membre = '{0}'", EchapperSql(c.Reference));
                    _No_Membre = c.Reference;
                }

                // On momorise la ref
                _cacheRef = sWhere;

                // On génère la liste
                browseFactures.SqlAddWhere = sWhere;
                browseFactures.GeneListe();
            }
        }

        private void vEdition_Click(object sender, EventArgs e) {
            // The internal numbers of the selected rows; with no selection the click does nothing.
            string[] Nos = browseFactures.GetSelectedNoInterne();

            if(Nos.Length > 0) {
                EditionsSpec.Facture.Factures Facture = new EditionsSpec.Facture.Factures(Parametre.CurrentUser.Params, Nos);
                // Both options are turned off so that every selected invoice is printed, whether
                // or not it has purchases or an open balance.
                Facture.OptionsFactures.SeulementClientAvecAchat = false;
                Facture.OptionsFactures.SeulementFactureAvecSoldeNonNul = false;

                // The preview is attached to the form hosting this tab.
                VReporter.BuildAndPreview((VForm)this.FindForm(), Facture, LoadPack.CurrentCulture);
            }
        }

        private void browseFactures_DoubleClick(object sender, EventArgs e) {
            // A double-click on a row behaves exactly like the Editer button.
            vEdition_Click(sender, e);
        }
    }
}
