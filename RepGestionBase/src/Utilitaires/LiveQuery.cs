/*
 * Describes a read-only query by an enum member plus string arguments, serialized as XML so it can
 * be sent to a replication peer or run on the local PostgreSQL pool. Each enum member carries two
 * templates: the SQL text read by ComputeLocally and the human description read by ToString. Both
 * are filled from Args at position {0}. Query ships this object as a LIVEQUERY packet and parses
 * the reply as LiveResults. ComputeLocally escapes the arguments, raises planner limits on the
 * connection, runs the SQL and collects every row as strings into a LiveResults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RepClient;
using RepGestionSQL;
using System.Xml.Serialization;
using NetworkLayer.Comm;
using TemplateObjet;

namespace RepGestionBase.Utilitaires
{
	public class LiveQuery : SerializableXml<LiveQuery>
	{
		/// <summary>
		/// Attaches the SQL template to a Queries member. ComputeLocally reads it through
		/// EnumDescription.ReturnAttribute and throws NotSupportedException when a member has none.
		/// </summary>
		public class SqlQueryAttribute: Attribute
		{
			public string SqlQuery;
			
			public SqlQueryAttribute(string Query)
			{
				SqlQuery = Query;
			}
		}

		/// <summary>
		/// Several templates drop rows whose linked records are quarantined. The quarantaine
		/// columns are each COALESCEd to 0, so a join that found nothing counts as clear, then
		/// OR'ed bitwise, and a row is kept only if the result is 0. For example, flags 0, 0 and 2
		/// OR to 2, so the row is dropped.
		/// </summary>
		public enum Queries
		{
			[SqlQuery("SELECT * FROM article WHERE no_magasin = '{0}' AND no_article = '{0}'")]
			[Description("Stock pour la taille {0} et le magasin {0}")]
			StockTailleMagasin,

			/// <summary>
			/// Unions two sources for one member: achats rows with no detvte link, and sale details
			/// reached from ligvte through the member's carte. In each half the GROUP BY includes
			/// the line key, so MIN keeps a single code per purchase line.
			/// </summary>
			[Description("Achats du membre {0}")]
			[SqlQuery("SELECT mem.no_membre, mem.nom, mem.prenom, a.no_detvte, mod.no_critmod,a.date_vte,a.qt_vte,a.pv, a.pvt, mon.symbole, sf.code_rfs,sf.libelle,m.code_magasin, m.nom,m.ville,s.nom,a.libtaille,mod.code_modele,mod.niveau1,mod.niveau2,mod.niveau3, mod.niveau4,mod.libmod,mod.libcrit,mar.nom,a.caisse,COALESCE(a.n_debit, 0),MIN(c.code), v.code_vendeur, v.nom, v.prenom FROM achats AS a LEFT JOIN sous_famille AS sf ON (sf.no_sous_famille = a.no_sous_famille) LEFT JOIN detvte AS dv ON (a.no_detvte = dv.no_detvte) LEFT JOIN vendeur AS v ON(dv.no_vendeur = v.no_vendeur) LEFT JOIN modcrit AS mod ON (mod.no_modcrit = a.no_modcrit) LEFT JOIN magasin AS m ON (a.no_magasin = m.no_magasin) LEFT JOIN societe AS s ON(m.no_societe = s.no_societe) LEFT JOIN marque AS mar ON (a.no_marque = mar.no_marque) LEFT JOIN membre AS mem ON (a.no_membre = mem.no_membre) LEFT JOIN monnaies AS mon ON(m.no_monnaies = mon.no_monnaies) LEFT JOIN critcode AS cc ON(cc.no_libtaille = a.no_libtaille AND cc.no_critmod = mod.no_critmod) LEFT JOIN code AS c ON(cc.no_code = c.no_code) WHERE a.no_detvte IS NULL AND a.no_membre='{0}' AND (( COALESCE(a.quarantaine, 0) | COALESCE(sf.quarantaine, 0) | COALESCE(mod.quarantaine, 0) | COALESCE(m.quarantaine, 0) | COALESCE(s.quarantaine, 0) | COALESCE(mar.quarantaine, 0) | COALESCE(mem.quarantaine, 0) | COALESCE(mon.quarantaine, 0) ) = 0) GROUP BY mem.no_membre, mem.nom, mem.prenom, a.no_detvte, mod.no_critmod, a.date_vte,a.qt_vte,a.pv, a.pvt, mon.symbole,sf.code_rfs, sf.libelle,m.code_magasin, m.nom,m.ville,s.nom,a.libtaille,mod.code_modele,mod.niveau1,mod.niveau2,mod.niveau3,mod.niveau4,mod.libmod,mod.libcrit, mar.nom,a.caisse,COALESCE(a.n_debit, 0), v.code_vendeur, v.nom, v.prenom, a.no_achats UNION SELECT mem.no_membre, mem.nom, mem.prenom, dv.no_detvte, cm.no_critmod,dv.date_vte,dv.qt_vte,dv.pv, dv.pvt, mon.symbole,sf.code_rfs,sf.libelle,m.code_magasin, m.nom,m.ville,s.nom,lt.libelle,mod.code_modele,n1.libelle,n2.libelle,n3.libelle, n4.libelle,mod.libelle,cm.libelle,mar.nom,ev.caisse, lv.n_debit ,MIN(dv.code), v.code_vendeur, v.nom, v.prenom FROM ligvte AS lv LEFT JOIN detvte AS dv ON (lv.no_ligvte=dv.no_ligvte) LEFT JOIN vendeur AS v ON(dv.no_vendeur = v.no_vendeur) LEFT JOIN sous_famille AS sf ON (sf.no_sous_famille = dv.no_sous_famille) LEFT JOIN critmod AS cm ON (dv.no_critmod=cm.no_critmod) RIGHT JOIN carte AS car ON (lv.no_carte=car.no_carte) LEFT JOIN membre AS mem ON (mem.no_membre=car.no_membre) LEFT JOIN entvte AS ev ON (ev.no_entvte=lv.no_entvte) LEFT JOIN magasin AS m ON (ev.no_magasin = m.no_magasin) LEFT JOIN societe AS s ON(m.no_societe = s.no_societe) LEFT JOIN monnaies AS mon ON(m.no_monnaies = mon.no_monnaies) LEFT JOIN article AS art ON (art.no_article=dv.no_article) LEFT JOIN libtaille AS lt ON (art.no_libtaille=lt.no_libtaille) LEFT JOIN modele AS mod ON (mod.no_modele=cm.no_modele) LEFT JOIN marque AS mar ON (mar.no_marque=mod.no_marque) LEFT JOIN niveau1 AS n1 ON (cm.no_niveau1=n1.no_niveau1) LEFT JOIN niveau2 AS n2 ON (cm.no_niveau2=n2.no_niveau2) LEFT JOIN niveau3 AS n3 ON (cm.no_niveau3=n3.no_niveau3) LEFT JOIN niveau4 AS n4 ON (cm.no_niveau4=n4.no_niveau4) WHERE dv.no_detvte IS NOT NULL AND mem.no_membre='{0}' AND (( COALESCE(sf.quarantaine, 0) | COALESCE(mod.quarantaine, 0) | COALESCE(m.quarantaine, 0) | COALESCE(s.quarantaine, 0) | COALESCE(mar.quarantaine, 0) | COALESCE(mem.quarantaine, 0) | COALESCE(mon.quarantaine, 0)) = 0) GROUP BY mem.no_membre, mem.nom, mem.prenom, dv.no_detvte, cm.no_critmod,dv.date_vte, dv.qt_vte,dv.pv,dv.pvt, mon.symbole,sf.code_rfs,sf.libelle,m.code_magasin, m.nom,m.ville,s.nom,lt.libelle,mod.code_modele, n1.libelle,n2.libelle,n3.libelle,n4.libelle,mod.libelle,cm.libelle,mar.nom,ev.caisse, lv.n_debit, v.code_vendeur, v.nom, v.prenom, lv.no_ligvte")]
			AchatsMembre,

			/// <summary>
			/// Unions compte entries with no modreg link and modreg payments reached from ligvte
			/// through the member's carte. The second half puts 0 where the first has c.no_compte
			/// and checks only mod.quarantaine.
			/// </summary>
			[Description("Comptes du membre {0}")]
			[SqlQuery("SELECT c.date_vte,c.type_reg,r.libelle,c.rg, mon.symbole,mag.code_magasin, mag.nom,mag.ville,soc.nom,cod.code,c.date_dif,c.caisse,COALESCE(c.n_debit, 0),m.nom,m.prenom, c.no_compte,m.no_membre, c.no_modreg FROM compte AS c LEFT JOIN magasin AS mag ON (mag.no_magasin = c.no_magasin) LEFT JOIN modreg AS mod ON (c.no_modreg = mod.no_modreg) LEFT JOIN reglement AS r ON  (r.no_reglement = c.no_reglement) LEFT JOIN bon AS b ON (b.no_bon = mod.no_bon) LEFT JOIN code AS cod ON (b.no_code = cod.no_code) LEFT JOIN membre AS m ON (c.no_membre = m.no_membre) LEFT JOIN societe AS soc ON (mag.no_societe=soc.no_societe) LEFT JOIN monnaies AS mon ON(mag.no_monnaies = mon.no_monnaies) WHERE c.no_membre='{0}' AND c.no_modreg IS NULL AND ((COALESCE(c.quarantaine, 0) | COALESCE(mag.quarantaine, 0) | COALESCE(mod.quarantaine, 0) | COALESCE(r.quarantaine, 0) | COALESCE(b.quarantaine, 0) | COALESCE(m.quarantaine, 0) | COALESCE(mon.quarantaine, 0) ) = 0) UNION SELECT ev.date_vte, reg.type_reg, reg.libelle, mod.rg, mon.symbole, mag.code_magasin, mag.nom,mag.ville,soc.nom, cod.code, mod.date_dif, ev.caisse, COALESCE(lv.n_debit, 0),m.nom,m.prenom, 0, m.no_membre, mod.no_modreg FROM modreg AS mod LEFT JOIN reglement AS reg ON (reg.no_reglement=mod.no_reglement) LEFT JOIN ligvte AS lv ON (lv.no_ligvte=mod.no_ligvte) LEFT JOIN bon AS b ON (b.no_bon=mod.no_bon) LEFT JOIN code AS cod ON (b.no_code=cod.no_code) LEFT JOIN entvte AS ev ON (ev.no_entvte=lv.no_entvte) LEFT JOIN magasin AS mag ON (mag.no_magasin=ev.no_magasin) LEFT JOIN societe AS soc ON (mag.no_societe=soc.no_societe) LEFT JOIN carte AS c ON (lv.no_carte=c.no_carte) LEFT JOIN membre AS m ON (c.no_membre=m.no_membre) LEFT JOIN monnaies AS mon ON(mag.no_monnaies = mon.no_monnaies) WHERE c.no_membre='{0}' AND mod.quarantaine=0")]
			ComptesMembre,

			/// <summary>
			/// Same shape as AchatsMembre, but the member test becomes a subquery over every member
			/// whose no_familleclient is among those of member {0}. A NULL family matches nobody,
			/// since IN never matches NULL.
			/// </summary>
			[SqlQuery("SELECT mem.no_membre, mem.nom, mem.prenom, a.no_detvte, mod.no_critmod,a.date_vte,a.qt_vte,a.pv, a.pvt, mon.symbole, sf.code_rfs,sf.libelle,m.code_magasin, m.nom,m.ville,s.nom,a.libtaille,mod.code_modele,mod.niveau1,mod.niveau2,mod.niveau3, mod.niveau4,mod.libmod,mod.libcrit,mar.nom,a.caisse,COALESCE(a.n_debit, 0),MIN(c.code), v.code_vendeur, v.nom, v.prenom FROM achats AS a LEFT JOIN detvte AS dv ON (a.no_detvte = dv.no_detvte) LEFT JOIN vendeur AS v ON(dv.no_vendeur = v.no_vendeur) LEFT JOIN sous_famille AS sf ON (sf.no_sous_famille = a.no_sous_famille) LEFT JOIN modcrit AS mod ON (mod.no_modcrit = a.no_modcrit) LEFT JOIN magasin AS m ON (a.no_magasin = m.no_magasin) LEFT JOIN societe AS s ON(m.no_societe = s.no_societe) LEFT JOIN marque AS mar ON (a.no_marque = mar.no_marque) LEFT JOIN membre AS mem ON (a.no_membre = mem.no_membre) LEFT JOIN monnaies AS mon ON(m.no_monnaies = mon.no_monnaies) LEFT JOIN critcode AS cc ON(cc.no_libtaille = a.no_libtaille AND cc.no_critmod = mod.no_critmod) LEFT JOIN code AS c ON(cc.no_code = c.no_code) WHERE a.no_detvte IS NULL AND (a.no_membre IN (SELECT m1.no_membre FROM membre AS m1 WHERE m1.no_familleclient IN(SELECT a1.no_familleclient FROM membre AS a1 WHERE a1.no_membre = '{0}'))) AND (( COALESCE(a.quarantaine, 0) | COALESCE(sf.quarantaine, 0) | COALESCE(mod.quarantaine, 0) | COALESCE(m.quarantaine, 0) | COALESCE(s.quarantaine, 0) | COALESCE(mar.quarantaine, 0) | COALESCE(mem.quarantaine, 0) | COALESCE(mon.quarantaine, 0) ) = 0) GROUP BY mem.no_membre, mem.nom, mem.prenom, a.no_detvte, mod.no_critmod, a.date_vte,a.qt_vte,a.pv, a.pvt, mon.symbole,sf.code_rfs, sf.libelle,m.code_magasin, m.nom,m.ville,s.nom,a.libtaille,mod.code_modele,mod.niveau1,mod.niveau2,mod.niveau3,mod.niveau4,mod.libmod,mod.libcrit, mar.nom,a.caisse,COALESCE(a.n_debit, 0),a.no_achats, v.code_vendeur, v.nom, v.prenom UNION SELECT mem.no_membre, mem.nom, mem.prenom, dv.no_detvte, cm.no_critmod,dv.date_vte,dv.qt_vte,dv.pv, dv.pvt, mon.symbole,sf.code_rfs,sf.libelle,m.code_magasin, m.nom,m.ville,s.nom,lt.libelle,mod.code_modele,n1.libelle,n2.libelle,n3.libelle, n4.libelle,mod.libelle,cm.libelle,mar.nom,ev.caisse, lv.n_debit ,MIN(dv.code), v.code_vendeur, v.nom, v.prenom FROM ligvte AS lv LEFT JOIN detvte AS dv ON (lv.no_ligvte=dv.no_ligvte) LEFT JOIN vendeur AS v ON(dv.no_vendeur = v.no_vendeur) LEFT JOIN sous_famille AS sf ON (sf.no_sous_famille = dv.no_sous_famille) LEFT JOIN critmod AS cm ON (dv.no_critmod=cm.no_critmod) RIGHT JOIN carte AS car ON (lv.no_carte=car.no_carte) LEFT JOIN membre AS mem ON (mem.no_membre=car.no_membre) LEFT JOIN entvte AS ev ON (ev.no_entvte=lv.no_entvte) LEFT JOIN magasin AS m ON (ev.no_magasin = m.no_magasin) LEFT JOIN societe AS s ON(m.no_societe = s.no_societe) LEFT JOIN monnaies AS mon ON(m.no_monnaies = mon.no_monnaies) LEFT JOIN article AS art ON (art.no_article=dv.no_article) LEFT JOIN libtaille AS lt ON (art.no_libtaille=lt.no_libtaille) LEFT JOIN modele AS mod ON (mod.no_modele=cm.no_modele) LEFT JOIN marque AS mar ON (mar.no_marque=mod.no_marque) LEFT JOIN niveau1 AS n1 ON (cm.no_niveau1=n1.no_niveau1) LEFT JOIN niveau2 AS n2 ON (cm.no_niveau2=n2.no_niveau2) LEFT JOIN niveau3 AS n3 ON (cm.no_niveau3=n3.no_niveau3) LEFT JOIN niveau4 AS n4 ON (cm.no_niveau4=n4.no_niveau4) WHERE dv.no_detvte IS NOT NULL AND (mem.no_membre IN (SELECT m1.no_membre FROM membre AS m1 WHERE m1.no_familleclient IN(SELECT a1.no_familleclient FROM membre AS a1 WHERE a1.no_membre = '{0}'))) AND (( COALESCE(sf.quarantaine, 0) | COALESCE(mod.quarantaine, 0) | COALESCE(m.quarantaine, 0) | COALESCE(s.quarantaine, 0) | COALESCE(mar.quarantaine, 0) | COALESCE(mem.quarantaine, 0) | COALESCE(mon.quarantaine, 0)) = 0) GROUP BY mem.no_membre, mem.nom, mem.prenom, dv.no_detvte, cm.no_critmod,dv.date_vte, dv.qt_vte,dv.pv,dv.pvt, mon.symbole,sf.code_rfs,sf.libelle,m.code_magasin, m.nom,m.ville,s.nom,lt.libelle,mod.code_modele, n1.libelle,n2.libelle,n3.libelle,n4.libelle,mod.libelle,cm.libelle,mar.nom,ev.caisse, lv.n_debit, lv.no_ligvte, v.code_vendeur, v.nom, v.prenom")]
			[Description("Achats de la famille client avec le chef {0}")]
			AchatsFamilleClient,

			/// <summary>
			/// Account counterpart of AchatsFamilleClient: ComptesMembre with the same family
			/// subquery in both halves.
			/// </summary>
			[SqlQuery("SELECT c.date_vte,c.type_reg,r.libelle,c.rg, mon.symbole,mag.code_magasin, mag.nom,mag.ville,soc.nom,cod.code,c.date_dif,c.caisse,COALESCE(c.n_debit, 0),m.nom,m.prenom, c.no_compte,m.no_membre, c.no_modreg FROM compte AS c LEFT JOIN magasin AS mag ON (mag.no_magasin = c.no_magasin) LEFT JOIN modreg AS mod ON (c.no_modreg = mod.no_modreg) LEFT JOIN reglement AS r ON  (r.no_reglement = c.no_reglement) LEFT JOIN bon AS b ON (b.no_bon = mod.no_bon) LEFT JOIN code AS cod ON (b.no_code = cod.no_code) LEFT JOIN membre AS m ON (c.no_membre = m.no_membre) LEFT JOIN societe AS soc ON (mag.no_societe=soc.no_societe) LEFT JOIN monnaies AS mon ON(mag.no_monnaies = mon.no_monnaies) WHERE c.no_membre IN (SELECT m1.no_membre FROM membre AS m1 WHERE m1.no_familleclient IN(SELECT a1.no_familleclient FROM membre AS a1 WHERE a1.no_membre = '{0}')) AND c.no_modreg IS NULL AND ((COALESCE(c.quarantaine, 0) | COALESCE(mag.quarantaine, 0) | COALESCE(mod.quarantaine, 0) | COALESCE(r.quarantaine, 0) | COALESCE(b.quarantaine, 0) | COALESCE(m.quarantaine, 0) | COALESCE(mon.quarantaine, 0) ) = 0) UNION SELECT ev.date_vte, reg.type_reg, reg.libelle, mod.rg, mon.symbole, mag.code_magasin, mag.nom,mag.ville,soc.nom, cod.code, mod.date_dif, ev.caisse, COALESCE(lv.n_debit, 0),m.nom,m.prenom, 0, m.no_membre, mod.no_modreg FROM modreg AS mod LEFT JOIN reglement AS reg ON  (reg.no_reglement=mod.no_reglement) LEFT JOIN ligvte AS lv ON (lv.no_ligvte=mod.no_ligvte) LEFT JOIN bon AS b ON (b.no_bon=mod.no_bon) LEFT JOIN code AS cod ON (b.no_code=cod.no_code) LEFT JOIN entvte AS ev ON (ev.no_entvte=lv.no_entvte) LEFT JOIN magasin AS mag ON (mag.no_magasin=ev.no_magasin) LEFT JOIN societe AS soc ON (mag.no_societe=soc.no_societe) LEFT JOIN carte AS c ON (lv.no_carte=c.no_carte) LEFT JOIN membre AS m ON (c.no_membre=m.no_membre) LEFT JOIN monnaies AS mon ON(mag.no_monnaies = mon.no_monnaies) WHERE c.no_membre IN (SELECT m1.no_membre FROM membre AS m1 WHERE m1.no_familleclient IN(SELECT a1.no_familleclient FROM membre AS a1 WHERE a1.no_membre = '{0}'))  AND mod.quarantaine=0")]
			[Description("Comptes de la famille client avec le chef {0}")]
			ComptesFamilleClient,

			/// <summary>
			/// Lists stock and cde per article of the critmod, one row per store and size, ordered
			/// by store code then size order. The date1er column is the earliest delivery date
			/// among order lines still outstanding in non-quarantined orders. A line with qt_cde
			/// 10, qt_liv 6 and qt_ann 4 leaves 0 and is ignored.
			/// </summary>
			[Description("Stock et commandes du critmod {0}")]
			[SqlQuery("SELECT m.code_magasin, m.nom, m.ville, s.nom, a.stock, a.cde, (SELECT MIN(l.date_liv) FROM detcde AS d LEFT JOIN ligcde AS l ON(d.no_ligcde = l.no_ligcde) LEFT JOIN entcde AS e ON (l.no_entcde = e.no_entcde) WHERE d.no_article = a.no_article AND e.quarantaine = 0 AND (d.qt_cde - d.qt_liv - d.qt_ann) > 0) AS date1er, lt.libelle, lt.no_libtaille, m.no_magasin, lt.ordre FROM article AS a LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille) LEFT JOIN magasin AS m ON(a.no_magasin= m.no_magasin) LEFT JOIN societe AS s ON(m.no_societe = s.no_societe) WHERE a.no_critmod ='{0}' GROUP BY a.stock, a.cde, lt.ordre, lt.libelle, lt.no_libtaille, a.no_magasin, m.code_magasin, m.nom, m.ville, s.nom, m.no_magasin,  a.no_article ORDER BY m.code_magasin, lt.ordre")]
			StockCdeCritMod
		}

		/// <summary>
		/// Carries result rows as XML. Each row is an array with one string per selected column, in
		/// SELECT order.
		/// </summary>
		public class LiveResults : SerializableXml<LiveResults>
		{
			public List<string[]> lignes = new List<string[]>();
		}

		/// <summary>
		/// Chooses both templates. The default value is the first member, StockTailleMagasin.
		/// </summary>
		public Queries TypeRequete;
		/// <summary>
		/// Every template refers only to {0}, so only the first element is used. An empty array
		/// makes string.Format throw FormatException in ToString and in ComputeLocally.
		/// </summary>
		public string[] Args;

		public LiveQuery()
		{
		}

		public LiveQuery(Queries TypeRequete, params string[] Args)
		{
			this.TypeRequete = TypeRequete;
			this.Args = Args;
		}

		/// <summary>
		/// Answers from the daemon's IsTLR flag alone; the query's own fields play no part.
		/// </summary>
		public bool IsInformationOn(ReplicationDaemon Replicateur)
		{
			return Replicateur.IsTLR;
		}

		/// <summary>
		/// Sends this object's XML under the LIVEQUERY tag through Replicateur, passing
		/// LiveTraitment on to Send. The reply's StrErr field is read as the LiveResults XML.
		/// </summary>
		public LiveResults Query(ProgressTraitment LiveTraitment, RepStream Replicateur)
		{
			// Préparation de la requête
			RepMessage RepMessageQuery = Replicateur.Send(LiveTraitment, VNWPacket.BuildQuery("LIVEQUERY", this.ToXml()));
			return LiveResults.LoadFromXML(RepMessageQuery.StrErr);
		}

		public LiveResults ComputeLocally(ProgressTraitment ComputeTraitment, RepEnvironment RepEnv)
		{
			LiveResults resultats = new LiveResults();
			try
			{
				SqlQueryAttribute SqlAtt = (SqlQueryAttribute)EnumDescription.ReturnAttribute(typeof(SqlQueryAttribute), TypeRequete);
				if (SqlAtt == null)
				{
					throw new NotSupportedException();
				}
				string query = SqlAtt.SqlQuery.ToLower();
				// Becomes the number of pieces left when the lowercased template is split on
				// "join" and "(select", plus one. A template with three joins and no subquery
				// gives 4 pieces, so nbJoin is 5.
				int nbJoin = 0;
				foreach (string split in query.Split(new string[] { "union" }, StringSplitOptions.None))
				{
					nbJoin = Math.Max(nbJoin, SqlAtt.SqlQuery.ToLower().Split(new string[] { "join", "(select" }, StringSplitOptions.None).Length + 1);
				}
				// Four statements run in UID order on one pooled connection. UID 0 sets
				// geqo_threshold to 12. UIDs 1 and 2 set join_collapse_limit and
				// from_collapse_limit to nbJoin, but never below 8, so the 5 from the example
				// still yields 8. UID 3 is the query itself. Rewriting '{ as E'{ turns each
				// argument into a PostgreSQL escape string, which is why EscapeArgs doubles
				// backslashes as well as quotes.
				SQLDirectReader reader = new SQLDirectReader(RepEnv.Daemon.SqlPool, new SQLQuery[] { new SQLQuery(0, string.Format("SET geqo_threshold = {0}", 12)), new SQLQuery(1, string.Format("SET join_collapse_limit = {0}", Math.Max(8, nbJoin))), new SQLQuery(2, string.Format("SET from_collapse_limit = {0}", Math.Max(8, nbJoin))), new SQLQuery(3, string.Format(SqlAtt.SqlQuery.Replace("'{", "E'{"), EscapeArgs(Args))) });
				
				// Only the rows of the query itself (UID 3) are kept, not the SET statements.
				reader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult Res) {
					while (Res.Query.UID == 3 && Res.DataReader.Read())
					{
						// Convert.ToString yields an empty string for DBNull, so SQL NULLs arrive
						// as "" and cannot be told apart from empty text.
						string[] datas = new string[Res.DataReader.FieldCount];
						for (int i = 0; i < datas.Length; i++)
							datas[i] = Convert.ToString(Res.DataReader.GetValue(i));
						resultats.lignes.Add(datas);
					}
				};

				// When the reader raises RawTraitement, its connection is handed to the pool's
				// RestaureOptimisation.
				reader.RawTraitement += delegate(SQLDirectReader Reader) {
					RepEnv.Daemon.SqlPool.RestaureOptimisation(Reader.SQLConnection);
				};
				// ComputeTraitment is passed on to the reader, which runs the four statements and
				// raises the handlers above.
				reader.Execute(ComputeTraitment);
			}
			catch (Exception ex)
			{
				if (ex.InnerException != null)
				{
					ex = ex.InnerException;
				}
			}
			return resultats;
		}

		/// <summary>
		/// Doubles each backslash first and then each single quote, so they are safe inside E'...'
		/// literals. For example, a\'b becomes a\\''b. Null elements stay null, and a null array
		/// returns null.
		/// </summary>
		private static string[] EscapeArgs(string[] values)
		{
			if (values == null)
			{
				return null;
			}
			string[] escaped = new string[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				escaped[i] = values[i] == null ? null : values[i].Replace("\\", "\\\\").Replace("'", "''");
			}
			return escaped;
		}

		/// <summary>
		/// Fills the member's Description template with Args. For AchatsMembre with "42" this gives
		/// "Achats du membre 42".
		/// </summary>
		public override string ToString()
		{
			return string.Format(EnumDescription.ReturnDescription(this.TypeRequete), Args);
		}
	}
}
