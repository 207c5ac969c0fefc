using System;

using LoadResources;
using PdfSharp.Drawing;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using VReport.Constantes;
using VReport.Formaters.PrintableUtils;

using VReport.Formaters;
using VReport.Configuration;
namespace EditionsSpec.Etiquettes
{
	/// <summary>
	/// Attributs donnant l'assoc enum => SQLStatement de sorting
	/// </summary>
	public class SortEtiquettesSimpleAttribute : Attribute
	{
		public readonly string SQLFieldToSort;

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="Field">La chaine à mettre</param>
		public SortEtiquettesSimpleAttribute(string Field)
		{
			SQLFieldToSort = Field;
		}

		/// <summary>
		/// Retourne l'attribut associé à VReportSortModes
		/// </summary>
		/// <param name="value">Le Tri</param>
		/// <returns>L'attribut associé</returns>
		public static SortEtiquettesSimpleAttribute ReturnAttribute(object value)
		{
			//try best various
			try
			{
				// Reads the attribute declared on the enum member matching value; a value that is
				// not a named member makes this throw and go to the fallback.
				System.Reflection.FieldInfo F = value.GetType().GetField(Enum.GetName(value.GetType(), value));
				return (SortEtiquettesSimpleAttribute)F.GetCustomAttributes(typeof(SortEtiquettesSimpleAttribute), false)[0];
			}
			catch
			{
				try
				{
					// Fallback: uses the first field of a SortEtiquettesAttribute on the same
					// member; returns null if neither attribute is found.
					System.Reflection.FieldInfo F = value.GetType().GetField(Enum.GetName(value.GetType(), value));
					SortEtiquettesAttribute A = (SortEtiquettesAttribute)F.GetCustomAttributes(typeof(SortEtiquettesAttribute), false)[0];
					return new SortEtiquettesSimpleAttribute(A.SQLFieldToSort[0]);
				}
				catch
				{
					return null;
				}
			}
		}
	}

	/// <summary>
	/// Attributs donnant l'assoc enum => SQLStatement de sorting
	/// </summary>
	public class SortEtiquettesAttribute : Attribute
	{
		public readonly string[] SQLFieldToSort;

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="Field">La chaine à mettre</param>
		public SortEtiquettesAttribute(params string[] Field)
		{
			SQLFieldToSort = Field;
		}

		/// <summary>
		/// Retourne l'attribut associé à VReportSortModes
		/// </summary>
		/// <param name="value">Le Tri</param>
		/// <returns>L'attribut associé</returns>
		public static SortEtiquettesAttribute ReturnAttribute(object value)
		{
			//try best various
			try
			{
				// Returns null rather than throwing when value is not an enum member or has no
				// such attribute.
				System.Reflection.FieldInfo F = value.GetType().GetField(Enum.GetName(value.GetType(), value));
				return (SortEtiquettesAttribute)F.GetCustomAttributes(typeof(SortEtiquettesAttribute), false)[0];
			}
			catch
			{
				return null;
			}
		}
	}
}
