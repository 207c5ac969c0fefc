/*
 * Field subclass whose typed constructors turn int, long, decimal, double, DateTime and bool
 * values into the string form that Field stores, so callers do not have to convert values
 * themselves.
 */
using System;
using RepGestionSQL;
using RepCommon;
using TemplateObjet;
using JaldaNex;
using LoadResources;

namespace RepGestionBase.Replication
{
    [Serializable]
    public class UField : Field
    {
        public UField() : base() { }
        public UField(string champ, string value)
            : base(champ, value)
        {
        }

        /// <summary>
        /// Create a field and change its value to lower case.
        /// </summary>
        public static UField FieldToLower(string champ, string value)
        {
            // value must not be null; ToLower uses the current culture.
            return new RepGestionBase.Replication.UField(champ, value.ToLower());
        }
        public UField(string champ, int value) : this(champ, value.ToString()) { }
        public UField(string champ, long value) : this(champ, value.ToString()) { }
        /// <summary>
        /// Decimal, double and DateTime go through the StringSQL formatters, while int, long and
        /// bool use plain ToString.
        /// </summary>
        public UField(string champ, decimal value) : this(champ, StringSQL.FormatSQLDecimal(value)) { }
        public UField(string champ, double value) : this(champ, StringSQL.FormatSQLDouble(value)) { }
        public UField(string champ, DateTime value) : this(champ, StringSQL.FormatSQLDate(value)) { }
        public UField(string champ, bool value) : this(champ, value.ToString()) { }
    }
}
