/*
 * Binding types for list screens: a movement kind enum, a helper that turns one list column into
 * clickable mail links, a typed binder base that reads an object stored in a row's data, and the
 * interfaces that forms and line editors implement. LieurMail works only through the events it
 * subscribes to in its constructor. List rebuilds restyle the column, mouse moves swap in a hover
 * style, and Ctrl+click opens the address. It tracks a single hovered item so that only one cell
 * carries the hover style at a time.
 */
using System;
using Listes;
using Browse;
using System.Windows.Forms;
using TemplateObjet;
using GestionBase.ClassWrite;
using System.ComponentModel;
using RepGestionBase;
using RepGestionBase.Utilitaire;

namespace TelleLio.Lieur
{
    public enum TypeMouvement
    {
        Commande,
        Transfert,
        Reception
    }
    /// <summary>
    /// Needs no further calls after construction; _Index is a data index, compared against
    /// ColumnsIndex mappings rather than display positions.
    /// </summary>
    public class LieurMail
    {
        private Browse.Browse _Liste;
        private int _Index;
        private int _IndexStyle;
        private int _IndexStyleHover;
        
        private BListViewItem _HoverItem;

        public LieurMail(Browse.Browse Liste, int Index)
        {
            _Liste = Liste;
            _Index = Index;
            _Liste.Columns[Index].InfoToolTip += " " + LoadResources.LoadPack.Translate("CTRL + Clic pour suivre");
            _Liste.Columns[Index].FormatChamp = ColumnCasing.Normal;

            BStyle TonStyle = new BStyle();
            TonStyle.ForeColor = System.Drawing.Color.Blue;
            TonStyle.Font = new System.Drawing.Font(TonStyle.Font, System.Drawing.FontStyle.Underline);
            TonStyle.EcritureStyleDefaut = false;
            // The indexes returned by StyleCase.Add are kept so cells can switch between the link
            // look and the hover look by index.
            _IndexStyle = _Liste.StyleCase.Add(TonStyle);

            BStyle TonStyle2 = new BStyle();
            TonStyle2.ForeColor = System.Drawing.Color.Blue;
            TonStyle2.Font = new System.Drawing.Font(TonStyle2.Font, System.Drawing.FontStyle.Bold);
            TonStyle2.EcritureStyleDefaut = false;
            _IndexStyleHover = _Liste.StyleCase.Add(TonStyle2);

            _Liste.MouseMove += new MouseEventHandler(_Liste_MouseMove);
            // Both the list and its main panel raise move and leave events here, and each routes
            // to the same shared handler.
            _Liste.PanelPrincipal.MouseMove += new MouseEventHandler(PanelPrincipal_MouseMove);
            _Liste.PanelPrincipal.MouseLeave += new EventHandler(PanelPrincipal_MouseLeave);
            _Liste.MouseLeave += new EventHandler(_Liste_MouseLeave);
            _Liste.ApresConstructionListe += new EventBrowse(_Liste_ApresConstructionListe);
            _Liste.Click += new EventHandler(_Liste_Click);
        }

        private void PanelPrincipal_MouseLeave(object sender, EventArgs e)
        {
            MouseOut();
        }

        private void _Liste_MouseLeave(object sender, EventArgs e)
        {
            MouseOut();
        }

        private void PanelPrincipal_MouseMove(object sender, MouseEventArgs e)
        {
            MouseMove();
        }

        private void _Liste_MouseMove(object sender, MouseEventArgs e)
        {
            MouseMove();
        }

        private void _Liste_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            // Runs after each list build and gives every row's mail cell the link style.
            foreach (BListViewItem i in _Liste.Items)
            {
                i.data[_Index].Apparence = _IndexStyle;
            }
        }

        private void _Liste_Click(object sender, EventArgs e)
        {
            // Acts only on Ctrl+click over this column. PreColSelect is a display position mapped
            // through ColumnsIndex to the data index, and a negative value means no column is
            // under the pointer.
            if (_Liste.SelectedItem != null && (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control
                && _Liste.PreColSelect >= 0 && _Liste.ColumnsIndex[_Liste.PreColSelect].Index == _Index)
            {
                string NoMail = _Liste.SelectedItem.data[_Index].donnee.ToString();
                if (NoMail != string.Empty)
                {
                    // An empty cell opens nothing; otherwise the mailto URI is handed to the
                    // shell's default mail handler.
                    System.Diagnostics.Process.Start("mailto:" + NoMail);
                }
            }
        }

        private void MouseMove()
        {
            BListViewItem Item = _Liste.PreSelectedItem;
            // Restores the previous hover cell only when the pointer moved to another item, then
            // clears the tracker so it stays empty if the pointer left the column.
            if (_HoverItem != null && _HoverItem != Item)
            {
                _HoverItem.data[_Index].Apparence = _IndexStyle;
            }
            _HoverItem = null;

            int ColIndex = _Liste.PreColSelect;
            if (Item != null && ColIndex >= 0 && _Liste.ColumnsIndex[ColIndex].Index == _Index) 
            {
                Item.data[_Index].Apparence = _IndexStyleHover;
                _HoverItem = Item;
            }
            // Repaints on every move so style changes show immediately.
            _Liste.Invalidate();
        }

        private void MouseOut()
        {
            if (_HoverItem != null)
            {
                _HoverItem.data[_Index].Apparence = _IndexStyle;
            }
            _HoverItem = null;
        }
    }

    /// <summary>
    /// Binder base whose rows hold a typed write object in the slot just past the declared columns.
    /// </summary>
    public abstract class TWriteClassLieurFiche<T> : LieurFiche
        where T : GestionBase.ClassWrite.ITClassWrite
    {
        private int _Index;
        public TWriteClassLieurFiche(Browse.BrowseClassWrites Liste)
            : base(Liste)
        {
            _Index = Liste.Columns.Count;
        }

        protected T _Retour()
        {
            // The cast throws InvalidCastException if that slot holds something other than T.
            return (T)_Liste.Items[_Liste.Selected].data[_Index].donnee;
        }

        protected string _Control(string Donnee)
        {
            // Treats null and the %nil% marker alike, so callers always get a non-null string.
            if (Donnee == null || Donnee == "%nil%")
                return "";
            else
                return Donnee;
        }
    }

    public interface IFormLier
    {
        void SelectModele(string No_CritMod);
        bool IsDisposed { get; }
    }

    public interface ILigneMouvement
    {
        void LoadMvt(string NoLig, string NoMag, System.Windows.Forms.Form Parent);
    }
}

namespace TelleLio
{
    public enum TypeSaisie
    {
        [Description("Saisie en pourcentage ou en fixe")]
        PourcentageFixe,

        [Description("Saisie en pourcentage")]
        Pourcentage,

        [Description("Saisie en fixe")]
        Fixe
    }
}
