using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using LanveTo;
using ObnoTor;
using ObnoTor.VirtualForms;
using MelnoBex;
using Browse;
using ObnoTor.FormFlottante;
using Listes;
using Filters;
using LoadResources;
using Templates;
using Parametre;

namespace LanveTo
{
    /// <summary>
    /// Contrôle personnalisé d'association des magasins.
    /// </summary>
    public partial class AvMultiMag : VUserControl
    {
        private delegate void BrowseReady();
        /// <summary>
        /// Evènement déclenché après la construction de la liste des magasins.
        /// </summary>
        public event EventHandler BrowseGenerated;
        /// <summary>
        /// Indique si les magasins selectionnés travaille sur plusieurs monnaies.
        /// </summary>
        [Browsable(false)]
        public bool MultiMonnaies { get { return _GetMonnaies(""); } }

        /// <summary>
        /// Indique si les magasins selectionnés travaille sur plusieurs monnaies.
        /// </summary>
        /// <param name="No_Monnaies">Valeur no_monnaies avec laquelle comparer les magasins</param>
        /// <param name="No_Magasins">Liste de magasins, si plusieurs magasins sont renseignés si le premier est affecté dans le controle le deuxième sera testé</param>
        /// <returns>Vrai si un magasin n'est pas de la bonne monnaie</returns>
        private bool _GetMonnaies(string No_Monnaies, params string[] No_Magasins)
        {
            // The dictionary only removes duplicate store numbers. When it is empty, every checked
            // store is compared; otherwise only the listed ones are.
            Dictionary<string, bool> Result = new Dictionary<string, bool>();
            foreach (string item in No_Magasins)
            {
                if (!Result.ContainsKey(item))
                    Result.Add(item, true);
            }

            // GeneListe fills the list asynchronously; the loop below pumps messages until
            // ApresConstructionListe sets _LecteurUneFois, so reading Items before that would see
            // an empty or stale list. Every public reader repeats this wait.
            this._LireUneFois();
            while (!this._LecteurUneFois)
            {
                // The 10 ms sleep keeps the wait from spinning at full CPU. DoEvents lets the UI
                // thread process the completion event, which would otherwise never arrive while
                // the loop blocks it.
                Thread.Sleep(10);
                Application.DoEvents();
            }

            bool m = false;
            // A non-empty No_Monnaies fixes the reference currency. With an empty one, the first
            // checked store sets it. Example: reference "EUR", checked stores EUR then USD gives
            // true at the second store.
            string m_CodeMonnaies = No_Monnaies;
            for (int i = 0; i < this.browseMag.Items.Count; i++)
            {
                if (Result.Count > 0 && !Result.ContainsKey(Convert.ToString(this.browseMag.GetChampDeReference(i))))
                    continue;
                if (this.browseMag.Items[i].data[0].Check == CheckState.Checked)
                {
                    if (m_CodeMonnaies == "")
                        m_CodeMonnaies = Convert.ToString(this.browseMag.GetCustomData(i, 2));
                    else if (m_CodeMonnaies != Convert.ToString(this.browseMag.GetCustomData(i, 2)))
                    {
                        m = true;
                        break;
                    }
                }
            }
            // Returns false when nothing matching is checked, so an empty selection never counts
            // as mixed currencies.
            return m;
        }

        /// <summary>
        /// Permet de savoir si les magasins sont tous dans la même société
        /// </summary>
        /// <param name="No_Magasins">Liste de magasins à contrôler, si la liste est vide tous les magasins cochés sont contrôlés</param>
        [Browsable(false)]
        public bool MultiSociete(params string[] No_Magasins)
        {
            Dictionary<string, bool> Result = new Dictionary<string, bool>();
            foreach (string item in No_Magasins)
            {
                if (!Result.ContainsKey(item))
                    Result.Add(item, true);
            }

            this._LireUneFois();
            while (!this._LecteurUneFois)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }

            bool m = false;
            // The name says currency, but this variable holds the company number of the first
            // checked store.
            string m_CodeMonnaies = "";
            for (int i = 0; i < this.browseMag.Items.Count; i++)
            {
                if (Result.Count > 0 && !Result.ContainsKey(Convert.ToString(this.browseMag.GetChampDeReference(i))))
                    continue;
                if (this.browseMag.Items[i].data[0].Check == CheckState.Checked)
                {
                    // Column 0 is m.no_societe. The first checked store sets the reference
                    // company, and any later difference stops with true.
                    if (m_CodeMonnaies != "" && m_CodeMonnaies != Convert.ToString(this.browseMag.GetCustomData(i, 0)))
                    {
                        m = true;
                        break;
                    }
                    m_CodeMonnaies = Convert.ToString(this.browseMag.GetCustomData(i, 0));
                }
            }
            return m;
        }

        /// <summary>
        /// Store numbers that browseMag_EvCheckBoxChange re-checks after every checkbox change, so
        /// the user cannot uncheck them.
        /// </summary>
        internal Dictionary<string, bool> _DicForce = new Dictionary<string, bool>();
        /// <summary>
        /// Code_magasin values checked before the last reload, saved in EventAvantGesliste and
        /// reapplied once the list is rebuilt.
        /// </summary>
        private List<int> _TempList = new List<int>();
        /// <summary>
        /// Set only by ApresConstructionListe, never reset here. After the first build, later calls
        /// skip the wait even if a reload is in progress.
        /// </summary>
        private bool _LecteurUneFois;
        private bool _LectureDemandee;

        /// <summary>
        /// Asks the list's first read once, at the control's load or at the first reader that
        /// comes before it. A second read asked while the first ran put back, as it ended, the
        /// stores ticked when it was asked (none: nothing was listed yet) over those ticked since
        /// (the markdown plan's "all stores" lost, its entry list read for no store).
        /// </summary>
        private void _LireUneFois()
        {
            if (this._LectureDemandee)
                return;
            // A list with no window yet reads nothing (GeneListe): the next reader asks again.
            this._LectureDemandee = this.browseMag.FindForm() != null;
            this.browseMag.GeneListe();
        }
        private VCtrlHotSpot _VCtrlHotSpot;

        /// <summary>
        /// Initialise le contrôle MultiMag.
        /// </summary>
        public AvMultiMag()
        {
            // Errors during setup are swallowed so the control can still be created, for example
            // in the designer.
            try
            {
                this.InitializeComponent();
                this.avTreeSelect1.CalculMax = new ThreadStart(_CalculMax);
                if (!Params.DesignMode)
                {
                    AutoFormat.ForceFormat(this.browseColumnHeader1, FormatHeaderType.Magasin, "m", "s");
                    // The company selector is placed inside the header of the store column, so it
                    // must be resized with that header.
                    this.browseColumnHeader1.Control.Controls.Add(this.avTreeSelect1);
                    this.Control_Resize(this.browseColumnHeader1, EventArgs.Empty);
                    this.browseColumnHeader1.Control.Resize += new EventHandler(this.Control_Resize);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Méthode permettant de redimensionner le treeselect.
        /// </summary>
        /// <param name="sender">Ce composant.</param>
        /// <param name="e">Arguments vide.</param>
        private void Control_Resize(object sender, EventArgs e)
        {
            // Height follows the browse header height minus 2 px. The selector is right-aligned
            // with a 4 px margin, so a header height of 20 gives a 16x18 button.
            this.avTreeSelect1.Size = new Size(16, this.browseMag.TailleHeader - 2);
            this.avTreeSelect1.Location = new Point(this.browseColumnHeader1.Width - this.avTreeSelect1.Width - 4, 0);
            this.avTreeSelect1.BringToFront();
        }
        /// <summary>
        /// Méthode permettant de récupérer la liste des magasins (Paramètre no_magasin).
        /// </summary>
        public ArrayList GetArrayListMags()
        {
            this._LireUneFois();
            while (!this._LecteurUneFois)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }

            ArrayList List = new ArrayList(); ;

            // With only one row, for example after a filter, that store is returned even if it is
            // unchecked.
            if (this.browseMag.Items.Count == 1)//Permet de consulter le résultat du filtre du browse s'il n'y a qu'un seul résultat
            {
                List.Add((this.browseMag.GetChampDeReference(0)).ToString());
                return List;
            }

            for (int i = 0; i < this.browseMag.Items.Count; i++)
            {
                if (this.browseMag.Items[i].data[0].Check == CheckState.Checked)
                {
                    List.Add((this.browseMag.GetChampDeReference(i)).ToString());
                }
            }
            return List;
            
        }

        /// <summary>
        /// Méthode permettant de récupérer la liste des magasins (Paramètre no_magasin)
        /// </summary>
        public List<string> GetListMags()
        {
            this._LireUneFois();

            while (!this._LecteurUneFois)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }

            List<string> List = new List<string>();

            if (this.browseMag.Items.Count == 1)//Permet de consulter le résultat du filtre du browse s'il n'y a qu'un seul résultat
            {
                List.Add(this.browseMag.GetChampDeReference(0).ToString());
                return List;
            }

            for (int i = 0; i < this.browseMag.Items.Count; i++)
            {
                if (this.browseMag.Items[i].data[0].Check == CheckState.Checked)
                {
                    List.Add((this.browseMag.GetChampDeReference(i)).ToString());
                }
            }

            return List;
        }

        /// <summary>
        /// Retourne les magasins et code monnaies correspondants.
        /// </summary>
        /// <returns>Retourne les magasins et code monnaies correspondants</returns>
        public Dictionary<string, string> GetListMagMonnnaies()
        {
            this._LireUneFois();
            while (!this._LecteurUneFois)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }

            Dictionary<string, string> List = new Dictionary<string, string>();
            for (int i = 0; i < this.browseMag.Items.Count; i++)
            {
                if (this.browseMag.Items[i].data[0].Check == CheckState.Checked)
                    List.Add((this.browseMag.GetChampDeReference(i)).ToString(), Convert.ToString(this.browseMag.GetCustomData(i, 2)));
            }

            return List;
        }

        /// <summary>
        /// Méthode permettant de récupérer la liste des magasins (Paramètre Code_Magasin)
        /// </summary>
        /// <returns>Liste des codes de magasins sélectionnés dans le contrôle.</returns>
        public List<int> GetListCodeMags()
        {
            this._LireUneFois();
            while (!this._LecteurUneFois)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }

            List<int> List = new List<int>();

            if (this.browseMag.Items.Count == 1)//Permet de consulter le résultat du filtre du browse s'il n'y a qu'un seul résultat
            {
                // Column 1 is m.code_magasin; Convert.ToInt32 throws if it cannot be converted.
                List.Add(Convert.ToInt32(this.browseMag.GetCustomData(0, 1)));
                return List;
            }

            for (int i = 0; i < this.browseMag.Items.Count; i++)
            {
                if (this.browseMag.Items[i].data[0].Check == CheckState.Checked)
                {
                    List.Add(Convert.ToInt32(this.browseMag.GetCustomData(i, 1)));
                }
            }

            return List;
            
        }

        /// <summary>
        /// Décoche tous les magasins du browse Magasin (s'il n'y a qu'un seul magasin, il est coché).
        /// </summary>
        public void Clear()
        {
            this._LireUneFois();
            while (!this._LecteurUneFois)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }

            // A single store is never left unchecked: Clear checks it instead.
            if (this.browseMag.Items.Count == 1)
            {
                this.SelectTousMagasin();
                return;
            }

            // This counter suppresses EvChangeSelection for each per-item check change, so one
            // event is raised after the whole batch. Nested calls only raise it at the outermost
            // level.
            this._PasAutoClic++;
            try
            {
                foreach (BListViewItem item in this.browseMag.Items)
                {
                    if (item.data[0].Check == CheckState.Checked)
                        item.data[0].Check = CheckState.Unchecked;
                }
            }
            finally
            {
                this._PasAutoClic--;
            }

            // The event is raised even if no item actually changed.
            if (this._PasAutoClic == 0 && this.EvChangeSelection != null)
                this.EvChangeSelection(this, EventArgs.Empty);

            this.Invalidate();
        }

        /// <summary>
        /// Sélectionne tous les magasins du browse magasin en mode case à coché.
        /// </summary>
        public void SelectTousMagasin()
        {
            this._LireUneFois();
            while (!this._LecteurUneFois)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }

            this._PasAutoClic++;
            try
            {
                foreach (BListViewItem item in this.browseMag.Items)
                {
                    item.data[0].Check = CheckState.Checked;
                }
            }
            finally
            {
                this._PasAutoClic--;
            }

            if (this._PasAutoClic == 0 && this.EvChangeSelection != null)
                this.EvChangeSelection(this, EventArgs.Empty);

            this.Invalidate();
        }

        /// <summary>
        /// Coche les magasins dont le no_magasin est dans la liste envoyée en paramètre
        /// </summary>
        /// <param name="mags">Liste de magasins assciés au composant magasin</param>
        public void LoadListMags(List<string> mags)
        {
            this._LireUneFois();

            while (!this._LecteurUneFois)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }

            if (this.browseMag.Items.Count == 1)//Permet de consulter le résultat du filtre du browse s'il n'y a qu'un seul résultat
            {
                // A single row is always checked, whatever the list passed in. Unlike Clear, no
                // EvChangeSelection is raised here.
                this.browseMag.Items[0].data[0].Check = CheckState.Checked;
                return;
            }

            for (int i = 0; i < this.browseMag.Items.Count; i++)
            {
                // Stores are matched by string no_magasin. A reference value that is not a string
                // becomes null through "as" and is therefore unchecked.
                if (mags.IndexOf((this.browseMag.GetChampDeReference(i)) as string) < 0)
                {
                    this.browseMag.Items[i].data[0].Check = CheckState.Unchecked;
                    continue;
                }
                this.browseMag.Items[i].data[0].Check = CheckState.Checked;
            }
        }

        /// <summary>
        /// Coche les magasins dont le code_magasin est dans la liste envoyée en paramètre
        /// </summary>
        /// <param name="mags">Liste de magasins associés au composant magasin</param>
        public void LoadListCodeMags(List<int> mags)
        {
            this._LireUneFois();
            while (!this._LecteurUneFois)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }

            if (this.browseMag.Items.Count == 1)//Permet de consulter le résultat du filtre du browse s'il n'y a qu'un seul résultat
            {
                this.browseMag.Items[0].data[0].Check = CheckState.Checked;
                return;
            }

            for (int i = 0; i < this.browseMag.Items.Count; i++)
            {
                if (mags.IndexOf(Convert.ToInt32(this.browseMag.GetCustomData(i, 1))) < 0)
                {
                    this.browseMag.Items[i].data[0].Check = CheckState.Unchecked;
                    continue;
                }
                this.browseMag.Items[i].data[0].Check = CheckState.Checked;
            }

        }

        /// <summary>
        /// Méthode permettant de savoir si le browse chargent des éléments
        /// </summary>
        /// <param name="sender">Ce composant.</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void browseMag_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            this._LecteurUneFois = true;

            // One unfiltered store or none: everything is checked and the control is disabled,
            // because there is no choice to make. With a filter active the control stays usable so
            // the filter can be changed.
            if (this.browseMag.Items.Count <= 1 && !this.browseMag.CurrentFilter.FilterActive)
            {
                this.browseMag.CheckBoxAll(this.browseColumnHeader1);
                this.Enabled = false;
            }
            else
            {
                //On  charge les éléments que l'on avait reçus dans la méthode browse magasin evt avant gesliste
                this.LoadListCodeMags(this._TempList);
                if (!this.Enabled)
                    this.Enabled = true;
            }

            // Any error balloon refers to the previous list, so it is closed.
            if (this._VCtrlHotSpot != null)
            {
                this._VCtrlHotSpot.Close();
                this._VCtrlHotSpot = null;
            }

            this._CalculMax();

            // The sender is the inner browse, not this control.
            if (this.BrowseGenerated != null)
                this.BrowseGenerated(this.browseMag, EventArgs.Empty);
        }

        /// <summary>
        /// Méthode appelé à l'initialisation du composant.
        /// </summary>
        /// <param name="sender">Ce composant.</param>
        /// <param name="e">Arguments vides.</param>
        private void AvMultiMag_Load(object sender, EventArgs e)
        {
            if (!Params.DesignMode)
                this._LireUneFois();
        }

        /// <summary>
        /// Permet de générer la liste des éléments du compotsant magasin
        /// </summary>
        public void GeneListe()
        {
            this.browseMag.GeneListe();
        }

        /// <summary>
        /// Evènement déclenché lors du changement de sélection des magasins.
        /// </summary>
        public event EventHandler EvChangeSelection;
        private int _PasAutoClic = 0;
        /// <summary>
        /// This handler runs for user clicks and programmatic changes alike. Forced stores are
        /// re-checked inside the handler itself.
        /// </summary>
        private void browseMag_EvCheckBoxChange(object sender, EventArgsCheckBox e)
        {
            this.avTreeSelect1.UpdateSelection();
            if (this._VCtrlHotSpot != null)
            {
                this._VCtrlHotSpot.Close();
                this._VCtrlHotSpot = null;
            }

            string No_Magasin;
            foreach (BListViewItem item in e.Items)
            {
                // Store numbers are compared as strings, so forced values must use the same text
                // form as GetChampDeReference.
                No_Magasin = (this.browseMag.GetChampDeReference(item)).ToString();
                if (this._DicForce.ContainsKey(No_Magasin))
                    item.data[0].Check = CheckState.Checked;
            }

            this._CalculMax();
            if (this._PasAutoClic == 0 && this.EvChangeSelection != null)
                this.EvChangeSelection(this, EventArgs.Empty);

        }

        /// <summary>
        /// The header shows the checked count, for example "Magasins (3)". With none checked it
        /// shows just the translated "Magasins". This also runs as the tree selector's CalculMax
        /// callback.
        /// </summary>
        private void _CalculMax()
        {
            int I = 0;
            foreach (BListViewItem item in this.browseMag.Items)
            {
                if (item.data[0].Check == CheckState.Checked)
                    I++;
            }

            if (I > 0)
                this.browseColumnHeader1.Text = LoadPack.StringFormat("Magasins ({0})", I);
            else
                this.browseColumnHeader1.Text = LoadPack.Translate("Magasins");
        }
        /// <summary>
        /// Permet de contrôler si les magasins sélectionnés sont OK avec les combos monnaies et sociétés
        /// </summary>
        /// <param name="Monnaies">Vrai = contrôle la monnaie</param>
        /// <param name="Societe">Vrai = contrôle la société</param>
        /// <param name="AfficherErreur">Affiche le msgbox errorProvider demandé dans l'assistant si il y a une erreur magasin.</param>
        /// <param name="No_Monnaies">Valeur no_monnaies avec laquelle comparer les magasins</param>
        /// <param name="No_Magasins">Liste de magasins, si plusieurs magasins sont renseignés si le premier est affecté dans le controle le deuxième sera testé</param>
        /// <returns>Vrai si erreur.</returns>
        public bool ControlSaisie(bool Monnaies, bool Societe, bool AfficherErreur, string No_Monnaies, params string[] No_Magasins)
        {
            if (this._VCtrlHotSpot != null)
            {
                this._VCtrlHotSpot.Close();
                this._VCtrlHotSpot = null;
            }

            // An empty selection is reported first. GetListMags counts a single unchecked row as
            // selected, so this check only fails when there are two or more rows and none is
            // checked.
            if (this.GetListMags().Count == 0)
            {
                if (AfficherErreur)
                    this._VCtrlHotSpot = new VCtrlHotSpot(this, 150994985);
                return true;
            }
            // Contrôle si les magasins sont de monnaies définis dans lassitant
            if (Monnaies && this._GetMonnaies(No_Monnaies, No_Magasins))
            {
                if (AfficherErreur)
                    this._VCtrlHotSpot = new VCtrlHotSpot(this, 150995010);
                return true;
            }

            //Contrôle sil y a une opération multi société dans la zone magasin.
            if (Societe && this.MultiSociete(No_Magasins))
            {
                if (AfficherErreur)
                    this._VCtrlHotSpot = new VCtrlHotSpot(this, 150995013);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Permet de contrôler si les magasins sélectionnés sont OK avec les combos monnaies
        /// </summary>
        /// <param name="Monnaies">Vrai = contrôle la monnaie</param>        
        /// <returns>Vrai si erreur.</returns>
        public bool ControlSaisie(bool Monnaies)
        {
            // Calls the three-argument overload: AfficherErreur is true and the reference currency
            // is empty, so the first checked store sets it.
            return ControlSaisie(Monnaies, true, "");
        }
        /// <summary>
        /// Permet de contrôler les magasins.
        /// </summary>
        /// <param name="Monnaies">Vrai si on est en monnaies</param>
        /// <param name="No_Monnaies">No_Monnaies sélectionnés</param>
        /// <returns>Vrai si erreur</returns>
        public bool ControlSaisie(bool Monnaies, string No_Monnaies)
        {
            return ControlSaisie(Monnaies, true, No_Monnaies);
        }

        /// <summary>
        /// Permet de contrôler les magasins.
        /// </summary>
        /// <param name="Monnaies">Vrai si on est en monnaies</param>
        /// <param name="AfficherErreur">Vrai si l'on doit affiche l'erreur</param>
        /// <param name="No_Monnaies">No_Monnaies sélectionnés</param>
        /// <returns>Vrai si erreur</returns>
        public bool ControlSaisie(bool Monnaies, bool AfficherErreur, string No_Monnaies)
        {
            return ControlSaisie(Monnaies, false, AfficherErreur, No_Monnaies);
        }

        /// <summary>
        /// Permet de forcer la sélection des magasins, ces derniers seront toujours coché.
        /// </summary>
        /// <param name="ListMagasin">Liste des magasins à forcer.</param>
        public void ForceMagasin(List<string> ListMagasin)
        {
            // Replaces the whole forced set; an empty list removes all forcing. Stores already
            // checked stay checked.
            this._DicForce.Clear();

            foreach (string NoMagasin in ListMagasin)
            {
                if (!this._DicForce.ContainsKey(NoMagasin))
                    this._DicForce.Add(NoMagasin, true);
            }
        }

        /// <summary>
        /// Permet de mettre le focus sur le composant.
        /// </summary>
        public void Focus()
        {
            // Hides Control.Focus with "new" semantics, so a call through a Control reference does
            // not reach this one.
            this.browseMag.Focus();
        }

        /// <summary>
        /// Permet de sélectionner le contrôle.
        /// </summary>
        public void Select()
        {
            this.browseMag.Select();
        }

        /// <summary>
        /// Méthode permettant de selectionner le browse quand le contrôle prend le focus
        /// </summary>
        /// <param name="sender">Ce composant.</param>
        /// <param name="e">Arguments Vides.</param>
        private void AvMultiMag_Enter(object sender, EventArgs e)
        {
            this.browseMag.Focus();
        }

        /// <summary>
        /// Météhode permettant de stocker les magasins pour l'initialisation du browse magasin(evite les appels à la base de données du nombre de test est reduit)
        /// </summary>
        /// <param name="sender">Ce composant.</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void browseMag_EventAvantGesliste(object sender, EventArgs e)
        {
            //On stocke les sélections dans une liste pour la transmettre dans le controle du magasin a la fin du chargement du browse
            List<int> ListSelection = new List<int>();

            // The single-row case saves that row's code even if unchecked, so it comes back
            // checked after the reload.
            if (this.browseMag.Items.Count == 1)//Permet de consulter le résultat du filtre du browse s'il n'y a qu'un seul résultat
            {
                ListSelection.Add(Convert.ToInt32(this.browseMag.GetCustomData(0, 1)));
                this._TempList = ListSelection;
                return;
            }

            for (int i = 0; i < this.browseMag.Items.Count; i++)
            {
                if (this.browseMag.Items[i].data[0].Check == CheckState.Checked)
                {
                    ListSelection.Add(Convert.ToInt32(this.browseMag.GetCustomData(i, 1)));
                }
            }
            this._TempList = ListSelection;
        }
    }

}
