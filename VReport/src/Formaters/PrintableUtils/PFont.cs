using System.Drawing;

using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace VReport.Formaters.PrintableUtils
{
  /// <summary>
  /// Cet objet permet de décrire la police de façon plus légère qu'en utilisant un objet Font de GDI+
  /// </summary>
  public struct PFont
  {
    /// <summary>
    /// Le nom de la police
    /// </summary>
    public string Name;
    /// <summary>
    /// La taille de la police
    /// </summary>
    public double Size;
    /// <summary>
    /// Le style de la police
    /// </summary>
    public XFontStyle Style;

    /// <summary>
    /// Indique si le PFont de paramètre possède les mêmes propriétés
    /// </summary>
    /// <param name="f2">Le PFOnt à tester</param>
    /// <returns>Vrai si les PFont sont identiques</returns>
    public bool Equals(PFont f2)
    {
      // Size is compared exactly as a double, so 10.0 and 10.000001 count as different fonts.
      if (f2.Name == this.Name && f2.Size == this.Size && f2.Style == this.Style)
        return true;
      else
        return false;
    }

    /// <summary>
    /// Retourne la PFont neutre
    /// </summary>
    public static readonly PFont None = new PFont("", 0, FontStyle.Regular);

    /// <summary>
    /// The GDI+ FontStyle is converted to XFontStyle, so PFont always stores the PdfSharp style.
    /// </summary>
    public PFont(string Name, double Size, FontStyle FStyle)
    {
      this.Name = Name;
      this.Size = Size;
      this.Style = PFontModifier.WrapStyle(FStyle);
    }

    public PFont(string Name, double Size, XFontStyle FStyle)
    {
      this.Name = Name;
      this.Size = Size;
      this.Style = FStyle;
    }
    
    /// <summary>
    /// Indique si PFont est égale à PFont.None
    /// </summary>
    /// <returns>Vrai si PFont est égale à PFont.None</returns>
    public bool IsNull()
    {
      // Style is ignored here, so an empty name with size 0 counts as None whatever its style.
      return this.Size == 0 && this.Name == "";
    }

    /// <summary>
    /// Ajoute un style à la police courante
    /// </summary>
    /// <param name="VariantStyle">Le style à ajouter</param>
    /// <returns>La nouvelle variante</returns>
    public PFont AddStyle(XFontStyle VariantStyle)
    {
      // The styles are combined with OR. For example, Bold added to Italic gives BoldItalic. Since
      // PFont is a struct, the current value is left unchanged.
      return new PFont(Name, Size, Style | VariantStyle);
    }

    /// <summary>
    /// Retourne la variante de la police avec un style modifié
    /// </summary>
    /// <param name="VariantStyle">Le style à appliquer</param>
    /// <returns>La PFont modifiée</returns>
    public PFont Variant(XFontStyle VariantStyle)
    {
      // Unlike AddStyle, this replaces the whole style, so Variant(Regular) removes bold and
      // italic.
      return new PFont(Name, Size, VariantStyle);
    }

    public PFont Variant(FontStyle VariantStyle)
    {
      return Variant(PFontModifier.WrapStyle(VariantStyle));
    }
  }
}
