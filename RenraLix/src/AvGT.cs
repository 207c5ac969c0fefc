/*
 * Lets the user step through a caller-supplied set of size groups, keyed by number, and shows the
 * current one in the embedded search field. InitListeGT must run first: it stores the dictionary,
 * uses its keys as the browsing order, limits the search field's SQL to one group number and shows
 * the first key. The buttons wrap around the ends, Home and End jump to them, and every move goes
 * through _Display, which raises DataChanged only when the shown key changes.
 */
using System;
using System.Collections.Generic;
using MelnoBex;
using System.Windows.Forms;
using System.ComponentModel;


namespace RenraLix
{
    /// <summary>
    /// Contrôle pour la sélection du groupe de taille
    /// </summary>
    public partial class AvGT : MelnoBex.VUserControl
    {
        public AvGT()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Événement se produisant lors du changement de la sélection.
        /// </summary>
        [Category("Rensaren Event"), Browsable(true), Description("Evénement produit lors du changement de la sélection")]
        public event EventHandler DataChanged;

        /// <summary>
        /// Key currently shown. _Display compares against it, so showing the same key again raises
        /// no DataChanged.
        /// </summary>
        private string _SelectedNoGT = "";

        public string Choix
        {
            get { return _SelectedNoGT; }
        }

        private string _No_Groupe_Taille = "";

        public class TDonneeGT
        {
            public string Libelle = "";
            public List<GestionBase.ClassWrite.TLibTaille> LibTailles = new List<GestionBase.ClassWrite.TLibTaille>();

            public TDonneeGT(string Libelle)
            {
                this.Libelle = Libelle;
            }
        }

        private Dictionary<string, TDonneeGT> _ListGT = new Dictionary<string, TDonneeGT>();
        /// <summary>
        /// Keys of _ListGT in the dictionary's enumeration order; _Index points into this list.
        /// </summary>
        private List<string> _ListNoGT = new List<string>();


        public void InitListeGT(Dictionary<string, TDonneeGT> liste, string no_groupe)
        {
            _No_Groupe_Taille = no_groupe;

            _ListNoGT = new List<string>();
            _ListGT = liste;
            _ListNoGT.AddRange(liste.Keys);
            // Null becomes empty, and each single quote is doubled so the group number can sit
            // inside a quoted SQL literal: O'B becomes O''B.
            string no_groupe_sql = (no_groupe ?? "").Replace("'", "''");
            avRechFile1.SQLAddCondition = string.Format("AND grille_taille.no_groupe_taille = '{0}'", no_groupe_sql);
            avRechFile1.SqlAddWhere = string.Format("grille_taille.no_groupe_taille = '{0}'", no_groupe_sql);
            avRechFile1.Filtre=no_groupe;
            _Index = 0;
            _Display(_Index);
        }

        
        private void vBPrecedent_Click(object sender, EventArgs e)
        {
            // Wraps to the last key: with three keys, index 0 becomes 2. On an empty list _Index
            // becomes -1, which _Display ignores.
            if (_Index == 0)
                _Index = _ListNoGT.Count - 1;
            else
                _Index--;
            _Display(_Index);
        }


        private void vSuivant_Click(object sender, EventArgs e)
        {
            // Wraps from the last key to the first. On an empty list the index moves past the end,
            // which _Display ignores.
            if (_Index == _ListNoGT.Count - 1)
                _Index = 0;
            else
                _Index++;
            _Display(_Index);
        }


        private int _Index=0;


        private void _Display(int index)
        {
            if (index < 0 || index > _ListNoGT.Count - 1)
                return;

            if (_SelectedNoGT != _ListNoGT[index])
            {
                _SelectedNoGT = _ListNoGT[index];
                // Shows the key with its label. The lookup works because _ListNoGT was built from
                // this same dictionary.
                avRechFile1.FixeValeur(_SelectedNoGT, _ListGT[_SelectedNoGT].Libelle);
                if (DataChanged!=null)
                    DataChanged(this, EventArgs.Empty);
            }
        }


        private void avRechFile1_ApresSelectionParBouton(object source, Listes.BrowseEventDataArgs e)
        {
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }

        private void avRechFile1_DataValidated(object sender, EventArgs e)
        {
            if (DataChanged!= null)
                DataChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// PageUp and PageDown go through PerformClick so they reuse the buttons' wrap-around
        /// logic. Returning true marks the key as handled and skips the base processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Home:
                    _Index = 0;
                    _Display(_Index);
                    return true;
                case Keys.End:
                    _Index = _ListNoGT.Count - 1;
                    _Display(_Index);
                    return true;
                case Keys.PageUp:
                    vSuivant.PerformClick();
                    return true;
                case Keys.PageDown:
                    vPrecedent.PerformClick();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void avRechFile1_DataValidated_1(object sender, EventArgs e)
        {
            if (avRechFile1.Choix != "")
            {
                // When a value is picked in the search field, the index follows it if that key is
                // in the list. An unknown key or an empty choice leaves the position unchanged.
                int index = _ListNoGT.LastIndexOf(avRechFile1.Choix);
                if (index >= 0)
                {
                    _Index = index;
                    _Display(index);
                }
            }
        }
    }

}
