using System;
using System.Collections;
using System.Collections.Generic;

using logger;
using RepCommon;
using InfosReaders;

using RepGestionSQL;
using TemplateObjet;
using LoadResources;
using ManagedReports;

namespace ManagedReports.QueryComputer
{
	/// <summary>
	/// Assemble les jointures LEFT JOIN d'une requête.
	/// </summary>
internal class QueriesJoin : IEnumerable
{
	// Code d'erreur : table absente du schéma.
	private const int E03_NoSuchTableInSchema = 33554573;
	// La jointure en LeftJoin.
	private string _QueryJoin="";
	// Référence a la base des tables.
	public InfoTables Schema;
	// Tables walked.
	private Dictionary<string, InfoTable> _Dico =
		new Dictionary<string, InfoTable>();
	// Aliases of fields in tables.
	private Dictionary<string, string> _Alias =
		new Dictionary<string, string>();
	// Query base table.
	private string _FirstTable = "";

	//______________________________________________________________________________________
	// INSTANCIATORS

	/// <summary>
	/// Instanciator of QueriesJoin
	/// </summary>
	public QueriesJoin(ISqlConnectionsPool DbLinker)
	{
		// Récupération du schéma des tables
		Schema = DbLinker.BaseSchema;
	}

	/// <summary>
	/// Instailizator of QueriesJoin
	/// </summary>
	public QueriesJoin(ISqlConnectionsPool DbLinker, QueryPlanDebugger DebugLog, string StartTable) : this(DbLinker)
	{
		// The first table added becomes the base table and the root of every later join path.
		SimpleAddStep(DebugLog, StartTable);
	}


	//______________________________________________________________________________________
	// INTERNAL MAXIMIZATION TREATMENT (NOT FOR USER)

	private static readonly string[][] _MaximizeGroups = {
			// mod_op_art
			new string[] {"article", "critmod", "modele", "marque"},
			// mod_op_entdet
			new string[] {"detvte", "ligvte", "entvte"},
			// mod_op_entdet
			new string[] {"detmvt", "ligmvt", "entmvt"},
			// mod_op_entdet
			new string[] {"detcde", "ligcde", "entcde"},
			// mod_op_entdet
			new string[] {"dettra", "ligtra", "enttra"},
			// mod_op_solde
			new string[] {"prix_solde", "entsol"},
			// mod_op_cli_adr
			new string[] {"membre", "_view_u_adresses_facturation"},
			new string[] {"invarticle", "invent", "article", "critmod", "modele", "marque"},
			// mod_op_dettra
			new string[] {"_view_d_dettra", "enttra"},
			// mod_op_dettrad
			new string[] {"_view_d_dettra_d", "enttra"}
		};

	/// <summary>
	/// Retourne les tables complétant le voyage en fonction des tables
	/// fournies
	/// </summary>
	public static string[] GetMaximizedTrip(params string[] Tables)
	{
		// Construction du tableau résultat
		List<string> ma=new List<string>();
		// The result always starts with the given tables in their given order, so a caller can
		// rely on its inputs coming first.
		ma.AddRange(Tables);

		// Only the first group matched by the first matching input table is merged; the method
		// returns at once, so later inputs never extend the result further.
		foreach (string tname in Tables)
		{
			// Recherche du groupe
			foreach (string[] tables in _MaximizeGroups)
			{
				// On cherche dans un groupe de tables
				bool HaveIt=false;
				foreach (string p in tables)
				{
					if (tname==p)
					{
						HaveIt=true;
						break;
					}
				}

				// Si la table correspond au groupe alors on ajoute les tables manquantes
				if (HaveIt==true)
				{
					// Ajout des tables du groupe absentes du voyage
					foreach (string p in tables)
					{
						// Group members are appended even if they are already among the inputs, so
						// the returned array can hold duplicates.
						if (tname!=p)
							ma.Add(p);
					}
					// A table in several groups, such as article, is expanded with the first group
					// listed only.
					return ma.ToArray();
				}
			}
		}

		// Aucun groupe détecté
		return ma.ToArray();
	}

	/// <summary>
	/// Maximize le voyage dans les tables en appelant les groupes de tables
	/// dans laquelle cette table apparait.
	/// Par exemple, si la table article est transversée alors les tables article, modele, critmod
	/// et marque sont transversées aussi.
	/// </summary>
	public void MaximizeTrip(QueryPlanDebugger DebugLog)
	{
		// Commencement de traitement
		if (DebugLog!=null)
			DebugLog=DebugLog.AddInner(new QueryPlanDebugger(LoadPack.Translate("Recherche extension de jointure appropriée...")));

		// Récupération de la liste des tables transversées
		string[] lt=new string[_Dico.Keys.Count];
		// The keys are copied first because SimpleAddStep adds to _Dico inside the loop, and
		// enumerating the live key collection while it changes would throw.
		_Dico.Keys.CopyTo(lt, 0);

		// Recherche dans les entités prédéfinies
		foreach (string tname in lt)
		{
			// Recherche du groupe
			foreach (string[] tables in _MaximizeGroups)
			{
				// On cherche dans un groupe de tables
				bool HaveIt=false;
				foreach (string p in tables)
				{
					if (tname==p)
					{
						HaveIt=true;
						break;
					}
				}

				// Si la table correspond au groupe alors on ajoute les tables manquantes
				if (HaveIt==true)
				{
					// A separate debug node per group is only attached when it actually received
					// steps, so groups with nothing missing leave no trace in the plan log.
					QueryPlanDebugger pdb=null;
					if (DebugLog!=null)
						pdb=new QueryPlanDebugger(LoadPack.StringFormat("Table «{0}» présente, extension de la jointure...", tname));

					foreach (string p in tables)
					{
						// Ajout des tables du groupe absentes du voyage
						if (tname!=p && HaveTable(p)==false)
							SimpleAddStep(pdb, p);
					}

					if (pdb!=null && pdb.HaveInners==true)
						DebugLog.AddInner(pdb);
				}
			}
		}
	}

	/// <summary>
	/// Retourne true si la table existe déjà dans les tables parcourues.
	/// </summary>
	public bool HaveTable(string TableName)
	{
		return _Dico.ContainsKey(TableName);
	}

	//______________________________________________________________________________________
	// ALIASES AND JOIN CONDITIONS

	/// <summary>
	/// Base alias fabric for a table
	/// </summary>
	private string AliasTable(InfoTable Table)
	{
		// Adding a table twice throws on the dictionary, so callers check HaveTable first. The
		// alias number follows the insertion count: the base table is t1, the next joined table
		// t2, and so on.
		_Dico.Add(Table.Table, Table);
		string alias = "t" + _Dico.Count;
		// Aliases are keyed in lower case while _Dico keeps the schema spelling, so GetAlias is
		// case-insensitive but HaveTable is not.
		_Alias.Add(Table.Table.ToLower(), alias);
		return alias;
	}

	/// <summary>
	/// Base fabric of J.Montantes LEFT JOIN Conditions
	/// </summary>
	private string JoinCondition(InfoTable T1, InfoTable T2)
	{
		// Star query
		string Condition="";
		// Aliaser T1 and T2
		string a1=_Alias[T1.Table.ToLower()].ToString();
		// Both tables must already have an alias, so T2 has to be aliased before this is called or
		// the lookup throws KeyNotFoundException.
		string a2=_Alias[T2.Table.ToLower()].ToString();

		// Look after T2 in T1 montantes relations
		foreach(DescriptionRelation R in T1.RelationMontante)
		{
			// Only the first upward relation from T1 to T2 is used; the loop breaks after it, so a
			// second relation to the same table is ignored.
			if (R.ForeignTable==T2.Table)
			{
				bool ok=true;
				string ec="";

				// Let's give hand to the users...
				if (JoinConditionEvent!=null)
				{
					// A handler may replace the default key equality by returning a non-empty
					// condition; an empty result falls back to matching the relation's key columns
					// pairwise.
					JoinConditionEvent(this, T1.Table, T2.Table, a1, a2, ref ec);
					if (ec!="")
						ec="AND "+ec;
				}

				// If no condition submitted by users, then we select default conditions
				if (ec=="")
					for (int r=0;r<R.Index.Length;r++)
						ec+=(r>0?" ":"")+"AND "+a1+"."+T1.Champs[R.Index[r]].Nom+" = "+a2+"."+T2.Champs[R.ForeignIndex[r]].Nom;

				// Assemble all conditions
				Condition+=ec;

				if (ok==true) break;
			}
		}

		// callback the theoric condition of left join
		if (Condition.Length>0)
			return Condition.Substring(4);
		// With no relation from T1 to T2 this returns an empty string, giving "ON ()" in the join
		// text.
		return Condition;
	}

	//______________________________________________________________________________________
	// TRAVEL ON TABLES ADDING LEFT JOIN

	// The event
	public delegate void AlterDalsavexJoinConditionEventHandler(QueriesJoin QueryJoiner, string Table1, string Table2, string Alias1, string Alias2,
		ref string Condition);
	// Instance of event
	public event AlterDalsavexJoinConditionEventHandler JoinConditionEvent;

	/// <summary>
	/// Ajoute les jointures nécessaires pour atteindre la table finale depuis le commencement
	/// d'un voyage en utilisant OBLIGATOIREMENT des jointures (left)
	/// </summary>
	public void Emphasis(QueryPlanDebugger DebugLog, string Table)
	{
		QueryPlanDebugger pDebug;

		if (DebugLog!=null)
			pDebug=new QueryPlanDebugger(LoadPack.StringFormat("Table «{0}» détectée, influence des décisions...", Table));
		else pDebug=null;

		// Reaching a sales header or line always pulls in its header and then the store, so store
		// columns stay reachable from any sales table.
		switch (Table)
		{
		case "detvte":
			// Reprendre l'entete
			SimpleAddStep(pDebug, "entvte", "detvte");

			// Reprendre le magasin
			SimpleAddStep(pDebug, "magasin", "entvte");
			break;

		case "ligvte":
			// reprendre l'entete
			SimpleAddStep(pDebug, "entvte", "ligvte");

			// reprendre le magasin
			SimpleAddStep(pDebug, "magasin", "entvte");
			break;

		case "entvte":
			// Reprendre le magasin
			SimpleAddStep(pDebug, "magasin", "entvte");
			break;
		}

		// pDebug is only null when DebugLog is null, so the short-circuit keeps this from
		// dereferencing it.
		if (DebugLog!=null && pDebug.HaveInners==true)
			DebugLog.AddInner(pDebug);
	}

	/// <summary>
	/// Ajouts une table en utilisation des LEFT JOIN sur les MONTANTES UNIQUEMENT
	/// </summary>
	public bool SimpleAddStep(QueryPlanDebugger DebugLog, string Step, string StartTable)
	{
		// Récupération de la table associée au nom
		InfoTable R1=Schema.ReturnObject(Step);
		if (R1==null)
			throw new UEG_Exception(E03_NoSuchTableInSchema, Step);

		// Appel de l'interne
		return SimpleAddStep(DebugLog, R1, StartTable);
	}

	/// <summary>
	/// Ajoute une table par le shortest path
	/// </summary>
	public bool SimpleAddStep(QueryPlanDebugger DebugLog, InfoTable Step, string StartTable)
	{
		try
		{
			// S'il y a un debuggueur
			if (DebugLog!=null)
				DebugLog=DebugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Ajout de jointures vers la table «{0}» depuis la table «{1}»", Step.Table, StartTable)));

			// On ne traite pas les tables qui sont déjà dans le Dictionnaire
			if (HaveTable(Step.Table))
			{
				// Debuggage
				if (DebugLog!=null)
					DebugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Non nécessaire, car déjà présente dans la requête !")));

				// Returning true here means "already reachable", not "newly joined"; callers treat
				// both as success.
				return true;
			}

			// Récupération du tableau du shortest path à la table Step depuis la table de Base
			InfoTable[] NeededJoin=Schema.GetShortestPath(StartTable, Step.Table);

			// S'il n'y a aucun path entre ces deux tables ou les jointures sont interdites via
			// des tables de liaison ou autres...
			if (NeededJoin==null)
			{
				// Debuggage
				if (DebugLog!=null)
					DebugLog.AddInner(new QueryPlanDebugger(LoadPack.Translate("Ajout annulé : il n'y a aucun chemin ascendant !")));

				// False reports that no upward path exists; nothing has been added to the join at
				// this point.
				return false;
			}

			// Debug...
			if (DebugLog!=null)
				DebugLog=DebugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Jointure générique choisie : {0}", Schema.GetShortestLeftJoins(StartTable, Step.Table))));


			// Base initiale de la montée des jointures
            InfoTable T1 = StartTable == _FirstTable ? _Dico[_FirstTable] : _Dico[StartTable];

			// Parcours des tables intermédiaires :
			foreach (InfoTable T2 in NeededJoin)
			{
				// Cas particulier de la présence de la table dans le tabrouzouf
				if (_Dico.ContainsKey(T2.Table)==false)
				{
					// Référencer l'alias de la table dans le dictionnaire
					string wAlias=AliasTable(T2);
					
					// Condition de la jointure
					string leftJoin=" LEFT JOIN "+T2.Table+" AS "+wAlias+" ON ("+JoinCondition(T1, T2)+")";
					
					// Ajout de la jointure à l'énumération
					_QueryJoin+=leftJoin;

					// Debug...
					if (DebugLog!=null)
						DebugLog=DebugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Ajout de la jointure : {0}", leftJoin)));

					// Emphase
					Emphasis(DebugLog, T2.Table);
					if (DebugLog!=null)
						DebugLog=DebugLog.Section;
				}
				// Each step joins from the previous table on the path, including tables already
				// present, so the chain stays continuous even when earlier steps are skipped.
				T1=T2;
			}

			// debug
			if (DebugLog!=null)
			{
				// Moves back up one debug level so the summary lands beside the per-join entries
				// rather than under the last one.
				DebugLog=DebugLog.Section;
				DebugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Les tables de la requête sont désormais : {0}", _QueryJoin)));
			}

			return true;
		}
		catch(Exception up)
		{
			// Any failure is wrapped with both table names; the inner exception keeps the original
			// cause.
			throw new Exception(LoadPack.StringFormat("Erreur à l'ajout de la table «{0}» au parcours depuis la table «{1}»", Step.Table, StartTable), up);
		}
	}


	/// <summary>
	/// Ajoute un chemin de jointures vers la table décrite en utilisant les LEFT JOIN sur MONTANTES UNIQUEMENT
	/// </summary>
	public bool SimpleAddStep(QueryPlanDebugger DebugLog, string Step)
	{
		// Récupération de la table associée au nom
		InfoTable R1=Schema.ReturnObject(Step);
		// An unknown table name throws instead of returning false, unlike a missing path.
		if (R1==null) throw new UEG_Exception(E03_NoSuchTableInSchema, Step);

		// Traitement de la première table et des autres suivant traitement haut
		if (_FirstTable=="")
		{
			// Debug
			if (DebugLog!=null)
				DebugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Choix de la table de départ fixé à «{0}»", Step)));

			// The schema's spelling of the name is stored, not the caller's, so later dictionary
			// lookups match.
			_FirstTable=R1.Table;
			// Référencer l'alias de la table dans le dictionnaire
			_QueryJoin=_FirstTable+" AS "+AliasTable(R1);
			Emphasis(DebugLog, _FirstTable);
		}
		else if (this[R1.Table]==true)
			return true;
		else return SimpleAddStep(DebugLog, R1, _FirstTable);
		// The first-table branch always succeeds, as there is nothing to join yet.
		return true;
	}

//______________________________________________________________________________________
// UTILITIES

	/// <summary>
	/// link resolver toString() END POINT
	/// </summary>
	public override string ToString()
	{
		// Same text as Query: the base table with its alias followed by every LEFT JOIN in the
		// order added.
		return _QueryJoin;
	}

	public string GetAlias(string Table)
	{
        string LowerTable = Table.ToLower();
		// A missing alias throws with the table name rather than returning null, so a bad column
		// prefix is caught while building the query.
		if (_Alias.ContainsKey(LowerTable)==false)
			throw new KeyNotFoundException(LoadPack.StringFormat("Impossible de trouver l'alias de la table «{0}» pour la requête !", Table));
		return _Alias[Table.ToLower()];
	}

	/// <summary>
	/// Retourne les tables walked dans la jointure
	/// </summary>
	public bool this[string Key]
	{
		// Case-sensitive, unlike GetAlias.
		get { return _Dico.ContainsKey(Key); }
	}

	/// <summary>
	/// Retourne la table root de la jointure
	/// </summary>
	public string BaseTable
	{
		get { return _FirstTable; }
	}

	/// <summary>
	/// Retourne la jonction en LeftJoin
	/// </summary>
	public string Query
	{
		get { return _QueryJoin; }
	}

	//	Faut renvoyer un enumérateur sinon c'est la collection sous jacente qui le déclare
	//	et resettra forcément l'enumérateur de ce côté là (insoluble ou possèderait son propre
	//	Enumérateur)
	public IEnumerator GetEnumerator()
	{
		// Définir un énumérateur de table dans une fonction appelée par référence comme bonne chose.
		return _Dico.Values.GetEnumerator();
	}
}
}
