/*
 * Imports sub-families, with their department (rayon) and family, from extracted lines and writes
 * them through the replicator. Import runs once per line. It reads the supplier and Rensaren
 * codes, takes the hierarchy codes and labels from ImportSuite, and records the entry in the
 * shared dictionaries _DicBase and _DicBase2. Enregistrement then walks _DicBase and, for each
 * entry, looks up or creates the department, then the family, then the sub-family. The internal
 * number from each step is written into the next insert, so the order of the three steps matters.
 * Option CalculRFS computes the Rensaren code instead of reading it, and ConvertFamille turns
 * family codes into one digit or letter.
 */
using System;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using RepCommon;
using logger;
using OptionR = mellaNia.Common.OptionImportion;
using Infos = RepCommon.InfoTable;
using Fields = RepGestionBase.Replication.Fields;
using Field = RepGestionBase.Replication.Field;
using UpdateInstruction = RepGestionBase.Replication.InstructionUpdate;
using InsertInstruction = RepGestionBase.Replication.InstructionInsert;
using Instruction = RepGestionBase.Replication.Instruction;
using NoReturns = RepGestionBase.Replication.NoReturns;
using LoadResources;

namespace mellaNia.Importateur
{
	public class ISous_Famille : IBaseGeneral
	{
		public ISous_Famille(Utilitaire.IExtracteur IExtracteur ,ParamsValues UserParams ,Common.OptionImp OptionImp ,string No_Param_Referencier)
			: base(IExtracteur ,UserParams ,OptionImp ,No_Param_Referencier)
		{
		}
		
		#region Entete
		public override Common.TImp TypeImport { get { return Common.TImp.RFS; } }
		public override string TitreTraitement { get { return LoadPack.Translate("Importation des sous-familles"); } }
		public override string ActionTraitement { get { return LoadPack.Translate("Traitement des sous-familles"); } }
		public override string Table { get { return "sous_famille"; } }
		public override string Nom { get { return "code_rfs"; } }
		public override string Code { get { return "code_sous_famille"; } }
		#endregion
		
		/// <summary>
		/// Doubles single quotes so the value can sit inside the quoted SQL literals built in
		/// Enregistrement, e.g. "O'Neil" becomes "O''Neil"; null stays null.
		/// </summary>
		private static string EchapperSql(string Valeur)
		{
			return Valeur == null ? null : Valeur.Replace("'" ,"''");
		}
		
		#region MajDico
		/// <summary>
		/// Keeps only the first line per supplier code. Later lines with the same supplier are
		/// dropped even if their Rensaren code differs.
		/// </summary>
		protected override void Import(TemplateObjet.ProgressTraitment Source ,int Cpt ,string Ligne)
		{
			_ImportBase efs = new _ImportBase();
			
			Common.InfoChamp x = _InfoImportation[Common.ChampDImportation.Code_Fournisseur];
			if (x.Actif) { efs.Code_Fournisseur = x.Champ; }
			else { throw new logger.UEG_Exception((uint)eObjetErr.ALL_CHAMP_MANQUANT ,new object[] {LoadPack.Translate("Code Fournisseur")}); }
			// on doit importer les données suplémentaires pour eviter les doublons de fournisseurs...
			efs.DonneeSup = ImportSuite(Source ,Cpt ,Ligne);
			
			Common.InfoChamp y = _InfoImportation[Common.ChampDImportation.Code_Rensaren];
			// With CalculRFS on, the Rensaren code may be absent. The key then ends with "-", and
			// the code is computed in Enregistrement.
			if (y.Actif) { efs.Code_Rensaren = y.Champ; }
			else if (_InfoImportation[OptionR.CalculRFS].TBool != Common.TBool.True) { throw new logger.UEG_Exception((uint)eObjetErr.ALL_CHAMP_MANQUANT ,new object[] {LoadPack.Translate("Code Rensaren")}); }
			// Composite key, e.g. supplier "F01" and Rensaren "123" give "F01-123".
			string Cle = string.Format("{0}-{1}" ,efs.Code_Fournisseur ,efs.Code_Rensaren);
			// Both adds are done together, so _DicBase2 always holds exactly the supplier codes
			// present in _DicBase.
			if (!_DicBase.ContainsKey(Cle) && !_DicBase2.ContainsKey(efs.Code_Fournisseur))
			{
				_DicBase2.Add(efs.Code_Fournisseur ,true);
				_DicBase.Add(Cle ,efs);
			}
		}
		
		/// <summary>
		/// All three hierarchy codes are required and must be non-empty, because Enregistrement
		/// reads their first character. The three labels are optional and stay "" when their column
		/// is inactive.
		/// </summary>
		protected override _DonneeSup ImportSuite(TemplateObjet.ProgressTraitment Source ,int Cpt ,string Ligne)
		{
			InfoRFS RFS = new InfoRFS();
			
			Common.InfoChamp x = _InfoImportation[Common.ChampDImportation.Code_Rayon];
			if (x.Actif) { RFS.Code_Rayon = x.Champ; }
			else { throw new logger.UEG_Exception((uint)eObjetErr.ALL_CHAMP_MANQUANT ,new object[] {LoadPack.Translate("Code Rayon")}); }
			if (x.Champ.Length == 0) { throw new logger.UEG_Exception((uint)eObjetErr.ALL_CHAMP_MANQUANT ,new object[] {LoadPack.Translate("Code Rayon nulle")}); }
			
			Common.InfoChamp y = _InfoImportation[Common.ChampDImportation.Code_Famille];
			if (y.Actif) { RFS.Code_Famille = y.Champ; }
			else { throw new logger.UEG_Exception((uint)eObjetErr.ALL_CHAMP_MANQUANT ,new object[] {LoadPack.Translate("Code famille")}); }
			if (y.Champ.Length == 0) { throw new logger.UEG_Exception((uint)eObjetErr.ALL_CHAMP_MANQUANT ,new object[] {LoadPack.Translate("Code famille nulle")}); }
			
			Common.InfoChamp z = _InfoImportation[Common.ChampDImportation.Code_Sous_Famille];
			if (z.Actif) { RFS.Code_SousFamille = z.Champ; }
			else { throw new logger.UEG_Exception((uint)eObjetErr.ALL_CHAMP_MANQUANT ,new object[] {LoadPack.Translate("Code sous-famille")}); }
			if (z.Champ.Length == 0) { throw new logger.UEG_Exception((uint)eObjetErr.ALL_CHAMP_MANQUANT ,new object[] {LoadPack.Translate("Code sous-famille nulle")}); }
			
			Common.InfoChamp InfoLibRayon = _InfoImportation[Common.ChampDImportation.LibelleRayon];
			if (InfoLibRayon.Actif) { RFS.LibelleRayon = InfoLibRayon.Champ; }
			
			Common.InfoChamp InfoLibFamille = _InfoImportation[Common.ChampDImportation.LibelleFamille];
			if (InfoLibFamille.Actif) { RFS.LibelleFamille = InfoLibFamille.Champ; }
			
			Common.InfoChamp InfoLibSousFamille = _InfoImportation[Common.ChampDImportation.LibelleSousFamille];
			if (InfoLibSousFamille.Actif) { RFS.LibelleSousFamille = InfoLibSousFamille.Champ; }
			
			return RFS;
		}

		public override void Enregistrement(TemplateObjet.ProgressTraitment Source)
		{
			// The three default parameter numbers are checked before any write, so a missing one
			// aborts the save before the first replicator call.
			string NoParamsGTSousFamille = (string)_UserParams["ParamsGTSousFamille"];
			if (NoParamsGTSousFamille == "") { throw new logger.UEG_Exception((uint)eObjetErr.ALL_CHAMP_MANQUANT ,new object[] {LoadPack.Translate("La grille de taille par défaut d'importation de sous-famille n'existe pas")}); }
			string NoParamsEtipSousFamille = (string)_UserParams["ParamsEtipSousFamille"];
			if (NoParamsEtipSousFamille == "") { throw new logger.UEG_Exception((uint)eObjetErr.ALL_CHAMP_MANQUANT ,new object[] {LoadPack.Translate("L'étiquette par défaut d'importation de sous-famille n'existe pas")}); }
			string NoParamsSaisonSousFamille = (string)_UserParams["ParamsSaisonSousFamille"];
			if (NoParamsSaisonSousFamille == "") { throw new logger.UEG_Exception((uint)eObjetErr.ALL_CHAMP_MANQUANT ,new object[] {LoadPack.Translate("La saison par défaut d'importation de sous-famille n'existe pas")}); }
			
			// One progress step, sized by the number of entries kept in _DicBase.
			Source.Stats.ClearSteps();
			Source.Stats.AddStep(new ProgressStep(TitreTraitement ,LoadPack.Translate("Ecriture dans la base") ,true));
			Source.Stats.ChangeToStep(0 ,_DicBase.Count);
			Source.Stats.Invalidate();
			
			// Column descriptions passed to ALaBonneTaille with each value before it is written.
			Infos table = _IExtracteur.InfoTables.ReturnObject(Table);
			Infos table2 = _IExtracteur.InfoTables.ReturnObject("ref_" + Table);
			Infos tableR = _IExtracteur.InfoTables.ReturnObject("rayon");
			Infos tableF = _IExtracteur.InfoTables.ReturnObject("rayon");
			DescriptionChamp Nom1 = table.Champs.ReturnObject(Nom);
			DescriptionChamp Code1 = table2.Champs.ReturnObject(Code);
			DescriptionChamp LibelleR = tableR.Champs.ReturnObject("libelle");
			DescriptionChamp LibelleF = tableF.Champs.ReturnObject("libelle");
			DescriptionChamp LibelleSF = table.Champs.ReturnObject("libelle");
			
			foreach (_ImportBase efs in _DicBase.Values)
			{
				// The supplier code is fitted against the code column of the ref_ table.
				efs.Code_Fournisseur = ALaBonneTaille(efs.Code_Fournisseur ,Code1);
				
				// DonneeSup was filled by ImportSuite, so this cast to InfoRFS holds for every
				// entry.
				InfoRFS RFS = (InfoRFS)efs.DonneeSup;
				
				RFS.LibelleFamille = ALaBonneTaille(RFS.LibelleFamille ,LibelleF);
				RFS.LibelleRayon = ALaBonneTaille(RFS.LibelleRayon ,LibelleR);
				RFS.LibelleSousFamille = ALaBonneTaille(RFS.LibelleSousFamille ,LibelleSF);
				
				// enregistrement/recupération du rayon
				string requeteRayon = string.Format("SELECT no_rayon FROM rayon WHERE code_rayon = '{0}'" ,EchapperSql(RFS.Code_Rayon[0].ToString()));
				// Only the first character of Code_Rayon identifies the department, e.g. "R12"
				// looks up code_rayon 'R'. An empty result means the department does not exist
				// yet.
				string No_Rayons = _IExtracteur.DonneeMoiLeNoDe(Source ,requeteRayon);
				// A new department is inserted and its number read from the replicator reply. An
				// existing one only gets its label updated.
				if (No_Rayons == "")
				{
					Fields fieldsR = new Fields();
					fieldsR.Add(new Field("libelle" ,RFS.LibelleRayon));
					fieldsR.Add(new Field("code_rayon" ,RFS.Code_Rayon[0].ToString()));
					
					Instruction myRequest = new InsertInstruction("rayon" ,fieldsR);
					AddInsert(efs ,myRequest);
					IExtracteur.Message(LoadPack.StringFormat("Création du rayon : {0}" ,RFS.LibelleRayon));
					NoReturns reponse = _IExtracteur.SendToReplicateur(Source ,myRequest);
					No_Rayons = reponse.ReturnNo_Interne("rayon");
				}
				else
				{
					Fields fieldsR = new Fields();
					fieldsR.Add(new Field("libelle" ,RFS.LibelleRayon));
					Instruction myRequest = new UpdateInstruction("rayon" ,fieldsR ,No_Rayons);
					_IExtracteur.SendToReplicateur(Source ,myRequest);
				}
				
				// enregistrement/recupération de la famille
				InsertInstruction refFamille = null;
				// With CalculRFS on, the Rensaren code is built from the department, family and
				// sub-family codes instead of being read from the file.
				if (_InfoImportation[OptionR.CalculRFS].TBool == Common.TBool.True)
				{
					// The family code is kept when it parses as an integer not above 9, e.g. "07"
					// becomes "7". Otherwise, e.g. "12" or "AB", Refound is set and the code is
					// resolved through ref_famille.
					if (_InfoImportation[OptionR.ConvertFamille].TBool == Common.TBool.True)
					{
						// on converti la famille en int si possible entre 0 et 9
						string CodeFamille = "";
						bool Refound = false;
						try
						{
							int Famille = Convert.ToInt32(RFS.Code_Famille);
							if (Famille > 9)
							{ Refound = true; }
							else
							{ CodeFamille = Famille.ToString(); }
						}
						catch
						{ Refound = true; }
						if (Refound)
						{
							string requeteFamille = string.Format("SELECT f.code_famille FROM famille AS f LEFT JOIN ref_famille AS rf ON(rf.no_famille = f.no_famille) WHERE rf.code_famille = '{0}'" ,EchapperSql(RFS.Code_Famille));
							// If ref_famille already maps the imported code, the stored
							// code_famille of that family is reused.
							CodeFamille = _IExtracteur.DonneeMoiLeNoDe(Source ,requeteFamille);
							// on recherche dans tous les codes
							if (CodeFamille == "")
							{
								// on recherche le code disponible...
								requeteFamille = string.Format("SELECT MAX(f.code_famille) FROM famille AS f LEFT JOIN rayon AS r ON(r.no_rayon = f.no_rayon) WHERE r.no_rayon = '{0}'" ,EchapperSql(No_Rayons));
								// Otherwise the next free letter is taken from the highest
								// code_famille in this department. No result, "%nil%" or a digit
								// gives "a"; "c" gives "d"; exactly "z" throws.
								string prefix = _IExtracteur.DonneeMoiLeNoDe(Source ,requeteFamille);
								if (prefix == "" || prefix == "%nil%" || (prefix[0] >= '0' && prefix[0] <= '9'))
								{ CodeFamille = "a"; }
								else
								{
									if (prefix == "z")
									{ throw new logger.UEG_Exception((uint)eObjetErr.ALL_CHAMP_MANQUANT ,new object[] {LoadPack.StringFormat("Plus de code de disponible dans le rayon {0}" ,RFS.Code_Rayon[0])}); }
									else
									{
										char SLC = (char)(prefix[0]+1);
										CodeFamille = SLC.ToString();
									}
								}
								// Links the imported family code to the new family. It is attached
								// as a nested instruction only when the family insert below runs,
								// with no_famille left empty.
								refFamille = new InsertInstruction("ref_famille" ,
								                                   new Field("no_famille" ,"") ,
								                                  	new Field("code_famille" ,RFS.Code_Famille) ,
								                                   new Field("no_param_referencier" ,_No_Param_Referencier)
								                                  );
							}
						}
						// From here Code_Famille holds the converted code, which feeds code_rf and
						// the Rensaren code.
						RFS.Code_Famille = CodeFamille;
					}
					// Department char + family char + up to two sub-family chars, e.g. "R", "7",
					// "123" gives "R712". A one-char sub-family code is taken whole.
					efs.Code_Rensaren = RFS.Code_Rayon[0].ToString() + RFS.Code_Famille[0].ToString() + RFS.Code_SousFamille.Substring(0,Math.Min(2,RFS.Code_SousFamille.Length));
				}
				else
				{efs.Code_Rensaren = ALaBonneTaille(efs.Code_Rensaren ,Nom1);}
				
				// The family is identified by code_rf, the first character of the department and
				// of the family, e.g. "R7".
				string requeteFam = string.Format("SELECT no_famille FROM famille WHERE code_rf = '{0}{1}'" ,EchapperSql(RFS.Code_Rayon[0].ToString()) ,EchapperSql(RFS.Code_Famille[0].ToString()));
				string No_Familles = _IExtracteur.DonneeMoiLeNoDe(Source ,requeteFam);
				// A new family is inserted with the department number found above, and carries the
				// refFamille row in the same request when one was built.
				if (No_Familles == "")
				{
					Fields fieldsF = new Fields();
					fieldsF.Add(new Field("libelle" ,RFS.LibelleFamille));
					fieldsF.Add(new Field("no_rayon" ,No_Rayons));
					fieldsF.Add(new Field("code_famille" ,RFS.Code_Famille[0].ToString()));
					fieldsF.Add(new Field("code_rf" ,RFS.Code_Rayon[0].ToString() + RFS.Code_Famille[0].ToString()));
					
					InsertInstruction myRequest = new InsertInstruction("famille" ,fieldsF);
					if (refFamille != null)
					{ myRequest.Instructions.Add(refFamille); }
					AddInsert(efs ,myRequest);
					IExtracteur.Message(LoadPack.StringFormat("Création de la famille : {0}" ,RFS.LibelleFamille));
					NoReturns reponse = _IExtracteur.SendToReplicateur(Source ,myRequest);
					// The family number comes from the reply and is used as no_famille for the
					// sub-family.
					No_Familles = reponse.ReturnNo_Interne("famille");
				}
				else
				{
					Fields fieldsF = new Fields();
					fieldsF.Add(new Field("libelle" ,RFS.LibelleFamille));
					Instruction myRequest = new UpdateInstruction("famille" ,fieldsF ,No_Familles);
					_IExtracteur.SendToReplicateur(Source ,myRequest);
				}
				
				// enregistrement
				string requeteSFam = string.Format("SELECT no_sous_famille FROM sous_famille WHERE code_rfs = '{0}'" ,EchapperSql(efs.Code_Rensaren));
				// The sub-family is found by its full Rensaren code.
				string No_SFamilles = _IExtracteur.DonneeMoiLeNoDe(Source ,requeteSFam);
				// A new sub-family gets at most two characters of its code, plus the default size
				// grid, tax group, season and label. An existing one only has its label and these
				// defaults refreshed, and keeps its code and family.
				if (No_SFamilles == "")
				{
					Fields fieldsSF = new Fields();
					fieldsSF.Add(new Field("libelle" ,RFS.LibelleSousFamille));
					fieldsSF.Add(new Field("code_sous_famille" ,RFS.Code_SousFamille.Substring(0,Math.Min(2,RFS.Code_SousFamille.Length))));
					fieldsSF.Add(new Field("no_famille" ,No_Familles));
					fieldsSF.Add(new Field("code_rfs" ,efs.Code_Rensaren));
					fieldsSF.Add(new Field("no_grille_taille" ,NoParamsGTSousFamille));
					fieldsSF.Add(new Field("no_groupe_taxe" ,_UserParams.Comportement.TaxeDefault));
					fieldsSF.Add(new Field("no_saison" ,NoParamsSaisonSousFamille));
					fieldsSF.Add(new Field("no_etiquette" ,NoParamsEtipSousFamille));
					
					Instruction myRequest = new InsertInstruction("sous_famille" ,fieldsSF);
					AddInsert(efs ,myRequest);
					IExtracteur.Message(LoadPack.StringFormat("Création de la sous-famille : {0}" ,RFS.LibelleSousFamille));
					NoReturns reponse = _IExtracteur.SendToReplicateur(Source ,myRequest);
					No_SFamilles = reponse.ReturnNo_Interne("sous_famille");
				}
				else
				{
					Fields fieldsSF = new Fields();
					fieldsSF.Add(new Field("libelle" ,RFS.LibelleSousFamille));
					fieldsSF.Add(new Field("no_grille_taille" ,NoParamsGTSousFamille));
					fieldsSF.Add(new Field("no_groupe_taxe" ,_UserParams.Comportement.TaxeDefault));
					fieldsSF.Add(new Field("no_saison" ,NoParamsSaisonSousFamille));
					fieldsSF.Add(new Field("no_etiquette" ,NoParamsEtipSousFamille));
					Instruction myRequest = new UpdateInstruction("sous_famille" ,fieldsSF ,No_SFamilles);
					_IExtracteur.SendToReplicateur(Source ,myRequest);
				}
				// MappageAuto receives the sub-family number, whether it was just inserted or
				// already existed.
				MappageAuto(Source ,efs ,No_SFamilles);
			}
		}
		#endregion
		
		/// <summary>
		/// Extra data kept per line in DonneeSup. Fields default to "", so inactive label columns
		/// are written as empty strings.
		/// </summary>
		protected class InfoRFS : _DonneeSup
		{
			// Rayon
			public string Code_Rayon = "";
			public string LibelleRayon = "";
			
			// Famille
			public string Code_Famille = "";
			public string LibelleFamille = "";
			
			// Sous famille
			public string Code_SousFamille = "";
			public string LibelleSousFamille = "";
		}
	}
}
