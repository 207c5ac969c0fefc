/*
 * Lets the user choose, through filters, which inventory articles have their stock differences
 * turned into adjustments, and then closes the inventory. The constructor hands the base Query to
 * the filter component. The OK handler completes that query with the inventory date, the default
 * pricing, the inventory number and the user's SQL filter, and runs it inside a Traitment. A
 * SQLDirectReader passes result rows to findCritmod_DatasTraitment, which groups them by
 * no_critmod in a shared dictionary. Each group is saved as adjustments, the inventory is sent
 * with a closed-state update, and the form closes when the processing completes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VS = MelnoBex;
using AV = ObnoTor;
using VT = MelnoBex.Templates;
using Filters;
using ExtractionWindow;
using Filters.Extractor;
using System.Collections.Generic;
using DesignProgress;
using Parametre;
using RepGestionBase;
using RepGestionSQL;
using TemplateObjet;
using LienSGBDM;
using LoadResources;
using MelnoBex.Templates;
using LanveTo;
using static Inventaires.ListeSaisieDirecte;
using RepCommon;

namespace Inventaires
{
    public partial class AjustementsAuto : AV.VForm
    {
        #region Constantes
        /// <summary>
        /// Requête de base pour rechercher les lignes à ajuster
        /// </summary>
        public const string Query = "SELECT a.no_critmod, ia.no_invarticle, a.no_article, a.no_libtaille, a.no_magasin, l.ordre, a.pa, pt.pv, ia.qsi - ia.qsr, COALESCE(tt1.taux,0), COALESCE(tt2.taux,0), mag.no_monnaies "
            + "FROM invarticle AS ia "
            + "LEFT JOIN article AS a ON (ia.no_article = a.no_article) "
            + "LEFT JOIN prix_tarification AS pt ON (pt.no_article = a.no_article AND pt.no_tarification = '{2}') "
            + "LEFT JOIN libtaille AS l ON (l.no_libtaille = a.no_libtaille) "
            + "LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) "
            + "LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) "
            + "LEFT JOIN magasin AS mag ON (mag.no_magasin = a.no_magasin) "
            + "LEFT JOIN taxe AS t1 ON(m.no_groupe_taxe = t1.no_groupe_taxe AND t1.no_pays = mag.no_pays AND t1.ordre = 1) "
            + "LEFT JOIN tauxtaxe AS tt1 ON(tt1.no_taxe = t1.no_taxe AND tt1.date IN (SELECT MAX(tt.date) FROM tauxtaxe AS tt WHERE tt.date <= '{0}' AND tt.no_taxe = t1.no_taxe AND tt.quarantaine = '{1}')) "
            + "LEFT JOIN taxe AS t2 ON(m.no_groupe_taxe = t2.no_groupe_taxe AND t2.no_pays = mag.no_pays AND t2.ordre = 10) "
            + "LEFT JOIN tauxtaxe AS tt2 ON(tt2.no_taxe = t2.no_taxe AND tt2.date IN (SELECT MAX(tt.date) FROM tauxtaxe AS tt WHERE tt.date <= '{0}' AND tt.no_taxe = t2.no_taxe AND tt.quarantaine = '{1}')) ";
        #endregion

        #region variables locales
        /// <summary>
        /// Must be set before OK is clicked: ajust_TraitmentProc reads its Date and NoInvent to
        /// build the query and passes it to every save call.
        /// </summary>
        public RepGestionBase.Utilitaire.Inventaires.Inventaire Inventaire = null;
        #endregion

        /// <summary>
        /// Constructeur de la fenêtre.
        /// </summary>
        public AjustementsAuto()
        {
            InitializeComponent();

            // Gives the base query to the filter component, so that the filters the user picks can
            // be turned into the SQLFilter fragment read in ajust_TraitmentProc.
            this.frontEndFilterComponent1.FilterQuery(Query);
        }

        /// <summary>
        /// Permet de fermer la fenêtre.
        /// </summary>
        /// <param name="sender">Paramètre inutilisé</param>
        /// <param name="e">Paramètre inutilisé</param>
        private void vButtonTemplateCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Lance l'ajustement automatique du contenu de l'inventaire
        /// </summary>
        /// <param name="sender">Paramètre inutilisé</param>
        /// <param name="e">Paramètre inutilisé</param>
        private void vButtonTemplateOK_Click(object sender, EventArgs e)
        {
            // Declares two progress steps, a database search and then the generation of
            // adjustments, and attaches the work and completion handlers before execution starts
            // with this form as owner.
            Traitment ajust = new Traitment();
            ajust.Title = LoadPack.Translate("Ajustement automatique");
            ajust.Stats.AddStep(new ProgressStep(LoadPack.Translate("Recherche des informations"),
                LoadPack.Translate("Le serveur de base de données est interrogé pour connaître les ajustements à effectuer..."), false));
            ajust.Stats.AddStep(new ProgressStep(LoadPack.Translate("Génération des ajustements"),
                LoadPack.Translate("En fonction des données collectées, les ajustements sont créés et validés..."), true));
            ajust.TraitmentProc += new Traitment.TraitmentEventHandler(ajust_TraitmentProc);
            ajust.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(ajust_TraitmentComplete);
            ajust.BeginExecute(this);
        }

        /// <summary>
        /// Evénement déclenché à la fin de de l'exécution du traitement de création des ajustements
        /// </summary>
        /// <param name="Source">Traitement</param>
        /// <param name="Error">Erreurs Sql</param>
        /// <param name="ExceptionHandled">Paramètre inutilisé</param>
        void ajust_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // The form closes once processing ends, and Error is not examined here.
            this.Close();
        }

        /// <summary>
        /// Créer les ajustements et les attribue aux bons critères de modifications
        /// </summary>
        /// <param name="Source">Traitement</param>
        /// <param name="Stats">Statistiques</param>
        void ajust_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            Stats.ChangeToStep(0, 3);

            Stats.CurrentNbMade++;

            // Placeholder {0} becomes the inventory date, so each tax rate is the latest one dated
            // on or before it, {1} becomes 0 for the quarantaine test and {2} becomes the user's
            // default pricing for the sale price join.
            string query = string.Format(Query, StringSQL.FormatSQLDate(this.Inventaire.Date), 0, Parametre.CurrentUser.Params.Comportement.TarificationDefaut);
            
            // Query has no WHERE clause, so one is added here before any user filter. Rows whose
            // qsi minus qsr is zero need no adjustment and are left out.
            query += string.Format(@" WHERE ia.no_invent = '{0}' AND (ia.qsi - ia.qsr) <> 0", this.Inventaire.NoInvent);

            // With no filter selected, every article of the inventory that shows a difference is
            // adjusted.
            if (this.frontEndFilterComponent1.SQLFilter != "")
            {
                query += @" AND (" + this.frontEndFilterComponent1.SQLFilter + ")";
            }

            // Keyed by no_critmod, each list holding every row of that key;
            // findCritmod_DatasTraitment fills it through ContextReturnData.
            Dictionary<string, List<SaisieDirecteInfos>> inventaire = new Dictionary<string, List<SaisieDirecteInfos>>();

            SQLDirectReader reader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query);
            reader.ContextData = new Dictionary<string, SaisieDirecteEnteteInfos>();
            reader.ContextReturnData = inventaire;
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(findCritmod_DatasTraitment);
            reader.Execute();

            // The second step is sized to the number of no_critmod groups, and the loop advances
            // it by one per group.
            Stats.ChangeToStep(1, inventaire.Count);

            foreach (var pair in inventaire)
            {
                // Checked before each group, so a cancellation stops before the next save, while
                // groups already saved stay saved.
                Source.CancelCheck();

                // Called once per no_critmod with all of its rows at once.
                SaisieInventaire.SaveAjustCrit(Source, this.Inventaire, pair.Key, pair.Value.ToArray());

                Stats.CurrentNbMade++;
            }

            // Its differences posted, the inventory is closed (ListeInventaires' "Clôturés" tab).
            SaisieInventaire.Envoyer(Source, this.Inventaire, new RepGestionBase.Replication.Instructions() { GestionBase.Update.InventChangeState(InventaireStates.Closed, this.Inventaire.NoInvent) });
        }

        /// <summary>
        /// Traitement des informations trouvées
        /// </summary>
        /// <param name="Reader">Lecteur</param>
        /// <param name="SqlDataResult">Résultat de la dernière requête</param>
        private void findCritmod_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, List<SaisieDirecteInfos>> inventaire = (Dictionary<string, List<SaisieDirecteInfos>>)Reader.ContextReturnData;

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                // Column 0 is no_critmod; a second row with the same key is appended to the
                // existing list instead of creating a new one.
                string critmod = SqlDataResult.DataReader.GetString(0);
                if (!inventaire.ContainsKey(critmod))
                {
                    inventaire.Add(critmod, new List<SaisieDirecteInfos>());
                }
                List<SaisieDirecteInfos> saisieInfos = inventaire[critmod];
                string magasin = SqlDataResult.DataReader.GetString(4);
                // A new header is built for each row, because store, tax rates and currency can
                // differ from row to row within one group.
                SaisieDirecteEnteteInfos enteteInfos = new SaisieDirecteEnteteInfos();
                enteteInfos.No_Magasin = magasin;
                // Column 9 is the rate of the order 1 tax, COALESCE gives 0 when there is none, so
                // the factor is 1 plus the rate, for example 1 + 0.2 = 1.2, or 1 when there is no
                // tax.
                enteteInfos.Taxe1 = 1 + SqlDataResult.DataReader.GetDecimal(9);
                enteteInfos.Taxe2 = 1 + SqlDataResult.DataReader.GetDecimal(10);
                enteteInfos.No_Monnaies = SqlDataResult.DataReader.GetString(11);
                SaisieDirecteInfos customSaisieInfos = new SaisieDirecteInfos(enteteInfos);
                customSaisieInfos.No_InvArticle = SqlDataResult.DataReader.GetString(1);
                customSaisieInfos.No_Article = SqlDataResult.DataReader.GetString(2);
                customSaisieInfos.No_LibTaille = SqlDataResult.DataReader.GetString(3);
                customSaisieInfos.No_Magasin = magasin;
                // Column 5 is the order of the size label, used as the position in the size grid.
                customSaisieInfos.PositionGrilleTaille = SqlDataResult.DataReader.GetInt32(5);
                customSaisieInfos.PA = SqlDataResult.DataReader.GetDecimal(6);
                customSaisieInfos.PV = SqlDataResult.DataReader.GetDecimal(7);
                // Column 8 is qsi - qsr, for example 10 - 7 = 3, and it becomes the quantity to
                // adjust.
                customSaisieInfos.QSA = SqlDataResult.DataReader.GetInt32(8);
                // This value is always set to 0 for rows built here.
                customSaisieInfos.QSOA = 0;
                saisieInfos.Add(customSaisieInfos);
            }
        }

    }
}
