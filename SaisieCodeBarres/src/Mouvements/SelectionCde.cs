/*
 * Lists supplier orders that are not in quarantine and not cancelled, with their store and
 * multi-store group, optionally narrowed to one group, and returns the chosen one. The constructor
 * builds the columns and the SQL filter. The list is queried once the window is shown. The select
 * button checks the row and copies its reference and group into the public fields before closing.
 * A caller reads No_EntCde and Entmulti after the dialog returns OK.
 */
using System;
using System.Windows.Forms;
using LoadResources;
using MelnoBex.Templates;
using ObnoTor;

namespace Mouvements.ReceptionSurCommande
{
    /// <summary>
    /// Picks the supplier order (entcde) a receipt on order is linked to (056 EnteteRec). Once an
    /// order of a multi-store group is linked (Entmulti), only the orders of that group are
    /// offered. No_EntCde stays empty unless a row was selected.
    /// </summary>
    public class SelectionCde : VForm
    {
        /// <summary>
        /// Set from the browse's reference field (e.no_entcde), not from the displayed order
        /// number.
        /// </summary>
        public string No_EntCde = "";
        /// <summary>
        /// Holds the group filter on entry. After a selection it is replaced by the chosen row's
        /// group, which may be empty.
        /// </summary>
        public string Entmulti = "";

        private Browse.Browse browseCde;
        private Browse.BrowseColumnHeader bColCode;
        private Browse.BrowseColumnHeader bColDate;
        private Browse.BrowseColumnHeader bColLibelle;
        private Browse.BrowseColumnHeader bColMagasin;
        private Browse.BrowseColumnHeader bColEntmulti;
        private VButtonTemplate vButtonSelectionner;
        private VButtonTemplate vButtonAnnuler;

        public SelectionCde(string Entmulti)
        {
            // Null becomes an empty string, which means no group filter.
            this.Entmulti = Entmulti ?? "";
            Text = LoadPack.Translate("Sélection d'une commande");
            ClientSize = new System.Drawing.Size(589, 336);

            // Must be created before the columns, because Colonne binds each column to browseCde.
            browseCde = new Browse.Browse();
            bColCode = Colonne("e.code_ent", LoadPack.Translate("N° de commande"), Listes.ColumnCasing.Entier);
            bColDate = Colonne("e.date_ent", LoadPack.Translate("Date"), Listes.ColumnCasing.Date);
            bColLibelle = Colonne("e.libelle", LoadPack.Translate("Libellé"), Listes.ColumnCasing.Normal);
            bColMagasin = Colonne("m.nom", LoadPack.Translate("Magasin"), Listes.ColumnCasing.Normal);
            bColEntmulti = Colonne("e.entmulti", LoadPack.Translate("Commande multi-magasins"), Listes.ColumnCasing.Normal);
            browseCde.Columns.AddRange(new Listes.BColumnHeader[] { bColCode, bColDate, bColLibelle, bColMagasin, bColEntmulti });
            browseCde.SqlAddTable = "entcde AS e LEFT JOIN magasin AS m ON (m.no_magasin = e.no_magasin)";
            browseCde.SqlChampDeReference = "e.no_entcde";
            // A null annulation counts as not cancelled. For example, Entmulti O'12 adds AND
            // e.entmulti = 'O''12', with the quote doubled inside the SQL literal.
            browseCde.SqlAddWhere = "e.quarantaine = 0 AND NOT COALESCE(e.annulation, false)"
                + (this.Entmulti != "" ? string.Format(" AND e.entmulti = '{0}'", this.Entmulti.Replace("'", "''")) : "");
            browseCde.Location = new System.Drawing.Point(12, 12);
            browseCde.Size = new System.Drawing.Size(565, 283);
            browseCde.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            vButtonSelectionner = new VButtonTemplate();
            vButtonSelectionner.ButtonTemplate = VButtonTemplateType.Select;
            vButtonSelectionner.Location = new System.Drawing.Point(405, 301);
            vButtonSelectionner.Size = new System.Drawing.Size(91, 23);
            vButtonSelectionner.Text = LoadPack.Translate("Sé&lectionner");
            vButtonSelectionner.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            vButtonSelectionner.Click += new EventHandler(vButtonSelectionner_Click);
            vButtonAnnuler = new VButtonTemplate();
            vButtonAnnuler.ButtonTemplate = VButtonTemplateType.Cancel;
            vButtonAnnuler.Location = new System.Drawing.Point(502, 301);
            vButtonAnnuler.Size = new System.Drawing.Size(75, 23);
            vButtonAnnuler.Text = LoadPack.Translate("&Annuler");
            vButtonAnnuler.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Closes without setting DialogResult to OK, so No_EntCde keeps its empty value and
            // Entmulti keeps its entry value.
            vButtonAnnuler.Click += delegate { Close(); };
            browseCde.BSelect = vButtonSelectionner;

            Controls.Add(browseCde);
            Controls.Add(vButtonSelectionner);
            Controls.Add(vButtonAnnuler);
            // The rows are queried on Shown rather than in the constructor, so the window appears
            // before the list is filled.
            Shown += delegate { browseCde.GeneListe(); };
        }

        private Browse.BrowseColumnHeader Colonne(string ChampSQL, string Titre, Listes.ColumnCasing Format)
        {
            Browse.BrowseColumnHeader col = new Browse.BrowseColumnHeader();
            col.ChampSQL = ChampSQL;
            col.Text = Titre;
            col.FormatChamp = Format;
            col.Width = 100;
            col.ListView = browseCde;
            return col;
        }

        private void vButtonSelectionner_Click(object sender, EventArgs e)
        {
            // When no valid row is selected, the window still closes, but DialogResult is not set
            // to OK and No_EntCde stays empty.
            if (browseCde.SelectValide())
            {
                DialogResult = DialogResult.OK;
                No_EntCde = Convert.ToString(browseCde.ChampDeReference);
                // Reads the group from the selected row's cell at the entmulti column's index, so
                // that column must stay in the browse.
                Entmulti = Convert.ToString(browseCde.Items[browseCde.Selected].data[bColEntmulti.Index].donnee);
            }
            Close();
        }
    }
}
