/*
 * Typed collections of columns, keys, relations and tables, with InfoTables building and querying
 * a schema graph. GetShema fills an InfoTables from an Npgsql connection through a schema handler,
 * infers relations for views, sorts the tables and hands them to ListeTable. The up relations
 * between tables are the graph's edges. GetShortestPath runs Dijkstra over them, using
 * PoidsEntreTables as the cost and CheminsDispo as the neighbours, skips the pairs that
 * IsAnException rejects, and caches the result per name pair. GetShortestLeftJoins turns a path
 * into LEFT JOINs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Text;
using TemplateObjet;
using LoadResources;
using NetworkLayer;
using logger;

namespace RepCommon
{
	[Serializable()]
	public class DescriptionChamps : TChamps<DescriptionChamp>
	{
	}
	[Serializable()]
	public class DescriptionCles : TChamps<DescriptionCle>
	{
	}
	[Serializable()]
	public class DescriptionRelations : TChamps<DescriptionRelation>
	{
	}
	[Serializable()]
	public class InfoTables: TChamps<InfoTable>
	{
		/// <summary>
		/// Computed paths keyed by the names as passed in; a failed search is stored as null so it
		/// is not repeated.
		/// </summary>
		[NonSerialized(), XmlIgnore()]
		private Dictionary<ShortestPathKey, InfoTable[]> _ShortestPathsCache = new Dictionary<ShortestPathKey, InfoTable[]>();

		/// <summary>
		/// Messages returned by the handler's ComputeSchema; empty until GetShema runs.
		/// </summary>
		public string[] SanityChecks = new string[0];

		/// <summary>
		/// Only an Npgsql connection is handled; any other throws NotSupportedException, which the
		/// catch wraps in a UEG_Exception like every failure. View relations are added after the
		/// handler has filled the tables, and the tables are sorted before ListeTable.Generation
		/// reads them.
		/// </summary>
		public static InfoTables GetShema (IDbConnection Connection)
		{
			InfoTables Retour = new InfoTables ();
			try
			{
				RepCommon.SchemaHandler.ISchemaHandler Handler = null;
				if (Connection is Npgsql.NpgsqlConnection)
					Handler = new SchemaHandler.Npgsql_Handler ();
					if (Handler != null)
					{
						Retour.SanityChecks = Handler.ComputeSchema (ref Retour, Connection);
						BuildViewDep (Retour);
						Retour.Sort (new TChampByRefSorter ());
						ListeTable.TableRefGeneral = ListeTable.Generation (Retour);
					}
					else
						throw new NotSupportedException (LoadPack.Translate ("GetSchema : connecteur SQL non supporté !"));
			}
			catch (Exception ex)
			{
				throw new UEG_Exception (ex, 0x01000000+28);
			}
			return Retour;
		}
		// essaye de communiquer des clés pour les vues
		private static void BuildViewDep(InfoTables Entities)
		{
			// Only view columns named no_<table> create relations. The listed views and _view_u_
			// views get down links only, _view_ud_ views get both kinds, and other views get up
			// links.
			string[] ExceptTables = new string[] {"_view_artcode","_view_artgencode","_view_artdblcode",
													"_view_etiqmag","_view_article_monnaie2", "_view_detcde_monnaie2",
													"_view_detmvt_monnaie2", "_view_dettra_monnaie2"};
			// Makes generated names unique: view_dynkey_0, view_dynkey_1, and so on.
			int Nombre = 0;
			List<string> ExceptTable = new List<string>();
			ExceptTable.AddRange(ExceptTables);
			foreach (InfoTable Table in Entities)
			{
				// on parcourt que les vues pour l'instant
				if (Table.TypeTable == TypeTable.View)
				{
					TypeViewRelation Wanted;
					if (ExceptTable.Contains(Table.Table.ToLower()) || Table.Table.ToLower().StartsWith("_view_u_"))
						Wanted = TypeViewRelation.NoAreDownLink;
					else
						Wanted = TypeViewRelation.NoAreUpLink ;
					if (Table.Table.ToLower().StartsWith("_view_ud_"))
						Wanted = TypeViewRelation.NoAreUpLink | TypeViewRelation.NoAreDownLink;
						
					foreach (DescriptionChamp Champ in Table.Champs)
					{
						try
						{
							// on cherche les Champs qui sont en "no_" <Table>
							if (Champ.Nom.StartsWith("no_"))
							{
								// Example: no_magasin gives magasin. ReturnObject yields null when
								// no table matches.
								string NomTableLie = Champ.Nom.Replace("no_", "");
								InfoTable TableParent = Entities.ReturnObject(NomTableLie);
								if ((Wanted & TypeViewRelation.NoAreDownLink) ==  TypeViewRelation.NoAreDownLink)
								{
									// Each other table with a same-named column gets an up
									// relation pointing at the view; the break keeps one per
									// table.
									foreach (InfoTable TableCible in Entities)
										if (TableCible.Table != Table.Table)
											foreach (DescriptionChamp ChampTable in TableCible.Champs)
												if (ChampTable.Nom == Champ.Nom)
												{
													DescriptionRelation DR = new DescriptionRelation ();
													DR.Name = "view_dynkey_" + Nombre++.ToString();
													DR.ForeignTable = Table.Table;
													DR.ForeignIndex = new int[] {Table.Champs.ReturnPos(Champ.Nom)};
													DR.Index = new int[] {TableCible.Champs.ReturnPos(ChampTable.Nom)};
													TableCible.RelationMontante.Add (DR);
													break;
												}
								}
								if ((Wanted & TypeViewRelation.NoAreUpLink) == TypeViewRelation.NoAreUpLink)
								{
									// The view points up to the named table, then each other table
									// sharing the column gets a down relation to the view. With no
									// parent table, the dereference throws before anything is
									// added and the catch skips the column.
									DescriptionRelation DR = new DescriptionRelation ();
									DR.Name = "view_dynkey_" + Nombre++.ToString();
									DR.ForeignTable = NomTableLie;
									DR.ForeignIndex = new int[] {TableParent.Champs.ReturnPos (Champ.Nom)};
									DR.Index = new int[] {Table.Champs.ReturnPos(Champ.Nom)};
									Table.RelationMontante.Add (DR);
									foreach (InfoTable TableCible in Entities)
										if (TableCible.Table != Table.Table)
											foreach (DescriptionChamp ChampTable in TableCible.Champs)
												if (ChampTable.Nom == Champ.Nom)
												{
													DR = new DescriptionRelation ();
													DR.Name = "view_dynkey_" + Nombre++.ToString();
													DR.ForeignTable = Table.Table;
													DR.ForeignIndex = new int[] {Table.Champs.ReturnPos(Champ.Nom)};
													DR.Index = new int[] {TableCible.Champs.ReturnPos(ChampTable.Nom)};
													TableCible.RelationDescendante.Add (DR);
													break;
												}
								}
							}
						}
						catch {};
					}
				}
			}
		}
		/// <summary>
		/// Pairs the path search must not cross, by lowercase name; any pair touching adresses or
		/// pays is excluded.
		/// </summary>
		private bool IsAnException (int FromTable, int ToTable)
		{
			string NFromTable = this[FromTable].Table.ToLower();
			string NToTable = this[ToTable].Table.ToLower();
			if (
                (NFromTable == "fournisseur" && NToTable == "marque")
				||
                (NFromTable == "marque" && NToTable == "fournisseur")
				||
                (NFromTable == "_view_u_adresses_facturation" && NToTable != "membre")
                ||
                (NToTable == "_view_u_adresses_facturation" && NFromTable != "membre")
                ||
                (NFromTable == "_view_u_adresses_livraison" && NToTable != "membre")
                ||
                (NToTable == "_view_u_adresses_livraison" && NFromTable != "membre")
				||
                (NFromTable == "adresses" || NToTable == "adresses")
                ||
			    (NFromTable == "cp_param" && NToTable == "critmod")
				||
                (NFromTable == "ligvte" && NToTable == "facture")
                ||
                (NFromTable == "pays" || NToTable == "pays")
			)
				return true;
			return false;
		}
		/// <summary>
		/// Neighbour hint: tables reached by the start node's up relations, minus excluded pairs.
		/// </summary>
		private IEnumerable<int> CheminsDispo (int startingNode)
		{
			System.Collections.Generic.List<int> Retour = new System.Collections.Generic.List<int> ();
			foreach (DescriptionRelation Relation in this[startingNode].RelationMontante)
			{
				int indiceTable = this.ReturnPos (Relation.ForeignTable);
				if (!this.IsAnException(startingNode, indiceTable))
					Retour.Add (indiceTable);
			}
			return Retour;
		}
		/// <summary>
		/// Cost is 1 when the first up relation to ToTable uses only NOT NULL columns and 10000
		/// when one of them may be null. It is int.MaxValue when there is no such relation or the
		/// pair is excluded. Later relations to the same table are ignored.
		/// </summary>
		private int PoidsEntreTables (int FromTable, int ToTable)
		{
			if (this.IsAnException (FromTable, ToTable))
				return int.MaxValue;
			// cherche les cardinalités min
			foreach (DescriptionRelation ChampRelation in this[FromTable].RelationMontante)
			{
				bool NotNull = true;
				foreach (int Index in ChampRelation.Index)
					if (this [FromTable].Champs [Index].NotNull == false)
					{
						NotNull = false;
						break;
					}
				if (ChampRelation.ForeignTable == this[ToTable].Table)
				{
					if (NotNull)
						return 1;
					else
						// pour essayer d'éviter le pb AR_LOT / LOT
						return 10000;
				}
			}
			return int.MaxValue;
		}
		/// <summary>
		/// The whole lookup holds the cache lock, so concurrent callers wait and a pair is searched
		/// once.
		/// </summary>
		public InfoTable[] GetShortestPath (string TableSource, string TableDestination)
		{
			ShortestPathKey Key = new ShortestPathKey(TableSource, TableDestination);
			lock (this._ShortestPathsCache)
			{
				if (this._ShortestPathsCache.ContainsKey(Key))
					return this._ShortestPathsCache[Key];
				// on recherche l'index dans le tableau !
				int indiceTableSource = this.ReturnPos (TableSource);
				int indiceTableDestination = this.ReturnPos (TableDestination);
				// Unknown tables throw and are not cached.
				if (indiceTableSource < 0)
					throw new ArgumentException(LoadPack.StringFormat("Erreur, la table <{0}> n'existe pas dans le schéma", TableSource));
				if (indiceTableDestination < 0)
					throw new ArgumentException(LoadPack.StringFormat("Erreur, la table <{0}> n'existe pas dans le schéma", TableDestination));
				// Same table gives an empty path, not cached.
				if (indiceTableSource == indiceTableDestination)
					return new InfoTable[0];
				TemplateObjet.Graphs.Dijkstra PathFinder = new TemplateObjet.Graphs.Dijkstra (this.Count, new TemplateObjet.Graphs.Dijkstra.InternodeTraversalCost (this.PoidsEntreTables), 
					new TemplateObjet.Graphs.Dijkstra.NearbyNodesHint (this.CheminsDispo));
				// pas de chemin direct
				if (!PathFinder.PathExists (indiceTableSource, indiceTableDestination))
				{
					this._ShortestPathsCache.Add(Key, null);
					return null;
				}
				// Node indices are positions in this collection.
				int[] Chemin = PathFinder.GetMinimumPath (indiceTableSource, indiceTableDestination);
				InfoTable[] Result = new InfoTable[Chemin.Length];
				int i = 0;
				foreach (int Noeud in Chemin)
					Result[i++] = this[Noeud];
				this._ShortestPathsCache.Add(Key, Result);
				return Result;
			}
		}
		/// <summary>
		/// Source table, then one LEFT JOIN per path table, each USING that table's primary key
		/// columns. Example: source a, path [b] with key id gives "a LEFT JOIN b USING (id) ". With
		/// no path the result is "", and with an empty path it is the source alone.
		/// </summary>
		public string GetShortestLeftJoins (string TableSource, string TableDestination)
		{
			InfoTable[] Chemin = this.GetShortestPath (TableSource, TableDestination);
			if (Chemin == null)
				return "";
			StringBuilder Requete = new StringBuilder ();
			Requete.Append (TableSource);
			// on reparcours le chemin normal en mettant la table suivante en left join
			for (int i = 0; i < Chemin.Length ; i++)
			{
				Requete.Append(" LEFT JOIN ");
				Requete.Append(Chemin[i].Table);
				Requete.Append(" USING (");
				StringBuilder KeysBuilder = new StringBuilder();
				foreach (int Index in Chemin[i].ClePrimaire.Index)
				{
					if (KeysBuilder.Length > 0)
						KeysBuilder.Append(", ");
					KeysBuilder.Append(Chemin[i].Champs[Index].Nom);
				}
				if (KeysBuilder.Length > 0)
					Requete.Append(KeysBuilder);
				Requete.Append(") ");
			}
			return Requete.ToString ();
		}
		
        /// <summary>
        /// Each round adds to ThuteTable every non-view table whose referenced tables are already
        /// there, ignoring references to _-prefixed names and to itself. The others wait for the
        /// next round. Views are never deferred, so they sort last.
        /// </summary>
        public override void Sort()
        {
			List<string> ThuteTable = new List<string>();
			InfoTables Restants = this, ProchainTour;
			// PrecMoins1 equals the remaining count when the previous round placed nothing;
			// nullable references, judged by their first column, are then ignored to break cycles.
			int PrecMoins1 = 0, Moins1 = 0;
			while (Restants.Count != 0)
			{
				ProchainTour = new InfoTables();
				foreach (InfoTable Result in Restants)
					if (Result.TypeTable != TypeTable.View)
					{
						int i = 0;
						foreach (DescriptionRelation DesRel in Result.RelationMontante)
						{
					        if (DesRel.ForeignTable [0] == '_' || DesRel.ForeignTable == Result.Table)
					            continue;
					        //la table de base est considérée comme étant déjà ajoutée !
					        if (PrecMoins1 == Restants.Count && Result.Champs [DesRel.Index [0]].NotNull == false)
					            continue;
							// i stays 0 when no reference is checked, placing the table at once;
							// negative means a referenced table is unplaced.
							i = ThuteTable.IndexOf(DesRel.ForeignTable);
							if (i < 0)
							{
								ProchainTour.Add(Result);
								break;
							}
						}
						if (i >= 0)
							ThuteTable.Add (Result.Table);
					}
				Restants = ProchainTour;
				PrecMoins1 = Moins1;
				Moins1 = Restants.Count;
			}
			base.Sort (new Trie(ThuteTable));
		}
		
		/// <summary>
		/// Keys with equal Source and Destination strings match as given, so differently cased
		/// names are cached separately.
		/// </summary>
		private struct ShortestPathKey
		{
			public string Source;
			public string Destination;
			public ShortestPathKey (string Source, string Destination)
			{
				this.Source = Source;
				this.Destination = Destination;
			}
		}
		
		/// <summary>
		/// Ranks by index in the given list; all _-prefixed names share rank Count, after every
		/// other table. Any other missing name makes the lookup throw.
		/// </summary>
		private class Trie: IComparer
		{
			private Dictionary<string, int>	_DicTable = new Dictionary<string, int> ();
			
			public Trie (List<string> ListTable)
			{
				int i = 0;
				foreach (string NomTable in ListTable)
				{
					_DicTable.Add (NomTable, i);
					i++;
				}
			}
			public int Compare (InfoTable x, InfoTable y)
			{
				int rangX = _DicTable.Count, rangY = _DicTable.Count;
				// les vues sont les derniers
				if (x.Table[0] != '_')
					rangX = _DicTable [x.Table];
				if (y.Table[0] != '_')
					rangY = _DicTable [y.Table];
				return rangX.CompareTo(rangY);
			}
			public int Compare (object x, object y)
			{
				return this.Compare ((InfoTable) x, (InfoTable) y);
			}
		}
		
		/// <summary>
		/// Flags, so _view_ud_ views can want both links.
		/// </summary>
		[FlagsAttribute]
		private enum TypeViewRelation
		{
			NoAreUpLink = 1,
			NoAreDownLink = 2
		}
	}
}
