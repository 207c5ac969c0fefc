/*
 * Lays out labels on label sheets, one page per RenderPage call, drawing into the Renderer left to
 * right and then top to bottom. BeginRender must run first: it rewinds the dataset and clears the
 * page-break state that RenderPage keeps between pages. RenderPage reads records until the page is
 * full or a group break is needed and returns false to ask for another page; it returns true once
 * the data runs out. A record that does not fit is not advanced, so the next call reads it again.
 * Separator labels are held in _LastRupture and drawn in the cell just before the next real label.
 */
using System;
using System.Collections.Generic;
using VReport.Utilitaires;
using VReport.ReportDatas;
using VReport.Formaters;
using PdfSharp.Drawing;
using System.Drawing;

namespace VReport.Etiquette
{
  /// <summary>
  ///  Gestion du formater pour l'étiquette standard
  /// </summary>
  public class PlancheEtiquettesFormater : PrintableFormater
  {
    /// <summary>
    /// Décalage colonne avant impression
    /// </summary>
    public int DecalageColumn;

    /// <summary>
    /// Décalage ligne avant impression
    /// </summary>
    public int DecalageLine;

    #region Impression de coupure d'etiquette

    /// <summary>
    /// Separator label read but not yet drawn; null when none is pending, and set back to null once
    /// it has been drawn.
    /// </summary>
    private PlancheEtiquettesDataSet.CoupleEtiquetteData _LastRupture = new PlancheEtiquettesDataSet.CoupleEtiquetteData();
    /// <summary>
    /// Part before the first '-' of the last page-break column value seen; a change in it starts a
    /// new page.
    /// </summary>
    private string _LastRef = "";
    /// <summary>
    /// Set when a separator arrives after labels already placed on the page, so the next real label
    /// is moved to a fresh page.
    /// </summary>
    private bool _PageBreak;
    /// <summary>
    /// Data index of the column whose UID equals PageBreakOn, found in BeginRender; it keeps its
    /// previous value if no column matches.
    /// </summary>
    private int _PageBreakColumnIndex;

    #endregion

    public PlancheEtiquettesFormater() : base()
    {
    }



    /// <summary>
    /// Conversion pour l'affichage
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return LoadResources.LoadPack.Translate("Planche d'étiquettes");
    }

    /// <summary>
    /// Uses an `as` cast, so this is null when the report data is another dataset type, whereas the
    /// render methods use a direct cast that throws in that case.
    /// </summary>
    public PlancheEtiquettesDataSet ResultDataSet
    {
      get
      {
        return this.ReportDataSet as PlancheEtiquettesDataSet;
      }
    }

    /// <summary>
    /// Options spécifiques, en cas d'impression ...
    /// </summary>
    /// <param name="optionName"></param>
    /// <returns></returns>
    public override bool SupportReportOption(string optionName)
    {
      // "listing-mode" is the only option handled here; every other name goes to the base
      // formater.
      switch (optionName)
      {
        case "listing-mode":
          return true;
      }
      return base.SupportReportOption(optionName);
    }

    public override int GetReportOption(string optionName)
    {
      switch (optionName)
      {
        case "listing-mode":
          // Reported as 1 or 0 so it fits the integer option interface.
          return CanDoListingMode ? 1 : 0;
      }
      return base.GetReportOption(optionName);
    }

    public override void SetReportOption(string optionName, int value)
    {
      switch (optionName)
      {
        case "listing-mode":
          // Any nonzero value enables it, so 2 or -1 also count as true.
          CanDoListingMode = value != 0;
          break;
        default:
          base.SetReportOption(optionName, value);
          break;
      }
    }

    /// <summary>
    /// Lancement, une fois pour les éléments n'ayant pas de context
    /// </summary>
    public override void BeginRender()
    {
      // Rewinds so rendering starts at the first record even if CountListingPage or an earlier
      // render moved the cursor.
      PlancheEtiquettesDataSet DataSet = (PlancheEtiquettesDataSet)(this.ReportDataSet);
      DataSet.Rewind();

      DataSet.BeginRender();

      // Clears the state left by a previous render, so no separator or group key carries over.
      _LastRupture = null;
      _LastRef = "";

      // If several columns share the UID, the last one wins.
      foreach (Configuration.ColumnParameter col in this.ReportDataSet._ColumnsDef)
      {
        if (col.UID == this.ResultDataSet.PageBreakOn)
        {
          _PageBreakColumnIndex = col.DataStockIndex;
        }
      }

      base.BeginRender();
    }

    /// <summary>
    /// Fin d'impression
    /// </summary>
    public override void EndRender()
    {
      /* Fermeture du dataset */
      PlancheEtiquettesDataSet DataSet = (PlancheEtiquettesDataSet)this.ReportDataSet; ;
      // Also drops any separator still pending so it is not drawn on a later render.
      DataSet.EndRender();
      _LastRupture = null;

      base.EndRender();
    }

    /// <summary>
    /// Rendu d'une page sur le résultat
    /// la fonction retourne true quand toutes les étiquettes ont été parcourues
    /// </summary>
    public override bool RenderPage(bool Simulate)
    {
      PlancheEtiquettesDataSet DataSet = (PlancheEtiquettesDataSet)this.ReportDataSet;
      // Margins are set on every page because the label definition holds them in millimetres.
      PageMargins = XMargins.CreateFromMMMargin(DataSet.Etiquette.PlancheMargins);
      _NbPages++;
      _NoPage++;

      // One cell is the label plus its left/right and top/bottom margins, in points; a 70 mm wide
      // label with no margins gives 70 / 25.4 × 72 ≈ 198.4 pt.
      XSize etiquetteSize = new XSize(XUnit.FromMillimeter(DataSet.Etiquette.EtiquetteMargins.Left).Point + XUnit.FromMillimeter(DataSet.Etiquette.EtiquetteMargins.Right).Point + XUnit.FromMillimeter(DataSet.Etiquette.EtiquetteSize.Width).Point,
        XUnit.FromMillimeter(DataSet.Etiquette.EtiquetteMargins.Top).Point + XUnit.FromMillimeter(DataSet.Etiquette.EtiquetteMargins.Bottom).Point + XUnit.FromMillimeter(DataSet.Etiquette.EtiquetteSize.Height).Point);
      // Printable area: the renderer's page rectangle shrunk by the real page margins.
      PageBounds = new XRect(Renderer.PageOrigin.X + _RealPageMargins.Left, Renderer.PageOrigin.Y + _RealPageMargins.Top, Renderer.PageSize.Width - _RealPageMargins.Width, Renderer.PageSize.Height - _RealPageMargins.Height);

      double left = PageBounds.X;
      double top = PageBounds.Y;

      // The column and line offsets only apply to the first page, to skip cells already used on a
      // partly printed sheet; with DecalageColumn 2 and a 198.4 pt cell, the first label starts
      // 396.8 pt to the right.
      if (_NoPage == 1)
      {
        left += DecalageColumn * etiquetteSize.Width;
        top += DecalageLine * etiquetteSize.Height;
      }

      XPen penDebugCoupe = new XPen(XColors.DarkGray, XUnit.FromMillimeter(0.1).Point);

      // Length of each corner tick, 5 mm ≈ 14.17 pt, even though the name says half.
      XUnit biaisLigneMarquee = XUnit.FromMillimeter(5);
      double demiBiaisLigneMarquee = biaisLigneMarquee.Point;

      // Parcour des étiquettes
      PlancheEtiquettesDataSet.CoupleEtiquetteData CouplePara;

      bool firstcol = true;
      // firstcol stays true until a real label is placed on this page, so breaks never leave a
      // page empty.
      while ((CouplePara = DataSet.Read()) != null)
      {
        // On a affaire à une intercalaire
        if (CouplePara.Etiquette != DataSet.Etiquette)
        {
          // A record whose label differs from the dataset's main label is treated as a separator.
          if (DataSet.PageBreakOn != "" && !firstcol)
            _PageBreak = true;

          _LastRupture = CouplePara;
        }
        else
        {
          // Key-based breaks only happen when no separator label is defined; otherwise separators
          // mark the groups.
          if (DataSet.PageBreakOn != "" && DataSet._EtiquetteIntercalaire == null)
          {
            // Only the text before the first '-' counts, so "A12-1" and "A12-2" stay on the same
            // page.
            string refIntSoc = Convert.ToString(CouplePara.Data.GetResultData(_PageBreakColumnIndex));
            string[] parse = refIntSoc.Split(new char[] { '-' });
            string refInt = parse[0];
            // The key is stored before returning, so when the same record is read again on the
            // next page it matches and does not break a second time.
            if (_LastRef != refInt)
            {
              _LastRef = refInt;

              if (!firstcol)
              {
                _PageBreak = false;
                return false; ;
              }
            }
          }

          // A-t-on des éléments à imprimer ?
          if (CouplePara.Data.Qty > 0)
          {
            // Only records with a quantity above zero take a cell; in each pass the pending
            // separator is placed, then the loop runs again to find room for the real label.
            while (true)
            {
              // Returning here leaves the record and the pending separator in place, so the new
              // page opens with the separator.
              if (_PageBreak)
              {
                _PageBreak = false;
                return false;
              }

              // on regarde si on a de la place sur cette ligne
              if (left + etiquetteSize.Width > PageBounds.X + PageBounds.Width + Etiquette.MargeErreurInPoint)
              {
                // si on à un original de 0, l'étiquette ne rentre pas dans le format de papier sélectionné
                if (left == PageBounds.X)
                {
                  // A label wider than the printable area, even at the left edge, can never be
                  // placed, so rendering stops here instead of wrapping forever.
                  throw new Exception(LoadResources.LoadPack.Translate("L'étiquette ne tient pas dans le format de papier sélectionné. Merci de sélectionner un autre format."));
                }

                // Wraps to the start of the next row; if that row is too low the method returns
                // false without advancing, and the label is retried on the next page.
                left = PageBounds.X;
                top += etiquetteSize.Height;

                // si on ne rentre pas dans la hauteur on va sur la page suivante
                if (top + etiquetteSize.Height > PageBounds.Bottom)
                  return false;
              }

              // With no pending separator the current cell is free for the real label.
              if (_LastRupture == null)
                break;

              // In simulation the layout is still computed so page counts match, but nothing is
              // drawn.
              if (!Simulate)
              {
                _LastRupture.Etiquette.Render(Renderer, left + XUnit.FromMillimeter(_LastRupture.Etiquette.EtiquetteMargins.Left).Point, top + XUnit.FromMillimeter(_LastRupture.Etiquette.EtiquetteMargins.Top).Point, _LastRupture.Data, false, ref _ImageBuffer);
              }

              // Cleared after drawing so the separator is placed only once.
              _LastRupture = null;

              left += etiquetteSize.Width;
            }

            // Rendu pour les éléments de l'étiquette
            if (!Simulate)
            {
              CouplePara.Etiquette.Render(Renderer, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point, CouplePara.Data, false, ref _ImageBuffer);

              // Draws an L-shaped tick at each of the four cell corners as a cutting guide, using
              // the full cell size including margins.
              if (DataSet.ShowMarquee)
              {
                // Affichage d'une marque pour montrer la taille de l'étiquette

                // coin gauche haut
                Renderer.DrawLine(penDebugCoupe, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point + demiBiaisLigneMarquee, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point);
                Renderer.DrawLine(penDebugCoupe, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point + demiBiaisLigneMarquee);

                // coin droit haut
                Renderer.DrawLine(penDebugCoupe, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point + etiquetteSize.Width, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point + etiquetteSize.Width - demiBiaisLigneMarquee, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point);
                Renderer.DrawLine(penDebugCoupe, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point + etiquetteSize.Width, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point + etiquetteSize.Width, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point + demiBiaisLigneMarquee);

                // coin droit bas
                Renderer.DrawLine(penDebugCoupe, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point + etiquetteSize.Width, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point + etiquetteSize.Height, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point + etiquetteSize.Width - demiBiaisLigneMarquee, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point + etiquetteSize.Height);
                Renderer.DrawLine(penDebugCoupe, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point + etiquetteSize.Width, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point + etiquetteSize.Height, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point + etiquetteSize.Width, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point + etiquetteSize.Height - demiBiaisLigneMarquee);

                // coin gauche bas
                Renderer.DrawLine(penDebugCoupe, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point + etiquetteSize.Height, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point + demiBiaisLigneMarquee, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point + etiquetteSize.Height);
                Renderer.DrawLine(penDebugCoupe, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point + etiquetteSize.Height, left + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Left).Point, top + XUnit.FromMillimeter(CouplePara.Etiquette.EtiquetteMargins.Top).Point + etiquetteSize.Height - demiBiaisLigneMarquee);
              }

            }

            // Passe à l'étiquette suivante
            left += etiquetteSize.Width;
            // Set even in simulation, so page breaks behave the same in both modes.
            firstcol = false;
          }
        }

        // Passage à l'étiquette suivante
        if (!DataSet.Next((ListingMode && CanDoListingMode)))
        {
          // End of data: temporary image files used while drawing are removed before reporting
          // that all labels are done.
          DeleteTempImages();
          return true;
        }
      }

      // The loop only ends when Read returns null, so this is true here.
      return CouplePara == null;
    }

    /// <summary>
    /// Keys of the image buffer are treated as file paths; delete errors are ignored so cleanup
    /// never stops the render, and the buffer is emptied.
    /// </summary>
    private void DeleteTempImages()
    {
      foreach (string img in _ImageBuffer.Keys)
      {
        try
        {
          System.IO.File.Delete(img);
        }
        catch (Exception)
        {
        }
      }
      _ImageBuffer.Clear();
    }

    /// <summary>
    /// Passed by reference to each label's Render, which may add images to it; DeleteTempImages
    /// deletes the files at the end of the data.
    /// </summary>
    private Dictionary<string, Image> _ImageBuffer = new Dictionary<string, Image>();
    /// <summary>
    /// Listing mode is passed to DataSet.Next only when this and CanDoListingMode are both true.
    /// </summary>
    public bool ListingMode = false;
    public bool CanDoListingMode = false;

    /// <summary>
    /// Suggests listing mode when the user setting allows it and the paper is at most 1.5 times the
    /// label size in each direction. The page size is read as hundredths of an inch: 400 gives 4
    /// in, or 101.6 mm. A 100×50 mm label accepts paper up to 150×75 mm. It returns false when no
    /// label is defined.
    /// </summary>
    public bool AutoDetectListingMode(Size pageSize)
    {
      if (!Report.UserParams.GetBool("VReport_SpeedEtqListing"))
        return false;

      double width = XUnit.FromInch(pageSize.Width / 100d).Millimeter;
      double height = XUnit.FromInch(pageSize.Height / 100d).Millimeter;

      bool großartig = false;

      if (this.ResultDataSet.Etiquette != null &&
          width <= this.ResultDataSet.Etiquette.EtiquetteSize.Width * 1.5 &&
          height <= this.ResultDataSet.Etiquette.EtiquetteSize.Height * 1.5)
        großartig = true;
      else
        großartig = false;


      // Logs both sizes and the result, with 0 in place of a missing label size.
      logger.RensarenLogs.logs.AddDebugMsg(string.Format(
        "Etq size : {0:F0}x{1:F0}mm, Paper size: {2:F0}x{3:F0}mm, result auto listing = {4}",
        this.ResultDataSet.Etiquette != null ? this.ResultDataSet.Etiquette.EtiquetteSize.Width : 0f,
        this.ResultDataSet.Etiquette != null ? this.ResultDataSet.Etiquette.EtiquetteSize.Height : 0f,
        width,
        height,
        großartig
        ));

      return großartig;
    }

    /// <summary>
    /// Builds one quantity per real label record, in data order, and inserts a 1 before it when
    /// separators came just before it. Several separators in a row add a single 1, and separators
    /// at the end of the data add nothing.
    /// </summary>
    public List<int> CountListingPage()
    {
      List<int> stat = new List<int>();

      PlancheEtiquettesDataSet DataSet = (PlancheEtiquettesDataSet)(this.ReportDataSet);
      PlancheEtiquettesDataSet.CoupleEtiquetteData para;

      // Rewinds before and after counting so this can run before a render without moving its
      // cursor.
      DataSet.Rewind();
      
      int page = 0;

      EtiquetteData intercalaireEnCours = null;
      while ((para = DataSet.NextResult(ref page)) != null)
      {
        // Separators here are matched against the separator label, while RenderPage treats any
        // record whose label differs from the main one as a separator.
        if (para.Etiquette == this.ResultDataSet._EtiquetteIntercalaire)
        {
          intercalaireEnCours = para.Data;
        }
        else
        {
          // si on a une intercalaire qui date, on l'active
          if (intercalaireEnCours != null)
          {
            stat.Add(1);
            intercalaireEnCours = null;
          }

          stat.Add(para.Data.Qty);
        }
      }

      DataSet.Rewind();

      return stat;
    }


    #region gère les options d'affichage customisée (decalage pour les étiquettes)

    /// <summary>
    /// define specific action on report formater
    /// </summary>   
    public override void Render(global::VReport.ReportDatas.DataSet DataSet)
    {
      // No extra behaviour; the override only passes the call to the base formater.
      base.Render(DataSet);
    }

    /// <summary>
    /// Exposes the column and line offsets as two integer preview settings; their get and set
    /// handlers read and write DecalageColumn and DecalageLine directly, so a change applies to the
    /// next render.
    /// </summary>
    protected override IEnumerable<ReportFormaterPreviewAction> ObtainPreviewActionsList()
    {
      var decalDA = new ReportFormaterPreviewAction(LoadResources.LoadPack.Translate("Décalage col."), ReportFormaterPreviewAction.TypeAction.Integer, null);
      decalDA.GetValueEvent += (ReportFormaterPreviewAction Source, ReportFormaterPreviewAction.ValueEventArgs Args) => { Args.Value = this.DecalageColumn; };
      // The value is unboxed with a direct cast, so it must arrive as an int.
      decalDA.SetValueEvent += (ReportFormaterPreviewAction Source, ReportFormaterPreviewAction.ValueEventArgs Args) => { this.DecalageColumn = (int)Args.Value; };

      var decalDA2 = new ReportFormaterPreviewAction(LoadResources.LoadPack.Translate("Décalage lig."), ReportFormaterPreviewAction.TypeAction.Integer, null);
      decalDA2.GetValueEvent += (ReportFormaterPreviewAction Source, ReportFormaterPreviewAction.ValueEventArgs Args) => { Args.Value = this.DecalageLine; };
      decalDA2.SetValueEvent += (ReportFormaterPreviewAction Source, ReportFormaterPreviewAction.ValueEventArgs Args) =>
      {
        this.DecalageLine = (int)Args.Value;
      };

      return new ReportFormaterPreviewAction[] { decalDA, decalDA2 };
    }

    #endregion
  }
}
