/*
 * Asks for the print settings for a sale plan's labels, then builds and previews one label sheet
 * per label design used by the plan. When the form is shown, a background Traitment reads the plan
 * title into _SoldeTitle, and only when that succeeds does it enable the OK button. Clicking OK
 * starts a second Traitment. It queries the distinct label numbers for the plan, narrowed by the
 * user's filter, then loads their XML designs into _Etiquettes. Its completion handler combines
 * those designs with the quantity, offset and sort settings for preview. The sort order is saved
 * to and restored from the user's XML parameters through the AvantSauvegardXml and ApresLectureXml
 * events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MelnoBex;
using MelnoBex.Templates;
using ObnoTor;
using EditionsSpec.Etiquettes;
using VReport.Etiquette;
using RepGestionSQL;
using Filters.Extractor;
using Filters;
using DesignProgress;
using TemplateObjet;
using LienSGBDM;
using Parametre;
using ExtractionWindow;
using VReport;
using LienSGBDM.Impressions;
using EditionsSpec;
using RepCommon;

namespace GestionVte.Solde
{
    /// <summary>
    /// Boite de dialogue permettant la demande des paramètres d'édition des étiquettes d'un plan de solde
    /// </summary>
    internal sealed partial class EtiquettesSolde : VForm
    {
        #region Classe 'ParamsEtiquettesSoldeEdit'
        /// <summary>
        /// Classe sérialisable des paramètres en cours de l'utilisateur en cours concernant les paramètres d'edition des étiquettes de soldes
        /// </summary>
        public class ParamsEtiquettesSoldeEdit : SerializableXml<ParamsEtiquettesSoldeEdit>
        {
            /// <summary>
            /// Obtient l'ordre de tri des étiquettes
            /// </summary>
            /// <returns>Ensemble ordonné des modes tris des étiquettes à imprimer</returns>
            public SortEtiquettesStock[] GetTri()
            {
                // Empty entries are dropped, so "" gives an empty array and "0**4" gives [0, 4]; a
                // non-numeric entry makes int.Parse throw.
                string[] sort = StringTri.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries);
                List<SortEtiquettesStock> ret = new List<SortEtiquettesStock>();

                // Example: "0*4*1" yields the enum values with underlying ints 0, 4 and 1, in that
                // order.
                foreach (string index in sort)
                    ret.Add((SortEtiquettesStock)int.Parse(index));

                return ret.ToArray();
            }
            
            /// <summary>
            /// Définit l'ordre de tri des étiquettes à imprimer
            /// </summary>
            /// <param name="Args">Ensemble ordonné des modes de tri des étiquettes à imprimer</param>
            public void SetTri(params SortEtiquettesStock[] Args)
            {
                // Inverse of GetTri: values 0, 4, 1 become "0*4*1", and no arguments give "".
                StringBuilder sb = new StringBuilder();

                foreach (SortEtiquettesStock sort in Args)
                {
                    // The separator goes only between entries, never before the first one.
                    if (sb.Length > 0) sb.Append("*");
                    sb.Append(((int)sort).ToString());
                }

                StringTri = sb.ToString();
            }

            /// <summary>
            /// Variable d'instance encodant l'ordre de tri des étiquettes à imprimer
            /// </summary>
            /// <remarks>Stockage d'index séparés par le caractère *.
            /// Le caractère * est le séparateur d'index.</remarks>
            public string StringTri = "0*4*1";    // Tri par défaut, afin que les paramètres soient enregistrés sans devoir modifier le tri
        }
        #endregion

        /// <summary>
        /// Stays "" unless the constructor that takes the plan number is used; it is quote-escaped
        /// wherever it enters SQL.
        /// </summary>
        private string _No_EntSolde = "";
        /// <summary>
        /// Written by the background load of the plan, then read in both completion handlers for
        /// display texts.
        /// </summary>
        private string _SoldeTitle = "";
        /// <summary>
        /// Keyed by no_etiquette; it is cleared and refilled on each OK click, so a second click
        /// does not add sheets to the first run.
        /// </summary>
        private Dictionary<string, Etiquettes> _Etiquettes = new Dictionary<string, Etiquettes>();

        /// <summary>
        /// Initialise une nouvelle instance de la boite de dialogue
        /// </summary>
        public EtiquettesSolde()
        {
            InitializeComponent();
            DefautParamUser = new ParamsEtiquettesSoldeEdit();
            // Gives the filter component the tables its filters apply to; these are the same
            // tables joined in loadEtqDef_TraitmentProc.
            frontEndFilterComponent1.FilterQuery("FROM prix_solde, article, critmod, modele");
            // The choice list holds every SortEtiquettesStock value; RawValue is later cast back
            // element by element to this enum.
            avComboBoxEnumEtiSort.SetDatas(Enum.GetValues(typeof(SortEtiquettesStock)));
            avComboBoxEnumEtiSort.ActiveSorting();
            AvantSauvegardXml += new EventHandler(EtiquettesSolde_AvantSauvegardXml);
            ApresLectureXml += new EventHandler(EtiquettesSolde_ApresLectureXml);
        }

        void EtiquettesSolde_ApresLectureXml(object sender, EventArgs e)
        {
            ParamsEtiquettesSoldeEdit par = null;

            try
            {
                // If no saved parameters of this type exist, the defaults ("0*4*1") are applied
                // instead.
                par = ParamUser as ParamsEtiquettesSoldeEdit;
                if (par == null)
                    par = new ParamsEtiquettesSoldeEdit();

                // If GetTri throws on a malformed string, the exception is swallowed and the sort
                // control keeps its current selection.
                avComboBoxEnumEtiSort.RawValue = par.GetTri();
            }
            catch
            {
                if (par == null)
                    par = new ParamsEtiquettesSoldeEdit();
            }
        }

        void EtiquettesSolde_AvantSauvegardXml(object sender, EventArgs e)
        {
            // A new parameter object is built from the control on every save, so the stored order
            // always matches what is on screen.
            ParamsEtiquettesSoldeEdit par = new ParamsEtiquettesSoldeEdit();
            List<SortEtiquettesStock> datas = new List<SortEtiquettesStock>();

            foreach (object obj in avComboBoxEnumEtiSort.RawValue)
                datas.Add((SortEtiquettesStock)obj);

            par.SetTri(datas.ToArray());
            ParamUser = par;
        }



        /// <summary>
        /// Initialise une nouvelle instance de la boite de dialogue
        /// </summary>
        /// <param name="no_entsolde">Numéro du plan de solde concerné par l'édition des étiquettes</param>
        public EtiquettesSolde(string no_entsolde)
            : this()
        {
            // Set after this() so the base setup has already run; this number drives every plan
            // and label query.
            _No_EntSolde = no_entsolde;
        }

        private void vButtonTemplateCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void EtiquettesSolde_Shown(object sender, EventArgs e)
        {
            // The OK button starts disabled in the designer, so nothing can be printed before this
            // load completes.
            Traitment trt = new Traitment(LoadResources.LoadPack.Translate("Chargement des données du plan"));

            trt.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Interrogation serveur"),
                LoadResources.LoadPack.Translate("Chargement des données du plan, des étiquettes, et préparation du design des étiquettes")));
            trt.TraitmentProc += new Traitment.TraitmentEventHandler(loadPlanDef_TraitmentProc);
            trt.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(loadPlanDef_TraitmentComplete);
            trt.BeginExecute(this);
        }

        /// <summary>
        /// On error the OK button stays disabled and the explanation keeps its loading text.
        /// </summary>
        private void loadPlanDef_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // Le chargement du plan est terminé, on peut activer le bouton valider
                vButtonTemplateOK.Enabled = true;
                vExplainations1.Text = LoadResources.LoadPack.StringFormat("Les étiquettes seront sorties par rapport au plan de soldes «{0}»", _SoldeTitle);
            }
        }

        private void loadPlanDef_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // Obtention du titre du solde
            SQLDirectReader sqlGetTitle = new SQLDirectReader(SGBDM.ListeConnexions, string.Format("SELECT libelle FROM entsol WHERE no_entsol = '{0}'", (_No_EntSolde ?? "").Replace("'", "''")));
            sqlGetTitle.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(sqlGetTitle_DatasTraitment);
            sqlGetTitle.Execute(Source);
            // The value comes from the reader callback, which stores the libelle column of the row
            // it reads.
            _SoldeTitle = (string)sqlGetTitle.ContextReturnData;
        }

        /// <summary>
        /// Columns: 0 = label number (key), 1 = libelle, 2 = XML design. Rows whose XML does not
        /// load to a design are skipped; Dictionary.Add throws if the same number appears twice.
        /// </summary>
        private void sqlGetDefEtq_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            _Etiquettes.Clear();
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                Etiquettes def = VReport.Etiquette.Etiquettes.LoadFromXML(SqlDataResult.DataReader.GetString(2));
                if (def != null)
                {
                    def.Libelle = SqlDataResult.DataReader.GetString(1);
                    _Etiquettes.Add(SqlDataResult.DataReader.GetString(0), def);
                }
            }
        }

        /// <summary>
        /// Gathers the label numbers into a string array and hands it back through
        /// ContextReturnData, where loadEtqDef_TraitmentProc casts it for the IN list.
        /// </summary>
        private void sqlGetEtq_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<string> etqs = new List<string>();
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                etqs.Add(SqlDataResult.DataReader.GetString(0));
            }
            Reader.ContextReturnData = etqs.ToArray();
        }

        /// <summary>
        /// If several rows come back, the last one read decides the title.
        /// </summary>
        private void sqlGetTitle_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                Reader.ContextReturnData = SqlDataResult.DataReader.GetString(0);
            }
        }

        private void vRadioButtonQty_CheckedChanged(object sender, EventArgs e)
        {
            // The quantity box is usable only while "precise quantity" is chosen.
            if (vRadioButtonQty.Checked)
                vNumericUpDownQty.Enabled = true;
            else
                vNumericUpDownQty.Enabled = false;
        }

        private void vButtonTemplateOK_Click(object sender, EventArgs e)
        {
            // Same progress pattern as the Shown handler, but it loads the label designs rather
            // than the plan title.
            Traitment trt = new Traitment(LoadResources.LoadPack.Translate("Chargement des données du plan"));

            trt.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Interrogation serveur"),
                LoadResources.LoadPack.Translate("Chargement des données du plan, des étiquettes, et préparation du design des étiquettes")));
            trt.TraitmentProc += new Traitment.TraitmentEventHandler(loadEtqDef_TraitmentProc);
            trt.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(loadEtqDef_TraitmentComplete);
            trt.BeginExecute(this);
        }

        private void loadEtqDef_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // Le traitement de chargement de la définition des étiquettes et de leur définition est terminé, on peut lancer l'impression des étiquettes
                string qty = "";
                // The quantity is passed as a quoted literal (for example 12 becomes "'12'"); an
                // empty string selects the stock-based mode chosen with the other radio button.
                if (vRadioButtonQty.Checked)
                    qty = "'" + vNumericUpDownQty.ValueInt.ToString() + "'";
                else
                    qty = "";

                // Each loaded label design gets its own sheet and its own preview, so three
                // designs open three previews.
                foreach (KeyValuePair<string, Etiquettes> etq in _Etiquettes)
                {
                    // Each sheet uses the design's Solde definition, the label number as key, and
                    // the same filter and plan number as the label query.
                    PlancheEtiquettes pln = PlancheEtiquettes.GetPlancheFromTypePlanche(Parametre.CurrentUser.Params, SGBDM.ListeConnexions,
                        etq.Value.Solde, PlancheEtiquettes.TypePlanche.Solde, etq.Key, qty, frontEndFilterComponent1.XMLFilter, _No_EntSolde);
                    // Line and column offsets (0 to 1000 in the designer) set how many positions
                    // are skipped on the sheet.
                    pln.ConfigurationTravail.DecalageLine = vNumericUpDownLig.ValueInt;
                    pln.ConfigurationTravail.DecalageColumn = vNumericUpDownCol.ValueInt;
                    List<SortEtiquettesStock> ret = new List<SortEtiquettesStock>();

                    // The sort order is taken from the control at print time, not from saved
                    // parameters.
                    foreach (object obj in avComboBoxEnumEtiSort.RawValue)
                        ret.Add((SortEtiquettesStock)obj);

                    pln.ConfigurationTravail.SortingStock = ret.ToArray();
                    // {0} is the plan title and {1} is the label design's libelle.
                    pln.SetName(LoadResources.LoadPack.StringFormat("Planche d'étiquettes {1} de solde «{0}»", _SoldeTitle, etq.Value.Libelle));
                    VReporter.BuildAndPreview(this, pln, LoadResources.LoadPack.CurrentCulture);
                }
            }
        }

        private void loadEtqDef_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // Obtention de la liste des étiquettes
            string sql = string.Format("SELECT DISTINCT m.No_Etiquette FROM prix_solde AS ps " +
                "LEFT JOIN article AS a ON (a.no_article = ps.no_article) " +
                "LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) " +
                "LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) " +
                "WHERE ps.no_entsol = '{0}'", (_No_EntSolde ?? "").Replace("'", "''"));
            // A separate filter component is built on the full query so that the user's XML filter
            // becomes SQL for these joins.
            FrontEndFilterComponent fring = new FrontEndFilterComponent();
            fring.FilterQuery(sql);
            fring.XMLFilter = frontEndFilterComponent1.XMLFilter;
            // An empty SQLFilter means no user filter, so the query is left unchanged.
            if (fring.SQLFilter != "")
                sql += " AND (" + fring.SQLFilter + ")";
            SQLDirectReader sqlGetEtq = new SQLDirectReader(SGBDM.ListeConnexions, sql);
            sqlGetEtq.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(sqlGetEtq_DatasTraitment);
            sqlGetEtq.Execute(Source);
            // Chargement des définitions des étiquettes à imprimer
            SQLDirectReader sqlGetDefEtq = new SQLDirectReader(SGBDM.ListeConnexions, string.Format(
                "SELECT no_etiquette, libelle, xml_def FROM etiquette WHERE no_etiquette IN ({0})", StringSQL.GenerationIN((string[])sqlGetEtq.ContextReturnData)));
            sqlGetDefEtq.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(sqlGetDefEtq_DatasTraitment);
            sqlGetDefEtq.Execute(Source);
        }

        private void vLabel4_Click(object sender, EventArgs e)
        {

        }
    }
}
