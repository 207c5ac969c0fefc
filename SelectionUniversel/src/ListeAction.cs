/*
 * Shows the PluginSelectList entries of the default plugin manager in a one-column in-memory
 * browse. A per-row check keeps only entries whose TypeDonnees equals TypeParam and whose
 * NeededRights are all held by the replicator's current rights. Each kept row then shows the
 * entry's Name and carries the entry itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using PlugIns;
using Listes;
using System.Drawing;

namespace SelectionUniversel
{
    public class ListeAction : BrowseMem<PluginSelectList>
    {
        private Listes.BColumnHeader bColumnHeader1;

        #region TypeParam
        private PluginSelectList.TypeParam _TypeParam;

        /// <summary>
        /// Hidden from the designer and its serialization, so it is set only from code; until then
        /// the row filter compares against the field's default value.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PluginSelectList.TypeParam TypeParam
        {
            get
            {
                return _TypeParam;
            }
            set
            {
                _TypeParam = value;
            }
        }

        #endregion
        public ListeAction()
        {
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1});
            
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
        ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
        ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ImageIndex = 0;
            this.bColumnHeader1.ListView = this;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.PosIndex = 0;
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
        ((byte)(0)));
            this.bColumnHeader1.Text = "Type d\'actions";
            this.bColumnHeader1.Width = 150;

            // Entries are collected here in the constructor, and each one returned for the
            // PluginSelectList type is cast to it.
            List<PluginSelectList> liste = new System.Collections.Generic.List<PluginSelectList>();

            foreach (PluginEntry entry in PluginManager.DefaultManager.GetEntriesByType(typeof(PluginSelectList)))
                liste.Add((PluginSelectList)entry);

            this.Liste = liste;

            this.AppelLigneParLigne += new Listes.BrowseMem<PluginSelectList>.TAppelLigneParLigne(ListeAction_AppelLigneParLigne);
            this.ControleLigneParLigne += new Listes.BrowseMem<PluginSelectList>.TControleLigneParLigne(ListeAction_ControleLigneParLigne);

        }

        void ListeAction_ControleLigneParLigne(List<PluginSelectList> Liste, PluginSelectList DonneeDansListe, ref bool AfficherLigne)
        {
            // A row is shown only when both tests hold, e.g. an entry of the right type that needs
            // a right the user lacks stays hidden.
            AfficherLigne = DonneeDansListe.TypeDonnees == this._TypeParam && LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(DonneeDansListe.NeededRights);
        }

        void ListeAction_AppelLigneParLigne(List<PluginSelectList> Liste, PluginSelectList DonneeDansListe, BListViewItem Ligne)
        {
            // Slot 0 is the displayed column text; slot 1 keeps the plugin entry, so a chosen row
            // leads back to it.
            Ligne.data[0].donnee = DonneeDansListe.Name;
            Ligne.data[1].donnee = DonneeDansListe;
        }
    }
}
