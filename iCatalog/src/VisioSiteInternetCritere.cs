/*
 * Shows the website product page of the current catalogue entry in a web browser inside a tab of
 * the FSMere window. ContextControlChanged records the browse's reference number. Choosing a site
 * in avRechFile1 starts a background query for that site's domain. Both paths end in UpdateData,
 * which shows the page only once a site choice, a domain and a reference are all set. Floating the
 * tab shows the header panel and close button, and docking hides them.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;

using ObnoTor;
using Listes;
using MelnoBex;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using RepClient;
using LoadResources;
using Browse;
using RepCommon;
using LienSGBDM;
using DesignProgress;

using logger;
using iCatalog;
using FicheStock;

namespace iCatalog
{
    /// <summary>
    /// Control WindowsAdded : Visionnage du site Internet à comparer avec les informations de la fiches critmod
    /// </summary>
    public partial class VisioSiteInternetCritere : ObnoTor.FormFlottante.TabForm
	{
		#region Propriétés

		/// <summary>
		/// Reference of the current browse row, filled by ContextControlChanged and used as the
		/// product id in the URL.
		/// </summary>
		public string _noCritmod = "";
        public string _SiteURL = "";

        public IModele infoModele1;

		#endregion


        #region Constructeurs

        public VisioSiteInternetCritere()
        {
            InitializeComponent();

            infoModele1 = new IModele(); 

            // The model summary header starts hidden, and only EventFlotant makes it visible.
            vPanel1.Visible = false;

            vPanel1.Controls.Add(infoModele1);
            // Panel height follows the model control plus a 4 pixel margin.
            vPanel1.Height = infoModele1.Height + 4;
            infoModele1.Dock = DockStyle.Top;

            // Preselects the profile's default website stored by ApplyParams.
            avRechFile1.Choix = Parametre.CurrentUser.Params.Comportement.NoWebsiteDefaut;
        }

		#endregion


        #region Methodes systemes

        /// <summary>
		/// Fonction appelée lorsque l'information est déplacée aux yeux de l'utilisateur
		/// </summary>
		public override void ContextControlChanged(Control ContextControl, bool IsVisible)
		{
			// Only a visible Browse whose form is an FSMere updates the tab. Every case still
			// reaches the base call.
			if (IsVisible && ContextControl is Browse.Browse)
			{
				// Contexte
				Form ParentForm = ContextControl.FindForm();
                if (ParentForm is FSMere)
                {
                    FSMere FSon = ParentForm as FSMere;
                    Browse.Browse BRef = ContextControl as Browse.Browse;
                    infoModele1.BrowseRef = ContextControl as Browse.Browse;

                    infoModele1.ModifInfo(FSon.InfoCurrentModele);
                    _noCritmod = BRef.ChampDeReference.ToString();
                    UpdateData();

                }
            }
			base.ContextControlChanged(ContextControl, IsVisible);
		}

        private void VisioSiteInternetCritere_EventEncrage(object sender, EventArgs e)
        {
            vPanel1.Visible = false;
            vButton1.Visible = false;
        }

        private void VisioSiteInternetCritere_EventFlotant(object sender, EventArgs e)
        {
            vPanel1.Visible = true;
            vButton1.Visible = true;
        }
        private void vButton1_Click(object sender, EventArgs e)
        {
            CloseFlotante();
        }

        #endregion

        #region Methodes de fonctionnement

        private void UpdateData()
        {
            ClearInfos();
            try
            {
                string CurrentWebsite = _SiteURL;
                if (CurrentWebsite != "" && CurrentWebsite != null && CurrentWebsite != "http://")
                {
                    // Returning after ClearInfos keeps the browser hidden until both a site choice
                    // and a reference exist.
                    if (avRechFile1.Choix == "" || _noCritmod == "")
                    {
                        return;
                    }

                    // For example, reference 1234 appends the path /product-info,id-1234 to the
                    // site URL.
                    vWebBrowser.Url = new Uri(CurrentWebsite + "/product-info,id-" + _noCritmod);
                    vWebBrowser.Visible = true;
                }
            }
            catch (Exception e)
            {
                // A malformed URL makes the Uri constructor throw. The error is logged and the
                // browser stays hidden.
                RensarenLogs.logs.AddError(e);
            }
        }
        #endregion

        #region Methodes de la classe

        private void ClearInfos()
        {
            vWebBrowser.Visible = false;
        }

		#endregion

        #region Traitment
        /// <summary>
        /// Chargement de l'URL de site et du no_si_site
        /// </summary>
        private void avRechFile1_DataValidated(object sender, EventArgs e)
        {

     #region Traitments

                string no_si_site = avRechFile1.Choix;
            // Cleared first, so an empty lookup cannot reuse the previous site's domain.
            _SiteURL = "";
            long SiteId;
            if (no_si_site != "" && long.TryParse(no_si_site, out SiteId))
            {
                // Traitment

                Traitment traitment = new Traitment(LoadPack.Translate("Chargement de la configuration du site"));
                traitment.TraitmentProc += delegate(Traitment Source, TemplateObjet.ProgressStats Stats)
                {
                    SQLDirectReader sqlReader = new SQLDirectReader(SGBDM.ListeConnexions, String.Format("SELECT main_domain_name FROM si_site WHERE no_si_site = {0}", SiteId));
                    sqlReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                    {
                        // With several rows the last domain wins. With none, _SiteURL stays empty.
                        while (SqlDataResult.DataReader.Read())
                        { 
                            _SiteURL = "http://" + SqlDataResult.DataReader.GetString(0);
                        }
                    };
                    sqlReader.Execute(Source);
                };
                traitment.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
                {
                    // Runs after the query without inspecting Error, so UpdateData decides what to
                    // show from whatever _SiteURL holds.
                    UpdateData();
                };
                traitment.BeginExecute(FindForm());
            }
     #endregion
        }
        #endregion
    }
}
