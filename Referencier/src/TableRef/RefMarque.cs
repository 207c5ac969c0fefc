/*
 * Configures the shared RefMappage form for brand mappings. It sets the title and intro, the
 * browse's joined SQL source, its key and code columns, and the header format. It also fills
 * _DataRef with the ref_marque table and column names.
 */
using RenraLix;
using TemplateRecord;

namespace Referencier.TableRef
{
	/// <summary>
	/// Mappage des marques
	/// </summary>
	public class RefMarque : RefMappage
	{
		protected override void SetHandledCategorySpecifics()
		{
            Text = LoadResources.LoadPack.Translate("Mappage des marques");
			Intro = LoadResources.LoadPack.Translate("Gérer ici les mappages des marques.");

			// LEFT JOINs keep a mapping row listed even when its referencier, supplier or brand is
			// absent.
			browse.SqlAddTable = "ref_marque AS r " +
				"LEFT JOIN param_referencier AS pr ON(r.no_param_referencier = pr.no_param_referencier) " +
				"LEFT JOIN fournisseur AS f ON(f.no_fournisseur = pr.no_fournisseur) " +
				"LEFT JOIN marque AS c ON(r.no_marque = c.no_marque)";
			
			browse.SqlChampDeReference = "no_ref_marque";
			bChamp.ChampSQL = "r.code_marque";

			Browse.AutoFormat.ForceFormat(bRef, Browse.FormatHeaderType.Marque, "c");

			_DataRef.Code = "code_marque";
			_DataRef.Table = "ref_marque";
			_DataRef.TableRecherche = AvRechFile.table.Marque;
			_DataRef.IdTable = "no_ref_marque";
		}
	}
}
