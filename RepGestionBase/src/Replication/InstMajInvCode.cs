/*
 * Applies one barcode line of an inventory file (an invcode row) to the inventory preparation line
 * (invarticle) it belongs to. _WriteSql loads the row with LoadInfos and derives a quantity delta
 * from its update state, quarantine flag and ForceReMaj. It passes that delta to UpdateInvArticle,
 * which adds it to both invarticle.qsi and invcode.qte_m. SearchInvArticle finds the target
 * invarticle and falls back to AdvSearchInvArticle, which adds a missing invarticle or first
 * creates the article in the file's store. Every query runs on the operation's shared SQL
 * connection, and warnings are collected in the instruction's LogWriter.
 */
using System;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Xml.Serialization;
using RepCommon;
using RepGestionBase.Utilitaire;
using LoadResources;
using Filters;
using TemplateObjet.API;

namespace RepGestionBase.Replication
{
	public class InstMajInvCode : InstructionIU , InstLog
	{
		/// <summary>
		/// Serialized as the XML attribute ForceMaj. When true, the full qte_d is reapplied
		/// whatever the update state, instead of only the difference with qte_m.
		/// </summary>
		[DefaultValue(false), XmlAttribute("ForceMaj")]
		public bool ForceReMaj;

		[NonSerialized, XmlIgnore ]
		private LogWriter _LogWriter;
		/// <summary>
		/// Paramètres habituels d'une instruction : IL SERA CREE EN CAS D'ERREUR !!! 
		/// </summary>
		[XmlIgnore]
		public LogWriter LogWriter
		{
			get { return this._LogWriter; }
			set { this._LogWriter = value; }
		}

		/// <summary>
		/// Inventory the file belongs to; XMLFilter is the inventory's stored filter, later applied
		/// in AdvSearchInvArticle to limit which articles may be added.
		/// </summary>
		private class InvInfos
		{
			public string No_Invent = "";
			public string Libelle = "";
			public string XMLFilter = "";
		}

		/// <summary>
		/// Header of the barcode file; No_Magasin is the store every match or created article must
		/// belong to.
		/// </summary>
		private class InvBarInfos
		{
			public string No_EntInvBar = "";
			public string Libelle = "";
			public string No_Magasin = "";
			public string Code_Magasin = "";
		}

		/// <summary>
		/// Snapshot of one invcode row and its joined header, inventory and store, built by
		/// LoadInfos and passed to every later step.
		/// </summary>
		private class InvCodeInfos
		{
			public int Qte_D;
			/// <summary>
			/// Quantity already applied to the inventory; UpdateInvArticle raises it by the
			/// effective delta, so qte_d minus qte_m is what remains to apply.
			/// </summary>
			public int Qte_M;
			public OpMaj EtatMaj;
			public bool Quarantaine;
			public InvInfos Inventaire = new InvInfos();
			public InvBarInfos EnteteFichier = new InvBarInfos();
			public string No_InvCode = "";
			public string CodeBarres = "";
		}

		/// <summary>
		/// Parameterless constructor required by XML serialization.
		/// </summary>
		public InstMajInvCode() : base() { }

		/// <summary>
		/// Constructeur d'une instruction de type maj d'un code barres d'inventaire
		/// </summary>
		/// <param name="No_Interne">Numéro de la ligne du fichier code barres d'inventaire</param>
		public InstMajInvCode(string No_Interne)
			: base("invcode", new Field("no_invcode", No_Interne))
		{
		}
		public InstMajInvCode(string No_Interne, bool ForceMaj)
			: this(No_Interne)
		{
			this.ForceReMaj = ForceMaj;
		}

		/// <summary>
		/// When Args is given, the message is prefixed with the barcode, e.g. barcode 123 and "Code
		/// inconnu !" gives "Code «123» : Code inconnu !".
		/// </summary>
		private void Log(Typeligne TypeLog, InvCodeInfos Args, string msg)
		{
			if (this._LogWriter == null) this._LogWriter = new LogWriter();
			if (Args != null) this._LogWriter.Add(LoadPack.StringFormat("Code «{0}» : {1}", Args.CodeBarres, msg), TypeLog);
			else this._LogWriter.Add(msg, TypeLog);
		}

		private static void AddParameter(IDbCommand Cmd, string Name, object Value)
		{
			IDbDataParameter Param = Cmd.CreateParameter();
			Param.ParameterName = Name;
			Param.Value = Value;
			// Npgsql sends a string as text, which PostgreSQL does not compare with the bigint
			// numbers: a string goes untyped, as the quoted value it stands for.
			if (Value is string) ((Npgsql.NpgsqlParameter)Param).NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Unknown;
			Cmd.Parameters.Add(Param);
		}

		/// <summary>
		/// Implémenter la génération du SQL permettant de réaliser les modifications prévues par l'instruction.
		/// </summary>
		/// <returns></returns>
		protected internal override string _SqlQuery()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Reads the invcode row and its joined header, inventory and store in one query; the
		/// column indexes used below follow the numbering noted in the SELECT. Throws when no row
		/// matches the number.
		/// </summary>
		private InvCodeInfos LoadInfos(string No_InvCode)
		{
			InvCodeInfos Args = new InvCodeInfos();
			Args.No_InvCode = No_InvCode;

			// ------------------------------------------

			IDbCommand Cmd = this._Operation._SqlConnection.CreateCommand();
			Cmd.CommandText = "SELECT i.no_invent, i.libelle, i.filtre, "+			// Infos de base inventaire 0,1,2
				"e.no_entinvbar, e.libelle, m.no_magasin, m.code_magasin, "+						// Entete fichier invbar 3,4,5,6
				"ic.code, ic.qte_d, ic.qte_m, ic.quarantaine, ic.maj "+								// Informations ligne du fichier 7,8,9,10,11
				"FROM invcode AS ic "+
				"LEFT JOIN entinvbar AS e ON (e.no_entinvbar = ic.no_entinvbar) "+
				"LEFT JOIN invent AS i ON (i.no_invent = e.no_invent) "+
				"LEFT JOIN magasin AS m ON (m.no_magasin = e.no_magasin) "+
				"WHERE ic.no_invcode = @no_invcode";
			AddParameter(Cmd, "@no_invcode", No_InvCode);
			IDataReader Cursor = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader());
			try
			{
				if (Cursor.Read())
				{
					// fill
					Args.Inventaire.No_Invent = Cursor.GetString(0);
					Args.Inventaire.Libelle = Cursor.GetString(1);
					Args.Inventaire.XMLFilter = Cursor.GetString(2);

					Args.EnteteFichier.No_EntInvBar = Cursor.GetString(3);
					Args.EnteteFichier.Libelle = Cursor.GetString(4);
					Args.EnteteFichier.No_Magasin = Cursor.GetString(5);
					Args.EnteteFichier.Code_Magasin = Cursor.GetString(6);

					Args.CodeBarres = Cursor.GetString(7).Trim();
					Args.Qte_D = Cursor.GetInt32(8);
					Args.Qte_M = Cursor.GetInt32(9);
					// Any nonzero value counts as quarantined.
					Args.Quarantaine = Cursor.GetInt32(10) != 0;
					Args.EtatMaj = (OpMaj)Cursor.GetInt32(11);
				}
				else
				{
					throw new Exception(LoadPack.Translate("Aucun élément de fichier code barres trouvé avec ce numéro !"));
				}
			}
			finally { Cursor.Close(); }

			return Args;
		}

		/// <summary>
		/// Returns qsi of the first matching invarticle row, or 0 when none exists; read errors are
		/// rethrown wrapped with a translated message.
		/// </summary>
		private int GetNombrePieceInventoriee(string No_InvArticle)
		{
			IDbCommand CmdQute = this._Operation._SqlConnection.CreateCommand();
			CmdQute.CommandText = "SELECT qsi FROM invarticle WHERE no_invarticle = @no_invarticle";
			AddParameter(CmdQute, "@no_invarticle", No_InvArticle);
			IDataReader Cursorqute = null;
			try
			{
				Cursorqute = new RepGestionSQL.TextDataReader(CmdQute.ExecuteReader());
				while (Cursorqute.Read()) return Cursorqute.GetInt32(0);
				return 0;
			}
			catch (Exception err)
			{
				throw new Exception(LoadPack.Translate("Erreur lors de la lecture du maximum de pièce à retirer des pièces déjà inventoriées"), err);
			}
			finally
			{
				if (Cursorqute != null) Cursorqute.Close();
				Cursorqute = null;
			}
		}

		/// <summary>
		/// Finds the invarticle number for the barcode, or returns an empty string. The code is
		/// trimmed and stripped of leading zeros before matching, so "000123" is searched as "123".
		/// Each article carrying that code is listed with its invarticle in the file's inventory,
		/// if any.
		/// </summary>
		private string SearchInvArticle(InvCodeInfos Args)
		{
			IDbCommand Cmd = this._Operation._SqlConnection.CreateCommand();
			Cmd.CommandTimeout = 30000;
			Cmd.CommandText = String.Format(
				"SELECT DISTINCT a.no_article, ia.no_invarticle, a.no_magasin, ia.no_invent "+
				"FROM article a "+
				"LEFT JOIN invarticle AS ia ON (a.no_article = ia.no_article AND ia.no_invent = @no_invent) "+
				"LEFT JOIN critmod AS cm ON (cm.no_critmod = a.no_critmod) "+
				"LEFT JOIN critcode AS cc ON (cc.no_critmod = cm.no_critmod AND cc.no_libtaille = a.no_libtaille) "+
				"LEFT JOIN code AS c ON (c.no_code = cc.no_code) "+
				"WHERE (c.code = @code AND {0})", ConditionCode.RetourWhereArticle("c"));
			AddParameter(Cmd, "@no_invent", Args.Inventaire.No_Invent);
			AddParameter(Cmd, "@code", Args.CodeBarres.Trim().TrimStart(new char[]{'0'}));

			IDataReader Cursor = null;
			bool ExecInvArtRecorded = false;
			try
			{
				Cursor = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader());
				while (Cursor.Read())
				{
					ExecInvArtRecorded = true;
					// Only a row in the file's store, in this inventory and with an existing
					// invarticle is accepted; the first such row wins.
					if (Cursor.GetString(2) == Args.EnteteFichier.No_Magasin && Cursor.GetString(3) == Args.Inventaire.No_Invent
						&& !Cursor.IsDBNull(1)) return Cursor.GetString(1);
				}
			}
			catch (Exception err)
			{
				throw new Exception(LoadPack.Translate("Erreur lors de la vérification du code barres depuis la base"), err);
			}
			finally
			{
				if (Cursor != null) Cursor.Close();
				Cursor = null;
			}

			// Articles exist for the code but none fits, so the advanced search may add or create
			// the missing line; with no article at all the code is only logged as unknown.
			if (ExecInvArtRecorded) return this.AdvSearchInvArticle(Args);
			else
			{
				this.Log(Typeligne.Warning, Args, LoadPack.Translate("Code inconnu !"));
				return "";
			}
		}

		/// <summary>
		/// Prices and keys copied from an article of another store to create the same article in
		/// the file's store.
		/// </summary>
		private class ArtInfos
		{
			public decimal PA;
			public decimal PAHC;
			public decimal PAMP;
			public decimal PV;

			public string No_Critmod = "";
			public string No_Magasin = "";
			public string No_LibTaille = "";
			public string No_Tarification = "";
			public string No_Article = "";
		}

		/// <summary>
		/// Création d'un dernier recours d'un article d'inventaire
		/// </summary>
		/// <param name="NoInvent"></param>
		/// <param name="NoArticle"></param>
		/// <param name="PAMP"></param>
		/// <returns></returns>
		private string CreateInvArticle(string NoInvent, string NoArticle, decimal PAMP)
		{
			try
			{
				InstructionInsert InstInsertInvArticle = new InstructionInsert("invarticle", new Field("no_invent", NoInvent), new Field("no_article", NoArticle), new Field("qsr", "0"), new Field("qsb", "0"), new Field("qsi", "0"), new Field("pamp", PAMP), new Field("decote", "0"));
				NoReturns Nos = new NoReturns();
				InstInsertInvArticle._WriteSql(this._Operation, 00, Nos);
				return Nos.ReturnNo_Interne("invarticle");
			}
			catch (Exception e)
			{
				throw new Exception(LoadPack.Translate("Impossible de créer une préparation d'inventaire pour un article !"), e);
			}
		}

		/// <summary>
		/// Creates the article together with its price in the tarification given in Infos; PA fills
		/// both premier_pa and pa. After writing, the instruction is handed to AddArticle and the
		/// new article number is returned.
		/// </summary>
		private string CreateArticle(ArtInfos Infos)
		{
			try
			{
				InstArticle InstAddArticle = new InstArticle(
					new Field("no_critmod", Infos.No_Critmod),
					new Field("no_magasin", Infos.No_Magasin),
					new Field("no_libtaille", Infos.No_LibTaille),
					new Field("premier_pa", Infos.PA),
					new Field("pa_hc", Infos.PAHC),
					new Field("pa", Infos.PA),
					new Field("pamp", Infos.PAMP));
				InstAddArticle.Instructions.Add(new InstructionInsert("prix_tarification", new Field("no_tarification", Infos.No_Tarification),
					new Field("pv", Infos.PV)));

				NoReturns Nos = new NoReturns();
				InstAddArticle._WriteSql(this._Operation, 00, Nos);
				this.AddArticle(this._Operation, InstAddArticle);
				return Nos.ReturnNo_Interne("article");
			}
			catch (Exception e)
			{
				throw new Exception(LoadPack.Translate("Impossible de créer un article !"), e);
			}
		}

		/// <summary>
		/// Second pass over every article carrying the code, restricted by the inventory's XML
		/// filter. Rows whose code occurs more than once (cpt above 1) are only logged. A row in
		/// the file's store ends the loop at once; otherwise the first row priced in the default
		/// tarification is kept as a template for a new article.
		/// </summary>
		private string AdvSearchInvArticle(InvCodeInfos Args)
		{
			string RequeteBase =
				"SELECT a.no_article, a.no_magasin, a.no_critmod, a.pa, a.pamp, a.no_libtaille, pt.no_tarification, pt.pv, a.pa_hc, c.code, c.type, "+
				"mod.code_modele, n1.libelle AS niv1, n2.libelle AS niv2, n3.libelle AS niv3, n4.libelle AS niv4, lt.libelle AS taille, "+
				"(SELECT COUNT(*) FROM code AS c1 WHERE c1.code = c.code AND ({1})) AS cpt " + // compte doublons
				" FROM code AS c " +
				"LEFT JOIN critcode AS cc ON (c.no_code = cc.no_code) " +
				"LEFT JOIN article a ON (cc.no_critmod = a.no_critmod AND cc.no_libtaille = a.no_libtaille) " +
				"LEFT JOIN prix_tarification AS pt ON (pt.no_article = a.no_article) " +
				"LEFT JOIN critmod AS cm ON (cm.no_critmod = a.no_critmod) " +
				"LEFT JOIN modele AS mod ON (mod.no_modele = cm.no_modele) " +
				"LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = cm.no_niveau1) " +
				"LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = cm.no_niveau2) " +
				"LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = cm.no_niveau3) " +
				"LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = cm.no_niveau4) " +
				"LEFT JOIN libtaille AS lt ON (lt.no_libtaille = a.no_libtaille) " +
				"WHERE (c.code = @code AND {0})";
			// Both placeholders take the same article condition, once for the main code alias c
			// and once for the alias c1 used by the duplicate count.
			string Requete = String.Format(RequeteBase, ConditionCode.RetourWhereArticle("c"), ConditionCode.RetourWhereArticle("c1"));
			
			UserFilterComponent UserInvFilter = new UserFilterComponent(new RepGestionSQL.SqlDirectConnection(this._Operation._Environment.Daemon.SqlPool, 
				this._Operation._SqlConnection), this._Operation._Environment.UserParams, "");
			// The Magasin extraction is excluded from the filter, since the store is checked row
			// by row below.
			UserInvFilter.AddImpossibleExtraction(new string[] { "Magasin" });
			UserInvFilter.FilterQuery(Requete);
			UserInvFilter.XMLFilter = Args.Inventaire.XMLFilter;

			String FilterSQLInv = UserInvFilter.SQLFilter;
			// The filter's SQL is appended only when non-empty, after the WHERE clause closed by
			// the format string.
			if (FilterSQLInv != "") Requete += " AND " + FilterSQLInv;

			decimal PAMp = 0;
			bool MagasinhErroneous = false;
			ArtInfos ArtToCreate = null;
			string NoInvArticle = "";

			IDataReader Cursor = null;
			try
			{
				IDbCommand Cmd = this._Operation._SqlConnection.CreateCommand();
				Cmd.CommandText = Requete;
				AddParameter(Cmd, "@code", Args.CodeBarres.Trim().TrimStart(new char[] { '0' }));
				Cmd.CommandTimeout = 120000;
				Cursor = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader());
				while (Cursor.Read())
				{
					int Doublons = Cursor.GetInt32(Cursor.GetOrdinal("cpt"));
					if (Doublons > 1)
					{
						// Si il y a un doublon, il n'est pas possible de savoir lequel est valable, sauf le premier qui tombe
						this.Log(Typeligne.Warning, null, LoadPack.StringFormat(
							"Code {0} de type doublon du modèle {1} {2} {3} n'est pas supporté par le programme de mise à jour",
							Cursor.GetString(Cursor.GetOrdinal("code")).Trim(),
							Cursor.GetString(Cursor.GetOrdinal("code_modele")).ToUpper(),
							FormatString.SansChaineVide(new string[]{Cursor.GetString(Cursor.GetOrdinal("niv1")),
							Cursor.GetString(Cursor.GetOrdinal("niv2")),
							Cursor.GetString(Cursor.GetOrdinal("niv3")),
							Cursor.GetString(Cursor.GetOrdinal("niv4"))}),
							Cursor.GetString(Cursor.GetOrdinal("taille")).ToUpper()));
					}
					else
					{
						if (Cursor.GetString(1) == Args.EnteteFichier.No_Magasin)
						{
							// article existe dans le magasin, il n'est simplement pas dans la liste...
							this.Log(Typeligne.Warning, Args, LoadPack.Translate("L'article ne fait pas partie de la préparation d'inventaire alors qu'il le devrait, ajout..."));
							// Column 0 is the article number; it is later passed as the article of
							// the invarticle created for it.
							NoInvArticle = Cursor.GetString(0);
							PAMp = Cursor.GetDecimal(4);
							break; // pas besoin d'aller plus loin
						}
						else
						{
							MagasinhErroneous = true;
							// Only the first row priced in the user's default tarification is
							// copied; a later qualifying row is ignored.
							if (ArtToCreate == null && Cursor.GetString(6) == this._Operation._Environment.UserParams.Comportement.TarificationDefaut)
							{
								ArtToCreate = new ArtInfos();
								ArtToCreate.No_Critmod = Cursor.GetString(2);
								ArtToCreate.No_LibTaille = Cursor.GetString(5);
								ArtToCreate.No_Magasin = Args.EnteteFichier.No_Magasin;
								ArtToCreate.No_Tarification = Cursor.GetString(6);
								ArtToCreate.PA = Cursor.GetDecimal(3);
								ArtToCreate.PAHC = Cursor.GetDecimal(8);
								ArtToCreate.PAMP = Cursor.GetDecimal(4);
								ArtToCreate.PV = Cursor.GetDecimal(7);
							}
						}
					}
				}
			}
			catch (Exception err)
			{
				throw new Exception(LoadPack.Translate("Erreur lors de la vérification du code barres depuis la base"), err);
			}
			finally
			{
				if (Cursor != null) Cursor.Close();
				Cursor = null;
			}

			// Order of outcomes: an article already in the store only needs an invarticle;
			// otherwise a template from another store creates the article, then its invarticle.
			// Other-store rows without a default price, or no usable row, give a warning and an
			// empty result.
			if (NoInvArticle != "")
			{
				return this.CreateInvArticle(Args.Inventaire.No_Invent, NoInvArticle, PAMp);
			} 
			else if (ArtToCreate != null)
			{
				this.Log(Typeligne.Warning, Args, LoadPack.Translate("L'article n'existe pas dans ce magasin, création et ajout à l'inventaire..."));
				return this.CreateInvArticle(Args.Inventaire.No_Invent, this.CreateArticle(ArtToCreate), ArtToCreate.PAMP);
			}
			else if (MagasinhErroneous)
			{
				this.Log(Typeligne.Warning, Args, LoadPack.Translate("L'article associé à ce code n'a pas pu être créé car il n'existe pas de prix dans la tarification par défaut !"));
				return "";
			}
			else
			{
				this.Log(Typeligne.Warning, Args, LoadPack.Translate("L'article associé à ce code ne fait pas parti de l'inventaire spécifié !"));
				return "";
			}
		}

		/// <summary>
		/// Adds QteModif to the found invarticle's qsi and to this line's qte_m; zero or an unfound
		/// invarticle changes nothing.
		/// </summary>
		private void UpdateInvArticle(InvCodeInfos Args, int QteModif)
		{
			if (QteModif == 0) return;

			string NoInvArticle = this.SearchInvArticle(Args);
			if (NoInvArticle != "")
			{
				int QteEff = QteModif;
				// A removal is clamped to the pieces already counted, e.g. QteModif -7 with qsi 4
				// removes only 4, and qsi 0 or below skips the update.
				if (QteEff < 0)
				{
					// il est impossible d'inventorier la différence si il y a plus de pièce négative qu'il n'y a eu de retirées...
					int StockInv = this.GetNombrePieceInventoriee(NoInvArticle);
					if (StockInv <= 0) 
					{
						this.Log(Typeligne.Warning, Args, LoadPack.Translate("Impossible de retrancher la quantité désirée du stock inventorié, celui ci est déjà nul !"));
						return;
					}
					else if (-QteEff > StockInv)
					{
						QteEff = -StockInv;
						this.Log(Typeligne.Warning, Args, LoadPack.StringFormat("Impossible de retrancher la quantité désirée du stock inventorié, retrait de {0} pièces seulement !", QteEff));
					}
				}

				// InvArticle MAJ
				try
				{
					IDbCommand CmdInvArticle = this._Operation._SqlConnection.CreateCommand();
					CmdInvArticle.CommandText = "UPDATE invarticle SET qsi = qsi + @qte WHERE no_invarticle = @no_invarticle";
					AddParameter(CmdInvArticle, "@qte", QteEff);
					AddParameter(CmdInvArticle, "@no_invarticle", NoInvArticle);
					CmdInvArticle.ExecuteNonQuery();
				}
				catch (Exception e)
				{
					throw new Exception(LoadPack.StringFormat("Impossible de mettre à jour le fichier «{0}» !", "InvArticle"), e);
				}

				// InvCode MAJ
				try
				{
					IDbCommand CmdInvArticle = this._Operation._SqlConnection.CreateCommand();
					// qte_m moves by the same effective amount as qsi, so a clamped removal leaves
					// the unapplied remainder outstanding.
					CmdInvArticle.CommandText = "UPDATE invcode SET qte_m = qte_m + @qte WHERE no_invcode = @no_invcode";
					AddParameter(CmdInvArticle, "@qte", QteEff);
					AddParameter(CmdInvArticle, "@no_invcode", Args.No_InvCode);
					CmdInvArticle.ExecuteNonQuery();
				}
				catch (Exception e)
				{
					throw new Exception(LoadPack.StringFormat("Impossible de mettre à jour le fichier «{0}» !", "InvCode"), e);
				}
			}
		}

		/// <summary>
		/// Implémenter la modification éffective d'un article sur le disque à partir du DataReader précédemment obtenu.
		/// </summary>
		/// <param name="Operation"></param>
		/// <param name="Version"></param>
		/// <returns></returns>
		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			// Outer wrapper: every failure below is rethrown wrapped in a general translated
			// message.
			try
			{
				this._InitEnvironement(Operation);
				// Registered into NoReturns only after the line has been fully processed.
				NoReturn NoLibTaille = new NoReturn(this, Table);
				this._ChangeNumeroKey();

				InvCodeInfos Args;
				try { Args = this.LoadInfos(this._Fields.ValeurChamp("no_invcode")); }
				catch (Exception err)
				{
					// On an instruction already of Replicateur type, any load failure ends the
					// method without writing or registering anything.
					if (this.TypeInstruction == TypeInstruction.Replicateur) return; // ligne n'existe plus...
					throw new Exception(LoadPack.Translate("Erreur au chargement des informations relatives au fichier d'inventaire"), err);
				}

				try
				{
					// Only lines in state Aucune or MiseAJour are applied, unless ForceReMaj is
					// set.
					if(Args.EtatMaj == OpMaj.Aucune || Args.EtatMaj == OpMaj.MiseAJour || ForceReMaj)
					{
						if (!Args.Quarantaine)
						{
							if (ForceReMaj)
							{
								this.UpdateInvArticle(Args, Args.Qte_D);
							}
							else
							{
								// Only the part not yet applied, e.g. qte_d 5 and qte_m 3 adds 2,
								// bringing qte_m to 5.
								this.UpdateInvArticle(Args, Args.Qte_D - Args.Qte_M);
							}
						}
						else
						{
							// MAJ à 0 mé il faut faire ça au moment de la quarantaine, en ecrivant la diff...
							if(Args.Qte_M != 0)
								this.UpdateInvArticle(Args, -Args.Qte_M);
						}
					}
					// Set after processing, so later load failures become silent and AddArticle
					// registers the articles it is given.
					this.TypeInstruction = TypeInstruction.Replicateur;
					NoReturns.Add(NoLibTaille);
				}
				catch (Exception err)
				{
					throw new Exception(LoadPack.StringFormat("Erreur lors du traitement de la ligne n°{0}, CB {1}, entête {2}", Args.No_InvCode, Args.CodeBarres, 
						Args.EnteteFichier.Libelle), err);
				}
			}
			catch (Exception err)
			{
				throw new Exception(LoadPack.Translate("Erreur lors de la mise à jour d'un code barres d'inventaire"), err);
			}
		}

		/// <summary>
		/// Collects created articles under TagOperation.ArticleInv in the operation, creating the
		/// list on first use; nothing is recorded unless this instruction is of Replicateur type.
		/// </summary>
		private void AddArticle(Operation Operation, Instruction Inst)
		{
			if (TypeInstruction == TypeInstruction.Replicateur)
			{
				if(!Operation._DicOperation.ContainsKey(TagOperation.ArticleInv))
					Operation._DicOperation.Add(TagOperation.ArticleInv, new Instructions());
				Operation._DicOperation[TagOperation.ArticleInv].Add(Inst);
			}
		}
	}
}
