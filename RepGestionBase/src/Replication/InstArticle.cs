using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TemplateObjet;
using RepCommon;
using RepGestionSQL;
using LoadResources;
using RepGestionBase.Utilitaire;
using RepGestionBase;

namespace RepGestionBase.Replication
{
	/// <summary>
	/// Classe d'instruction sur la table article
	/// </summary>
#if MONOLITHIQUE
	public class InstArticle : InstInsToUpdate
#else
	public class InstArticle : InstInsToUpdate
#endif
	{
		/// <summary>
		/// Défini si la table article doit être générée à chaque replication. ie : Pour le menu client
		/// </summary>
		public bool GenerationArticle
		{
			get
			{
				return _GenerationArticle;
			}
			set
			{
				_GenerationArticle = value;
			}
		}
		private bool _GenerationArticle = true;
		#region Constructeurs
		/// <summary>
		/// Constructeur d'instruction sur la table article
		/// </summary>
		public InstArticle()
		{
		}
		/// <summary>
		/// Constructeur d'instruction sur la table article
		/// </summary>
		/// <param name="fields">Liste des sous-énnuméré des champs</param>
		public InstArticle(params Field[] fields)
			: base("article", fields)
		{
		}
		/// <summary>
		/// Constructeur d'instruction sur la table article
		/// </summary>
		/// <param name="fields">Liste des éléments</param>
		public InstArticle(Fields fields)
			: base("article", fields)
		{
		}
		/// <summary>
		/// Constructeur d'instruction sur la table article
		/// </summary>
		/// <param name="Keys">Liste des champs servant de clé</param>
		/// <param name="fields">Liste des sous-énnuméré des champs</param>
		public InstArticle(string[] Keys, Field[] fields)
			: base("article", Keys, fields)
		{
		}
		/// <summary>
		/// Constructeur d'instruction sur la table article
		/// </summary>
		/// <param name="Keys">Liste des champs servant de clé</param>
		/// <param name="fields">Liste des éléments</param>
		public InstArticle(string[] Keys, Fields fields)
			: base("article", Keys, fields)
		{
		}
		#endregion

		/// <summary>
		/// Protège une valeur insérée dans une chaîne sql
		/// </summary>
		/// <param name="Valeur">Valeur à protéger</param>
		/// <returns>Valeur protégée</returns>
		protected static string _EscapeSql(string Valeur)
		{
			return Valeur == null ? null : Valeur.Replace("'", "''");
		}

		#region Méthodes d'écritures
		/// <summary>
		/// Méthode interne permettant la création des requêtes sql
		/// </summary>
		/// <param name="Operation">Environement d'exécution des requêtes sql</param>
		/// <param name="Version">n° de version</param>
		/// <param name="NoReturns">Liste des retours du no_interne</param>
		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			_InitEnvironement(Operation);

			//Magic à remplacer
			MagicField NoArticleMagic = null;

			if (TypeInstruction == TypeInstruction.Replicateur)
			{
				_ChangeNumeroKey();
			}
			else
			{
				List<Field> ChampAAjouter = new List<Field>();
				//Gestion de magic
				foreach (Field ChampTest in _Fields)
				{
					if (ChampTest.Value == "" && ChampTest is MagicField)
					{
						//On recherche si c'est un champs magic d'insert
						uint Magic = (ChampTest as MagicField).MagicID;
						if (Operation._EspaceOperation._DicMagic.ContainsKey(Magic))
						{
							ChampAAjouter.Add(new Field(ChampTest.Champ, Operation._EspaceOperation._DicMagic[Magic].Valeur));
						}
						else //Si on ne le connait pas alors il s'agit d'un no_interne et donc de l'article en cours.
							if (ChampInterne() == ChampTest.Champ)
						{
							NoArticleMagic = ChampTest as MagicField;
						}
						else
						{
							throw new logger.UEG_Exception(16777373);
						}
					}
				}
				//Et on les ajoute
				foreach(Field AAjouter in ChampAAjouter)
				{
					_Fields.Add(AAjouter);
				}
			}


			string No_Magasin = _Fields.ValeurChamp("no_magasin");
			string No_CritMod = _Fields.ValeurChamp("no_critmod");
			string No_LibTaille = _Fields.ValeurChamp("no_libtaille");

			if (this.TypeInstruction == TypeInstruction.Replicateur)
			{
				//Vérification d'articles donc la création n'est pas demandée ...
				if (!_Operation._EspaceOperation._DicCritmod.ContainsKey(No_CritMod))
				{
					//On rempli le dictionnaire des no_lib_codes pour no_critmod

					_Operation._EspaceOperation._DicCritmod.Add(No_CritMod, true);

					string CommandStr = string.Format(@"SELECT DISTINCT cc.no_libtaille FROM critcode AS cc LEFT JOIN code AS c ON(cc.no_code = c.no_code) WHERE cc.no_critmod = '{1}' AND c.type = {0}", (int)TTypeDeCode.Ean13, _EscapeSql(No_CritMod));
					IDbCommand command = _Operation._SqlConnection.CreateCommand();
					command.CommandText = CommandStr;
					IDataReader reader = null;
					try
					{
						reader = new RepGestionSQL.TextDataReader(command.ExecuteReader());
						while (reader.Read())
						{
							string Champ = string.Format("{0}-{1}", No_CritMod, reader.GetString(0));
							_Operation._EspaceOperation._DicCountTaille.Add(Champ, true);
						}
					}
					finally
					{
						if (reader != null)
						{
							reader.Close();
						}
						reader = null;
					}

					//On rempli le dictionnaire des no_lib_codes pour no_critmod avec gencod

					if (Operation._Environment.UserParams.Comportement.GenerationGencod)
					{
						CommandStr = string.Format(@"SELECT DISTINCT cc.no_libtaille FROM critcode AS cc LEFT JOIN code AS c ON(cc.no_code = c.no_code) WHERE cc.no_critmod = '{1}' AND c.type = {0}", (int)TTypeDeCode.Gencod, _EscapeSql(No_CritMod));
						command = _Operation._SqlConnection.CreateCommand();
						command.CommandText = CommandStr;
						reader = null;
						try
						{
							reader = new RepGestionSQL.TextDataReader(command.ExecuteReader());
							while (reader.Read())
							{
								string Champ = string.Format("{0}-{1}", No_CritMod, reader.GetString(0));
								_Operation._EspaceOperation._DicCountTailleGencod.Add(Champ, true);
							}
						}
						finally
						{
							if (reader != null)
							{
								reader.Close();
							}
							reader = null;
						}
					}

					//On génère les codes articles si besoin ...
					if (Operation._Environment.UserParams.Comportement.GenerationAllArticle || Operation._Environment.UserParams.Comportement.GenerationAllPrix)
					{
						//On regénère un pricing si elle fonctionne
						if (_GenerationArticle)
						{
							Operation.Instructions.Add(new DupliqueArticle(No_CritMod));
						}
					}
				}

				//Il n'existe pas dans mon dictionnaire donc il existe pas. Il faut donc le créer
				string ValeurDeTailleElement = string.Format("{0}-{1}", No_CritMod, No_LibTaille);
				if (!_Operation._EspaceOperation._DicCountTaille.ContainsKey(ValeurDeTailleElement))
				{
					_Operation._EspaceOperation._DicCountTaille.Add(ValeurDeTailleElement, true);

#region generation de code
					Fields champsCode = new Fields();
					champsCode.Add(new Field("code", ""));
					champsCode.Add(new Field("no_code", ""));
					champsCode.Add(new Field("type", (int)TTypeDeCode.Ean13));
					InstructionInsert instCode = new InstructionInsert("code", champsCode);

					//On met le code autogénéré
					instCode.AutoCalCuls.AddRange(
						new AutoCalCul[]{
							new AutoCodeBarres("00<id>______<key>", TTypeDeCode.Ean13,TTypeDeCode.Gencod)
						});

					Fields champsCritCode = new Fields();
					champsCritCode.Add(new Field("no_critmod", No_CritMod));
					champsCritCode.Add(new Field("no_libtaille", No_LibTaille));
					champsCritCode.Add(new Field("no_code", ""));
					InstInsLien instCritCode = new InstInsLien("critcode", champsCritCode);

					instCode.Instructions.Add(instCritCode);

					this.Instructions.Add(instCode);

#endregion
				}

				if (Operation._Environment.UserParams.Comportement.GenerationGencod)
				{
					if (!_Operation._EspaceOperation._DicCountTailleGencod.ContainsKey(ValeurDeTailleElement))
					{
						_Operation._EspaceOperation._DicCountTailleGencod.Add(ValeurDeTailleElement, true);

#region generation de gencode
						Fields champsCode = new Fields();
						champsCode.Add(new Field("code", ""));
						champsCode.Add(new Field("no_code", ""));
						champsCode.Add(new Field("type", (int)TTypeDeCode.Gencod));
						InstructionInsert instCodeBarres = new InstructionInsert("code", champsCode);

						//On met le code autogénéré
						if (Operation._Environment.UserParams.Comportement.MaskGencod == "")
							Operation._Environment.UserParams.Comportement.MaskGencod = "20<id>______<key>";

						instCodeBarres.AutoCalCuls.AddRange(
							new AutoCalCul[]{
							new AutoCodeBarres(Operation._Environment.UserParams.Comportement.MaskGencod,TTypeDeCode.Gencod,TTypeDeCode.Ean13)
							});

						Fields champsCritCode = new Fields();
						champsCritCode.Add(new Field("no_critmod", No_CritMod));
						champsCritCode.Add(new Field("no_libtaille", No_LibTaille));
						champsCritCode.Add(new Field("no_code", ""));
						InstInsLien instCritCodeBarres = new InstInsLien("critcode", champsCritCode);

						instCodeBarres.Instructions.Add(instCritCodeBarres);

						this.Instructions.Add(instCodeBarres);

#endregion
					}
				}

				if (Operation._Environment.UserParams.Comportement.GenerationScriptGencod)
				{
					if (!_Operation._EspaceOperation._DicCountTailleScriptGencod.ContainsKey(ValeurDeTailleElement))
					{
						_Operation._EspaceOperation._DicCountTailleScriptGencod.Add(ValeurDeTailleElement, true);

						//Génération des gencodes à base de script
						foreach (TemplateObjet.ParamsControl.TypeParametre.ScriptGencod Generation in Operation._Environment.UserParams.Comportement.GenerationScriptGencodParams.ScriptGencods)
						{
							if (Generation.MaskGencod != "") //Pas de masque on évite le parsing
							{
								if (Generation.Filtre != "")
								{
									if (Generation.FiltreALaTaille || !_Operation._EspaceOperation._DicCountTailleScriptGencodTaille.ContainsKey(Generation.Filtre))
									{
										bool ValiderFiltreTaille = false;
										SQLDirectReader sqlDR = new SQLDirectReader(_Operation._SqlConnection, TypeQuery.Scalar, string.Format(Generation.Filtre, _EscapeSql(No_CritMod), _EscapeSql(No_LibTaille)));
										sqlDR.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
										{
											ValiderFiltreTaille = (bool)SqlDataResult.ScalarResult;
										};
										sqlDR.Execute(_Operation._OperationProgressTraitment);

										if (!_Operation._EspaceOperation._DicCountTailleScriptGencodTaille.ContainsKey(Generation.Filtre))
										{
											_Operation._EspaceOperation._DicCountTailleScriptGencodTaille.Add(Generation.Filtre, ValiderFiltreTaille);
										}

										if (!ValiderFiltreTaille)
										{
											continue;
										}
									}

									if (!Generation.FiltreALaTaille && !_Operation._EspaceOperation._DicCountTailleScriptGencodTaille[Generation.Filtre])
									{
										continue;
									}
								}

								bool ValiderFiltreArt = false;
								string MaskGen = Generation.MaskGencod.ToLower().Replace("<key>", "_").Replace("<id>", "____");

								string CommandStrFiltreArt = string.Format(@"SELECT count(*) = 1 FROM code AS c LEFT JOIN critcode AS cc ON(cc.no_code = c.no_code) WHERE cc.no_critmod = '{0}' AND cc.no_libtaille = '{1}' AND c.type = 1 AND trim(both ' ' from code) like '{2}'", _EscapeSql(No_CritMod), _EscapeSql(No_LibTaille), _EscapeSql(MaskGen));
								SQLDirectReader sqlDRFiltreArt = new SQLDirectReader(_Operation._SqlConnection, TypeQuery.Scalar, CommandStrFiltreArt);
								sqlDRFiltreArt.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
								{
									ValiderFiltreArt = (bool)SqlDataResult.ScalarResult;
								};
								sqlDRFiltreArt.Execute(_Operation._OperationProgressTraitment);

								if (!ValiderFiltreArt)
								{
									#region generation de gencode
									Fields champsCode = new Fields();
									champsCode.Add(new Field("code", ""));
									champsCode.Add(new Field("no_code", ""));
									champsCode.Add(new Field("type", (int)TTypeDeCode.Gencod));
									InstructionInsert instCodeBarres = new InstructionInsert("code", champsCode);

									//On met le code autogénéré
									instCodeBarres.AutoCalCuls.AddRange(
										new AutoCalCul[]{
								new AutoCodeBarres(Generation.MaskGencod,TTypeDeCode.Gencod,TTypeDeCode.Ean13)
							});

									Fields champsCritCode = new Fields();
									champsCritCode.Add(new Field("no_critmod", No_CritMod));
									champsCritCode.Add(new Field("no_libtaille", No_LibTaille));
									champsCritCode.Add(new Field("no_code", ""));
									InstInsLien instCritCodeBarres = new InstInsLien("critcode", champsCritCode);

									instCodeBarres.Instructions.Add(instCritCodeBarres);

									this.Instructions.Add(instCodeBarres);

									#endregion
								}
							}
						}
					}
				}
			}

			NoReturn NoInterneLien = new NoReturn(this, _Table);

			//Update/insert
			string ChampStr = string.Format(@"{0}-{1}", No_Magasin, No_CritMod);
			
			if (!Operation._EspaceOperation._DicLectureArt.ContainsKey(ChampStr))
			{
				Operation._EspaceOperation._DicLectureArt.Add(ChampStr, true);

				string CommandStr = string.Format(@"SELECT DISTINCT a.no_libtaille, a.no_article FROM article AS a WHERE a.no_magasin = '{0}' AND a.no_critmod = '{1}'", _EscapeSql(No_Magasin), _EscapeSql(No_CritMod));
				IDbCommand command = _Operation._SqlConnection.CreateCommand();
				command.CommandText = CommandStr;
				IDataReader reader = null;
				try
				{
					reader = new RepGestionSQL.TextDataReader(command.ExecuteReader());
					while (reader.Read())
					{
						string ChampStr2 = string.Format(@"{0}-{1}-{2}", No_Magasin, No_CritMod, reader.GetString(0));
						_Operation._EspaceOperation._DicExistArt.Add(ChampStr2, reader.GetString(1));
					}
				}
				finally
				{
					if (reader != null)
					{
						reader.Close();
					}
					reader = null;
				}
			}

			string ChampStrArticle = string.Format(@"{0}-{1}-{2}", No_Magasin, No_CritMod, No_LibTaille);
			bool ArticleIsInsert = false;
			if (!Operation._EspaceOperation._DicExistArt.ContainsKey(ChampStrArticle))
			{
				if (TypeInstruction == TypeInstruction.Replicateur)
				{
					//En mode update mais il n'existe pas je mets directement le good no_interne.
					NoInterneLien.No_Interne = Convert.ToInt64(_Fields.ValeurChamp(_ChampInterne));
				}
				else
				{
					NoInterneLien.No_Interne = CalNoInterne();
					if (NoArticleMagic != null)
					{
						Operation._EspaceOperation._DicMagic.Add(NoArticleMagic.MagicID, new NoReturns.IDRetour(NoArticleMagic.MagicID, NoInterneLien.No_Interne.ToString(), true));
					}
					_Fields.Add(new Field(ChampInterne(), NoInterneLien.No_Interne));
					_ForceNoInterne(NoInterneLien.No_Interne.ToString());

					//On crée les articles ... en mode insert ...
					AddArticle(No_CritMod, No_Magasin, No_LibTaille);
				}

				_Execute();
				_Operation._EspaceOperation._DicExistArt.Add(ChampStrArticle, NoInterneLien.No_Interne.ToString());
			}
			else
			{
				if (TypeInstruction == TypeInstruction.Replicateur)
				{
					string No_InterneCourant = _Fields.ValeurChamp(_ChampInterne);
					if (_Operation._EspaceOperation._DicExistArt[ChampStrArticle] != No_InterneCourant)
					{
						_GestionMappage(No_InterneCourant, _Operation._EspaceOperation._DicExistArt[ChampStrArticle]);
						_Fields.Add(new Field(ChampInterne(), _Operation._EspaceOperation._DicExistArt[ChampStrArticle]));
						NoInterneLien.No_Interne = Convert.ToInt64(_Operation._EspaceOperation._DicExistArt[ChampStrArticle]);
						_ForceNoInterne(_Operation._EspaceOperation._DicExistArt[ChampStrArticle]);
					}
				}
				else
				{
					if (NoArticleMagic != null)
					{
						Operation._EspaceOperation._DicMagic.Add(NoArticleMagic.MagicID, new NoReturns.IDRetour(NoArticleMagic.MagicID, _Operation._EspaceOperation._DicExistArt[ChampStrArticle], true));
					}
					_Fields.Add(new Field(ChampInterne(), _Operation._EspaceOperation._DicExistArt[ChampStrArticle]));
					NoInterneLien.No_Interne = Convert.ToInt64(_Operation._EspaceOperation._DicExistArt[ChampStrArticle]);
					_ForceNoInterne(_Operation._EspaceOperation._DicExistArt[ChampStrArticle]);
				}
				ArticleIsInsert = true;
			}

			if (this.Instructions.Count != 0)
			{
				//Enregistrement des instructions si besoin est
				foreach (Instruction element in this.Instructions)
				{
					if (!(ArticleIsInsert && element.Table == "prix_tarification"))
					{
						element._WriteSql(Operation, Version, NoReturns);
					}
				}
			}

			this.TypeInstruction = TypeInstruction.Replicateur;
			NoReturns.Add(NoInterneLien);
		}
		#endregion

		/// <summary>
		/// Permet de faire des entrées sur la table article.
		/// </summary>
		/// <param name="No_CritMod">No_CritMod</param>
		/// <param name="No_Magasin">No_Magasin</param>
		/// <param name="No_LibTaille">No_LibTaille</param>
		protected virtual void AddArticle(string No_CritMod, string No_Magasin, string No_LibTaille)
		{
		}
	}
}
