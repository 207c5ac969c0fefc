/*
 * Field holds one lowercased column name and its value as text, and is serialized to XML as
 * attribute C and element V. The typed constructors turn numbers, dates and booleans into strings
 * through the string constructor, which also swaps backslashes for forward slashes. SafeValue then
 * renders the value as an SQL literal, or as a comparison when it is used in a condition.
 */
using System;
using RepCommon;
using System.Xml.Serialization;
using System.Data;
using System.ComponentModel;

namespace RepGestionBase.Replication
{
	[Serializable]
	public class Field : TChamp
	{
		[XmlAttribute("C")]
		public string Champ = "";
		[XmlElement("V")]
		[DefaultValue("")]
		public string Value = "";

		public Field()
		{
		}

		public Field(string champ, string value)
		{
			// Names are stored in lowercase, so lookups by name should use lowercase.
			Champ = champ.ToLower();
			// A null value is kept as null and later rendered as SQL null.
			if (value != null)
			{
				//Attrape les / changés par SQL server...
				Value = value.Replace('\\', '/');
			}
			else
				Value = value;
		}

		public static Field FieldToLower(string champ, string value)
		{
			// value must not be null here, since it is lowercased before the constructor runs.
			return new Field(champ, value.ToLower());
		}

		public Field(string champ, int value)
			: this(champ, value.ToString())
		{
		}

		public Field(string champ, long value)
			: this(champ, value.ToString())
		{
		}

		public Field(string champ, decimal value)
			: this(champ, StringSQL.FormatSQLDecimal(value))
		{
		}

		public Field(string champ, double value)
			: this(champ, StringSQL.FormatSQLDouble(value))
		{
		}

		/// <summary>
		/// DateTime.MinValue is stored as the "%nil%" marker, so SafeValue writes null instead of a
		/// date.
		/// </summary>
		public Field(string champ, DateTime value)
			: this(champ, value != DateTime.MinValue ? StringSQL.FormatSQLDate(value) : "%nil%")
		{
		}

		public Field(string champ, bool value)
			: this(champ, value.ToString())
		{
		}

		public virtual string SafeValue(RepEnvironment Environment, IDbConnection SqlConnection, bool Condition)
		{
			// Both null and "%nil%" mean SQL null; with Condition true the result is " is null",
			// for use in a WHERE clause.
			if (Value == null || Value == "%nil%")
			{
				if (Condition)
					return " is null";
				else
					return "null";
			}
			//*** *** Pour l'instant ça marche uniquement si le serveur de sql...
			if (Value == "%now%")
			{
				if (Condition)
					return "= now()";
				else
					return "now()";
			}
			// Other values are escaped with AddSlash and quoted, so "abc" with Condition true
			// gives "= 'abc'".
			if (Condition)
				return string.Format("= '{0}'", StringSQL.AddSlash(Value));
			else
				return string.Format("'{0}'", StringSQL.AddSlash(Value));
		}

		[XmlIgnore]
		public string Reference
		{
			get
			{
				return Champ;
			}
		}

		public override string ToString()
		{
			return "(" + Champ + " = " + Value + ")";
		}

		public bool IsRef()
		{
			// The value counts as unset when it is null, empty, "%nil%" or "0".
			return Value == null || Value == "" || Value == "%nil%" || Value == "0";
		}
	}
}
