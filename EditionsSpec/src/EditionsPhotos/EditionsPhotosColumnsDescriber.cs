/*
 * Turns a set of optional column definitions into report columns and numbers their data slots in a
 * fixed order. AddToReport resets the shared counter and then passes each field through AddColumn.
 * AddColumn skips unset columns, hands out consecutive data indices and adds the column to the
 * report. The derived describer runs the base sequence first and then appends its own columns, so
 * its indices always follow the base ones.
 */
using VReport;
using VReport.Configuration;
using VReport.Constantes;
using VReport.Formaters;
using VReport.ReportDatas;
using System.Drawing.Printing;
using TemplateObjet;
using LoadResources;

namespace EditionsSpec.EditionsPhotos
{
		internal class EditionsPhotosColumnsDescriber
		{
			public ColumnParameter RFS;
			public ColumnParameter Collection;
			public ColumnParameter Marque;
			public ColumnParameter Saison;
			public ColumnParameter Categorie1;
			public ColumnParameter Categorie2;
			public ColumnParameter Categorie3;
			public ColumnParameter Categorie4;
			public ColumnParameter Criteres;
			public ColumnParameter CodeModele;
			public ColumnParameter LibelleModele;
			public ColumnParameter Themes;
			public ColumnParameter Photo;
			public ColumnParameter PA;
			public ColumnParameter PV;
			public ColumnParameter PVS;
			public ColumnParameter Taille;
			public ColumnParameter EAN13;
			
			/// <summary>
			/// Next free data index. Base and derived calls to AddColumn share it, and only the
			/// base AddToReport resets it.
			/// </summary>
			private int _DataIndex = 0;

			protected void AddColumn(VReport.VReport Report, ColumnParameter Column)
			{
				if (Column != null)
				{
					// A details element takes the index just before its column, so a column uses
					// one or two slots. For example, RFS with details gets 0 and 1, and Collection
					// without details then gets 2.
					if(Column.DetailsElement !=null)
					Column.DetailsElement.DataIndex = _DataIndex++;
					Column.DataIndex = _DataIndex++;
					Report.ColumnsDesc.Add(Column);
				}
			}

			/// <summary>
			/// Force la création des colonnes dans le rapport, et initialise les padawan colonnes qui ont déjà été
			/// initialisée.
			/// </summary>
			public virtual void AddToReport(VReport.VReport Report)
			{
				// Restarting at zero keeps the indices dense on each call, and unset fields use no
				// slot.
				_DataIndex = 0;
				AddColumn(Report, RFS);
				AddColumn(Report, Collection);
				AddColumn(Report, Marque);
				AddColumn(Report, Saison);
				AddColumn(Report, Categorie1);
				AddColumn(Report, Categorie2);
				AddColumn(Report, Categorie3);
				AddColumn(Report, Categorie4);
				AddColumn(Report, Criteres);
				AddColumn(Report, CodeModele);
				AddColumn(Report, LibelleModele);
				AddColumn(Report, Themes);
				AddColumn(Report, Photo);
				AddColumn(Report, PA);
				AddColumn(Report, PV);
				AddColumn(Report, PVS);
				AddColumn(Report, Taille);
				AddColumn(Report, EAN13);

				if (EAN13 != null)
					EAN13.TextTransformation = VReport.Constantes.TextTransformations.Upper;
			}
		}

		internal class FicheAnalytiqueColumnsDescriber : EditionsPhotosColumnsDescriber
		{
			public ColumnParameter  Stocks;
			public ColumnParameter Commandes;
			public ColumnParameter  Livraisons;
			public ColumnParameter  Ventes;
			public ColumnParameter GrTaille;
			public override void AddToReport(VReport.VReport Report)
			{
				// The base call goes first because it resets the counter; calling AddColumn before
				// it would hand out indices that the base columns then reuse.
				base.AddToReport(Report);
				AddColumn(Report, GrTaille);
				AddColumn(Report, Stocks);
				AddColumn(Report, Commandes);
				AddColumn(Report, Livraisons);
				AddColumn(Report, Ventes);
			}
		}
	
}
