/*
 * Lets the user choose a collection and ranges of bons of one TypeBon. When a collection is
 * validated, and once at Load, it queries the header table for that bon type asynchronously. It
 * shows the latest code across all sites and the latest for the current site, passes the
 * collection to the range selector and raises DataChange. GetSelection and SetSelection convert
 * between the selector's numeric ranges and the string ranges of CronArgsBon.PlageBon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RepCommon;
using ObnoTor;
using RenraLix;
using LanveTo;
using RepGestionSQL;
using LienSGBDM;
using MelnoBex;
using DesignProgress;
using RepGestionBase.Utilitaire.TacheCron;

namespace CronDesigner.LocalControls
{
    public partial class UIBonSelecteur : VUserControl
    {
        #region Attributs

        private TypeBon _typeBon = TypeBon.Commande;
        /// <summary>
        /// Holds a NoCollection value set before the control has a form, so that
        /// UIBonSelecteur_Load can apply it instead of the user's default collection.
        /// </summary>
        private string planCollection = "";

        #endregion

        #region Evenements standards

        [Category("Comportement"), Description("Changement de valeurs")]
        public event EventHandler DataChange;

        #endregion

        #region Propriétés

        [Category("Comportement"), Description("Type de bon")]
        public TypeBon TypeBon
        {
            get { return _typeBon; }
            set
            {
                _typeBon = value;
                // Keeps the range selector's bon type in step, but the query table is only chosen
                // again at the next avRechFile1_DataValidated.
                avBonsSelect1.TypeBon = value;
            }
        }

        public string NoCollection
        {
            get { return avRechFile1.Choix; }
            set
            {
                // Null or empty is ignored and leaves the current choice unchanged.
                if (value == "" || value == null)
                    return;
                if (FindForm() == null)
                {
                    planCollection = value;
                    return;
                }
                avRechFile1.Choix = value;
            }
        }

        #endregion

        #region Initialisation

        public UIBonSelecteur()
        {
            InitializeComponent();
        }

        #endregion

        #region Methodes privees

        /// <summary>
        /// Rows arrive newest first, so the first row gives the latest code over all sites. Reading
        /// stops at the first row belonging to this site. With no rows, both labels keep the
        /// "(Aucun bon)" text.
        /// </summary>
        private void ReadCollectionMax_DatasReady(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            try
            {
                SuspendLayout();
                string aucun = LoadResources.LoadPack.Translate("(Aucun bon)");
                vLabelAllSites.Text = aucun;
                vLabelThisSite.Text = aucun;
                bool bfirst = true;
                long nur;

                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    if (bfirst)
                    {
                        vLabelAllSites.Text = ProcedureFormatage.PCode(Parametre.CurrentUser.Params, SqlDataResult.DataReader.GetInt64(0));
                        bfirst = false;
                    }
                    nur = SqlDataResult.DataReader.GetInt64(0);
                    // Only the low 14 bits are compared with the current service's NUR; for
                    // example, with NUR 5, code 0x10005 matches because 0x10005 & 0x3fff is 5.
                    if ((nur & 0x3fff) == SGBDM.Replicateur.CurrentService.NUR)
                    {
                        vLabelThisSite.Text = ProcedureFormatage.PCode(Parametre.CurrentUser.Params, nur);
                        break;
                    }
                }
            }
            finally
            {
                ResumeLayout();
            }
        }

        private void UIBonSelecteur_Load(object sender, EventArgs e)
        {
            if (Parametre.Params.DesignMode)
                return;

            // A value stored by NoCollection before the form existed takes priority over the
            // user's default collection.
            if (planCollection != "")
                avRechFile1.Choix = planCollection;
            else
                avRechFile1.Choix = Parametre.CurrentUser.Params.Comportement.CollectionDefaut;

            // Called directly so the labels and range selector are filled for the initial
            // collection without waiting for the user to validate one.
            avRechFile1_DataValidated(avRechFile1, EventArgs.Empty);
            
        }

        #endregion

        #region Methodes publiques

        public CronArgsBon.PlageBon[] GetSelection()
        {
            List<CronArgsBon.PlageBon> plages = new List<CronArgsBon.PlageBon>();
            foreach(AvBonsSelect.Plage plage in avBonsSelect1.GetSelection())
                plages.Add(new CronArgsBon.PlageBon(Convert.ToString(plage.Start), Convert.ToString(plage.End)));
            return plages.ToArray();
        }

        public void SetSelection(CronArgsBon.PlageBon[] Plages)
        {
            List<AvBonsSelect.Plage> plages = new List<AvBonsSelect.Plage>();
            AvBonsSelect.Plage plage;
            foreach (CronArgsBon.PlageBon plageXML in Plages)
            {
                plage = new AvBonsSelect.Plage();
                plage.Start = Convert.ToInt64(plageXML.Start);
                plage.End = Convert.ToInt64(plageXML.End);
                plages.Add(plage);
            }
            avBonsSelect1.SetSelection(plages.ToArray());
        }

        #endregion

        #region Evenements du formulaire

        private void avBonsSelect1_DataChange(object sender, EventArgs e)
        {
            if (DataChange != null)
                DataChange(sender, e);
        }

        private void avRechFile1_DataValidated(object sender, EventArgs e)
        {
            if (Parametre.Params.DesignMode)
                return;

            string tableBon = "";

            // Any other bon type leaves tableBon empty, so there is no query, no selector refresh
            // and no DataChange.
            switch (_typeBon)
            {
                case TypeBon.Commande:
                    tableBon = "entcde";
                    break;
                case TypeBon.Reception:
                    tableBon = "entmvt";
                    break;
                case TypeBon.Transfert:
                    tableBon = "enttra";
                    break;
            }

            if (tableBon != "")
            {
                //on peut lancer la requete
                string noCollection = (avRechFile1.Choix ?? "").Replace("'", "''");
                SQLReader queryMax = new SQLReader("SELECT code_ent FROM " + tableBon + " WHERE no_collection = '" + noCollection + "' ORDER BY date_ent DESC, code_ent DESC");
                queryMax.DatasReady += new SQLReader.DataReadyEventHandler(ReadCollectionMax_DatasReady);
                // BeginExecute is given a form; before the control is placed on one, the main
                // window is used.
                Form form = FindForm();
                if (form == null)
                    form = WindowsManager.Manager.MainWindow;
                queryMax.BeginExecute(form);

                //on raffraichit le controle graphique des bons
                avBonsSelect1.NoCollection = avRechFile1.Choix;

                if (DataChange != null)
                    DataChange(this, EventArgs.Empty);
            }
        }

        #endregion
    }

}
