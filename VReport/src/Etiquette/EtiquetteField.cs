namespace VReport.Etiquette
{
  using LoadResources;
  using PdfSharp.Drawing;
  using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
  using RepCommon;
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Globalization;
  using System.IO;
  using System.Xml.Serialization;
  using TemplateObjet;
  using TemplateObjet.Interfaces;
  using global::VReport.Constantes;

  /// <summary>
  /// Represente une zone d'affichage d'un texte ou d'une image sur un emplacement de l'étiquette
  /// </summary>
  [Serializable]
    public class EtiquetteField : IObjectDesignable
  {
    static EtiquetteField() { Utilitaires.MachineFontResolver.Register(); }
        #region "Attributs"

    [NonSerialized]
        [XmlIgnore]
        public int ID;

    /// <summary>
    ///  Césure automatique du texte
    /// </summary>
    public bool AutoCesure;

    /// <summary>
    /// Nom du l'étiquette
    /// </summary>
    public string Name = "";

    /// <summary>
    /// Définition	de la zone
    /// </summary>
    public RectangleF Bounds = new RectangleF();

    /// <summary>
    /// Police de caractères utilisée lors du rendu
    /// </summary>
    [NonSerialized]
    [XmlIgnore]
    [NonClone]
    public XFont Font = new XFont("arial", 10);

    /// <summary>
    /// Alignement du texte horizontalement
    /// </summary>
    public XStringAlignment Alignment = XStringAlignment.Center;

    /// <summary>
    /// Alignement du texte verticalement
    /// </summary>
    public XLineAlignment LineAlignment = XLineAlignment.Center;

    /// <summary>
    /// Mode de formatage du texte
    /// </summary>
    public ReportLibFormat LibFormat = ReportLibFormat.Longest;

    /// <summary>
    /// Mode de formatage des nombres avec l'indication du symbole monétaire
    /// </summary>
    public EtiquetteMoneyMode Symbole;

    /// <summary>
    /// Transformation appliqué au texte (Upper, Lower, None)
    /// </summary>
    public TextTransformations TextTransformation;

    /// <summary>
    /// Couleur1 de l'arriere plan
    /// </summary>
    [NonSerialized]
    [XmlIgnore]
    [NonClone]
    public XColor BackColor1 = XColors.Transparent;

    /// <summary>
    /// Couleur2 de l'arriere plan
    /// </summary>
    [NonSerialized]
    [XmlIgnore]
    [NonClone]
    public XColor BackColor2 = XColors.Transparent;

    /// <summary>
    /// Mode de degradé
    /// </summary>
    public XLinearGradientMode BackColorDegradeMode = XLinearGradientMode.BackwardDiagonal;

    /// <summary>
    /// Couleur1 du texte
    /// </summary>
    [NonSerialized]
    [XmlIgnore]
    [NonClone]
    public XColor ForeColor1 = XColors.Black;

    /// <summary>
    /// Couleur2 du texte
    /// </summary>
    [NonSerialized]
    [XmlIgnore]
    [NonClone]
    public XColor ForeColor2 = XColors.Black;

    /// <summary>
    /// Mode de degradé
    /// </summary>
    public XLinearGradientMode ForeColorDegradeMode = XLinearGradientMode.BackwardDiagonal;

    /// <summary>
    /// Couleur1 de la bordure
    /// </summary>
    [NonSerialized]
    [XmlIgnore]
    [NonClone]
    public XColor FrameColor1 = XColors.Black;

    /// <summary>
    /// Couleur2 de la bordure
    /// </summary>
    [NonSerialized]
    [XmlIgnore]
    [NonClone]
    public XColor FrameColor2 = XColors.Black;

    /// <summary>
    /// Mode de degradé
    /// </summary>
    public XLinearGradientMode FrameColorDegradeMode = XLinearGradientMode.BackwardDiagonal;

    /// <summary>
    /// Dessiner une ombre
    /// </summary>
    public bool TxtShadow;

    /// <summary>
    /// Épaisseur de la bordure
    /// </summary>
    public float FrameWidth;

    /// <summary>
    /// Représente l'angle de rotation de l'élément graphique sur l'étiquette
    /// </summary>
    public float Orientation;

    /// <summary>
    /// Ordre de la zone dans les collections
    /// </summary>
    public int Order;

    public bool KeepArticleRef;

    /// <summary>
    /// Identifiant unique
    /// </summary>
    public string FieldUID = LoadPack.Translate("Modifier");

    /// <summary>
    /// Identifiants unique des librairies associés
    /// </summary>
    public string FieldUIDLibs = "";

    [NonClone]
    protected XBrush BrushBack;

    [NonClone]
    protected XBrush BrushFore;

    [NonClone]
    protected XBrush BrushShadow;

    [NonClone]
    protected XPen PenFrame;

    [NonClone]
    protected XStringFormat TxtAlignement;
    #endregion

    /// <summary>
    /// On peut obtenir ou fixer l'attribut Font correspondant à une chaine de caractère
    /// </summary>
    public string Police
    {
      get
      {
        string[] arrStrings = new string[5] { this.Font.FontFamily.Name, ";", Convert.ToString(this.Font.Size, CultureInfo.InvariantCulture), ";", this.Font.Style.ToString() };
        return string.Concat(arrStrings);
      }
      set
      {
        string[] strings = value.Split(';');
        // Expects "name;size;style" with an invariant-culture size, as produced by the getter.
        // Fewer than three parts or a bad style name throws.
        this.Font = new XFont(strings[0], Convert.ToDouble(strings[1], CultureInfo.InvariantCulture), (XFontStyle)Enum.Parse(typeof(XFontStyle), strings[2]));
      }
    }

    /// <summary>
    /// On peut obtenir ou fixer l'attribut ForeColor1 correspondant à une chaine de caractère
    /// </summary>
    public string ColorFore1
    {
      get { return this.ForeColor1.RgbCmykG; }
      set { this.ForeColor1.RgbCmykG = value; }
    }

    /// <summary>
    /// On peut obtenir ou fixer l'attribut ForeColor2 correspondant à une chaine de caractère
    /// </summary>
    public string ColorFore2
    {
      get { return this.ForeColor2.RgbCmykG; }
      set { this.ForeColor2.RgbCmykG = value; }
    }

    /// <summary>
    /// On peut obtenir ou fixer l'attribut FrameColor1 correspondant à une chaine de caractère
    /// </summary>
    public string ColorFrame1
    {
      get { return this.FrameColor1.RgbCmykG; }
      set { this.FrameColor1.RgbCmykG = value; }
    }

    /// <summary>
    /// On peut obtenir ou fixer l'attribut FrameColor2 correspondant à une chaine de caractère
    /// </summary>
    public string ColorFrame2
    {
      get { return this.FrameColor2.RgbCmykG; }
      set { this.FrameColor2.RgbCmykG = value; }
    }
	
	
	/// <summary>
    /// On peut obtenir ou fixer l'attribut BackColor1 correspondant à une chaine de caractère
    /// </summary>
    public string ColorBack1
    {
      get { return this.BackColor1.RgbCmykG; }
      set { this.BackColor1.RgbCmykG = value; }
    }

    /// <summary>
    /// On peut obtenir ou fixer l'attribut BackColor2 correspondant à une chaine de caractère
    /// </summary>
    public string ColorBack2
    {
      get { return this.BackColor2.RgbCmykG; }
      set { this.BackColor2.RgbCmykG = value; }
    }	

    public EtiquetteField()
    {

    }

    /// <summary>
    /// Fixe les dimensions en millimètre à partir de dimensions en points
    /// </summary>
    public void SetBoundsInPoint(RectangleF NewBounds)
    {
      // Bounds are stored in millimetres; the rendering code converts them back to page units.
      this.Bounds = new RectangleF((float)XUnit.FromPoint(NewBounds.X).Millimeter
                                  , (float)XUnit.FromPoint(NewBounds.Y).Millimeter
                                  , (float)XUnit.FromPoint(NewBounds.Width).Millimeter
                                  , (float)XUnit.FromPoint(NewBounds.Height).Millimeter);
    }

    /// <summary>
    /// Retourne les dimensions en point à partir de dimensions en millimètre
    /// </summary>
    public RectangleF GetBoundsInPoint()
    {
      XUnit UnitX = XUnit.FromMillimeter(this.Bounds.X);
      return new RectangleF((float)UnitX.Point
                           , (float)XUnit.FromMillimeter(this.Bounds.Y).Point
                           , (float)XUnit.FromMillimeter(this.Bounds.Width).Point
                           , (float)XUnit.FromMillimeter(this.Bounds.Height).Point);
    }

    /// <summary>
    /// Tri des champs d'une étiquette
    /// </summary>
    public static int OrderSorter(EtiquetteField entry1, EtiquetteField entry2)
    {
      if (entry1.Order > entry2.Order)
        return 1;
      else if (entry1.Order < entry2.Order)
        return -1;
      else
        return 0;
    }

    /// <summary>
    /// Initialisation du rendu
    /// </summary>
    public void BeginRender()
    {
      // A tenth of FrameWidth is used both as the pen width and as the margin around the gradient
      // rectangle.
      float Maring = this.FrameWidth / 10;
      XRect Rect = new XRect(0 - Maring, 0 - Maring, this.Bounds.Width + Maring * 2, this.Bounds.Height + Maring * 2);

      // Fond
      if (this.BackColor1 != XColors.Transparent || this.BackColor2 != XColors.Transparent)
      {
        // Identical colours give a solid brush; otherwise a linear gradient is built over the
        // field's size with the origin at 0,0.
        if (this.BackColor1 == this.BackColor2)
          this.BrushBack = new XSolidBrush(this.BackColor1);
        else
          this.BrushBack = new XLinearGradientBrush(Rect, this.BackColor1, this.BackColor2, this.BackColorDegradeMode);
      }

      // Texte
      if (this.ForeColor1 != XColors.Transparent || this.ForeColor2 != XColors.Transparent)
      {
        if (this.ForeColor1 == this.ForeColor2)
          this.BrushFore = new XSolidBrush(this.ForeColor1);
        else
          this.BrushFore = new XLinearGradientBrush(Rect, this.ForeColor1, this.ForeColor2, this.ForeColorDegradeMode);
      }

      // Bord
      if (this.FrameColor1 != XColors.Transparent || this.FrameColor2 != XColors.Transparent)
      {
        // Only FrameColor1 is used for the pen; FrameColor2 only decides whether a frame is drawn
        // at all.
        this.PenFrame = new XPen(this.FrameColor1, Maring);
      }
      else
      {
        this.PenFrame = null;
      }

      // Ombre ; brush interne seulement
      this.BrushShadow = new XLinearGradientBrush(Rect, XColors.White, XColors.Black, XLinearGradientMode.Vertical);

      // Alignement du texte
      this.TxtAlignement = new XStringFormat();
      this.TxtAlignement.Alignment = this.Alignment;
      this.TxtAlignement.LineAlignment = this.LineAlignment;
    }

    /// <summary>
    /// Termine le rendu
    /// </summary>
    public void EndRender()
    {
      this.BrushBack = null;
      this.BrushFore = null;
      this.PenFrame = null;
      this.TxtAlignement = null;
    }

    /// <summary>
    /// Convert a millimeter unit (XUnit) to 1/72 inch unit (XGraphicsUnit) depending on the current page unit & kind
    /// </summary>
    public double ConvertMM2ToGraphicsUnit(XGraphics Graphics, double Value)
    {
      XUnit Unit = XUnit.FromMillimeter(Value);
      Unit.ConvertType(Graphics.PageUnit);
      return Unit.Value;
    }

    /// <summary>
    /// Cesure des mots
    /// </summary>
    private void _AutoCesure(List<string> Lines, String NewLine, XGraphics Renderer, XFont font, XRect bounds, XStringFormat format)
    {
      // Starts from the whole line and shrinks until the prefix plus a spare "i" fits the width,
      // stopping after a break character so that character stays on the current line.
      int iWidth = NewLine.Length; // start each measure at maximum visible
      if (iWidth == 0)
      {
        return; // if no text return
      }
      while (Renderer.MeasureString(NewLine.Substring(0, iWidth) + "i", font, format).Width > bounds.Width)
      {
        bool Searching = true;
        while (Searching)
        {
          iWidth--;
          // When no break point is found, the whole remainder is added unwrapped and the wrapping
          // stops; the line-drawing loop then truncates it with an ellipsis.
          if (iWidth <= 0)
          {
            Lines.Add(NewLine);
            return;
          }
          if (iWidth - 1 >= 0)
          {
            switch (NewLine[iWidth - 1])
            {
              case ' ':
              case '-':
              case '/':
              case '.':
              case ',':
              case ':':
              case '!':
              case '?':
              case '+':
              case '=':
              case ';':
                Searching = false;
                break;
            }
          }
        }
      }


      Lines.Add(NewLine.Substring(0, iWidth));
      if (NewLine.Length > iWidth)
      {
        // Each recursion consumes at least one character, so it always ends.
        _AutoCesure(Lines, NewLine.Substring(iWidth), Renderer, font, bounds, format); // recursive iterative algorithm            
      }
    }

    /// <summary>
    /// Dessiner un texte
    /// </summary>
    private void DrawString(XGraphics Renderer, string Txt, XFont font, XBrush brush, XRect bounds, XStringFormat format)
    {
      if (Txt == null || Txt == "")
      {
        return;
      }

      if (format == null)
      {
        format = XStringFormats.TopLeft;
      }

      // Both a newline and "|" start a new line; carriage returns are dropped.
      string[] Lines = Txt.Replace("\r", "").Split('\n', '|');
      if (this.AutoCesure)
      {
        List<string> LinesAutoCesure = new List<string>();
        foreach (var Line in Lines)
        {
          _AutoCesure(LinesAutoCesure, Line, Renderer, font, bounds, format);
        }
        Lines = LinesAutoCesure.ToArray();
      }
      // A single line is cut one character at a time and given an ellipsis until it fits; the loop
      // ends when the text is empty.
      if (Lines.Length == 1)
      {
        // Troncature du texte avec des points de suspension
        string NextTxt = Txt;
        while (Txt != "")
        {
          XSize NewSize = Renderer.MeasureString(NextTxt, font, format);
          if (NewSize.Width > bounds.Width)
          {
            Txt = Txt.Substring(0, Txt.Length - 1);
            NextTxt = Txt + "…";
            continue;
          }
          break;
        }
        Renderer.DrawString(NextTxt, font, brush, bounds, format);
      }
      else
      {
        // The line height is the height of "Wy", so every line uses the same pitch whatever
        // characters it holds.
        XSize TxtSize = Renderer.MeasureString("Wy", font);
        double dblSpBlank = TxtSize.Height;
        int Line = 0;
        int InitOffsetY = 0;
        if (format.LineAlignment == XLineAlignment.Center)
        {
          // Centring is done by hand over the whole block. When the block is taller than the box
          // the offset is clamped to 0, so the top lines are kept.
          InitOffsetY = (int)(bounds.Height - Lines.Length * dblSpBlank) / 2;
          if (InitOffsetY < 0)
            InitOffsetY = 0;
        }
        foreach (string szLine in Lines)
        {
          string TxtLine = szLine;
          string NextTxtLine = TxtLine;
          // Troncature du texte avec des points de suspension
          while (Renderer.MeasureString(NextTxtLine, font, format).Width > bounds.Width)
          {
            TxtLine = TxtLine.Substring(0, TxtLine.Length - 1);
            NextTxtLine = TxtLine + "…";
            if (TxtLine == "")
            {
              break;
            }
          }
          int OffsetY = (int)(bounds.Y + InitOffsetY + dblSpBlank * Line);
          // Lines that would spill past the bottom of the box are dropped, along with all lines
          // after them.
          if ((OffsetY + dblSpBlank) > (bounds.Y + bounds.Height))
          {
            break;
          }
          XRect LineRect = new XRect(bounds.X, OffsetY, bounds.Width, dblSpBlank);
          Renderer.DrawString(NextTxtLine, font, brush, LineRect, format);
          Line++;
        }
      }
    }

    /// <summary>
    /// Rendu d'un champ en mode PDF
    /// </summary>
    public void Render(XGraphics Graph, double X, double Y, object Value, bool DesignMode, ref Dictionary<string, Image> ImageBuffer)
    {
			// Translation and rotation are scoped to this field and undone in finally, so the next
			// field starts from an untouched transform.
			XGraphicsState State = Graph.Save();
			try
			{
				// The origin moves to the centre of the field so the Orientation rotation pivots
				// around it; Rect is then centred on 0,0.
				Graph.TranslateTransform(X + this.ConvertMM2ToGraphicsUnit(Graph, this.Bounds.X + (this.Bounds.Width / 2.0)), Y + this.ConvertMM2ToGraphicsUnit(Graph, this.Bounds.Y + (this.Bounds.Height / 2.0)));
				Graph.RotateTransform(this.Orientation);
				XRect Rect = new XRect(this.ConvertMM2ToGraphicsUnit(Graph, -this.Bounds.Width / 2.0), this.ConvertMM2ToGraphicsUnit(Graph, -this.Bounds.Height / 2.0), this.ConvertMM2ToGraphicsUnit(Graph, this.Bounds.Width), this.ConvertMM2ToGraphicsUnit(Graph, this.Bounds.Height));
				if (this.BrushBack != null)
					Graph.DrawRectangle(this.BrushBack, Rect);
				if (Value != null)
				{
					if (Value is Image)
					{
						try
						{
							SizeF ImgBestSize = StringSQL.ImgScale((Value as Image).Size, new SizeF((float)Rect.Width, (float)Rect.Height));
							double dblWidth;
							switch (this.Alignment)
							{
								case XStringAlignment.Far:
									dblWidth = Rect.Right - ImgBestSize.Width;
									break;
								case XStringAlignment.Near:
									dblWidth = Rect.Left;
									break;
								default:
									dblWidth = Rect.X + ((Rect.Width - ImgBestSize.Width) / 2.0);
									break;
							}
							double dblHeight;
							switch (this.LineAlignment)
							{
								case XLineAlignment.Far:
									dblHeight = Rect.Bottom - ImgBestSize.Height;
									break;
								case XLineAlignment.Near:
									dblHeight = Rect.Y;
									break;
								default:
									dblHeight = Rect.Y + ((Rect.Height - ImgBestSize.Height) / 2.0);
									break;
							}
							string ImgPath = "";
							// The buffer maps temp file paths to images, so an image already saved
							// is reloaded from its file rather than written again. The caller owns
							// these temp files.
							foreach (KeyValuePair<string, Image> Entry in ImageBuffer)
							{
								if (Entry.Value.Equals(Value as Image))
								{
									ImgPath = Entry.Key;
									break;
								}
							}
							XImage XImg = null;
							if (ImgPath != "")
							{
								XImg = XImage.FromFile(ImgPath);
							}
							else
							{
								string TmpFile = Path.GetTempFileName();
								(Value as Image).Save(TmpFile);
								ImageBuffer.Add(TmpFile, Value as Image);
								XImg = XImage.FromFile(TmpFile);
							}
							Graph.DrawImage(XImg, new XRect(dblWidth, dblHeight, ImgBestSize.Width, ImgBestSize.Height));
						}
						catch
						{
							// Image non affichable : rien n'est dessiné
						}
					}
					else
					{
						// A non-string value is shown only when a text brush exists. Without a
						// brush the value stays as it is, and the length check is skipped by
						// short-circuit.
						if (this.BrushFore != null && !(Value is String))
						{
							Value = Convert.ToString(Value);
						}
						if (this.BrushFore != null && (Value as String).Length > 0)
						{
							if (this.TxtShadow)
							{
								// The shadow is the same text in grey, offset by 0.1 mm and drawn
								// first so the real text covers it.
								this.DrawString(Graph, Value as String, this.Font,
								  new XSolidBrush(XColor.FromArgb(130, 130, 130)),
								  new XRect(Rect.X + this.ConvertMM2ToGraphicsUnit(Graph, 0.1f),
									   Rect.Y + this.ConvertMM2ToGraphicsUnit(Graph, 0.1f),
									   Rect.Width, Rect.Height), this.TxtAlignement);
							}
							this.DrawString(Graph, Value as String, this.Font, this.BrushFore, Rect, this.TxtAlignement);
						}
					}
				}
				// A frame needs both a frame colour and a positive FrameWidth.
				if (this.PenFrame != null && this.FrameWidth > 0)
					Graph.DrawRectangle(this.PenFrame, Rect.X, Rect.Y, Rect.Width, Rect.Height);
				// In design mode a dotted outline and the field name in small grey text are drawn
				// at the bottom, so empty fields can still be seen.
				if (DesignMode)
				{
					XPen DesignPen = new XPen(XColors.Gray, 0.1f);
					DesignPen.DashStyle = XDashStyle.Dot;
					Graph.DrawRectangle(DesignPen, Rect.X, Rect.Y, Rect.Width, Rect.Height);

					XFont Fnt = new XFont("arial", 3, XFontStyle.Regular);
					XBrush Brush = new XSolidBrush(XColors.Gray);
					XSize Sz = Graph.MeasureString("Wy", Fnt);
					this.DrawString(Graph, this.Name, Fnt, Brush, new XRect(Rect.X + (Sz.Width / 3), Rect.Bottom - Sz.Height
									  , Rect.Width - (Sz.Width / 1.5), Sz.Height), null);
				}
			}
			finally
			{
				Graph.Restore(State);
			}
		}
  }
}
