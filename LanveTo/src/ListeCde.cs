/*
 * Lists order headers in one shared browse grid, colour-marks each row from its maj value and
 * hands the chosen order's code back to the caller. The constructor installs IconMaj as the
 * per-row hook and hides purchase-price columns for users without the matching right.
 * SetCollection and RefreshBrowse reload the grid only while the form is visible. Switching tabs
 * moves the same grid into the chosen page and reorders its columns. The select button stores a
 * code, which the caller reads through GetSelectedCode once the form has closed.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using ObnoTor;
using Browse;
using JaldaNex;
using Listes;
using Parametre;
using RepCommon;
using MelnoBex;
using MelnoBex.Templates;

#endregion // using

namespace LanveTo
{
    internal partial class ListeCDE : VForm, AvBonsSelect.IListeMvts
    {
        public ListeCDE()
        {
            InitializeComponent();
            // IconMaj styles the last item in the list, so it relies on being called right after
            // each row is appended, with the reader still on that row's record.
            browseCde.procGT = IconMaj;
            AutoFormat.ForceFormat(bColumnCdeNoCom, FormatHeaderType.Code_Ent, "e");
            AutoFormat.ForceFormat(bColumnCdeType, FormatHeaderType.TypeCde, "e");
            AutoFormat.ForceFormat(bColumnCdeMag, FormatHeaderType.Magasin, "m", "soc");
            AutoFormat.ForceFormat(bColumnCdePa, FormatHeaderType.MonnaieMag, "mon");
            AutoFormat.ForceFormat(bColumnCdePaRest, FormatHeaderType.MonnaieMag, "mon");
            AutoFormat.ForceFormat(bColumnCdePaTheo, FormatHeaderType.MonnaieMag, "mon");
            AutoFormat.ForceFormat(bColumnCdePvTheo, FormatHeaderType.MonnaieMag, "mon");
            browseCde.CurrentFilter.AddImpossibleExtraction(new[] { "collection" });
            var expfiltre = LienSGBDM.SGBDM.Replicateur.CurrentRights;
            // Without the PaFicheST right, the ordered, remaining and received purchase-price
            // columns are hidden; the sale-price column stays visible.
            if (!expfiltre.ContainsAll(new[] { CSTRights.PaFicheST }))
            {
                bColumnCdePa.NonVisible = true;
                bColumnCdePaRest.NonVisible = true;
                bColumnCdePaTheo.NonVisible = true;
            }
        }

        #region private

        /// <summary>
        /// Sets the first cell's Apparence from maj: 1 gives 3, 2 gives 4, and any other value (for
        /// example 0) gives 2.
        /// </summary>
        private void IconMaj(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
        {
            var CurrentItem = items[items.Count - 1];
            // The ordinal is resolved once and kept in _Pos for the form's lifetime, so every
            // query this grid runs must return maj at the same position.
            if (_Pos == -1) _Pos = Reader.GetOrdinal("maj");
            var Colonne = Reader.GetInt32(_Pos);
            //*  marque de couleur en colonne 0
            switch (Colonne)
            {
                case 1:
                    CurrentItem.data[0].Apparence = 3;
                    break;
                case 2:
                    CurrentItem.data[0].Apparence = 4;
                    break;
                default:
                    CurrentItem.data[0].Apparence = 2;
                    break;
            }
        }

        #endregion private

        public void RefreshBrowse()
        {
            if (Visible) browseCde.GeneListe();
        }

        /// <summary>
        /// All tabs share one grid. It is re-parented into the selected page. Each non-default tab
        /// then clears every header image and restores every column position. After that it marks
        /// and shows its own key columns and puts the lead one at position 0.
        /// </summary>
        private void vTabControlCde_SelectedIndexChanged(object sender, EventArgs e)
        {
            vTabControlCde.SelectedTab.Controls.Add(browseCde);
            // restore all columns
            if (vTabControlCde.SelectedTab != vTabPageCde0)
                for (var i = 0; i < browseCde.Columns.Count; i++)
                {
                    browseCde.Columns[i].ImageIndex = -1;
                    browseCde.Columns[i].PosIndex = browseCde.Columns[i].Index;
                }

            // The default tab skips the reset above and keeps whatever layout the previous tab
            // left.
            if (vTabControlCde.SelectedTab == vTabPageCde1)
            {
                bColumnCdeCol.ImageIndex = 0;
                bColumnCdeNoCom.ImageIndex = 0;
                if (bColumnCdeCol.IsCacher()) bColumnCdeCol.Montrer();
                if (bColumnCdeNoCom.IsCacher()) bColumnCdeNoCom.Montrer();
            }
            else if (vTabControlCde.SelectedTab == vTabPageCde2)
            {
                bColumnCdeDate.ImageIndex = 1;
                bColumnCdeMag.ImageIndex = 0;
                if (bColumnCdeDate.IsCacher()) bColumnCdeDate.Montrer();
                if (bColumnCdeMag.IsCacher()) bColumnCdeMag.Montrer();
                bColumnCdeDate.PosIndex = 0;
            }
            else if (vTabControlCde.SelectedTab == vTabPageCde3)
            {
                bColumnCdeFourn.ImageIndex = 0;
                bColumnCdeDate.ImageIndex = 1;
                if (bColumnCdeFourn.IsCacher()) bColumnCdeFourn.Montrer();
                if (bColumnCdeDate.IsCacher()) bColumnCdeDate.Montrer();
                bColumnCdeFourn.PosIndex = 0;
            }
            else if (vTabControlCde.SelectedTab == vTabPageCde4)
            {
                bColumnCdeLib.ImageIndex = 0;
                if (bColumnCdeLib.IsCacher()) bColumnCdeLib.Montrer();
                bColumnCdeLib.PosIndex = 0;
            }

            // The grid is re-sorted and redrawn only after the column changes, so the new lead
            // column takes effect.
            browseCde.OrderList(null);
            browseCde.RefreshColumns();
        }

        private void vButtonFermer_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            var CurBrowse = browseCde;
            var Item = CurBrowse.Selected;
            // With no valid row (for example Selected = -1), _SelectedCode keeps its previous
            // value but the form still closes. The third cell's donnee must hold an object array
            // for the cast to succeed.
            if (Item >= 0 && Item < CurBrowse.Items.Count)
                _SelectedCode = ProcedureFormatage.PCode(CurrentUser.Params, (object[])CurBrowse.Items[Item].data[2].donnee);
            Close();
        }

        /// <summary>
        /// Returns an empty string unless the select button was used with a valid row.
        /// </summary>
        public string GetSelectedCode()
        {
            return _SelectedCode;
        }

        public void SetCollection(string NoCollection)
        {
            // Quotes are doubled and null becomes empty, so O'Neil yields e.no_collection =
            // 'O''Neil' and null yields e.no_collection = ''.
            browseCde.SqlAddWhere = string.Format("e.no_collection = '{0}'", (NoCollection ?? "").Replace("'", "''"));
            // While the form is hidden, the new filter waits for the next GeneListe.
            if (Visible) browseCde.GeneListe();
        }

        #region Fields

        /// <summary>
        /// -1 means the maj ordinal has not been resolved yet.
        /// </summary>
        private int _Pos = -1;
        private string _SelectedCode = "";
        internal Browse.Browse browseCde;
        private BrowseColumnHeader bColumnCdeCol;
        private BrowseColumnHeader bColumnCdeNoCom;
        private BrowseColumnHeader bColumnCdeDate;
        private BrowseColumnHeader bColumnCdeMag;
        private BrowseColumnHeader bColumnCdeFourn;
        private BrowseColumnHeader bColumnCdeType;
        private BrowseColumnHeader bColumnCdeLib;
        private BrowseColumnHeader bColumnCdeQtCom;
        private BrowseColumnHeader bColumnCdeQtRest;
        private BrowseColumnHeader bColumnCdeQtRec;
        private BrowseColumnHeader bColumnCdeQtAnn;
        private BrowseColumnHeader bColumnCdePa;
        private BrowseColumnHeader bColumnCdePvTheo;
        private BrowseColumnHeader bColumnCdePaRest;
        private BrowseColumnHeader bColumnCdePaTheo;
        private BrowseColumnHeader bColumnCdeSymb2;
        private VButtonTemplate vButtonFermer;
        private ImageList imageList1;
        private Listes.BStyle bStyleCdeAucun;
        private Listes.BStyle bStyleCdePartiel;
        private Listes.BStyle bStyleCdeTotal;
        private VTabControl vTabControlCde;
        private VTabPage vTabPageCde1;
        private VTabPage vTabPageCde2;
        private VTabPage vTabPageCde3;
        private VTabPage vTabPageCde4;
        private VTabPage vTabPageCde0;
        private VButtonTemplate vButtonTemplate1;

        #endregion // Fields
    }
}
