// file:	Objet\VReport.cs
//
// summary:	Implements the VReport class
using System;
using System.Globalization;
using System.Collections.Generic;


using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using VReport.Formaters;
using VReport.Configuration;
using VReport.Constantes;
using VReport.ReportDatas;
using LoadResources;

namespace VReport
{
    /// <summary>Informations et fonctions, propres à un VReport.
    /// Ajoute à Objet.VReport et sa configuration un descriptif très nécessaire au VReport.
    /// Cad les nom, descriptions ... Mais également un DataSet et des filtres.
    /// </summary>
    [Serializable]
    public class VReport : SerializableXml<VReport> 
    {
        #region Member Fields
        /// <summary>
        /// Paramètres d'exécution.
        /// </summary>
        [NonSerialized, System.Xml.Serialization.XmlIgnore]
        public ParamsValues UserParams = null;
        /// <summary>
        /// These runtime flags are excluded from XML serialization, so a reloaded report always
        /// starts with them false.
        /// </summary>
        [NonSerialized, System.Xml.Serialization.XmlIgnore]
        public bool DoNotApproximateLineSize = false;
        [NonSerialized, System.Xml.Serialization.XmlIgnore]
        public bool SkipQuarantaine = false;

        /// <summary>
        /// Ce nom ne doit pas être que utilisé!! 'Name' est utilisé dBField ...
        /// </summary>
        private LocalizableString _Name = new LocalizableString();
        /// <summary>
        /// Description du rapport.
        /// </summary>
        public LocalizableString Description = new LocalizableString();
        /// <summary>
        /// Titre en référence au rapport.
        /// </summary>
        /// Le titre par défaut est la contraction logique du Nom et de la Description;
        /// le titre ne devrait contenir que le Nom (pas sa description).
        /// Il peut contenir des informations complémentaires (dates notamment) tant
        /// qu'elles ne sont pas le résultat du sens utilisateur de la date...
        /// ex: Rapport du 15/06/2004
        /// ou: Rapport des dates du 15/06/2004 (cette utilisation est correcte mais font doublon avec le reste du party).
        public LocalizableString RefTitle = new LocalizableString();
        /// <summary>
        /// Options de rendus du rapport.
        /// </summary>
        public ReportOptions Options = ReportOptions.Legends |
                                       ReportOptions.Description |
                                       ReportOptions.Filters |
                                       ReportOptions.SortLegend;
        /// <summary>
        /// Les collones:
        /// </summary>
        public readonly Elements<ColumnParameter> ColumnsDesc = new Elements<ColumnParameter>();
        /// <summary>
        /// Les apercus:
        /// </summary>
        public readonly Elements<LevelParameter> LevelsDesc = new Elements<LevelParameter>();
        /// <summary>
        /// Les details:
        /// </summary>
        public readonly Elements<DetailParameter> DetailsDesc = new Elements<DetailParameter>();
        /// <summary>
        /// Les extrapolations:
        /// </summary>
        public readonly Elements<SurveyParameter> SurveysDesc = new Elements<SurveyParameter>();
        /// <summary>
        /// Filtres à afficher dans le rapport et tel qu'il sont formatté
        /// </summary>
        public readonly List<FilterShowData> TextualShowedFilters = new List<FilterShowData>();
        /// <summary>
        /// Filtres comparatif (défini par l'utilisateur) à afficher dans le rapport et tel qu'il sont formatté.
        /// </summary>
        public readonly List<FilterShowData> TextualShowedComparativeFilters = new List<FilterShowData>();

        /// <summary>
        /// Indexe de la colonne dont la largeur doit s'adapter automatiquement à la taille de la page.
        /// Si la valeur est à -1, la dernière "Colonne Visible" est utilisée.
        /// Notez que les colonnes inutilisées ne sont pas mises à la page, mais incluent
        /// </summary>
        public int AutoSizeableColumn = -1;
        #endregion

        #region Constructeurs
        /// <summary>
        /// Instancie un VReport.
        /// </summary>
        /// <param name="UserParams">IParams de donnees contenant les paramètres de rendus.</param>
        public VReport(TemplateObjet.ParamsControl.ParamsValues UserParams)
        {
            // The constructor dereferences UserParams at once, so a null argument throws here
            // rather than later.
            this.UserParams = UserParams;

            // Drafting only ever adds the Brouillon flag; it never clears a Brouillon flag set
            // elsewhere.
            if (this.UserParams.Drafting)
                Options |= ReportOptions.Brouillon;
        }
        #endregion

        #region Public displaying functions
        public void ClearShowedFilters()
        {
            TextualShowedFilters.Clear();
        }
        public void AddShowedFilter(FilterShowData Filter)
        {
            TextualShowedFilters.Add(Filter);
        }
        public void AddShowedFilter(System.Collections.Generic.IEnumerable<FilterShowData> Filters)
        {
            foreach (FilterShowData Filter in Filters)
                TextualShowedFilters.Add(Filter);
        }
        public void ClearShowedComparativeFilters()
        {
            TextualShowedComparativeFilters.Clear();
        }
        public void AddShowedComparativeFilter(FilterShowData Filter)
        {
            TextualShowedComparativeFilters.Add(Filter);
        }
        public void AddShowedComparativeFilter(System.Collections.Generic.IEnumerable<FilterShowData> Filters)
        {
            foreach (FilterShowData Filter in Filters)
                TextualShowedComparativeFilters.Add(Filter);
        }

        /// <summary>
        /// Registers the two progress steps that Build walks through: step 0 for loading data and
        /// the next step for rendering. Overrides should keep this order and count.
        /// </summary>
        public virtual void OnCreateTraitment(TemplateObjet.ProgressTraitment TraitmentToUpdate)
        {
            TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Chargement des données"), LoadPack.Translate("Téléchargement des informations, calcul et construction du rapport..."), false));
            TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Génération rapport"), LoadPack.Translate("La disposition des données est préparée et publiée..."), false));
            
        }
        /// <summary>
        /// Ceci est une exécution par défaut.
        /// Il est toujours bon de l'adapter au rapport concerné.
        /// </summary>
        public virtual VReportFormater CreateDefaultFormater()
        {
            // Build falls back to this formater when no formater is passed, so its result becomes
            // the return value of Build.
            return new PrintableFormater();
        }
        public override string ToString()
        {
            return GetName(LoadPack.CurrentCulture);
        }
        public virtual string GetName(CultureInfo Culture)
        {
            string localizedName = _Name[Culture];
            // An empty name in the requested culture is replaced by a translated placeholder, so
            // callers never get an empty string.
            if (localizedName == "")
                return LoadPack.Translate(Culture, "Rapport sans nom");
            return localizedName;
        }
        /// <summary>
        /// This keeps the given instance itself, so later changes made through the caller's
        /// reference also change the report name.
        /// </summary>
        public void SetName(LocalizableString Name)
        {
            _Name = Name;
        }
        public void SetName(string Name)
        {
            _Name[LoadPack.CurrentCulture] = Name;
        }
        public void SetName(CultureInfo Culture, string Name)
        {
            _Name[Culture] = Name;
        }
        #endregion

        #region Built name
        /// <summary>
        /// Crée un nom adapté au format du rapport.
        /// Cad un nom en fonction des axes.
        /// </summary>
        public virtual string GetSubName(CultureInfo Culture)
        {
            // Every entry is written with a leading ", ", and the final Substring(2) removes the
            // first one. For example, levels "Client" and "Mois" with detail "Produit" give
            // "client, et mois, avec détails par produit".
            string Return = "";

            int jl = 0;
            string Title;
            foreach (LevelParameter pLevel in LevelsDesc)
            {
                jl++;
                Title = pLevel.Name[Culture].ToLower();
                if (Title == "") Title = pLevel.Title[Culture].ToLower();
                // Levels whose name and title are both empty are skipped. The "et" test still
                // counts them, so "et" goes before the last level only, even when that level is
                // skipped.
                if (Title != "")
                {
                    Return += ", ";
                    if (jl == LevelsDesc.Count && jl > 1) Return += LoadPack.Translate(Culture, "et") + " ";
                    Return += Title;
                }
            }

            if ((DetailsDesc.Count) > 0)
            {
                Return += ", " + LoadPack.Translate(Culture, "avec détails par") + " ";
                string add = "";
                jl = 0;
                // Details are not filtered on an empty title, so an untitled detail still adds a
                // bare separator.
                foreach (DetailParameter pOpt in DetailsDesc)
                {
                    jl++;
                    Title = pOpt.Name[Culture].ToLower();
                    if (Title == "") Title = pOpt.Title[Culture].ToLower();
                    add += ", ";
                    if (jl == DetailsDesc.Count && jl > 1) add += LoadPack.Translate(Culture, "et") + " ";
                    add += Title;
                }
                // Substring(2) drops the ", " that starts the detail list. The list cannot be
                // empty, because the Count > 0 check guarantees at least one entry.
                Return += add.Substring(2);
            }

            // With no levels and no details the result stays empty and "" is returned. Otherwise
            // it always starts with ", ", which is removed here.
            if (Return.Length > 1)
                return Return.Substring(2);

            return "";
        }
        #endregion

        #region Build
        /// <summary>
        /// Charge les données de l'objet (données, textes, graphiques) à partir de la base de données.
        /// </summary>
        /// <exception cref="CancelException">Si l'opération est annulée par l'utilisateur.</exception>
        /// <exception cref="ErrorException">En cas d'erreur empechant le traitement</exception>
        public VReportFormater Build(ISqlConnectionsPool SQLLink, TemplateObjet.ProgressTraitment WorkingTraitment, CultureInfo RenderCulture, params VReportFormater[] Formaters)
        {
            // Progress enters step 0 with 3 units. One is counted here, before OnBuild runs, so
            // loading shows as started.
            WorkingTraitment.Stats.ChangeToStep(0, 3);
            WorkingTraitment.Stats.CurrentNbMade++;

            if (Formaters == null || Formaters.Length < 1)
                Formaters = new VReportFormater[] { this.CreateDefaultFormater() };

            // create Dataset (into the wich all data are generated).
            DataSet AffectedReportDataSet = this.OnBuild(SQLLink, WorkingTraitment, RenderCulture);
            // The rendering step is sized by the number of formaters, and each formater adds one
            // unit in the loop below.
            WorkingTraitment.Stats.ChangeToStep(WorkingTraitment.Stats.CurrentStepIndex + 1, Formaters.Length);

            // A null result from OnBuild means no data was prepared, so the generic DataSet loads
            // everything.
            if (AffectedReportDataSet == null) // no data are precomputed
                AffectedReportDataSet = new DataSet(WorkingTraitment, SQLLink, this, RenderCulture);

            // ensure all non computed datas are consolidated
            AffectedReportDataSet.ConsolidateData(WorkingTraitment, UserParams, SQLLink);
            // compute the final (line) rendering
            AffectedReportDataSet.Linearize(WorkingTraitment);

            // render the document with once others formaters.
            foreach (VReportFormater F in Formaters)
            {
                // Formaters render one after another from the same linearized DataSet.
                // Cancellation is checked only between formaters, never during a Render call.
                F.Render(AffectedReportDataSet);
                WorkingTraitment.Stats.CurrentNbMade++;
                WorkingTraitment.CancelCheck();
            }

            // Only the first formater is returned, so any extra formaters are useful only for
            // their side effects.
            return Formaters[0];
        }
        /// <summary>
        /// Charge les données nécesaires à l'affichage du rapport (DataSet).
        /// </summary>
        /// <exception cref="CancelException">Si l'opération est annulée par l'utilisateur.</exception>
        /// <exception cref="ErrorException">En cas d'erreur empechant le traitement</exception>
        protected virtual DataSet OnBuild(ISqlConnectionsPool SQLLink, TemplateObjet.ProgressTraitment BuildTraitment, CultureInfo RenderCulture)
        {
            return null;
        }
        #endregion
    }
}
