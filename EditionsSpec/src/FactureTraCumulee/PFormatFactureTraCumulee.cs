/*
 * Lays out a cumulated transfer invoice as a printable report. Lines are nested three levels deep,
 * with a sender, a destination and a currency group, and detail lines sit below them.
 * ControlDataLine records the current level-3 (currency) line and its formatted texts. The page
 * header, the page footer and the totals block all read that shared state. BeginRender primes it
 * before the first page, so the first header already has data. Each drawing method is called
 * either to measure (Evaluate true, nothing drawn) or to draw, and in both cases returns the
 * height it consumed. The filter and legend blocks are suppressed by returning 0.
 */
using VReport;
using VReport.Configuration;
using Constantes = VReport.Constantes;
using VReport.ReportDatas;
using VReport.Utilitaires;

using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System;

using LoadResources;

using VReport.Formaters;
using VReport.Formaters.PrintableUtils;

using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using PdfSharp.Drawing.Layout;

namespace EditionsSpec.FactureTraCumulee
{
	/// <summary>
	/// The header draws only when a level-3 line is known. The totals are drawn after the last
	/// detail line of each level-3 group.
	/// </summary>
	public class PFormatFactureTraCumulee : PrintableFormater
	{
		/// <summary>
		/// This is the last level-3 line passed to ControlDataLine. While it is null, the header
		/// and the footer draw nothing and return 0.
		/// </summary>
		private DataSetLine _CurrentMonnaieDataSetLine=null;
		/// <summary>
		/// Set once in the constructor. Its FactureOptions drive the title kind, the number prefix,
		/// the VAT and TPH flags, and the free text printed under the totals.
		/// </summary>
		private readonly FactureTransfertCumulee _FactureTranferts=null;
		/// <summary>
		/// The three texts are the formatted keys of the current line and of its parent and
		/// grandparent. Each refresh blanks them first, so if formatting fails partway the
		/// remaining texts stay empty rather than keeping the previous group's values.
		/// </summary>
		private string _CurrentMonneyTitle="";
        private string _CurrentExpInfos="";
        private string _CurrentDstInfos="";

		/// <summary>
		/// Maps each TalonTVA key to a 1-based sequence number, in the order the header first meets
		/// the key. For example, keys met as A, B, A give 1, 2, 1.
		/// </summary>
		private Dictionary<object,int> _NoFactures=new Dictionary<object,int>();
		/// <summary>
		/// The grouping object is built over the "{FACTURE_MON}", "{TAUX_TAXE}" and "{PVHT}"
		/// columns. It supplies the invoice key, the VAT total per key and the VAT stub drawn
		/// beside the totals.
		/// </summary>
		private VReport.Utilitaires.TalonTVA TalonTVA;

		//==========================================================================================
		public PFormatFactureTraCumulee(FactureTransfertCumulee Factures)
		{
			_FactureTranferts=Factures;
			TalonTVA=new TalonTVA(this,"{FACTURE_MON}","{TAUX_TAXE}","{PVHT}");
			TalonTVA.GenerateUniqueUID=true;
		}

		//==========================================================================================
        public override string ToString()
        {
            return _FactureTranferts.ToString();
        }

		//==========================================================================================
		public override void BeginRender()
		{
			// Runs the level-3 capture on DataSetLines[3] before the base render starts, so the
			// first page header has its texts. If the list has fewer than four entries, or
			// formatting throws, the exception is swallowed and rendering goes on.
			try
			{
				//Préfait le parcours des données pour connaitre les monnaies utilisées
				//et remplissage des données manquantes entre les départs et arrivées
				ControlDataLine(DataSetLines[3]);
			}
			catch{}
			base.BeginRender();
		}

		//==========================================================================================
		protected override bool ControlDataLine(DataSetLine DataLine)
		{
			// Only level-3 lines refresh the shared state. The parent chain gives the destination
			// line, and the grandparent gives the sender line. LevelsDesc entries 0, 1 and 2
			// format the sender, destination and currency keys in that order.
			if(DataLine.Level==3)
			{
				SurveyReset();
				try
				{
                    _CurrentExpInfos="";
                    _CurrentDstInfos="";
					_CurrentMonneyTitle="";
					DataSetLine Monn=_CurrentMonnaieDataSetLine=DataLine;
					DataSetLine Dest=DataLine.Parent;
					DataSetLine Expe=DataLine.Parent.Parent;
                    _CurrentExpInfos=DataLine.Set.Report.LevelsDesc[0].Format(Expe.Key).Text;
                    _CurrentDstInfos=DataLine.Set.Report.LevelsDesc[1].Format(Dest.Key).Text;
					_CurrentMonneyTitle=DataLine.Set.Report.LevelsDesc[2].Format(Monn.Key).Text;
				}
				catch{}
			}
			// Whatever the level, the result comes from the base class.
			return base.ControlDataLine(DataLine);
		}

		//==========================================================================================
		protected override double LastRefMessage(double Position, bool Evaluate)
		{
            // Returning 0 here, as in the filter and legend overrides below, makes those blocks
            // take no height and draw nothing.
            return 0;
		}

        //==========================================================================================
        protected override double BeginPageDrawFirstPageHeader(bool Evaluate, double Position)
        {
            // The first page uses the same header as every other page.
            return BeginPageDrawHeader(Evaluate,Position);
        }

		//==========================================================================================
		protected override double RenderFilterLine(double Position, FilterShowData Filter, bool MainFilter, bool Evaluate)
		{
            return 0;
		}

		//==========================================================================================
		protected override double RenderSortsLegendLine(double Position, string[] Element, bool Evaluate)
		{
            return 0;
		}

		//==========================================================================================
		protected override double RenderLegendLine(double Position, VisualElementParameter Element, bool Evaluate)
		{
            return 0;
        }

		//==========================================================================================
		protected override double EndRenderFilters(double Position, bool MainFilter, bool Simulate)
		{
            return 0;
		}

		//==========================================================================================
		protected override double EndRenderSortsLegend(double Position, bool Simulate)
		{
            return 0;
		}

		//==========================================================================================
        protected override double EndRenderLegend(double Position, bool Simulate)
        {
            return 0;
        }

        //==========================================================================================
        private void ExplodeInfos(string Info,out string Ville, out string Informations)
        {
            //On dissocie la 1er ligne contenant la ville de la ligne divisions
            string[] Infos=Info.Split(new char[] {'\n'},2);
            // Splitting with a count of 2 separates only the first line. "Lyon\nDiv A\nDiv B"
            // gives Ville "Lyon" and Informations "Div A\nDiv B". Text without a newline gives an
            // empty Ville and the whole text as Informations.
            if(Infos.Length<2)
            {
                Ville="";
                Informations=Infos[0];
            }
            else
            {
                Ville=Infos[0].Trim();
                Informations=Infos[1];
            }
        }

		//==========================================================================================
		protected override double BeginPageDrawHeader(bool Evaluate, double Position)
		{
			// OldPosition is the running cursor. The difference from Position is the header height
			// returned.
			double OldPosition=Position;

			//Libellé principal de la page
			if(_CurrentMonnaieDataSetLine!=null)
			{
				PrintableFormaterStyle Style=Styles.MainTitle;

				// The invoice number is assigned the first time a header meets the key, so every
				// page of the same invoice reuses it.
				object FactureKey=TalonTVA.GetKey(_CurrentMonnaieDataSetLine);
				if(!_NoFactures.ContainsKey(FactureKey))
				{
					_NoFactures.Add(FactureKey,_NoFactures.Count+1);
				}
				// NoFacture is joined to the sequence number as strings, not added. A prefix of 15
				// with sequence 2 prints "n°152".
				string TitleText=ReportLocalizedName.Trim().ToUpper()+" "+LoadPack.StringLangFormat(RenderCulture,"n°{0}",_FactureTranferts.FactureOptions.NoFacture+_NoFactures[FactureKey].ToString());

				XFont TitleFont=Styles.FontCollection.Get(Style.FontModifier.GetPFont(Styles.TitleFont));
				// The title width is capped at the max fraction of the page width, allowing up to
				// 10 for the multiline measure. It is then raised to at least the min fraction.
				XSize TitleSize=CorrectSizeWithMultilines(TitleText,TitleFont,Style.StringFormat,PageBounds.Width*_TitlePageRelativeMaxSize,10);
				double MinTitleWidth=PageBounds.Width*_TitlePageRelativeMinSize;
				if(TitleSize.Width<(MinTitleWidth))
				{
					TitleSize.Width=MinTitleWidth;
				}

				// The rectangle starts offset by 1 point for the shadow. Its height adds 10% of
				// the text height above and below the text.
				float DecOmbre=1;
				double VertSpace=TitleSize.Height*0.1;
				XRect TitleRect=new XRect(PageBounds.X+(PageBounds.Width-TitleSize.Width)/2+DecOmbre,OldPosition+DecOmbre,TitleSize.Width,TitleSize.Height+2*VertSpace);
				if(!Evaluate)
				{
					// With a background brush, a black copy is drawn at the offset, then the
					// background is drawn shifted back up-left. Without a brush, the rectangle is
					// only shifted back. In both cases the outline follows and the text is lowered
					// by VertSpace.
					if(Style.BrushBackground!=null)
					{
						Renderer.DrawRoundedRectangle(XBrushes.Black,TitleRect,Styles.BoundsForRectangle);
						TitleRect.X-=DecOmbre;
						TitleRect.Y-=DecOmbre;
						Renderer.DrawRoundedRectangle(Style.BrushBackground,TitleRect,Styles.BoundsForRectangle);
					}
					else
					{
						TitleRect.X-=DecOmbre;
						TitleRect.Y-=DecOmbre;
					}
					Renderer.DrawRoundedRectangle(Styles.PenLight,TitleRect,Styles.BoundsForRectangle);
					TitleRect.Y+=VertSpace;
					AdvancedMLDrawString(Styles,Renderer,TitleText,TitleFont,Style.BrushForeground,TitleRect,Style.StringFormat);
				}
				// The Landscape report option halves the vertical gaps from 16 to 8 points. The
				// same test appears after each header block.
				if(((int)Report.Options & (int)Constantes.ReportOptions.Landscape)>0)
                {
	               OldPosition+=TitleRect.Height+4*2;
                }
                else
                {
					OldPosition+=TitleRect.Height+4*4;
	            }

				//Nom de l'expéditeur et lieu en haut à gauche 
				XFont InstructionFont3=Styles.GetFont(Styles.DefaultStyle.FontModifier).Font;
                string InformationEntete31="";
                string InformationEntete32="";
                string InformationEntete33="";
                string FullInformationEntete31;
                try
                {
                    FullInformationEntete31="";
                    // Both calls write the town to the same variable, and the sender call runs
                    // second. The sender's town therefore ends up in the date line and the
                    // destination's town is dropped. The remaining lines of the sender and
                    // destination go to blocks 32 and 33.
                    ExplodeInfos(_CurrentDstInfos,out FullInformationEntete31,out InformationEntete33);
					ExplodeInfos(_CurrentExpInfos,out FullInformationEntete31,out InformationEntete32);
                    // Builds the "town, le date," line, with the short date in RenderCulture. If
                    // anything throws, the catch prints the date without a town.
                    InformationEntete31=LoadPack.StringLangFormat(RenderCulture,"{0}, le {1},",FullInformationEntete31,System.DateTime.Now.ToString("d",base.RenderCulture));
                }
				catch
                {
                    InformationEntete31=LoadPack.StringLangFormat(RenderCulture,"Le {0},",System.DateTime.Now.ToString("d",base.RenderCulture));
                }

                string InformationEnteteTmp;
                // For the Avoir title, the two blocks are swapped. The destination text then
                // prints on the left and the sender text in the right column.
                if(_FactureTranferts.FactureOptions.Titre==FactureTraCumuleeTitres.Avoir)
                {
					InformationEnteteTmp=InformationEntete33;
                    InformationEntete33=InformationEntete32;
                    InformationEntete32=InformationEnteteTmp;;
                }

                // The date line is drawn in the right column, which starts at 60% of the page
                // width. The measured width is widened by 8.
                XSize InformationSize=CorrectSizeWithMultilines(InformationEntete31,InstructionFont3,Styles.MainFilters.StringFormat,PageBounds.Width,Styles.HConvSpace*2);
                InformationSize.Width+=8;

                if(!Evaluate)
                    AdvancedMLDrawString(Styles,Renderer,InformationEntete31,InstructionFont3,Styles.DefaultStyle.BrushForeground,new XRect(PageBounds.Right-PageBounds.Width*0.4,OldPosition,InformationSize.Width,InformationSize.Height),Styles.MainFilters.StringFormat);

				if(((int)Report.Options & (int)Constantes.ReportOptions.Landscape)>0)
                {
	               OldPosition+=InformationSize.Height+4*2;
                }
                else
                {
					OldPosition+=InformationSize.Height+4*4;
	            }

                // Block 32 is drawn at the header's starting Y, so it sits level with the title on
                // the left. Its height is not added to the cursor.
                InformationSize=CorrectSizeWithMultilines(InformationEntete32,InstructionFont3,Styles.MainFilters.StringFormat,PageBounds.Width,Styles.HConvSpace*2);
                InformationSize.Width+=8;

                if(!Evaluate)
                    AdvancedMLDrawString(Styles,Renderer,InformationEntete32,InstructionFont3,Styles.DefaultStyle.BrushForeground,new XRect(PageBounds.Left,Position,InformationSize.Width,InformationSize.Height),Styles.MainFilters.StringFormat);

                // Block 33 wraps within 40% of the page width and sits in the right column under
                // the date line.
                InformationSize=CorrectSizeWithMultilines(InformationEntete33,InstructionFont3,Styles.MainFilters.StringFormat,PageBounds.Width*0.4,Styles.HConvSpace*2);
                InformationSize.Width+=8;

                if(!Evaluate)
                    AdvancedMLDrawString(Styles,Renderer,InformationEntete33,InstructionFont3,Styles.DefaultStyle.BrushForeground,new XRect(PageBounds.Right-PageBounds.Width*0.4,OldPosition,InformationSize.Width,InformationSize.Height),Styles.MainFilters.StringFormat);

                if(((int)Report.Options & (int)Constantes.ReportOptions.Landscape)>0)
                {
	               OldPosition+=InformationSize.Height+4*2;
                }
                else
                {
					OldPosition+=InformationSize.Height+4*4;
	            }

				//Devise: Lignes de libellés
				string Texte;
				// The Normal and Avoir titles have their own sentence. Any other value uses the
				// facture wording.
				switch(_FactureTranferts.FactureOptions.Titre)
				{
				case FactureTraCumuleeTitres.Normal: Texte=LoadPack.StringLangFormat(RenderCulture,"Ce relevé est édité en {0}.",_CurrentMonneyTitle);break;
				case FactureTraCumuleeTitres.Avoir: Texte=LoadPack.StringLangFormat(RenderCulture,"Cet avoir est édité en {0}.",_CurrentMonneyTitle);break;
				default: Texte=LoadPack.StringLangFormat(RenderCulture,"Cette facture est éditée en {0}.",_CurrentMonneyTitle);break;
				}

				XFont TxtFont=Styles.FontCollection.Get(Styles.ColumnHeaders.FontModifier.MergeWith(new PFontModifier(0.8,XFontStyle.Italic)).GetPFont(Styles.BaseFont));
				// Measuring with two extra W characters gives the box some width beyond the text.
				// The cursor then moves by this height with no extra gap.
				XSize TxtSize=CorrectSizeWithMultilines(Texte+"WW",TxtFont,Styles.Headers.StringFormat,PageBounds.Width,Styles.HConvSpace*2);
				if(!Evaluate)
                {
                    AdvancedMLDrawString(Styles,Renderer,Texte,TxtFont,Styles.Headers.BrushForeground,new XRect(PageBounds.X,OldPosition,TxtSize.Width,TxtSize.Height),Styles.Headers.StringFormat);
                }

                OldPosition+=TxtSize.Height;

				//Ligne de séparation à gauche du talon de TVA
				XPoint EndDividePoint=new XPoint(0,XUnit.FromMillimeter(94).Point);
				// A divider runs from x = 0 to 70% of the left margin, at 94 mm from the top edge.
				// The call sits outside the Evaluate test.
				Renderer.DrawLine(Styles.PenLight,EndDividePoint,new XPoint(PageBounds.Left*7.0/10.0,EndDividePoint.Y));
			}
			return OldPosition-Position;
		}

		//==========================================================================================
		protected override double EndPage(bool Evaluate)
		{
			// The footer only prints once a level-3 line is known. Otherwise it takes no height.
			if(_CurrentMonnaieDataSetLine!=null)
			{
				//Informations de bas de page
				string TexteEntete3;
				// The footer sentence depends on the title kind. Any value outside the three named
				// titles uses the report name in the culture.
				switch(_FactureTranferts.FactureOptions.Titre)
				{
				case FactureTraCumuleeTitres.Avoir: TexteEntete3=LoadPack.StringLangFormat(ReportDataSet.RenderCulture,"Avoir édité en {0}, le {1}. ",_CurrentMonneyTitle,System.DateTime.Now.ToString("d",ReportDataSet.RenderCulture));break;
				case FactureTraCumuleeTitres.Normal: TexteEntete3=LoadPack.StringLangFormat(ReportDataSet.RenderCulture,"Relevé de factures édité en {0}, le {1}. ",_CurrentMonneyTitle,System.DateTime.Now.ToString("d",ReportDataSet.RenderCulture));break;
				case FactureTraCumuleeTitres.Facture: TexteEntete3=LoadPack.StringLangFormat(ReportDataSet.RenderCulture,"Facture éditée en {0}, le {1}. ",_CurrentMonneyTitle,System.DateTime.Now.ToString("d",ReportDataSet.RenderCulture));break;
				default: TexteEntete3=LoadPack.StringLangFormat(ReportDataSet.RenderCulture,"{0} édité en {1}, le {2}. ",Report.GetName(ReportDataSet.RenderCulture),_CurrentMonneyTitle,System.DateTime.Now.ToString("d",ReportDataSet.RenderCulture));break;
				}

				PrintableFontStyle.FontData ConditionsFont=Styles.GetFont(Styles.Headers.FontModifier);
				XSize ConditionsTextSize=CorrectSizeWithMultilines(TexteEntete3+"WW",ConditionsFont.Font,Styles.Headers.StringFormat,PageBounds.Width*2.0/3.0,0);
				// The text wraps within two thirds of the page width. The gap under it is half a
				// baseline plus two vertical spacings. The measuring pass returns this height
				// straight away, without measuring the page number.
				double ConditionsBottomSpace=ConditionsFont.BaseLineHeight(Renderer)/2+Styles.VConvSpace*2;

				//Informations de base de page
				if(!Evaluate)
				{
					XStringFormat Format=new XStringFormat();
					Format.Alignment=XStringAlignment.Near;
					double XPos=PageBounds.Left;
					AdvancedMLDrawString(Styles,Renderer,TexteEntete3,ConditionsFont.Font,Styles.Headers.BrushForeground,
											new XRect(new XPoint(XPos,PageBounds.Bottom-ConditionsTextSize.Height),ConditionsTextSize),Format);
				}
				else
					return ConditionsTextSize.Height+ConditionsBottomSpace;

				//Numéro de page
				string NoPage=LoadPack.StringLangFormat(ReportDataSet.RenderCulture,"Page {0}",_NoPage);
				// The page number is right-aligned against the right edge and wraps within a third
				// of the page width.
				XSize NoPageSize=CorrectSizeWithMultilines(NoPage,ConditionsFont.Font,Styles.Headers.StringFormat,PageBounds.Width/3.0,10);
				if(!Evaluate)
				{
					XStringFormat Format=new XStringFormat();
					Format.Alignment=XStringAlignment.Far;
					double XPos=PageBounds.Right-NoPageSize.Width;
					AdvancedMLDrawString(Styles,Renderer,NoPage,ConditionsFont.Font,Styles.Headers.BrushForeground,
											new XRect(new XPoint(XPos,PageBounds.Bottom-NoPageSize.Height),NoPageSize),Format);
				}

				//Quelle hauteur renvoyer?
				if((ConditionsTextSize.Height)>NoPageSize.Height)
					return ConditionsTextSize.Height+ConditionsBottomSpace;
				else
					return NoPageSize.Height+ConditionsBottomSpace;
			}
			return 0;
		}

		//==========================================================================================
		private double AddTotalLine(double Position, bool Evaluate, ref double MaxWidth,ref double MaxWidthTotal, string TotalTitre, string TotalValue, bool DoLine)
		{
			// Draws one row of the totals box. MaxWidth and MaxWidthTotal are passed by ref and
			// only grow, so a first pass with Evaluate true sets the final column widths for the
			// drawing pass.
			double OldPosition=Position;
			PrintableFontStyle.FontData Font=Styles.GetFont(Styles.Levels[0].Normal.FontModifier);

			//Mesurer la taille du titre total
			XStringFormat Centered=new XStringFormat();
			// The row uses right alignment, centred vertically. The title is padded by 4
			// HConvSpace and the value by 12, and both get 2 VConvSpace of height.
			Centered.LineAlignment=XLineAlignment.Center;
			Centered.Alignment=XStringAlignment.Far;
			XSize TotalTitleSize=Renderer.MeasureString(TotalTitre,Font.Font,Centered);
			TotalTitleSize.Width=TotalTitleSize.Width+Styles.HConvSpace*4;
			TotalTitleSize.Height=TotalTitleSize.Height+Styles.VConvSpace*2;
			if(TotalTitleSize.Width>MaxWidth)
				MaxWidth=TotalTitleSize.Width;

			//Mesurer la taille de la valeur total
			XSize TotalFinalSize=Renderer.MeasureString(TotalValue,Font.Font,Centered);
			TotalFinalSize.Width=TotalFinalSize.Width+Styles.HConvSpace*12;
			TotalFinalSize.Height=TotalFinalSize.Height+Styles.VConvSpace*2;
			if(TotalFinalSize.Width>MaxWidthTotal)
				MaxWidthTotal=TotalFinalSize.Width;

			//Afficher les textes totaux
			if(!Evaluate)
			{
                // The title column spans from Right minus both widths to Right minus
                // MaxWidthTotal. The value fills the last MaxWidthTotal.
                AdvancedDrawString(Styles,Renderer,TotalTitre,Font.Font,Styles.ColumnHeaders.BrushForeground,new XRect(PageBounds.Right-MaxWidth-MaxWidthTotal,OldPosition,MaxWidth-Styles.HConvSpace*2,TotalTitleSize.Height),Centered);
				AdvancedDrawString(Styles,Renderer,TotalValue,Font.Font,Styles.ColumnHeaders.BrushForeground,new XRect(PageBounds.Right-MaxWidthTotal,OldPosition,MaxWidthTotal-Styles.HConvSpace*1,TotalTitleSize.Height),Centered);
			}

			//Ajuster la position verticale pour la prochain affichage de ligne totale
			OldPosition+=TotalTitleSize.Height;

			//Dessiner la ligne de séparation
			if(!Evaluate)
            {
                // Every row gets a separator under it except the last one, where DoLine is false.
                if(DoLine)
                    Renderer.DrawLine(Styles.PenLight,PageBounds.Right-MaxWidthTotal-MaxWidth,OldPosition,PageBounds.Right,OldPosition);
            }

			// The row height comes from the title measure only. The value's height does not move
			// the cursor.
			return OldPosition-Position;
		}

		//==========================================================================================
		protected override double RenderLine(double Position, DataSetLine Data, bool Evaluate)
		{
			double OldPosition=Position;
			// MaxLevel is the number of level descriptions. Lines at that level are the deepest
			// ones, and only they can trigger the totals.
			int MaxLevel=Data.Set.Report.LevelsDesc.Count;

			//Renvoie la position supérieure avec le résultat de la fin du rendu de la ligne de base
			Position+=base.RenderLine(Position,Data,Evaluate);

			//Si la ligne courrante est une ligne de niveau maximal, on tente de dessiner les totaux
			//qui la précède
			if(Data.Level==MaxLevel)
			{
				//cherche si la prochaine ligne est de niveau maxi
				DataSetLine NextDataLine=Data;
				// Scans forward from the current rendering index. Lines deeper than 3 that are not
				// at MaxLevel are skipped. With MaxLevel 5, following levels 4, 4, 5 stop at a
				// deepest line, so no totals are drawn. Following levels 4, 3 stop at level 3,
				// which ends the group.
				int SearchNext=this.GetRenderingLineIndex();
				do
				{
					SearchNext++;
					if(SearchNext<Data.Set.Datas.Count)
						NextDataLine=Data.Set.Datas[SearchNext];
					else
						NextDataLine=null;
				}
				while(NextDataLine!=null && (NextDataLine.Level>3 && NextDataLine.Level!=MaxLevel));

                //Dans le cas ou  la ligne suivante n'est pas de niveau 
                //si la ligne suivante n'existe pas ou
                //si la ligne suivante est de niveau inférieur à la maximal (elle doit être de niveau maximal)
				if(NextDataLine==null || NextDataLine.Level!=MaxLevel)
				{
					//Vage méthode d'obtention avec remontée jusqu'au parent le plus haut possible de niveau 3
					DataSetLine Level3DataLine=Data;
					// Totals are drawn when no line follows or the scan stopped at a line that is
					// not deepest. Their values come from the enclosing level-3 line. If no
					// ancestor has level 3, nothing more is drawn.
					while(Level3DataLine!=null && Level3DataLine.Level!=3)
						Level3DataLine=Level3DataLine.Parent;
					
					if(Level3DataLine!=null)
					{
						Position+=Styles.VConvSpace;
						if(!Evaluate)
							Renderer.DrawLine(Styles.PenFat,PageBounds.Left,Position,PageBounds.Right,Position);
				
						Position+=Styles.VConvSpace;

						//Pour afficher à droite le total en cumulé depuis le premier niveau 3
						double MaxWidth=0;
						// A fat rule is drawn across the page, with one VConvSpace above and below
						// it.
						double MaxWidthTotal=0;

						//Indexer les données qté TTC et montant TTC
						ColumnParameter QTYColumn=null;
						ColumnParameter PVTColumn=null;
						// The columns are found by UID. If a column is missing, its total stays 0.
						// If a UID repeats, the last matching column wins.
						foreach(ColumnParameter cp in Report.ColumnsDesc)
						{
							if(((ElementParameter)cp).UID=="{QTY}")
							{
								QTYColumn=cp;
							}
							else if(((ElementParameter)cp).UID=="{PVHT}")
							{
								PVTColumn=cp;
							}
						}

						//Extraire les totaux TTC
						int DATA_QTY=0;
						// Quantity and net amount are read from the level-3 line's aggregated
						// data. VAT comes from the grouping object for the same key. TPH is the
						// net amount times ValeurTaxeHabillement.
						decimal DATA_PVHT=0;
						decimal DATA_TVA=0;
						decimal DATA_TPH=0;

						if(QTYColumn!=null)
							DATA_QTY=Convert.ToInt32(Level3DataLine.ColumnsDatas[QTYColumn.DataStockIndex]);
						if(PVTColumn!=null)
							DATA_PVHT=Convert.ToDecimal(Level3DataLine.ColumnsDatas[PVTColumn.DataStockIndex]);
						
						if(!_FactureTranferts.FactureOptions.PasDeTVA)
							DATA_TVA=TalonTVA.GetTotalTVA(TalonTVA.GetKey(Level3DataLine));

						if(_FactureTranferts.FactureOptions.TaxeHabillement)
							DATA_TPH=DATA_PVHT*_FactureTranferts.FactureOptions.ValeurTaxeHabillement;

						decimal DATA_PVTTC=DATA_PVHT+DATA_TVA+DATA_TPH;

						// The grand total row appears when VAT or TPH applies. A net amount of 100
						// with 20 of VAT and no TPH gives 120.
						bool ModeTTC=(_FactureTranferts.FactureOptions.TaxeHabillement || !_FactureTranferts.FactureOptions.PasDeTVA);

						double OldPosition2;

						//Dessiner les textes noirs (Fond)
						OldPosition2=Position;
						// This measuring pass only grows the column widths and finds the box
						// height. That lets the background be drawn before the text.
						OldPosition2+=AddTotalLine(OldPosition2,true, ref MaxWidth,ref MaxWidthTotal, LoadPack.Translate(RenderCulture,"Nombre de pièces"),DATA_QTY.ToString(RenderCulture),true);
						OldPosition2+=AddTotalLine(OldPosition2,true, ref MaxWidth,ref MaxWidthTotal, LoadPack.Translate(RenderCulture,"Total H.T."),string.Format(RenderCulture,"{0:n" + Report.UserParams.Comportement.TailleDecimal + "}",DATA_PVHT),true);
						if(!_FactureTranferts.FactureOptions.PasDeTVA)
							OldPosition2+=AddTotalLine(OldPosition2,true, ref MaxWidth,ref MaxWidthTotal, LoadPack.Translate(RenderCulture,"T.V.A."),string.Format(RenderCulture,"{0:n" + Report.UserParams.Comportement.TailleDecimal + "}",DATA_TVA),true);
						if(_FactureTranferts.FactureOptions.TaxeHabillement)
							OldPosition2+=AddTotalLine(OldPosition2,true, ref MaxWidth,ref MaxWidthTotal, LoadPack.StringLangFormat(RenderCulture,"Taxes TPH ({0}%)",_FactureTranferts.FactureOptions.ValeurTaxeHabillement),string.Format(RenderCulture,"{0:n" + Report.UserParams.Comportement.TailleDecimal + "}",DATA_TPH),true);

						if((ModeTTC))
							OldPosition2+=AddTotalLine(OldPosition2,true, ref MaxWidth,ref MaxWidthTotal, LoadPack.Translate(RenderCulture,"Total général T.T.C."),string.Format(RenderCulture,"{0:n" + Report.UserParams.Comportement.TailleDecimal + "}",DATA_PVTTC),false);

						//Dessiner les textes noirs (Premier plan)
						if(!Evaluate)
						{
							//Dessiner le rectangle autour des totaux
							Renderer.DrawRectangle(Styles.ColumnHeaders.BrushBackground,PageBounds.Right-MaxWidthTotal-MaxWidth,Position,MaxWidth,OldPosition2-Position);

							//Réinitialiser la haute y
							OldPosition2=Position;

							// The background just drawn covers only the title column. This second
							// pass draws every row from the top, using the final widths.
							OldPosition2+=AddTotalLine(OldPosition2,false, ref MaxWidth,ref MaxWidthTotal, LoadPack.Translate(RenderCulture,"Nombre de pièces"),DATA_QTY.ToString(RenderCulture),true);
							OldPosition2+=AddTotalLine(OldPosition2,false, ref MaxWidth,ref MaxWidthTotal, LoadPack.Translate(RenderCulture,"Total H.T."),string.Format(RenderCulture,"{0:n" + Report.UserParams.Comportement.TailleDecimal + "}",DATA_PVHT),true);
							if(!_FactureTranferts.FactureOptions.PasDeTVA)
								OldPosition2+=AddTotalLine(OldPosition2,false, ref MaxWidth,ref MaxWidthTotal, LoadPack.Translate(RenderCulture,"T.V.A."),string.Format(RenderCulture,"{0:n" + Report.UserParams.Comportement.TailleDecimal + "}",DATA_TVA),true);
							if(_FactureTranferts.FactureOptions.TaxeHabillement)
								OldPosition2+=AddTotalLine(OldPosition2,false, ref MaxWidth,ref MaxWidthTotal, LoadPack.StringLangFormat(RenderCulture,"Taxes TPH ({0}%)",_FactureTranferts.FactureOptions.ValeurTaxeHabillement),string.Format(RenderCulture,"{0:n" + Report.UserParams.Comportement.TailleDecimal + "}",DATA_TPH),true);

							if((ModeTTC))
								OldPosition2+=AddTotalLine(OldPosition2,false, ref MaxWidth,ref MaxWidthTotal, LoadPack.Translate(RenderCulture,"Total général T.T.C."),string.Format(RenderCulture,"{0:n" + Report.UserParams.Comportement.TailleDecimal + "}",DATA_PVTTC),false);

							// "Mise en collone des totaux T.T.C."
							Renderer.DrawRectangle(Styles.PenFat,PageBounds.Right-MaxWidthTotal-MaxWidth,Position,MaxWidthTotal+MaxWidth,OldPosition2-Position);
							// A fat frame surrounds both columns, and a light line separates
							// titles from values.
							Renderer.DrawLine(Styles.PenLight,PageBounds.Right-MaxWidthTotal,Position,PageBounds.Right-MaxWidthTotal,OldPosition2);
						}

						//Calculer la hauteur totale

						//Talon TVA
						double HauteurTotales=OldPosition2-Position;
						OldPosition2=Position+10;

						if(!_FactureTranferts.FactureOptions.PasDeTVA)
							OldPosition2+=TalonTVA.Render(PageBounds.Left,OldPosition2,Level3DataLine,Renderer,this,Evaluate,Report.UserParams);
						double HauteurTalonTVA=OldPosition2-Position;

						//Prendre la hauteur la plus grande
						double Hauteur=HauteurTotales;
						if(HauteurTalonTVA>Hauteur)
							Hauteur=HauteurTalonTVA;

						Position+=Hauteur;

						//Affichage d'un texte dans la facture
						if(_FactureTranferts.FactureOptions.Txt!="")
						{
							// Non-empty free text is printed in italics under the taller block,
							// after a gap of 4 VConvSpace, and wraps to the page width.
							PrintableFontStyle.FontData ContentFont=Styles.GetFont(new PFontModifier(XFontStyle.Italic));
							XStringFormat C=new XStringFormat();
							C.LineAlignment=XLineAlignment.Center;
							C.Alignment=XStringAlignment.Near;
							XSize ContentTextSize=CorrectSizeWithMultilines(_FactureTranferts.FactureOptions.Txt,ContentFont.Font,C,PageBounds.Width,Styles.HConvSpace*10);
							ContentTextSize.Height=ContentTextSize.Height+Styles.VConvSpace*2;

							Position+=Styles.VConvSpace*4;

							if(!Evaluate)
								AdvancedMLDrawString(Styles,Renderer,_FactureTranferts.FactureOptions.Txt,ContentFont.Font,Styles.ColumnHeaders.BrushForeground,new XRect(PageBounds.Left,Position,ContentTextSize.Width,ContentTextSize.Height),C);
							Position+=ContentTextSize.Height;
						}
					}
				}
			}
			// The returned height covers the base line plus any rule, totals, stub and free text.
			return Position-OldPosition;
		}

		//==========================================================================================
		protected override double EndEditionRender(double Position, bool Simulate)
		{
			// Reserves a height of 1 and draws nothing at the end of the edition.
			return 1;
		}
	}
}
