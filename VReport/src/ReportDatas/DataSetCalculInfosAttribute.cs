using System;
using System.Data;
using System.Xml.Serialization;
using LoadResources;
using DynamicCodes;
using System.Reflection;

namespace VReport.ReportDatas
{
	// -------------------------------------
	// Classe permettant de specifier les informations de calcul d'une autre colonne du dataset
	public class DataSetCalculInfosAttribute : Attribute
	{
		// -----------------------------
		// Enumeration
		public enum DataSetCalculMethod
		{
			/// <summary>
			/// Values used by the attribute constructor to say whether a recalculation starts from
			/// the grand total or from the level above.
			/// </summary>
			FromTotal	= 0,
			FromLevel	= 1
		};

		// -----------------------------
		// Variables de classes
		public readonly DataSetCalculInfosAttribute.DataSetCalculMethod Method;
		/// <summary>
		/// Must name a DataSetCalcul subtype with a public constructor taking (DataSet,
		/// ColumnParameter), as CreateDataSetCalcul requires.
		/// </summary>
		public readonly Type CalculType;

		// -----------------------------
		/// <summary>
		/// Constructeur initialisant l'attribut
		/// </summary>
		/// <param name="CalculType">Type de la classe permettant de calculer le resultat</param>
		/// <param name="Method">Methode utilisee pour le recalcul des valeurs : depuis le total general ou depuis le niveau superieur</param>
		public DataSetCalculInfosAttribute(Type CalculType, DataSetCalculInfosAttribute.DataSetCalculMethod Method)
		{
			this.CalculType = CalculType;
			this.Method = Method;
		}

		// -----------------------------
		/// <summary>
		/// Methode effectuant la creation de l'instance de la classe DataSetCalcul representee par CalculType
		/// </summary>
		/// <param name="set">Jeu de donnees du rapport</param>
		/// <param name="column">Colonne concernee par le calcul</param>
		/// <returns>l'objet DataSetCalcul</returns>
		public DataSetCalcul CreateDataSetCalcul(DataSet set, global::VReport.Configuration.ColumnParameter column)
		{
			// Activator picks the constructor matching a DataSet and a ColumnParameter; if
			// CalculType has none, the call throws at run time instead of at compile time.
			return (DataSetCalcul)Activator.CreateInstance(this.CalculType, new object[] { set, column });
		}

		// -----------------------------
		/// <summary>
		/// Methode statique permettant de renvoyer l'attribut DataSetCalculInfos decrivant la valeur enumeree passee en parametre
		/// </summary>
		/// <param name="value">Valeur enumeree a decrire</param>
		/// <returns>Renvoi l'attribut, ou null s'il n'existe pas</returns>
		public static DataSetCalculInfosAttribute ReturnAttribute(object value)
		{
			try {
				// Looks up the enum member's field by its name, so a value with no named member,
				// or a combined flag value, yields no field.
				FieldInfo fi = value.GetType().GetField(Enum.GetName(value.GetType(), value));
				// A member without this attribute gives an empty array here, and the catch turns
				// that into a null result.
				return ((DataSetCalculInfosAttribute)(fi.GetCustomAttributes(typeof(DataSetCalculInfosAttribute), false)[0]));
			} catch { return null; }
		}
	}
}
