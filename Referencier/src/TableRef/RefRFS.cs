/*
 * Configures the shared RefMappage form for sub-family mappings. It sets the title and intro, the
 * browse's joined SQL source, its key and code columns, and the header format. It also fills
 * _DataRef with the ref_sous_famille table and column names.
 */
using RenraLix;
using TemplateRecord;

namespace Referencier.TableRef
{
	/// <summary>
	/// Mappage des sous-familles
	/// </summary>
	public class RefRFS : RefMappage
	{
		protected override void SetHandledCategorySpecifics()
		{
            Text = LoadResources.LoadPack.Translate("Mappage des sous-familles");
			Intro = LoadResources.LoadPack.Translate("Gérer ici les mappages des sous-familles.");

			// LEFT JOINs keep a mapping row listed even when its referencier, supplier or
			// sub-family is absent; alias c feeds ForceFormat.
			browse.SqlAddTable = "ref_sous_famille AS r " +
				"LEFT JOIN param_referencier AS pr ON(r.no_param_referencier = pr.no_param_referencier) " +
				"LEFT JOIN fournisseur AS f ON(f.no_fournisseur = pr.no_fournisseur) " +
				"LEFT JOIN sous_famille AS c ON(r.no_sous_famille = c.no_sous_famille)";
			
			browse.SqlChampDeReference = "no_ref_sous_famille";
			bChamp.ChampSQL = "r.code_sous_famille";

			Browse.AutoFormat.ForceFormat(bRef, Browse.FormatHeaderType.Sous_famille, "c");

			_DataRef.Code = "code_sous_famille";
			_DataRef.Table = "ref_sous_famille";
			_DataRef.TableRecherche = AvRechFile.table.SousFamille;
			_DataRef.IdTable = "no_ref_sous_famille";
		}
	}
}
