/*
 * Configures the shared RefMappage form for collection mappings. It sets the title and intro, the
 * browse's joined SQL source, its key and code columns, and the header format. It also fills
 * _DataRef with the ref_collection table and column names.
 */
using RenraLix;
using TemplateRecord;

namespace Referencier.TableRef
{
	/// <summary>
	/// Mappage des collections
	/// </summary>
	public class RefCollection : RefMappage
	{
		protected override void SetHandledCategorySpecifics()
		{
            Text = LoadResources.LoadPack.Translate("Mappage des collections");
			Intro = LoadResources.LoadPack.Translate("Gérer ici les mappages des collections.");

			// LEFT JOINs keep a mapping row listed even when its referencier, supplier or
			// collection is absent; alias c feeds ForceFormat.
			browse.SqlAddTable = "ref_collection AS r " +
				"LEFT JOIN param_referencier AS pr ON(r.no_param_referencier = pr.no_param_referencier) " +
				"LEFT JOIN fournisseur AS f ON(f.no_fournisseur = pr.no_fournisseur) " +
				"LEFT JOIN collection AS c ON(r.no_collection = c.no_collection)";
			
			browse.SqlChampDeReference = "no_ref_collection";
			bChamp.ChampSQL = "r.code_collection";

			Browse.AutoFormat.ForceFormat(bRef, Browse.FormatHeaderType.Collection, "c");

			_DataRef.Code = "code_collection";
			_DataRef.Table = "ref_collection";
			_DataRef.TableRecherche = AvRechFile.table.Collection;
			_DataRef.IdTable = "no_ref_collection";
		}
	}
}
