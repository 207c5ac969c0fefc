/*
 * List browser over in-memory export query blocks. For each row shown, a handler decodes the
 * stored query parts and fills the row's columns.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Listes;

using EditionsSpec.Cron;
using System.Windows.Forms;
using TemplateObjet;

namespace CronDesigner.CronTabConfControls
{
    public class BrowseRequete : BrowseMem<ExportCronArgs.BlockRequet>
    {
        public BrowseRequete()
        {
            AppelLigneParLigne += new TAppelLigneParLigne(BrowseRequete_AppelLigneParLigne);
        }

        void BrowseRequete_AppelLigneParLigne(List<ExportCronArgs.BlockRequet> Liste, ExportCronArgs.BlockRequet DonneeDansListe, BListViewItem Ligne)
        {
            string sqlrequest = "SELECT ";

            // Both parts are Base64 of UTF-8 text; e.g. fields "a, b" and join "t" give "SELECT a,
            // b FROM t".
            sqlrequest += System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(DonneeDansListe.b64SqlQueryFields));
            sqlrequest += " FROM " + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(DonneeDansListe.b64SqlQueryJoin));

            // Column 0 shows the rebuilt query, column 1 the Ensemble description, and column 2
            // keeps the block itself.
            Ligne.data[0].donnee = sqlrequest;
            Ligne.data[1].donnee = EnumDescription.ReturnDescription(DonneeDansListe.Ensemble);
            Ligne.data[2].donnee = DonneeDansListe;
        }
    }
}
