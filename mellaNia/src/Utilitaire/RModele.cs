/*
 * Builds, for one imported line, the SQL WHERE fragment that finds an existing model, and returns
 * a dash-joined key through Code_Modele. The constructor caches the table and column descriptions,
 * so code values can be cut to column size with ALaBonneTaille. RetourWhere resolves the
 * sous-famille, marque and four categories to their numbers with _CalculNo, and reads four level
 * labels and a size label. It then adds a condition for each value whose Crontrole option is
 * False. The lookups share the extractor's _Open* and _Err* state.
 */
using System;
using System.Text;

using RepCommon;
using TemplateObjet;
using LoadResources;
using logger;

using mellaNia.Common;

namespace mellaNia.Utilitaire
{
	internal class RModele
	{
		/// <summary>
		/// No_Marque is the fallback brand number, used when the import has no active Marque field.
		/// </summary>
		public RModele(Extracteur Extracteur,string No_Marque)
		{
			_Extracteur = Extracteur;
			_No_Marque = No_Marque;
			infomodele = _Extracteur._IExtracteur.InfoTables.ReturnObject("modele");
			inforfs = _Extracteur._IExtracteur.InfoTables.ReturnObject("ref_sous_famille");
			infomarque = _Extracteur._IExtracteur.InfoTables.ReturnObject("ref_marque");

			infocategorie1 = _Extracteur._IExtracteur.InfoTables.ReturnObject("ref_categorie1");
			infocategorie2 = _Extracteur._IExtracteur.InfoTables.ReturnObject("ref_categorie2");
			infocategorie3 = _Extracteur._IExtracteur.InfoTables.ReturnObject("ref_categorie3");
			infocategorie4 = _Extracteur._IExtracteur.InfoTables.ReturnObject("ref_categorie4");
			infolniveau1 = _Extracteur._IExtracteur.InfoTables.ReturnObject("niveau1");
			infolniveau2 = _Extracteur._IExtracteur.InfoTables.ReturnObject("niveau2");
			infolniveau3 = _Extracteur._IExtracteur.InfoTables.ReturnObject("niveau3");
			infolniveau4 = _Extracteur._IExtracteur.InfoTables.ReturnObject("niveau4");
			infolgrtaille = _Extracteur._IExtracteur.InfoTables.ReturnObject("libtaille");

			// Each column description supplies the size that ALaBonneTaille and the sous-famille
			// length check rely on.
			infocodemodele = infomodele.Champs.ReturnObject("code_modele");
			infocoderfs = inforfs.Champs.ReturnObject("code_sous_famille");
			infocodemarque = infomarque.Champs.ReturnObject("code_marque");
			infocodecat1 = infocategorie1.Champs.ReturnObject("code_categorie1");
			infocodecat2 = infocategorie2.Champs.ReturnObject("code_categorie2");
			infocodecat3 = infocategorie3.Champs.ReturnObject("code_categorie3");
			infocodecat4 = infocategorie4.Champs.ReturnObject("code_categorie4");
			infon1 = infolniveau1.Champs.ReturnObject("libelle");
			infon2 = infolniveau2.Champs.ReturnObject("libelle");
			infon3 = infolniveau3.Champs.ReturnObject("libelle");
			infon4 = infolniveau4.Champs.ReturnObject("libelle");
			infotaille = infolgrtaille.Champs.ReturnObject("libelle");
		}

		private Extracteur _Extracteur;
		private InfoTable infomodele, inforfs , infomarque;
		private InfoTable infocategorie1, infocategorie2, infocategorie3, infocategorie4;
		private InfoTable infolniveau1 ,infolniveau2, infolniveau3, infolniveau4 , infolgrtaille ;
		private DescriptionChamp infocodemodele, infocoderfs, infocodemarque;
		private DescriptionChamp infocodecat1, infocodecat2, infocodecat3 ,infocodecat4 ;
		private DescriptionChamp infon1,infon2 ,infon3, infon4 ,infotaille;
		private string _No_Marque = "";

		/// <summary>
		/// Throws UEG_Exception when a required model or sous-famille field is inactive, or when a
		/// concatenated sous-famille code is too long. The return value and Code_Modele are built
		/// in step, so the key names exactly the conditions that were used.
		/// </summary>
		public string RetourWhere(ProgressTraitment Source, int Cpt, string Ligne, ref string Code_Modele)
		{
			string err = "";
			string No_Sous_Famille = "";
			string No_Marque = "";
			string No_Categorie1 = "";
			string No_Categorie2 = "";
			string No_Categorie3 = "";
			string No_Categorie4 = "";

			string Err_Sous_Famille = "";
			string Err_Marque = "";
			string Err_Categorie1 = "";
			string Err_Categorie2 = "";
			string Err_Categorie3 = "";
			string Err_Categorie4 = "";
			//Detaile Modele
			string Code_modele = "";
			string LN1 = "", LN2 = "", LN3 = "", LN4 = "", LTaille = "";

			//Detaille modele
			InfoChamp infcode = _Extracteur._InfoImportation[ChampDImportation.Code_modele];
			// The model code is mandatory, and the rest of the method is not reached without it.
			if (infcode.Actif)
				Code_modele = _Extracteur.ALaBonneTaille(infcode.Champ, infocodemodele);
			else
				throw new UEG_Exception(16777319, LoadPack.Translate("Modèles"));

			//sous famille
			if (_Extracteur._InfoImportation[OptionImportion.RFSRensaren].TBool == TBool.True)
			{
				InfoChamp infcode1 = _Extracteur._InfoImportation[ChampDImportation.Groupe3];
				if (infcode1.Actif)
					No_Sous_Famille = _Extracteur._CalculNo(Source, infcode1.Champ, _Extracteur._ErrSous_Famille, "SELECT no_sous_famille FROM sous_famille WHERE code_rfs = '{0}' AND quarantaine = 0"
									 , ref _Extracteur._OpenSous_Famille, ref Err_Sous_Famille, "ref_sous_famille", "code_sous_famille", LoadPack.Translate("Le code RFS fournisseur ({0}) n'est pas défini"), ref err);
				else
					throw new UEG_Exception(16777319, LoadPack.Translate("Sous-Famille"));
			}
			else
			{
				InfoChamp inf0 = _Extracteur._InfoImportation[ChampDImportation.Groupe0];
				InfoChamp infRfs1 = _Extracteur._InfoImportation[ChampDImportation.Groupe1];
				InfoChamp infRfs2 = _Extracteur._InfoImportation[ChampDImportation.Groupe2];
				InfoChamp infRfs3 = _Extracteur._InfoImportation[ChampDImportation.Groupe3];
				string codeRFS = "";
				int NbRFS = 0;
				// Only active groups take part, in fixed order: "01", "A" and "23" give "01A23".
				if (inf0.Actif)
				{
					codeRFS += inf0.Champ;
					NbRFS++;
				}
				if (infRfs1.Actif)
				{
					codeRFS += infRfs1.Champ;
					NbRFS++;
				}
				if (infRfs2.Actif)
				{
					codeRFS += infRfs2.Champ;
					NbRFS++;
				}
				if (infRfs3.Actif)
				{
					codeRFS += infRfs3.Champ;
					NbRFS++;
				}
				// Unlike the other codes, the concatenated code is not truncated: a code longer
				// than the column raises an error.
				if (codeRFS.Length > infocoderfs.Taille)
					throw new UEG_Exception(16777331);
				// If no group is active, the sous-famille stays empty. If some are active but all
				// are empty, the method throws.
				if (codeRFS != "")
					No_Sous_Famille = _Extracteur._CalculNo(Source, codeRFS, _Extracteur._ErrSous_Famille, "SELECT no_sous_famille FROM ref_sous_famille WHERE code_sous_famille = '{0}' AND no_param_referencier = '{1}' AND quarantaine = 0"
												   , ref _Extracteur._OpenSous_Famille, ref Err_Sous_Famille, "ref_sous_famille", "code_sous_famille", LoadPack.Translate("Le code RFS fournisseur ({0}) n'est pas défini"), ref err);
				else if (NbRFS != 0)
					throw new UEG_Exception(16777319, LoadPack.Translate("Sous-Famille"));
			}

			//Marque
			InfoChamp infmarque = _Extracteur._InfoImportation[ChampDImportation.Marque];
			// The brand code is cut to column size before lookup. An inactive Marque field falls
			// back to the constructor's No_Marque.
			if (infmarque.Actif)
				No_Marque = _Extracteur._CalculNo(Source, _Extracteur.ALaBonneTaille(infmarque.Champ, infocodemarque), _Extracteur._ErrMarque, "SELECT no_marque FROM ref_marque WHERE code_marque = '{0}' AND no_param_referencier = '{1}' AND quarantaine = 0"
											, ref _Extracteur._OpenMarque, ref Err_Marque, "ref_marque", "code_marque", LoadPack.Translate("Le code marque ({0}) n'est pas défini"), ref err);
			else
			{
				No_Marque = _No_Marque;
				err += "-" + No_Marque; //Pour la trace dans le rapport
			}
			//Categorie1
			InfoChamp infcat1 = _Extracteur._InfoImportation[ChampDImportation.Categorie1];
			// Categories are optional, and an inactive one leaves its number empty.
			if (infcat1.Actif)
				No_Categorie1 = _Extracteur._CalculNo(Source, _Extracteur.ALaBonneTaille(infcat1.Champ, infocodecat1), _Extracteur._ErrCategorie1, "SELECT no_categorie1 FROM ref_categorie1 WHERE code_categorie1 = '{0}' AND no_param_referencier = '{1}' AND quarantaine = 0"
														, ref _Extracteur._OpenCategorie1, ref Err_Categorie1, "ref_categorie1", "code_categorie1", LoadPack.Translate("Le code categorie1 ({0}) n'est pas défini"), ref err);

			//Categorie2
			InfoChamp infcat2 = _Extracteur._InfoImportation[ChampDImportation.Categorie2];
			if (infcat2.Actif)
				No_Categorie2 = _Extracteur._CalculNo(Source, _Extracteur.ALaBonneTaille(infcat2.Champ, infocodecat2), _Extracteur._ErrCategorie2, "SELECT no_categorie2 FROM ref_categorie2 WHERE code_categorie2 = '{0}' AND no_param_referencier = '{1}' AND quarantaine = 0"
															, ref _Extracteur._OpenCategorie2, ref Err_Categorie2, "ref_categorie2", "code_categorie2", LoadPack.Translate("Le code categorie2 ({0}) n'est pas défini"), ref err);
			//Categorie3
			InfoChamp infcat3 = _Extracteur._InfoImportation[ChampDImportation.Categorie3];
			if (infcat3.Actif)
				No_Categorie3 = _Extracteur._CalculNo(Source, _Extracteur.ALaBonneTaille(infcat3.Champ, infocodecat3), _Extracteur._ErrCategorie3, "SELECT no_categorie3 FROM ref_categorie3 WHERE code_categorie3 = '{0}' AND no_param_referencier = '{1}' AND quarantaine = 0"
															, ref _Extracteur._OpenCategorie3, ref Err_Categorie3, "ref_categorie3", "code_categorie3", LoadPack.Translate("Le code categorie3 ({0}) n'est pas défini"), ref err);
			//Categorie4
			InfoChamp infcat4 = _Extracteur._InfoImportation[ChampDImportation.Categorie4];
			if (infcat4.Actif)
				No_Categorie4 = _Extracteur._CalculNo(Source, _Extracteur.ALaBonneTaille(infcat4.Champ, infocodecat4), _Extracteur._ErrCategorie4, "SELECT no_categorie4 FROM ref_categorie4 WHERE code_categorie4 = '{0}' AND no_param_referencier = '{1}' AND quarantaine = 0"
															, ref _Extracteur._OpenCategorie4, ref Err_Categorie4, "ref_categorie4", "code_categorie4", LoadPack.Translate("Le code categorie4 ({0}) n'est pas défini"), ref err);

			//Niveaux:
			InfoChamp infn1 = _Extracteur._InfoImportation[ChampDImportation.Niveau1];
			// Level labels are not looked up; they are only cut to the libelle size of their
			// table.
			if (infn1.Actif)
			{
				LN1 = _Extracteur.ALaBonneTaille(infn1.Champ, infon1);
				err += "-" + LN1; //Pour la trace dans le rapport
			}
			InfoChamp infn2 = _Extracteur._InfoImportation[ChampDImportation.Niveau2];
			if (infn2.Actif)
			{
				LN2 = _Extracteur.ALaBonneTaille(infn2.Champ, infon2);
				err += "-" + LN2; //Pour la trace dans le rapport
			}
			InfoChamp infn3 = _Extracteur._InfoImportation[ChampDImportation.Niveau3];
			if (infn3.Actif)
			{
				LN3 = _Extracteur.ALaBonneTaille(infn3.Champ, infon3);
				err += "-" + LN3; //Pour la trace dans le rapport
			}
			InfoChamp infn4 = _Extracteur._InfoImportation[ChampDImportation.Niveau4];
			if (infn4.Actif)
			{
				LN4 = _Extracteur.ALaBonneTaille(infn4.Champ, infon4);
				err += "-" + LN4; //Pour la trace dans le rapport
			}

			//Libellé-Taille
			InfoChamp inftaille = _Extracteur._InfoImportation[ChampDImportation.Taille];
			// Without a size field, the translated default label is used, so a size condition
			// always exists.
			if (inftaille.Actif)
				LTaille = _Extracteur.ALaBonneTaille(inftaille.Champ, infotaille);
			else
				LTaille = _Extracteur.ALaBonneTaille(LoadPack.Translate("tu"), infotaille);
			err += "-" + LTaille; //Pour la trace dans le rapport

			//Construction du WHERE :
			StringBuilder strBuild = new StringBuilder();

			// Quotes in the model code are doubled so the SQL literal stays closed. For example,
			// AB'1 with brand 7 becomes 'AB''1' and '7'.
			strBuild.AppendFormat("m.code_modele = '{0}' AND m.no_marque = '{1}'", Code_modele.Replace("'", "''"), No_Marque);
			// The key starts as "AB''1-7" in that example, and each added condition appends "-"
			// and its value.
			Code_Modele = Code_modele.Replace("'", "''") + '-' + No_Marque;
			// A category or sous-famille condition is added only when _AModifier accepts the
			// number and its Crontrole option is False. The int casts compare the TBool values
			// numerically.
			if (_Extracteur._AModifier(No_Categorie1) && (int)_Extracteur._InfoImportation[OptionImportion.CrontroleCat1].TBool == (int)TBool.False)
			{
				strBuild.AppendFormat(" AND m.no_categorie1 = '{0}'", No_Categorie1);
				Code_Modele += '-' + No_Categorie1;
			}
			if (_Extracteur._AModifier(No_Categorie2) && (int)_Extracteur._InfoImportation[OptionImportion.CrontroleCat2].TBool == (int)TBool.False)
			{
				strBuild.AppendFormat(" AND m.no_categorie2 = '{0}'", No_Categorie2);
				Code_Modele += '-' + No_Categorie2;
			}
			if (_Extracteur._AModifier(No_Categorie3) && (int)_Extracteur._InfoImportation[OptionImportion.CrontroleCat3].TBool == (int)TBool.False)
			{
				strBuild.AppendFormat(" AND m.no_categorie3 = '{0}'", No_Categorie3);
				Code_Modele += '-' + No_Categorie3;
			}
			if (_Extracteur._AModifier(No_Categorie4) && (int)_Extracteur._InfoImportation[OptionImportion.CrontroleCat4].TBool == (int)TBool.False)
			{
				strBuild.AppendFormat(" AND m.no_categorie4 = '{0}'", No_Categorie4);
				Code_Modele += '-' + No_Categorie4;
			}
			if (_Extracteur._AModifier(No_Sous_Famille) && (int)_Extracteur._InfoImportation[OptionImportion.CrontroleRFS].TBool == (int)TBool.False)
			{
				strBuild.AppendFormat(" AND m.no_sous_famille = '{0}'", No_Sous_Famille);
				Code_Modele += '-' + No_Sous_Famille;
			}
			// Level conditions depend only on their option. An inactive level with its option
			// False therefore requires an empty libelle.
			if ((int)_Extracteur._InfoImportation[OptionImportion.CrontroleNiv1].TBool == (int)TBool.False)
			{
				// The fragment uses aliases m, n1 to n4 and lt, so the query it is joined to must
				// define them.
				strBuild.AppendFormat(" AND n1.libelle = '{0}' ", LN1.Replace("'", "''"));
				Code_Modele += '-' + LN1.Replace("'", "''");
			}
			if ((int)_Extracteur._InfoImportation[OptionImportion.CrontroleNiv2].TBool == (int)TBool.False)
			{
				strBuild.AppendFormat(" AND n2.libelle = '{0}' ", LN2.Replace("'", "''"));
				Code_Modele += '-' + LN2.Replace("'", "''");
			}
			if ((int)_Extracteur._InfoImportation[OptionImportion.CrontroleNiv3].TBool == (int)TBool.False)
			{
				strBuild.AppendFormat(" AND n3.libelle = '{0}' ", LN3.Replace("'", "''"));
				Code_Modele += '-' + LN3.Replace("'", "''");
			}
			if ((int)_Extracteur._InfoImportation[OptionImportion.CrontroleNiv4].TBool == (int)TBool.False)
			{
				strBuild.AppendFormat(" AND n4.libelle = '{0}' ", LN4.Replace("'", "''"));
				Code_Modele += '-' + LN4.Replace("'", "''");
			}
			// The size condition is always appended. In the example with no optional conditions,
			// the key ends as "AB''1-7-tu".
			strBuild.AppendFormat("AND lt.libelle = '{0}'", LTaille.Replace("'", "''"));
			Code_Modele += '-' + LTaille;

			return strBuild.ToString();
		}
	}
}
