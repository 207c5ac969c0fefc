/*
 * Configures the shared RefMappage form for Categorie4 mappings. It sets the title, an intro
 * naming the user's Categorie4 label, the browse's joined SQL source, its key and code columns,
 * and the header format. It also fills _DataRef with the table and column names.
 */
using RenraLix;
using TemplateRecord;

namespace Referencier.TableRef
{
	/// <summary>
	/// Mappage de la catégorie 4
	/// </summary>
	public class RefCategorie4 : RefMappage
	{
		protected override void SetHandledCategorySpecifics()
		{
            Text = LoadResources.LoadPack.Translate("Mappage des catégories");
			Intro = LoadResources.LoadPack.StringFormat("Gérer ici les mappages des catégories '{0}'.", Parametre.CurrentUser.Params.Comportement.Categorie4);

			// LEFT JOINs keep a mapping row listed even when its referencier, supplier or category
			// is absent; alias c is the one given to ForceFormat.
			browse.SqlAddTable = "ref_categorie4 AS r " +
				"LEFT JOIN param_referencier AS pr ON(r.no_param_referencier = pr.no_param_referencier) " +
				"LEFT JOIN fournisseur AS f ON(f.no_fournisseur = pr.no_fournisseur) " +
				"LEFT JOIN categorie4 AS c ON(r.no_categorie4 = c.no_categorie4)";
			
			browse.SqlChampDeReference = "no_ref_categorie4";
			bChamp.ChampSQL = "r.code_categorie4";

			Browse.AutoFormat.ForceFormat(bRef, Browse.FormatHeaderType.Categorie4, "c");

			_DataRef.Code = "code_categorie4";
			_DataRef.Table = "ref_categorie4";
			_DataRef.TableRecherche = AvRechFile.table.Categorie4;
			_DataRef.IdTable = "no_ref_categorie4";
		}
	}
}
