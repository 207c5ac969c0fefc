/*
 * Holds a report element's text color, background color and font style, and writes the two colors
 * to XML as strings through the Color type converter. It also declares an attribute put on enum
 * members to describe how a relative operation behaves, which is read back by reflection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;

namespace VReport.Configuration
{
	[Serializable]
	public class ElementStyle
	{
		/// <summary>
		/// Left out of XML; StrTextColor carries this value as a string instead, and StrBackColor
		/// does the same for BackColor.
		/// </summary>
		[XmlIgnore]
		public System.Drawing.Color TextColor = System.Drawing.Color.Black;
		[XmlIgnore]
		public System.Drawing.Color BackColor = System.Drawing.Color.White;

		public System.Drawing.FontStyle TextStyle;

		/// <summary>
		/// Transforme une couleur en chaine de caracteres
		/// </summary>
		/// <param name="Color">Couleur a transformer</param>
		/// <returns>Renvoi la couleur transformee</returns>
		private string ColorToString(System.Drawing.Color Color)
		{
			return TypeDescriptor.GetConverter(typeof(System.Drawing.Color)).ConvertToString(Color);
		}

		/// <summary>
		/// Transforme une chaine de caractere en couleur
		/// </summary>
		/// <param name="Color">Couleur a transformer</param>
		/// <returns>Renvoi la couleur transformee</returns>
		private System.Drawing.Color StringToColor(string Color)
		{
			return (System.Drawing.Color)TypeDescriptor.GetConverter(typeof(System.Drawing.Color)).ConvertFromString(Color);
		}

		/// <summary>
		/// XmlSerializer reads and writes this public string, and setting it parses the text back
		/// into TextColor through StringToColor.
		/// </summary>
		public string StrTextColor
		{
			set { this.TextColor = this.StringToColor(value); }
			get { return this.ColorToString(this.TextColor); }
		}

		public string StrBackColor
		{
			set { this.BackColor = this.StringToColor(value); }
			get { return this.ColorToString(this.BackColor); }
		}

		/// <summary>
		/// True only when both colors and the font style are all equal. Style is dereferenced with
		/// no null check.
		/// </summary>
		public bool IsSame(ElementStyle Style)
		{
			if (this.TextColor == Style.TextColor && this.BackColor == Style.BackColor && this.TextStyle == Style.TextStyle)
				return true;
			return false;
		}
	}

	public class ReportRelativeOpComportementAttribute : Attribute
	{
		public bool NeedOriginalDataBackup;
		public bool IsPercentage;
		public bool IsDataDiff;

		public ReportRelativeOpComportementAttribute(bool NeedOrignalDataBackup, bool IsPercentage, bool IsDataDiff)
		{
			this.NeedOriginalDataBackup = NeedOrignalDataBackup;
			this.IsPercentage = IsPercentage;
			this.IsDataDiff = IsDataDiff;
		}

		/// <summary>
		/// Takes the enum member named by value and returns the first ReportRelativeOpComportement
		/// on it. A member without the attribute (empty array index) or a value naming no member
		/// (GetName returns null, GetField throws) is caught and gives null.
		/// </summary>
		public static ReportRelativeOpComportementAttribute ReturnAttribute(object value)
		{
			try {
				System.Reflection.FieldInfo fi = value.GetType().GetField(Enum.GetName(value.GetType(), value));
				return ((ReportRelativeOpComportementAttribute)(fi.GetCustomAttributes(typeof(ReportRelativeOpComportementAttribute), false)[0]));
			} catch { return null; }
		}
	}
}
