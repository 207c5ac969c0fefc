/*
 * Holds a numeric range for one extracted category and writes it out as an SQL condition, an XML
 * record and a localized sentence. The number mode picks which bounds apply: an explicit interval,
 * a one-sided bound set against the sentinels of one billion either way, or a test of the sign
 * against zero. GetStartNum and GetEndNum turn the mode into two bounds. The indexers, the
 * FirstNum and LastNum properties, GenerateSQL and the text builder all read through those two
 * methods. Editing one bound freezes the other from the current mode and switches to Intervalle.
 * InterpretMode decides whether matching values are kept or dropped.
 */
using System;

using System.Text;
using System.Xml;
using System.Globalization;

using VReport;

using RepCommon;
using logger;
using TemplateObjet;
using LoadResources;

namespace Filters.Extractor
{
	/// <summary>
	/// Description résumée de DecimalFilter.
	/// </summary>
	public class DecimalFilter : Filter
	{
        /// <summary>
        /// Lower sentinel for an open start. It is public, static and writable, and it is read on
        /// every call, so changing it moves the open bound of every instance.
        /// </summary>
        public static Decimal MinNum = -1000000000;
        public static Decimal MaxNum = 1000000000;
		/// <summary>
		/// Stored start, read only in Intervalle and Superieur modes.
		/// </summary>
		private decimal  _PStartNum = new decimal(0);
		/// <summary>
		/// Stored end, read only in Intervalle and Inferieur modes.
		/// </summary>
		private decimal  _PEndNum = new decimal(0);
		public  FilterNumData _NumMode;
        //exclue = faux on prend ce qui reste, inclue = vrai on prend ce qui est demande
		public  FilterMode InterpretMode;
        public decimal FirstNum
        {
            get
            {
                return GetStartNum();
            }
            set
            {
                // The end is read before the mode changes. For example, in Superieur mode with
                // start 10, setting FirstNum to 5 keeps the end at MaxNum, which gives 5 to
                // 1,000,000,000.
                _PEndNum = GetEndNum();
                _NumMode = FilterNumData.Intervalle;
                _PStartNum = value; ;
            }
        }

        public decimal LastNum
        {
            get
            {
                return GetEndNum();
            }
            set
            {
                // Same order as FirstNum. For example, in Inferieur mode, setting LastNum first
                // fixes the start at MinNum.
                _PStartNum = GetStartNum();
                _NumMode = FilterNumData.Intervalle;
                _PEndNum = value;
            }
        }

        /// <summary>
        /// Inferieur uses only the stored end and Superieur only the stored start. The other side
        /// is the sentinel.
        /// </summary>
        private decimal GetStartNum()
        {
            switch (_NumMode)
            {

                case FilterNumData.NoFilter:
                    return MinNum;
                case FilterNumData.Intervalle:
                    return _PStartNum;
                case FilterNumData.Inferieur:
                    return MinNum;
                case FilterNumData.Superieur:
                    return _PStartNum;
                case FilterNumData.Inferieur0:
                    return MinNum;
                case FilterNumData.Superieur0:
                    // Superieur0 starts at zero, and GenerateSQL makes that bound strict.
                    return new Decimal(0);
            }
            // Modes not listed resolve to 0 on both sides, so the indexer includes only zero.
            return new Decimal(0);
        }
        private decimal GetEndNum()
        {
            switch (_NumMode)
            {
                case FilterNumData.NoFilter:
                    return MaxNum;
                case FilterNumData.Superieur:
                    return MaxNum;
                case FilterNumData.Intervalle:
                    return _PEndNum;
                case FilterNumData.Inferieur:
                    return _PEndNum;
                case FilterNumData.Superieur0:
                    return MaxNum;
                case FilterNumData.Inferieur0:
                    return new Decimal(0);
            }
            return new decimal(0);
        }

        public FilterNumData NumMode
		{
			get
			{
				return _NumMode;
			}
			set
			{
				_NumMode = value;
			}
		}

        public override FilterMode this[string NoItem]
        {
            get
            {
                // Convert.ToDecimal reads the text with the current culture and throws
                // FormatException on text it cannot parse.
                decimal Num = System.Convert.ToDecimal(NoItem);
                return this[Num];
            }
            set
            {
                decimal Num = System.Convert.ToDecimal(NoItem);
                this[Num] = value;
            }
        }
        
        public FilterMode this[decimal Num]
        {
			get
			{

                decimal StartNum  = GetStartNum();
                decimal EndNum    = GetEndNum();

                // Both bounds are inclusive.
                if (Num >= StartNum && Num <= EndNum)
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
				
                // The resolved bounds are frozen first, so the edit starts from the range in
                // effect. For example, Superieur0 becomes the interval from 0 to 1,000,000,000.
                _PStartNum = GetStartNum();
                _PEndNum   = GetEndNum();

                _NumMode = FilterNumData.Intervalle;

                if (value == FilterMode.Include)
                {
                    // An include widens only the side that Num falls outside. For example, 0 to
                    // 100 with 150 included becomes 0 to 150.
                    if (Num < _PStartNum || Num > _PEndNum)
                    {
                        if (Num < _PStartNum)
                        {
                            _PStartNum = Num;
                        }
                        else
                        {
                            _PEndNum = Num;
                        }
                    }
                }
                else
                {                        
                    // An exclude inside the range moves the start up to Num. For example, 0 to 100
                    // with 40 excluded becomes 40 to 100.
                    if (Num >= _PStartNum && Num <= _PEndNum)
                    {
                        _PStartNum = Num;
                    }
                }
			}
        }

        public override void ExcludeAll()
        {
            // A start above the end leaves an empty interval, so the indexer excludes every value.
            _NumMode    = FilterNumData.Intervalle;
            _PStartNum  = MaxNum;
            _PEndNum    = MinNum;
        }
        public override bool HaveActiveFilter()
        {
            return _NumMode != FilterNumData.NoFilter;
        }
        public override void IncludeAll()
        {
            // Only the mode changes. The stored bounds are kept for a later switch back to
            // Intervalle.
            _NumMode = FilterNumData.NoFilter;
        }
        #region Implementation de IFilter
        public override void ToXML(string CategoryID, System.Xml.XmlWriter Writer)
        {
            // Stores the raw bounds, not the resolved ones, so the sentinels are not written
            // unless they were stored.
            Writer.WriteStartElement(CategoryID);
            // The attribute is named "dmode" even for the number mode, to match DateFilter's XML
            // layout.
            Writer.WriteAttributeString("imode", Convert.ToString(InterpretMode));
            Writer.WriteAttributeString("dmode", Convert.ToString(_NumMode));
            Writer.WriteAttributeString("pstart", StringSQL.FormatSQLDecimal(_PStartNum));
            Writer.WriteAttributeString("pend", StringSQL.FormatSQLDecimal(_PEndNum));
            Writer.WriteEndElement();
	    }
        public override void LoadFromXML(XmlNode FilterNode)
        {
            // A missing "dmode" attribute means no filter.
            _NumMode = FilterNumData.NoFilter;
			// Attributes that are missing keep the fields' current values, and names other than
			// these four are ignored.
			foreach(System.Xml.XmlAttribute attr in FilterNode.Attributes) 
			{
				if(attr.LocalName=="imode")
				{
					InterpretMode = (FilterMode)Enum.Parse(typeof(FilterMode),attr.InnerText);
				}
				else if(attr.LocalName=="dmode")
				{
					_NumMode=(FilterNumData)Enum.Parse(typeof(FilterNumData),attr.InnerText);
				}
				else if(attr.LocalName=="pstart")
				{
                    _PStartNum = StringSQL.SQLToDecimal(attr.InnerText);
				}
				else if(attr.LocalName=="pend")
				{
                    _PEndNum = StringSQL.SQLToDecimal(attr.InnerText);
				}
			}
        }
        #endregion
        protected override FilterMode GetBestQueryMethod(SQLExtractedCategory Category)
        {
            // Numbers are always queried by keeping the matching rows.
            return FilterMode.Include;
        }
        /// <summary>
        /// Returns false when there is no filter. Values are quoted as SQL literals.
        /// </summary>
        public override bool GenerateSQL(StringBuilder SQLBuilder, SQLExtractedCategory SQLCategory, bool ForceSauvegarde)
        {
            decimal StartNum = GetStartNum();
            decimal EndNum = GetEndNum();

            if (_NumMode == FilterNumData.NoFilter)
            {
                return false;
            }
            else
            {
                // Include with Superieur0 gives (col>'start' AND col<='end'), where start is the
                // literal for 0 and end is the literal for MaxNum.
                SQLBuilder.Append("(");
                if (InterpretMode == FilterMode.Include)    //soit on garde
                {
                    SQLBuilder.Append(SQLCategory.SQLQualifiedName);
                    // Superieur0 is strictly positive and Inferieur0 strictly negative, so zero is
                    // excluded by the strict operator.
                    if (_NumMode == FilterNumData.Superieur0)
                    {
                        SQLBuilder.Append(">");
                    }
                    else
                    {
                        SQLBuilder.Append(">=");
                    }

                    SQLBuilder.Append("'");
                    SQLBuilder.Append(StringSQL.FormatSQLDecimal(StartNum));
                    SQLBuilder.Append("' AND ");
                    SQLBuilder.Append(SQLCategory.SQLQualifiedName);

                    if (_NumMode == FilterNumData.Inferieur0)
                    {
                        SQLBuilder.Append("<");     
                    }
                    else
                    {
                        SQLBuilder.Append("<=");
                    }
                    
                    SQLBuilder.Append("'");
                    SQLBuilder.Append(StringSQL.FormatSQLDecimal(EndNum));
                    SQLBuilder.Append("'");
                }
                else
                {
                    // Exclude writes the complement by reversing each operator. With Superieur0 it
                    // keeps values at or below zero or above MaxNum. With Inferieur0 it keeps
                    // values below MinNum or at or above zero.
                    SQLBuilder.Append(SQLCategory.SQLQualifiedName);

                    if (_NumMode == FilterNumData.Superieur0)
                    {
                        SQLBuilder.Append("<=");
                    }
                    else
                    {
                        SQLBuilder.Append("<");
                    }

                    SQLBuilder.Append("'");
                    SQLBuilder.Append(StringSQL.FormatSQLDecimal(StartNum));
                    SQLBuilder.Append("' OR ");
                    SQLBuilder.Append(SQLCategory.SQLQualifiedName);

                    if (_NumMode == FilterNumData.Inferieur0)
                    {
                        SQLBuilder.Append(">=");
                    }
                    else
                    {
                        SQLBuilder.Append(">");
                    }

                    SQLBuilder.Append("'");
                    SQLBuilder.Append(StringSQL.FormatSQLDecimal(EndNum));
                    SQLBuilder.Append("'");
                }
                SQLBuilder.Append(")");
                return true;
            }
        }


        public override string GetTextualRepresentation(CultureInfo Culture, ExtractCategory Category, TemplateObjet.ParamsControl.ParamsValues UserParam)
        {
            decimal StartNum = GetStartNum();
            decimal EndNum = GetEndNum();

            // NumMode reads the same field as _NumMode.
            switch (NumMode)
            {
                case FilterNumData.NoFilter:
                case FilterNumData.Intervalle:
                     if (_NumMode == FilterNumData.NoFilter)
                     {
                        return "";
                     }
                     else
                     {
                         if (InterpretMode == FilterMode.Include)
                         {
                             return LoadPack.StringLangFormat(Culture, "seules les données comprises entre le {0} et le {1} (inclus) sont prises en compte", StartNum.ToString(), EndNum.ToString());
                         }
                         else
                         {
                             return LoadPack.StringLangFormat(Culture, "les données comprises entre le {0} et le {1} inclus ne sont pas prises en compte", StartNum.ToString(), EndNum.ToString());
                         }
                    }
                // This text is given EndNum, which is the stored upper bound in Inferieur mode, not
                // the lower sentinel.
                case FilterNumData.Inferieur:
                    // The one-sided modes do not check InterpretMode; they are always described as
                    // the values that are kept.
                    return LoadPack.StringLangFormat(Culture, "seules les données inférieures ou égales à {0} sont prises en compte" , EndNum);
                case FilterNumData.Inferieur0:
                    // Inferieur0 and Superieur0 are worded as the values left out, and no number
                    // is passed.
                    return LoadPack.StringLangFormat(Culture, "les données supérieures ou égales à 0 ne sont pas prises en compte");
                case FilterNumData.Superieur:
                    return LoadPack.StringLangFormat(Culture, "seules les données supérieures ou égales à {0} sont prises en compte", StartNum);
                case FilterNumData.Superieur0:
                    return LoadPack.StringLangFormat(Culture, "les données inférieures ou égales à 0 ne sont pas prises en compte");
                default:

                     // Any other mode shows its enum description. Unlike DateFilter, no bounds are
                     // added to the text.
                     if (InterpretMode == FilterMode.Include)
                     {
                         return LoadPack.StringLangFormat(Culture, "seules les données de «{0}» sont prises en compte", EnumDescription.ReturnDescription(NumMode));
                     }
                     else
                     {
                         return LoadPack.StringLangFormat(Culture, "les données de «{0}» inclus ne sont pas prises en compte", EnumDescription.ReturnDescription(NumMode));
                     }
            }
        }

    }
}
