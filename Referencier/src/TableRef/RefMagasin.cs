/*
 * Configures the shared RefMappage form for store mappings. It sets the title and intro, the
 * browse's joined SQL source, its key and code columns, and the header format. It also fills
 * _DataRef with the ref_magasin table and column names.
 */
using RenraLix;
using TemplateRecord;

namespace Referencier.TableRef
{
	/// <summary>
	/// Mappage des magasins
	/// </summary>
	public class RefMagasin : RefMappage
	{
		protected override void SetHandledCategorySpecifics()
		{
            Text = LoadResources.LoadPack.Translate("Mappage des magasins");
			Intro = LoadResources.LoadPack.Translate("Gérer ici les mappages des magasins.");

			// The company is reached through the store's no_societe, so a missing store also
			// leaves the company columns empty.
			browse.SqlAddTable = "ref_magasin AS r " +
				"LEFT JOIN param_referencier AS pr ON(r.no_param_referencier = pr.no_param_referencier) " +
				"LEFT JOIN fournisseur AS f ON(f.no_fournisseur = pr.no_fournisseur) " +
				"LEFT JOIN magasin AS mag ON(r.no_magasin = mag.no_magasin) " +
				"LEFT JOIN societe AS soc ON(mag.no_societe = soc.no_societe)";
			
			browse.SqlChampDeReference = "no_ref_magasin";
			bChamp.ChampSQL = "r.code_magasin";

			// Both aliases from the join are passed, store first and company second.
			Browse.AutoFormat.ForceFormat(bRef, Browse.FormatHeaderType.Magasin, "mag", "soc");

			_DataRef.Code = "code_magasin";
			_DataRef.Table = "ref_magasin";
			_DataRef.TableRecherche = AvRechFile.table.Magasin;
			_DataRef.IdTable = "no_ref_magasin";
		}
	}
}
