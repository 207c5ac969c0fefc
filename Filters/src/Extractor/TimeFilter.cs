using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using RepCommon;
using TemplateObjet;
using LoadResources;

namespace Filters.Extractor {
    /// <summary>
    /// Filtre temporel. Permet de filtrer l'extraction en respectant une restriction temporelle (le matin par exemple).
    /// </summary>
    public class TimeFilter : Filter {
        /// <summary>
        /// Heure de début personnalisée.
        /// </summary>
        private DateTime _PStartTime = MinTime;
        /// <summary>
        /// Heure de fin personnalisée.
        /// </summary>
        private DateTime _PEndTime = DateTime.Now;
        /// <summary>
        /// Time d'initialisation minimale.
        /// </summary>
        private static DateTime MinTime = new DateTime(2000,1,1,0,0,0);
        /// <summary>
        /// Indique si les données sans heure sont aussi prises en compte.
        /// </summary>
        private bool _SansTime;

        /// <summary>
        /// Mode temporel appliqué par ce filtre.
        /// </summary>
        public FilterTimeData _TimeMode = FilterTimeData.NoFilter;
        /// <summary>
        /// Indique le comportement temporel que le filtre doit appliquer, soit inclure les données, soit les exclures.
        /// </summary>
        public Filter.FilterMode InterpretMode;

        /// <summary>
        /// Patamètre pour l'interface pour récupérer TimeMode.
        /// </summary>
        public FilterTimeData TimeMode {
            get {
                return this._TimeMode;
            }
            set {
                this._TimeMode = value;
            }
        }

        /// <summary>
        /// Heure de début.
        /// </summary>
        public DateTime FirstTime {
            get {
                return this.GetStartTime();
            }
            set {
                // The current end is saved before switching to Personalized, because after the
                // switch GetEndTime would return the stored custom value and not the preset's end.
                _PEndTime = GetEndTime();
                _TimeMode = FilterTimeData.Personalized;
                // The date is fixed at 2000-01-01 and seconds are dropped, so only hour and minute
                // are kept and comparisons stay on time of day.
                _PStartTime = new DateTime(2000,1,1, value.Hour, value.Minute,0);
            }
        }

        /// <summary>
        /// Indique si les données sans heure sont aussi prises en compte.
        /// </summary>
        public bool SansTime {
            get {
                return this._SansTime;
            }
            set {
                this._SansTime=value;
            }
        }
        
        /// <summary>
        /// Heure de fin.
        /// </summary>
        public DateTime LastTime {
            get {
                return this.GetEndTime();
            }
            set {
                // The current start is saved before switching to Personalized, for the same reason
                // as in FirstTime.
                _PStartTime = GetStartTime();
                _TimeMode = FilterTimeData.Personalized;
                // The end covers the whole minute: setting 12:30 stores 12:30:59.999, so the
                // comparison with <= includes the last minute.
                _PEndTime = new DateTime(2000, 1, 1, value.Hour, value.Minute, 0).AddMinutes(1).Subtract(TimeSpan.FromMilliseconds(1));
            }
        }

        /// <summary>
        /// Index du filtre à tester.
        /// </summary>
        /// <param name="NoItem">Index DateTime sous forme de String.</param>
        /// <returns>Appartenance à l'index.</returns>
        public override FilterMode this[string NoItem] {
            get {
                // Only the time of day of the parsed value is used; the parse follows the current
                // culture and throws on an unparsable string.
                DateTime dt = DateTime.Parse(NoItem);
                return this[dt];
            }
            set {
                DateTime dt = DateTime.Parse(NoItem);
                this[dt] = value;
            }
        }

        /// <summary>
        /// Test d'appartenance pour une heure donnée.
        /// </summary>
        /// <param name="Time">Heure à tester.</param>
        /// <returns>Appartenance de l'heure au filtre.</returns>
        public FilterMode this[DateTime Time] {
            get {
                DateTime Min = this.GetStartTime();
                DateTime Max = this.GetEndTime();
                // Both bounds are inclusive, and a start later than the end matches no time at all
                // (the range never wraps past midnight).
                if (Time.TimeOfDay >= Min.TimeOfDay && Time.TimeOfDay <= Max.TimeOfDay) {
                    return Filter.FilterMode.Include;
                }
                return Filter.FilterMode.Exclude;
            }
            set {
                _PStartTime = GetStartTime();
                _PEndTime = GetEndTime();
                _TimeMode = FilterTimeData.Personalized;
                if (value == Filter.FilterMode.Include) {
                    // Including a time outside the range only widens the nearer edge; a time
                    // inside the range leaves it unchanged.
                    if (Time.TimeOfDay < _PStartTime.TimeOfDay || Time.TimeOfDay > _PEndTime.TimeOfDay) {
                        if (Time.TimeOfDay < _PStartTime.TimeOfDay) {
                            _PStartTime = new DateTime(2000, 1, 1, Time.Hour, Time.Minute, 0);
                        }
                        else {
                            _PEndTime = new DateTime(2000, 1, 1, Time.Hour, Time.Minute, 0).AddMinutes(1).AddMilliseconds(-1);
                        }
                    }
                }
                else {
                    // Excluding a time inside the range moves the start to the next minute,
                    // cutting off everything before it rather than making a hole.
                    if (Time.TimeOfDay >= _PStartTime.TimeOfDay && Time.TimeOfDay <= _PEndTime.TimeOfDay) {
                        _PStartTime = new DateTime(2000, 1, 1, Time.Hour, Time.Minute, 0).AddMinutes(1);
                    }
                }
            }
        }

        /// <summary>
        /// Exclut tous les éléments.
        /// </summary>
        public override void ExcludeAll() {
            this._TimeMode = FilterTimeData.Personalized;
            // A start of now with an end of midnight leaves an empty range unless the current time
            // is exactly 00:00, so nearly everything is excluded.
            this._PStartTime=DateTime.Now;
            this._PEndTime=MinTime;
            _SansTime=false;
        }

        /// <summary>
        /// Inclut tous les éléments.
        /// </summary>
        public override void IncludeAll() {
            this._TimeMode = FilterTimeData.NoFilter;
        }

        /// <summary>
        /// Détermine si un filtre contient des exclusions pour conditionner l'appel
        /// de la méthode SQL.
        /// </summary>
        /// <returns>True si oui, false sinon.</returns>
        public override bool HaveActiveFilter() {
            // Every mode except NoFilter counts as active, including an empty Personalized range.
            if (_TimeMode == FilterTimeData.NoFilter) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Renvoi le temps de départ.
        /// </summary>
        /// <returns>Heure de départ.</returns>
        public DateTime GetStartTime() {
            DateTime now = DateTime.Now;
            now = new DateTime(2000, 1, 1, now.Hour, now.Minute, 0);
            switch (this._TimeMode) {
                case FilterTimeData.NoFilter:
                    return MinTime;

                case FilterTimeData.Personalized:
                    return this._PStartTime;

                case FilterTimeData.Matin:
                    return new DateTime(2000, 1, 1, 0, 0, 0);

                case FilterTimeData.ApreMidi:
                    return new DateTime(2000, 1, 1, 13, 0, 0);
            }
            // Fallback for a mode not listed above: the current minute, on the fixed date.
            return now;
        }

        /// <summary>
        /// Renvoi le temps de fin.
        /// </summary>
        /// <returns>Heure de fin.</returns>
        public DateTime GetEndTime() {
            DateTime now = DateTime.Now;
            now = new DateTime(2000, 1, 1, now.Hour, now.Minute, 0).AddMinutes(1).AddMilliseconds(-1);
            switch (this._TimeMode) {
                case FilterTimeData.NoFilter:
                    return new DateTime(2000, 1, 2, 0, 0, 0).AddMilliseconds(-1);

                case FilterTimeData.Personalized:
                    return this._PEndTime;

                case FilterTimeData.Matin:
                    return new DateTime(2000, 1, 1, 13, 0, 0).AddMilliseconds(-1);

                case FilterTimeData.ApreMidi:
                    // Afternoon ends at 23:59:59.999 on the fixed day, one millisecond before the
                    // next midnight.
                    return new DateTime(2000, 1, 2, 0, 0, 0).AddMilliseconds(-1);
            }
            // This fallback returns the real current date and time, not the fixed date like
            // GetStartTime, though only TimeOfDay is compared.
            return DateTime.Now;
        }

        /// <summary>
        /// Ecrit le filtre dans le XML selon les noeuds déjà positionnés dans le write spécifié. 
        /// </summary>
        /// <param name="CategoryID">Nom du noeud de la catégorie.</param>
        /// <param name="Writer">XmlWriter sur lequel écrire.</param>
        public override void ToXML(string CategoryID, System.Xml.XmlWriter Writer) {
            Writer.WriteStartElement(CategoryID);
            Writer.WriteAttributeString("imode", System.Convert.ToString(this.InterpretMode));
            Writer.WriteAttributeString("dmode", System.Convert.ToString(this._TimeMode));
            Writer.WriteAttributeString("pstart", RepCommon.StringSQL.FormatSQLTime(_PStartTime));
            Writer.WriteAttributeString("pend", RepCommon.StringSQL.FormatSQLTime(_PEndTime));
            Writer.WriteAttributeString("sd", _SansTime.ToString());
            Writer.WriteEndElement();
        }

        /// <summary>
        /// Lit un filtre depuis un noeud XML.
        /// </summary>
        /// <param name="FilterNode">Noeud contenant un filtre.</param>
        public override void LoadFromXML(System.Xml.XmlNode FilterNode) {
            // Reset first so that a node without "dmode" loads as no filter and not the previous
            // state.
            _TimeMode = FilterTimeData.NoFilter;
            foreach (XmlAttribute x in FilterNode.Attributes) {
                if (x.LocalName == "imode") {
                    this.InterpretMode = (Filter.FilterMode)System.Enum.Parse(typeof(Filter.FilterMode), x.InnerText);
                }
                else if (x.LocalName == "dmode") {
                    this._TimeMode = (FilterTimeData)System.Enum.Parse(typeof(FilterTimeData), x.InnerText);
                }
                else if (x.LocalName == "pstart") {
                    this._PStartTime = RepCommon.StringSQL.FromSQLDateTime(x.InnerText);
                }
                else if (x.LocalName == "pend") {
                    this._PEndTime = RepCommon.StringSQL.FromSQLDateTime(x.InnerText);
                }
                else if (x.LocalName == "sd") {
                    this._SansTime=Convert.ToBoolean(x.InnerText);
                }
            }
        }

        /// <summary>
        /// Renvoi le meilleure méthode pour l'écriture de la requête SQL finale.
        /// </summary>
        /// <returns>Méthode la plus optimisée.</returns>
        protected override Filter.FilterMode GetBestQueryMethod(SQLExtractedCategory Category) {
            return Filter.FilterMode.Include;
        }

        /// <summary>
        /// Génère la requête SQL.
        /// </summary>
        /// <param name="SQLBuilder">Stringbuilder permettant de sauvegarder la requête SQL qui sera généré.</param>
        /// <param name="SQLCategory">Catégorie qui doit être filtrée.</param>
        /// <returns>True si un filtrage est effectif, sinon false.</returns>
        public override bool GenerateSQL(StringBuilder SQLBuilder, SQLExtractedCategory SQLCategory, bool ForceSauvegarde) {
            // Both bounds are taken before the branch; in NoFilter mode they are unused.
            DateTime dtStartTime = GetStartTime();
            DateTime dtEndTime = GetEndTime();
            if (this._TimeMode == FilterTimeData.NoFilter) {
                return false;
            }
            else {
                SQLBuilder.Append("(");
                if (this.InterpretMode == FilterMode.Include) {
                    if (_SansTime) {
                        SQLBuilder.Append("(");
                    }
                    SQLBuilder.Append(SQLCategory.SQLQualifiedName);
                    // The ::TIME cast compares only the time of day, matching the fixed date used
                    // for the bounds.
                    SQLBuilder.Append("::TIME >= TIME '");
                    SQLBuilder.Append(RepCommon.StringSQL.FormatSQLTime(dtStartTime));
                    SQLBuilder.Append("' AND ");
                    SQLBuilder.Append(SQLCategory.SQLQualifiedName);
                    SQLBuilder.Append("::TIME <= TIME '");
                    SQLBuilder.Append(RepCommon.StringSQL.FormatSQLTime(dtEndTime));
                    SQLBuilder.Append("'");
                    if (_SansTime) {
                        // The extra parentheses keep the range and the IS null test grouped, e.g.
                        // "((c::TIME >= ... AND c::TIME <= ...) OR c IS null)".
                        SQLBuilder.AppendFormat(") OR {0} IS null", SQLCategory.SQLQualifiedName);
                    }
                }
                else {
                    if (_SansTime) {
                        SQLBuilder.Append("(");
                    }
                    SQLBuilder.Append(SQLCategory.SQLQualifiedName);
                    // The exclusion is the complement of the inclusive range: strictly before the
                    // start or strictly after the end.
                    SQLBuilder.Append("::TIME < TIME '");
                    SQLBuilder.Append(RepCommon.StringSQL.FormatSQLTime(dtStartTime));
                    SQLBuilder.Append("' OR ");
                    SQLBuilder.Append(SQLCategory.SQLQualifiedName);
                    SQLBuilder.Append("::TIME > TIME '");
                    SQLBuilder.Append(RepCommon.StringSQL.FormatSQLTime(dtEndTime));
                    SQLBuilder.Append("'");
                    if (_SansTime) {
                        SQLBuilder.AppendFormat(") OR {0} IS null", SQLCategory.SQLQualifiedName);
                    }
                }
                SQLBuilder.Append(")");
                return true;
            }
        }

        /// <summary>
        /// Retourne une description textuelle du filtre passé.
        /// </summary>
        /// <param name="Culture">Culture à utiliser pour la traduction.</param>
        /// <param name="Category">Catégorie rattachée à ce filtre.</param>
        /// <param name="UserParam">Paramètre de l'utilisateur (pour le processus de formatage bien souvent différent).</param>
        /// <returns>Phrase descriptive.</returns>
        public override string GetTextualRepresentation(System.Globalization.CultureInfo Culture, ExtractCategory Category, TemplateObjet.ParamsControl.ParamsValues UserParam) {
            string phrase = "";
            DateTime dtStart = GetStartTime();
            DateTime dtEnd = GetEndTime();
            switch (_TimeMode) {
                case FilterTimeData.NoFilter:
                case FilterTimeData.Personalized:
                    if (_TimeMode == FilterTimeData.NoFilter) {
                        return "";
                    }
                    else {
                        if (this.InterpretMode == FilterMode.Include) {
                            return LoadResources.LoadPack.StringLangFormat(Culture,"seules les données comprises entre {0} et {1} (inclus) sont prises en compte",
                                dtStart.ToString("t",Culture), dtEnd.ToString("t",Culture));
                        }
                        return LoadResources.LoadPack.StringLangFormat(Culture,"les données comprises entre {0} et {1} inclus ne sont pas prises en compte",
                            dtStart.ToString("t", Culture), dtEnd.ToString("t", Culture));
                    }
                default:
                    if (this.InterpretMode == FilterMode.Include) {
                        // For the preset modes the label comes from the enum description in lower
                        // case, followed by the hours it covers.
                        return LoadResources.LoadPack.StringLangFormat(Culture,"seules les données de «{0}» sont prises en compte (de {1} à {2})",
                            TemplateObjet.EnumDescription.ReturnDescription(_TimeMode).ToLower(),
                            dtStart.ToString("t",Culture), dtEnd.ToString("t",Culture));
                    }
                    return LoadResources.LoadPack.StringLangFormat(Culture,"les données de «{0}» inclus ne sont pas prises en compte (de {1} à {2})",
                        TemplateObjet.EnumDescription.ReturnDescription(_TimeMode).ToLower(), dtStart.ToString("t", Culture), dtEnd.ToString("t", Culture));
            }
        }
    }
}
