using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Browse;
using MelnoBex;
using Listes;
using System.Collections;
using ObnoTor.VirtualForms;
using ObnoTor.FormFlottante;
using Parametre;

namespace LanveTo
{
    public partial class AvMultiVendeurs : VUserControl
    {

        /// <summary>
        /// Counts the bulk check/uncheck passes in progress; while it is above zero, per-item check
        /// events do not raise EvChangeSelection, so a bulk pass raises it once at the end.
        /// </summary>
        private int _PasAutoClic;
        private bool _LecteurUneFois;
        private EventHandler _browseGenerated;
        private EventHandler _changeSelection;
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpot;

        public event EventHandler BrowseGenerated
        {
            add { _browseGenerated += value; }
            remove { _browseGenerated -= value; }
        }
        public event EventHandler EvChangeSelection
        {
            add { _changeSelection += value; }
            remove { _changeSelection -= value; }
        }

        public bool OnlyWithMagasin
        {
            // An empty filter means every salesperson is listed; setting true limits the list to
            // those with a store number. A list already loaded is not rebuilt here.
            get { return browseVd.SqlAddWhere != ""; }
            set
            {
                if (value)
                    browseVd.SqlAddWhere = "v.no_magasin IS NOT NULL";
                else
                    browseVd.SqlAddWhere = "";
            }
        }

        public AvMultiVendeurs()
        {
            // Setup errors are swallowed so the control can still be created, for example in the
            // designer.
            try
            {
                InitializeComponent();
                if (!Params.DesignMode)
                {
                    AutoFormat.ForceFormat(browseColumnHeader1, FormatHeaderType.Vendeur, new string[] { "v" });
                    Control_Resize(this.browseColumnHeader1, EventArgs.Empty);
                    this.browseColumnHeader1.Control.Resize += Control_Resize;
                }
            }
            catch { }
        }

        void Control_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Retourne la liste des codes vendeurs sélectionnés
        /// </summary>
        /// <returns>ArrayList</returns>
        public ArrayList GetArrayListVendeurs()
        {
            // The list loads asynchronously; only browseMag_ApresConstructionListe sets
            // _LecteurUneFois, so this loop pumps messages until the first load finishes and never
            // returns if that event does not fire.
            if (!_LecteurUneFois)
                browseVd.GeneListe();
            while (!_LecteurUneFois)
            {
                System.Threading.Thread.Sleep(10);
                // DoEvents lets the load-finished event run on this UI thread, but it also lets
                // other user input and events be processed while the caller is waiting.
                Application.DoEvents();
            }

            ArrayList alRes = new ArrayList();

            // on a un select tous par defaut si un element on le selectionne sans plus de discution
            if (this.browseVd.Items.Count == 1)
                alRes.Add(browseVd.GetChampDeReference(0).ToString());
            else
            {
                // on a plusieurs element on check si item cocher puis on ajoute l'item s'il est cocher
                for (int i = 0; i < this.browseVd.Items.Count; i++)
                {
                    if (this.browseVd.Items[i].data[0].Check == System.Windows.Forms.CheckState.Checked)
                    {
                        alRes.Add(browseVd.GetChampDeReference(i).ToString());
                    }
                }
            }
            return alRes;
        }

        /// <summary>
        /// Retourne la liste d'élément sélectionnées sous format List<string>
        /// </summary>
        public List<string> GetListVendeurs()
        {
            if (!_LecteurUneFois)
                browseVd.GeneListe();
            while (!_LecteurUneFois)
            {
                System.Threading.Thread.Sleep(10);
                Application.DoEvents();
            }

            List<string> alRes = new List<string>();

            // on a un select tous par defaut si un element on le selectionne sans plus de discution
            if (this.browseVd.Items.Count == 1)
                alRes.Add(browseVd.GetChampDeReference(0).ToString());
            else
            {
                // on a plusieurs element on check si item cocher puis on ajoute l'item s'il est cocher
                for (int i = 0; i < this.browseVd.Items.Count; i++)
                {
                    if (this.browseVd.Items[i].data[0].Check == System.Windows.Forms.CheckState.Checked)
                        alRes.Add(browseVd.GetChampDeReference(i).ToString());
                }
            }
            return alRes;
        }

        /// <summary>
        /// Retourne une liste de codes vendeurs sélectionnés
        /// </summary>
        /// <returns>List<int></returns>
        public List<int> GetListCodeVendeurs()
        {
            if (!this._LecteurUneFois)
                this.browseVd.GeneListe();
            while (!this._LecteurUneFois)
            {
                System.Threading.Thread.Sleep(10);
                Application.DoEvents();
            }
            List<int> lstMag = new List<int>(); // liste des codes vendeurs sélectionnés

            // S'il n'y a qu'un vendeur une seule possibilité de lien...
            if (this.browseVd.Items.Count == 1)
                lstMag.Add(Convert.ToInt32(browseVd.GetCustomData(0, 1)));
            else // sinon, il faut passer en revue tous les iléments de la liste de vendeurs pour extraire ceux sélectonnés
            {
                for (int i = 0; i < this.browseVd.Items.Count; i++)
                {
                    if (this.browseVd.Items[i].data[0].Check == System.Windows.Forms.CheckState.Checked)
                        lstMag.Add(Convert.ToInt32(browseVd.GetCustomData(i, 1)));
                }
            }
            return lstMag;
        }

        /// <summary>
        /// Désélectionne tous les vendeurs qui étaient éventuellement sélectionnés
        /// </summary>
        public void Clear()
        {
            if (!_LecteurUneFois)
                this.browseVd.GeneListe();
            while (!_LecteurUneFois)
            {
                System.Threading.Thread.Sleep(10);
                Application.DoEvents();
            }
            // On a un select tous par défaut on le déslectionne
            if (this.browseVd.Items.Count == 1)
            {
                SelectTousVendeurs();
            }
            else // on a plusieurs éléments on vérifie si l'élément est coché on le décoche alors
            {
                try
                {
                    // Incremented before the loop and decremented in finally, so an exception
                    // cannot leave the counter raised and silence later change events.
                    _PasAutoClic++;
                    foreach (BListViewItem item in this.browseVd.Items)
                    {
                        if (item.data[0].Check == CheckState.Checked)
                        {
                            item.data[0].Check = CheckState.Unchecked;
                        }
                    }
                }
                finally
                {
                    _PasAutoClic--;
                }
                // The check against zero keeps a nested bulk call from raising the event early;
                // only the outermost call raises it.
                if (_PasAutoClic == 0 && this._changeSelection != null)
                    this._changeSelection(this, EventArgs.Empty);
                Invalidate();
            }
        }

        /// <summary>
        /// Coches tous les vendeurs de la liste
        /// </summary>
        public void SelectTousVendeurs()
        {
            if (!_LecteurUneFois)
                this.browseVd.GeneListe();
            while (!_LecteurUneFois)
            {
                System.Threading.Thread.Sleep(10);
                Application.DoEvents();
            }

            // On coche tous les vendeurs
            try
            {
                _PasAutoClic++;
                foreach (BListViewItem item in this.browseVd.Items)
                {
                    item.data[0].Check = CheckState.Checked;
                }
            }
            finally
            {
                _PasAutoClic--;
            }
            if (_PasAutoClic == 0 && this._changeSelection != null)
                this._changeSelection(this, EventArgs.Empty);
            Invalidate();
        }

        /// <summary>
        /// Coche les vendeurs correspndnat à la liste matching dans la liste de vendeurs présents.
        /// </summary>
        public void LoadListVendeurs(List<string> mags)
        {
            if (!_LecteurUneFois)
                this.browseVd.GeneListe();
            while (!_LecteurUneFois)
            {
                System.Threading.Thread.Sleep(10);
                Application.DoEvents();
            }

            // On verifie si mags.contrains sur la liste et si oui en check l'elt dans le browse
            if (this.browseVd.Items.Count == 1)
                this.browseVd.Items[0].data[0].Check = CheckState.Checked;
            else
            {
                for (int i = 0; i < this.browseVd.Items.Count; i++)
                {
                    // A name matches only when the reference field is a string equal to an entry
                    // in mags; rows not listed are unchecked, so the passed list replaces the
                    // current selection. A null mags throws here.
                    if (mags.IndexOf(browseVd.GetChampDeReference(i) as string) < 0)
                    {
                        this.browseVd.Items[i].data[0].Check = CheckState.Unchecked;
                    }
                    else
                    {
                        this.browseVd.Items[i].data[0].Check = CheckState.Checked;
                    }
                }
            }
        }

        public void LoadListCodeVendeurs(List<int> mags)
        {
            if (!_LecteurUneFois)
                this.browseVd.GeneListe();
            while (!_LecteurUneFois)
            {
                System.Threading.Thread.Sleep(10);
                Application.DoEvents();
            }

            // On coche les codes vendeurs
            if (this.browseVd.Items.Count == 1)
                this.browseVd.Items[0].data[0].Check = CheckState.Checked;
            else
            {
                for (int i = 0; i < this.browseVd.Items.Count; i++)
                {
                    // Codes come from custom data column 1, as in GetListCodeVendeurs, so a list
                    // from that method can be passed back here unchanged.
                    if (mags.IndexOf(Convert.ToInt32(browseVd.GetCustomData(i, 1))) < 0)
                    {
                        this.browseVd.Items[i].data[0].Check = CheckState.Unchecked;
                    }
                    else
                    {
                        this.browseVd.Items[i].data[0].Check = CheckState.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after every list build; it also marks the first load as done, which releases the
        /// waiting loops in the public methods.
        /// </summary>
        private void browseMag_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
        {
            _LecteurUneFois = true;

            // on coche le vendeur s'il n'on a qu'un seul vendeur
            if (this.browseVd.Items.Count <= 1)
            {
                this.browseVd.CheckBoxAll(this.browseColumnHeader1);
                Enabled = false;
            }
            else
                Enabled = true;

            // The warning shown by ControlSaisie is closed whenever the list is rebuilt or a check
            // changes, since the selection it warned about may no longer be empty.
            if (_VCtrlHotSpot != null)  // si une aide est affichée on la supprime
            {
                _VCtrlHotSpot.Close();
                _VCtrlHotSpot = null;
            }

            // The sender is the inner list, not this control.
            if (this._browseGenerated != null)
                this._browseGenerated(browseVd, EventArgs.Empty);
        }

        private void AvMultiMag_Load(object sender, EventArgs e)
        {
            if (!Params.DesignMode)
                browseVd.GeneListe();

        }

        /// <summary>
        /// Rebuilds the list; the waiting methods only wait for the first load, not for this
        /// rebuild.
        /// </summary>
        public void GeneListe()
        {
            browseVd.GeneListe();
        }

        private void browseVd_EvCheckBoxChange(object sender, EventArgsCheckBox e)
        {

            if (_VCtrlHotSpot != null) // si une aide est affichée on la supprime
            {
                _VCtrlHotSpot.Close();
                _VCtrlHotSpot = null;
            }

            if (_PasAutoClic == 0 && this._changeSelection != null)
                this._changeSelection(this, EventArgs.Empty);
        }

        //****************************************************************
        //   Verification des valeurs saisies dans le controle
        //****************************************************************
        public bool ControlSaisie()
        {
            if (_VCtrlHotSpot != null) // si une aide est affichée on la supprime
            {
                _VCtrlHotSpot.Close();
                _VCtrlHotSpot = null;
            }

            bool lbReturn = false;

            // GetListVendeurs waits for the first load, so calling this before the list is built
            // blocks until the load finishes.
            if (GetListVendeurs().Count == 0)
            {
                _VCtrlHotSpot = new ObnoTor.VCtrlHotSpot(this, 150994985);
                lbReturn = true;
            }

            return lbReturn;
        }

        private delegate void BrowseReady();

    }
}
