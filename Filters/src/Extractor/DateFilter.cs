/*
 * Holds a date range for one extracted category and turns it into an SQL condition, an XML record
 * and a localized sentence. The range either follows the current clock, as chosen by the date
 * mode, or comes from the stored start and end fields when the mode is Personalized. GetStartTime
 * and GetEndTime turn the mode into concrete bounds on every call. The indexers, the FirstDate and
 * LastDate properties, GenerateSQL and the text builder all read the bounds through these two
 * methods. Setters that edit one bound first freeze the other from the current mode, then switch
 * to Personalized so the stored fields take over. InterpretMode decides whether rows inside the
 * range are kept or dropped.
 */
using System;

using System.Text;
using System.Xml;
using System.Globalization;

using VReport;

using TemplateObjet;
using RepCommon;
using logger;
using LoadResources;

namespace Filters.Extractor
{
    /// <summary>
    /// Description résumée de DateFilter.
    /// </summary>
    public class DateFilter : Filter
    {
        /// <summary>
        /// Stored start, read only in Personalized mode. It defaults to MinDate, which is also the
        /// start that NoFilter resolves to.
        /// </summary>
        private DateTime _PStartDate = MinDate;
        /// <summary>
        /// Stored end for Personalized mode. The clock is read once at construction and never
        /// refreshed afterwards.
        /// </summary>
        private DateTime _PEndDate   = DateTime.Now;
        /// <summary>
        /// When true, GenerateSQL also accepts rows whose column is NULL, in both Include and
        /// Exclude mode.
        /// </summary>
        private bool _SansDate = false;
        /// <summary>
        /// Chooses how GetStartTime and GetEndTime compute the bounds. The DateMode property reads
        /// and writes this same field.
        /// </summary>
        public FilterDateData _DateMode;
        //exclue = faux on prend ce qui reste, inclue = vrai on prend ce qui est demande
        public FilterMode InterpretMode;

        /// <summary>
        /// The weekday that the week-based modes step back to. It is persisted as its integer value
        /// under "fd".
        /// </summary>
        private DayOfWeek _FirstDayOfWeek = DayOfWeek.Monday;

        /// <summary>
        /// Lower sentinel: the start for NoFilter and the end written by ExcludeAll.
        /// </summary>
        static private DateTime MinDate = new DateTime(1800, 1, 1);

        public FilterDateData DateMode
        {
            get
            {
                return _DateMode;
            }
            set
            {
                _DateMode = value;
            }
        }

        /// <summary>
        /// Reading gives the resolved start for the current mode, not necessarily the stored field.
        /// </summary>
        public DateTime FirstDate
        {
            get
            {
                return GetStartTime();
            }
            set
            {
                // The end is read before the mode changes. Once the mode is Personalized,
                // GetEndTime would return the old stored end instead of the end of the relative
                // period. For example, with CurrentMonth set, assigning FirstDate keeps the end on
                // the last day of that month.
                _PEndDate  = GetEndTime();
                _DateMode  = FilterDateData.Personalized;
                // Keeps the date only, so the range starts at midnight.
                _PStartDate = new DateTime(value.Year, value.Month, value.Day); ;
            }
        }
        public bool SansDate
        {
            get
            {
                return _SansDate;
            }
            set
            {
                _SansDate = value;
            }
        }

        public DayOfWeek FirstDayOfWeek
        {
            get
            {
                return _FirstDayOfWeek;
            }
            set
            {
                _FirstDayOfWeek = value;
            }
        }
        public DateTime LastDate
        {
            get
            {
                return GetEndTime();
            }
            set
            {
                // Same order as FirstDate: the current start is frozen before the mode switches to
                // Personalized.
                _PStartDate = GetStartTime();
                _DateMode = FilterDateData.Personalized;
                // Stretches the end to the last millisecond of the given day. For example, 5 March
                // gives 5 March 23:59:59.999.
                _PEndDate = (new DateTime(value.Year, value.Month, value.Day).AddDays(1)).Subtract(TimeSpan.FromMilliseconds(1));
            }
        }
        /// <summary>
        /// DateTime.Parse reads the text with the current culture and throws FormatException on
        /// text it cannot parse.
        /// </summary>
        public override FilterMode this[string NoItem]
        {
            get
            {
                DateTime Date = DateTime.Parse(NoItem);
                return this[Date];
            }
            set
            {
                DateTime Date = DateTime.Parse(NoItem);
                this[Date] = value;
            }
        }

        public FilterMode this[DateTime Date]
        {
            get
            {
                DateTime StartTime = GetStartTime();
                DateTime EndTime = GetEndTime();
                // Both bounds are inclusive. With NoFilter the span runs from MinDate to
                // DateTime.MaxValue, so every date is included.
                if (Date >= StartTime && Date <= EndTime)
                {
                    return FilterMode.Include;
                }
                else
                {
                    return FilterMode.Exclude;
                }
            }
            set
            {

                // Both bounds are resolved from the current mode before switching to Personalized,
                // so the edit starts from the range that was in effect.
                _PStartDate = GetStartTime();
                _PEndDate = GetEndTime();
                _DateMode = FilterDateData.Personalized;

                if (value == FilterMode.Include)
                {
                    // An include only widens the side the date falls outside; a date already
                    // inside leaves the range unchanged. For example, a range from the 10th to the
                    // 20th with the 25th included becomes the 10th to the 25th at 23:59:59.999.
                    if (Date < _PStartDate || Date > _PEndDate)
                    {
                        if (Date < _PStartDate )
                        {
                            _PStartDate = new DateTime(Date.Year, Date.Month, Date.Day);
                        }
                        else
                        {
                            _PEndDate = new DateTime(Date.Year, Date.Month, Date.Day).AddDays(1).AddMilliseconds(-1);
                        }
                    }
                }
                else
                {
                    // An exclude inside the range moves the start to midnight after that date,
                    // dropping everything up to and including that day. A date outside the range
                    // changes nothing. For example, the 10th to the 20th with the 15th excluded
                    // becomes the 16th to the 20th.
                    if (Date >= _PStartDate && Date <= _PEndDate)
                    {
                        _PStartDate=(new DateTime(Date.Year, Date.Month, Date.Day)).AddDays(1);
                    }
                }
            }

        }


        /// <summary>
        /// A start later than the end gives an empty range, so the date indexer answers Exclude for
        /// any date.
        /// </summary>
        public override void ExcludeAll()
        {
            _DateMode = FilterDateData.Personalized;
            _PStartDate = System.DateTime.Now;
            _PEndDate = MinDate;
            _SansDate = false;
        }
        /// <summary>
        /// Only the mode changes. The stored bounds stay as they were and apply again if the mode
        /// is later set back to Personalized.
        /// </summary>
        public override void IncludeAll()
        {
            _DateMode = FilterDateData.NoFilter;
        }

        public override bool HaveActiveFilter()
        {
            return _DateMode != FilterDateData.NoFilter;
        }

        /// <summary>
        /// Steps back one day at a time, at most six times, until the weekday matches. The time of
        /// day is kept. For example, a Wednesday at 23:59:59 with Monday as the first day gives the
        /// Monday at 23:59:59.
        /// </summary>
        private DateTime GetStartOfWeek(DateTime Date)
        {
            DateTime Working = Date;
            while (Working.DayOfWeek != _FirstDayOfWeek)
            {
                Working = Working.AddDays(-1);
            }
            return Working;
        }
        /// <summary>
        /// Start of the active period, at midnight for relative modes. For example, LastMonth on 15
        /// March gives 1 February.
        /// </summary>
        public DateTime GetStartTime()
        {
            // Today at midnight is the base for every relative start.
            DateTime Date = System.DateTime.Now;
            Date = new DateTime(Date.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 0, 0, 0);
            switch (_DateMode)
            {
                case FilterDateData.NoFilter:
                    return MinDate;
                case FilterDateData.Personalized:
                    return _PStartDate;
                case FilterDateData.CurrentDay:
                    return Date;
                case FilterDateData.CurrentDayMinus1:
                    return Date.AddDays(-1);
                case FilterDateData.CurrentDayMinus2:
                    return Date.AddDays(-2);

                case FilterDateData.CurrentMonth:
                    return new DateTime(Date.Year, Date.Month, 1);
                case FilterDateData.Last30days:
                    // A rolling thirty days back from today's midnight, not from the start of a
                    // month.
                    return Date.AddDays(-30);

                case FilterDateData.CurrentWeek:
                    // The first day of the current week, at midnight.
                    return GetStartOfWeek(Date);

                case FilterDateData.LastDay:
                    return Date.AddDays(-1);
                case FilterDateData.LastMonth:
                    return (new DateTime(Date.Year, Date.Month, 1)).AddMonths(-1);

                case FilterDateData.LastWeek:
                    {
                        DateTime WDate = GetStartOfWeek(Date);
                        // With Monday as the first day, on a Wednesday this gives the Monday eight
                        // days earlier, which is the start of the previous week.
                        return WDate.AddDays(-7);
                    }
                case FilterDateData.CurrentYear:
                    DateTime Now = DateTime.Now;
                    // This case reads the clock again instead of using Date. Only the year is
                    // taken, so the result is the same.
                    return new DateTime(Now.Year, 1, 1);

                case FilterDateData.Last2Month:
                    return (new DateTime(Date.Year, Date.Month, 1)).AddMonths(-2);
                case FilterDateData.Last3Month:
                    return (new DateTime(Date.Year, Date.Month, 1)).AddMonths(-3);
                case FilterDateData.Last6Month:
                    return (new DateTime(Date.Year, Date.Month, 1)).AddMonths(-6);
                case FilterDateData.Last12Month:
                    return (new DateTime(Date.Year, Date.Month, 1)).AddMonths(-12);

                case FilterDateData.Last2Week:
                    {
                        DateTime WDate = GetStartOfWeek(Date);
                        return WDate.AddDays(-14);
                    }

                case FilterDateData.Last3Week:
                    return GetStartOfWeek(Date).AddDays(-21);

                case FilterDateData.LastYear:
                    // LastYear starts on 1 January of the previous year.
                    return new DateTime(Date.Year - 1, 1, 1);
            }


            // Modes without a case here, including the Next modes, start at today's midnight.
            return Date;
        }
        /// <summary>
        /// End of the active period. Relative modes mostly end at 23:59:59 of the end day.
        /// </summary>
        public DateTime GetEndTime()
        {
            DateTime Date = System.DateTime.Now;

            // Today at 23:59:59 is the base for the relative ends.
            Date = new DateTime(Date.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 23, 59, 59);
            switch (_DateMode)
            {
                case FilterDateData.NoFilter:
                    return DateTime.MaxValue;
                case FilterDateData.Personalized:
                    return _PEndDate;
                case FilterDateData.CurrentDay:
                    return Date;
                case FilterDateData.CurrentWeek:
                    // dateDeDebut keeps the 23:59:59 time, so adding 6 days ends on the last day
                    // of the week at 23:59:59.
                    DateTime dateDeDebut = GetStartOfWeek(Date);

                    // With Monday as the first day, the week ends on Sunday.
                    return dateDeDebut.AddDays(6);
                case FilterDateData.CurrentMonth:
                    {
                        // start is built from the date alone, so the month end it produces has a
                        // midnight time.
                        DateTime start  = new DateTime(Date.Year, Date.Month, 1);
                        DateTime next   = start.AddMonths(1);
                        return next.AddDays(-1);
                    }
                    
                case FilterDateData.CurrentYear:
                    {
                        // The year end is 31 December at midnight, built from the date alone like
                        // CurrentMonth.
                        DateTime start = new DateTime(Date.Year, 1, 1);
                        DateTime next = start.AddYears(1);
                        return next.AddDays(-1);
                    }

                case FilterDateData.Last12Month:
                case FilterDateData.Last6Month:
                case FilterDateData.Last3Month:
                case FilterDateData.Last2Month:
                case FilterDateData.Last30days:
                case FilterDateData.Last3Week:
                case FilterDateData.Last2Week:
                    // The rolling periods all end today at 23:59:59, so their length depends only
                    // on the start.
                    return Date;
                case FilterDateData.LastDay:
                    return Date;

                case FilterDateData.LastMonth:
                    // The day before the 1st of the current month is the last day of the previous
                    // month.
                    return (new DateTime(Date.Year, Date.Month, 1)).AddDays(-1);
                case FilterDateData.LastWeek:
                        // The day before this week's start is the last day of the previous week.
                        Date = GetStartOfWeek(Date);
                        return Date.AddDays(-1);
                    
                case FilterDateData.LastYear:
                    // The result is 31 December of the previous year, at midnight because it is
                    // built from the date alone.
                    return new DateTime(Date.Year, 1, 1).AddDays(-1);
                case FilterDateData.CurrentDayMinus1:
                    // Yesterday at 23:59:59 matches the start of yesterday at midnight, so the
                    // range is exactly one day.
                    return Date.AddDays(-1);
                case FilterDateData.CurrentDayMinus2:
                    return Date.AddDays(-2);

                // The Next modes return a point a few weeks or months ahead at midnight. Their
                // start falls to today.
                case FilterDateData.NextWeek:
                    return GetStartOfWeek(Date).AddDays(14);
                case FilterDateData.NextTwoWeeks:
                    return GetStartOfWeek(Date).AddDays(21);
                case FilterDateData.NextMonth:
                    // On any day of a month, this gives the 1st of the month after next;
                    // Next3Months gives the 1st four months ahead.
                    return (new DateTime(Date.Year, Date.Month, 1)).AddMonths(2);
                case FilterDateData.Next3Months:
                    return (new DateTime(Date.Year, Date.Month, 1)).AddMonths(4);
                case FilterDateData.Next6Months:
                    return (new DateTime(Date.Year, Date.Month, 1)).AddMonths(7);
                case FilterDateData.Next12Months:
                    return (new DateTime(Date.Year, Date.Month, 1)).AddMonths(13);
            }

            // Any mode not listed ends at the current clock time, including its seconds.
            return DateTime.Now;
        }

        #region Implementation de IFilter
        /// <summary>
        /// Writes the stored bounds and the mode name, not the resolved bounds, so relative modes
        /// are recomputed against the clock after loading.
        /// </summary>
        public override void ToXML(string CategoryID, System.Xml.XmlWriter Writer)
        {
            Writer.WriteStartElement(CategoryID);
            Writer.WriteAttributeString("imode", Convert.ToString(InterpretMode));
            Writer.WriteAttributeString("dmode", Convert.ToString(_DateMode));
            Writer.WriteAttributeString("pstart", StringSQL.FormatSQLDate(_PStartDate));
            Writer.WriteAttributeString("pend", StringSQL.FormatSQLDate(_PEndDate));
            Writer.WriteAttributeString("sd", _SansDate.ToString());
            Writer.WriteAttributeString("fd", ((int)_FirstDayOfWeek).ToString());
            Writer.WriteEndElement();
        }
        public override void LoadFromXML(XmlNode FilterNode)
        {
            // A missing "dmode" attribute means no filter. Unknown attributes are ignored.
            _DateMode = FilterDateData.NoFilter;
            // Attributes missing from the node leave the matching fields at their current values.
            foreach (System.Xml.XmlAttribute attr in FilterNode.Attributes)
            {
                if (attr.LocalName == "imode")
                {
                    // Enum.Parse throws on a name that does not match.
                    InterpretMode = (FilterMode)Enum.Parse(typeof(FilterMode), attr.InnerText);
                }
                else if (attr.LocalName == "dmode")
                {
                    _DateMode = (FilterDateData)Enum.Parse(typeof(FilterDateData), attr.InnerText);
                }
                else if (attr.LocalName == "pstart")
                {
                    _PStartDate = StringSQL.FromSQLDateTime(attr.InnerText);
                }
                else if (attr.LocalName == "pend")
                {
                    _PEndDate = StringSQL.FromSQLDateTime(attr.InnerText);
                }
                else if (attr.LocalName == "sd")
                {
                    // Convert.ToBoolean accepts the "True" and "False" text that bool.ToString
                    // writes in ToXML.
                    _SansDate = Convert.ToBoolean(attr.InnerText);
                }
                else if (attr.LocalName == "fd")
                {
                    // Stored as the integer value of DayOfWeek.
                    _FirstDayOfWeek = (DayOfWeek)Convert.ToInt32(attr.InnerText);
                }
            }
        }
        #endregion
        protected override FilterMode GetBestQueryMethod(SQLExtractedCategory Category)
        {
            // Dates are always queried by keeping the matching rows.
            return FilterMode.Include;
        }

        /// <summary>
        /// Returns false and appends nothing when there is no filter. Otherwise it appends one
        /// parenthesized condition.
        /// </summary>
        public override bool GenerateSQL(StringBuilder SQLBuilder, SQLExtractedCategory SQLCategory, bool ForceSauvegarde)
        {
            DateTime StartTime = GetStartTime();
            DateTime EndTime = GetEndTime();

            if (_DateMode == FilterDateData.NoFilter)
            {
                return false;
            }
            else
            {
                // With Include and SansDate, the text has the shape ((col>='S 00:00:00' AND
                // col<='E 23:59:59') OR col IS null), where S and E are the formatted start and
                // end.
                SQLBuilder.Append("(");
                if (InterpretMode == FilterMode.Include)    //soit on garde
                {
                    // With SansDate, NULL dates are also kept, through the extra "OR IS null"
                    // branch.
                    if (_SansDate)
                    {
                        SQLBuilder.Append("(");
                    }
                    SQLBuilder.Append(SQLCategory.SQLQualifiedName);
                    SQLBuilder.Append(">='");
                    // Only the date part is used, forced to 00:00:00 for the start and 23:59:59
                    // for the end, so whole days are compared.
                    SQLBuilder.Append(StringSQL.FormatSQLDate(StartTime));
                    SQLBuilder.Append(" 00:00:00' AND ");
                    SQLBuilder.Append(SQLCategory.SQLQualifiedName);
                    SQLBuilder.Append("<=");
                    SQLBuilder.Append("'");
                    SQLBuilder.Append(StringSQL.FormatSQLDate(EndTime));
                    SQLBuilder.Append(" 23:59:59'");
                    if (_SansDate)
                    {
                        SQLBuilder.AppendFormat(") OR {0} IS null", SQLCategory.SQLQualifiedName);
                    }
                }
                else
                {
                    // Exclude keeps rows before the start day or after the end day. With SansDate
                    // the text has the shape ((col<'S 00:00:00' OR col>'E 23:59:59') OR col IS
                    // null).
                    if (_SansDate)
                    {
                        SQLBuilder.Append("(");
                    }
                    SQLBuilder.Append(SQLCategory.SQLQualifiedName);
                    SQLBuilder.Append("<'");
                    SQLBuilder.Append(StringSQL.FormatSQLDate(StartTime));
                    SQLBuilder.Append(" 00:00:00' OR ");
                    SQLBuilder.Append(SQLCategory.SQLQualifiedName);
                    SQLBuilder.Append(">'");
                    SQLBuilder.Append(StringSQL.FormatSQLDate(EndTime));
                    SQLBuilder.Append(" 23:59:59'");
                    if (_SansDate)
                    {
                        SQLBuilder.AppendFormat(") OR {0} IS null", SQLCategory.SQLQualifiedName);
                    }
                }
                SQLBuilder.Append(")");
                return true;
            }
        }


        /// <summary>
        /// Builds a localized sentence describing the active range. Dates use the culture's short
        /// date format.
        /// </summary>
        public override string GetTextualRepresentation(CultureInfo Culture, ExtractCategory Category, TemplateObjet.ParamsControl.ParamsValues UserParam)
        {

            DateTime StartTime = GetStartTime();
            DateTime EndTime = GetEndTime();

            switch (_DateMode)
            {
                case FilterDateData.NoFilter:
                case FilterDateData.Personalized:
                    {
                        // NoFilter yields an empty string. Personalized shows only the resolved
                        // bounds, with no mode name.
                        if (_DateMode == FilterDateData.NoFilter)
                        {
                            return "";
                        }
                        else
                        {
                            if (InterpretMode == FilterMode.Include)
                            {
                                return LoadPack.StringLangFormat(Culture, "seules les données comprises entre le {0} et le {1} (inclus) sont prises en compte", StartTime.ToString("d",Culture),EndTime.ToString("d", Culture));
                            }
                            else
                            {
                                return LoadPack.StringLangFormat(Culture, "les données comprises entre le {0} et le {1} inclus ne sont pas prises en compte", StartTime.ToString("d", Culture), EndTime.ToString("d", Culture));
                            }
                        }
                    }
                // Relative modes show their enum description in lowercase, followed by the
                // computed range.
                default:
                    if (InterpretMode == FilterMode.Include)
                    {
                        return LoadPack.StringLangFormat(Culture, "seules les données de «{0}» sont prises en compte (du {1} au {2})", EnumDescription.ReturnDescription(_DateMode).ToLower(), StartTime.ToString("d", Culture), EndTime.ToString("d", Culture));
                    }
                    else
                    {
                        return LoadPack.StringLangFormat(Culture, "les données de «{0}» inclus ne sont pas prises en compte (du {1} au {2})", EnumDescription.ReturnDescription(_DateMode).ToLower(), StartTime.ToString("d", Culture), EndTime.ToString("d", Culture));
                    }
            }
        }
    }
}
