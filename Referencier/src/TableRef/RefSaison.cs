/*
 * Configures the shared RefMappage form for season mappings. It sets the title and intro, the
 * browse's joined SQL source, its key and code columns, and the header format. It also fills
 * _DataRef with the ref_saison table and column names.
 */
using RenraLix;
using TemplateRecord;

namespace Referencier.TableRef
{
	/// <summary>
	/// Mappage des saisons
	/// </summary>
	public class RefSaison : RefMappage
	{
		protected override void SetHandledCategorySpecifics()
		{
            Text = LoadResources.LoadPack.Translate("Mappage des saisons");
			Intro = LoadResources.LoadPack.Translate("Gérer ici les mappages des saisons.");

			// LEFT JOINs keep a mapping row listed even when its referencier, supplier or season
			// is absent.
			browse.SqlAddTable = "ref_saison AS r " +
				"LEFT JOIN param_referencier AS pr ON(r.no_param_referencier = pr.no_param_referencier) " +
				"LEFT JOIN fournisseur AS f ON(f.no_fournisseur = pr.no_fournisseur) " +
				"LEFT JOIN saison AS c ON(r.no_saison = c.no_saison)";
			
			browse.SqlChampDeReference = "no_ref_saison";
			bChamp.ChampSQL = "r.code_saison";

			Browse.AutoFormat.ForceFormat(bRef, Browse.FormatHeaderType.Saison, "c");

			_DataRef.Code = "code_saison";
			_DataRef.Table = "ref_saison";
			_DataRef.TableRecherche = AvRechFile.table.Saison;
			_DataRef.IdTable = "no_ref_saison";
		}
	}
}
