using System;

using System.Collections.Generic;
using System.Xml;

using System.Data;

using Filters;
using Filters.Extractor;

using logger;

using TemplateObjet.API;
using TemplateObjet.ParamsControl;

using RepCommon;

using RepGestionSQL;
using RepGestionBase.Utilitaire;

using LoadResources;

namespace RepGestionBase.Replication
{

	/// <summary>
	/// Mécanisme de mappage à l'envers pour les codes qui sont dans les filtres/humour
	///  et qui n'existaient qu'avec un code pointe...
	///   Marche pas bien pour les filtres qui ne sont pas de la table d'origine.
	/// </summary>
	[Serializable]
	public class RefXMLField : Field
	{

		/// <summary>
		/// Loaded lazily on the first lookup and kept for the life of this field: table name to
		/// remote number to local number.
		/// </summary>
		Dictionary<string, Dictionary<string, string>> _Mappage = null;

		/// <summary>
		/// Délégué qui traite la balise en cours
		/// </summary>
		/// <param name="Field"></param>
		/// <param name="Environment"></param>
		/// <param name="SqlConnection"></param>
		/// <param name="BaliseContains"></param>
		/// <returns></returns>
		public delegate string SearchHandler(RefXMLField Field, RepEnvironment Environment, IDbConnection SqlConnection, string BaliseContains);

		/// <summary>
		/// Shared by every instance; Register throws on a duplicate tag, so each tag name has
		/// exactly one handler.
		/// </summary>
		static readonly Dictionary<string, SearchHandler> _LocateXMLField = new Dictionary<string, SearchHandler>();

		void LoadMappageTable(RepEnvironment Environment, IDbConnection SqlConnection)
		{
			Environment.Daemon.AddLogDebug(LoadPack.Translate("Chargement de la table de mappage pour résolution RefXMLField"));
			IDbCommand MappageCmd = SqlConnection.CreateCommand();
			MappageCmd.CommandText = "SELECT nomtable, vno_interne, rno_interne FROM mappage";
			IDataReader Cursor = null;
			try
			{
				Cursor = MappageCmd.ExecuteReader();
				this._Mappage = new Dictionary<string,Dictionary<string,string>>();
				while (Cursor.Read())
				{
					string nom_table = Cursor.GetString(0);
					if (!this._Mappage.ContainsKey(nom_table)) this._Mappage.Add(nom_table, new Dictionary<string, string>());

					Dictionary<string, string> dic = this._Mappage[nom_table];
					string v = Cursor.GetString(1);
					// When mappage has the same remote number twice for one table, the last row
					// read wins.
					if (!dic.ContainsKey(v)) dic.Add(v, Cursor.GetString(2));
					else dic[v] = Cursor.GetString(2);
				}
			}
			catch (Exception e)
			{
				throw new UEG_Exception(e, 0x01000003, MappageCmd.CommandText);
			}
			finally
			{
				if (Cursor != null) Cursor.Close();
				Cursor = null;
			}
		}

		/// <summary>
		/// Déternime si la table a une organisation de mappage
		/// </summary>
		/// <param name="SqlConnection"></param>
		/// <param name="Table"></param>
		/// <returns></returns>
		public bool TableHasMappage(RepEnvironment Environment, IDbConnection SqlConnection, string Table)
		{
			// The mapping table is read once; later calls reuse _Mappage even if mappage changes
			// in the meantime.
			if(this._Mappage == null) this.LoadMappageTable(Environment, SqlConnection);

			return this._Mappage.ContainsKey(Table);
		}

		/// <summary>
		/// Retourne le no Local correspondant a un numéro distant d'une table donnée
		/// </summary>
		/// <param name="Environment"></param>
		/// <param name="SqlConnection"></param>
		/// <param name="Table"></param>
		/// <param name="XmlNo"></param>
		/// <returns></returns>
		public string GetLocalNo(RepEnvironment Environment, IDbConnection SqlConnection, string Table, string XmlNo)
		{
			if(this._Mappage == null) this.LoadMappageTable(Environment, SqlConnection);

			// Numbers with no mapping are returned unchanged, so unknown tables or numbers pass
			// through as is.
			if (!this._Mappage.ContainsKey(Table))return XmlNo;
			if (!this._Mappage[Table].ContainsKey(XmlNo)) return XmlNo;

			return this._Mappage[Table][XmlNo];
		}

		/// <summary>
		/// Enregistrement des balises XML de remplacement par mappage
		/// </summary>
		/// <param name="Balise"></param>
		/// <param name="Handler"></param>
		public static void Register(string Balise, SearchHandler Handler)
		{
			string key = Balise;
			if (_LocateXMLField.ContainsKey(key))
				throw new Exception(LoadPack.StringFormat("La balise {0} est déjà enregistré pour un traitement RefXMLField !", Balise));

			_LocateXMLField.Add(key, Handler);
		}

		/// <summary>
		/// Initialise les balises XML courantes
		/// </summary>
		static RefXMLField()
		{
			RefXMLField.Register("filters", new SearchHandler(DoFiltersMappage));
		}

		/// <summary>
		/// Ctor par défaut
		/// </summary>
		public RefXMLField() : base()
		{
		}

		/// <summary>
		/// COnstructeur en spécifiant des valeurs
		/// </summary>
		/// <param name="champ"></param>
		/// <param name="value"></param>
		public RefXMLField(string champ, string value) : base(champ, value)
		{
		}


		/// <summary>
		/// Indique si la valeur contient une balise XML enregistrée
		/// </summary>
		/// <returns></returns>
		private bool HasXmlFieldCXMLMap()
		{
			if (this.Value == null || this.Value == "%nil%") return false;

			foreach (string key in _LocateXMLField.Keys)
			{
				// Only the first registered key is tested because the loop returns on its first
				// pass; with no registered keys this returns false.
				return Value.Contains(new string('<', 1) + key + new string(' ', 1)) || 
					Value.Contains(new string('<', 1) + key + new string('>', 1)) || 
					Value.Contains("&lt;" + key + " ") || 
					Value.Contains("&lt;" + key + "&gt;");
			}

			return false;
		}

		/// <summary>
		/// Retourne la valeur du champ sécurisé pour la table en cours.
		/// </summary>
		/// <param name="Environment"></param>
		/// <param name="SqlConnection"></param>
		/// <param name="Affectation"></param>
		/// <returns></returns>
		public override string SafeValue(RepEnvironment Environment, IDbConnection SqlConnection, bool Affectation)
		{
			if (HasXmlFieldCXMLMap() && this.Value != null && this.Value != "" && this.Value != "%nil%")
			{
				XmlDocument Document = new XmlDocument();
				Document.XmlResolver = null;
				// load xml					
				try
				{
					// A value that is not well-formed XML is passed on unchanged to base.SafeValue
					// rather than failing the field.
					Document.LoadXml(this.Value);
				}
				catch 
				{
					Document = null;
				}

				if (Document != null)
				{
					int Count = 0;
					foreach (KeyValuePair<string, SearchHandler> kvp in _LocateXMLField)
					{
						string key = kvp.Key;
						// "quarantine" is never rewritten here, even when it has been registered.
						if(key == "quarantine")continue;
						// Each key is matched both as raw markup and as escaped markup ("&lt;"),
						// since the filter XML can be stored encoded inside another document.
						if (Value.Contains(new string('<',1) + key + new string(' ', 1)) 
							|| Value.Contains(new string('<', 1) + key + new string('>', 1)) 
							|| Value.Contains("&lt;" + key + " ")
							|| Value.Contains("&lt;" + key + "&gt;"))
						{
							this.ReplaceXmlNode(Environment, SqlConnection, key, kvp.Value, Document);
							Count++;
						}
					}

					// Only a successful replacement rewrites Value, so a value with no matching
					// tag keeps its original text, formatting included.
					if (Count > 0) this.Value = Document.OuterXml;
				}
			}
			return base.SafeValue(Environment, SqlConnection, Affectation);
		}

		/// <summary>
		/// Traverse l'arbre de la balise XML à la recherche de celle recherchée.
		/// </summary>
		/// <param name="Environment"></param>
		/// <param name="SqlConnection"></param>
		/// <param name="BaliseName"></param>
		/// <param name="Handler"></param>
		/// <param name="node"></param>
		private void ReplaceXmlNode(RepEnvironment Environment, IDbConnection SqlConnection, string BaliseName, RefXMLField.SearchHandler Handler, XmlNode node)
		{
			if (node.LocalName == BaliseName)
			{
				string Contains = Handler(this, Environment, SqlConnection, node.OuterXml);
				// The handler returns the whole element; only the text between the first '>' and
				// the last '<' is kept as the node's new inner XML.
				int extraction = Contains.IndexOf('>');
				int restraction = Contains.LastIndexOf('<');
				if (extraction < 0 || restraction < 0) throw new Exception(LoadPack.Translate("Erreur de format XML !"));
				// A self-closing result such as "<filters/>" gives restraction < extraction, so
				// the node is left as it was.
				if (restraction > extraction)
				{
					// extraction du contenu
					node.InnerXml = Contains.Substring(extraction + 1, restraction - extraction - 1);
				}
			}
			else
			{
				// si il y a des noeud traite les noeuds.
				if (node.HasChildNodes)
				{
					// Children are visited depth-first; a matched node is not descended into, so
					// filters nested inside a matched tag are handled only by the handler.
					foreach (XmlNode child in node.ChildNodes)
					{
						this.ReplaceXmlNode(Environment, SqlConnection,BaliseName, Handler, child);
					}
				}
				else
				{
					// sinon parcours des CDATA
					string InnerText = node.InnerText;

					// A leaf node may hold a nested filter document as text or CDATA; it is parsed
					// on its own and written back as text.
					if (InnerText.Contains(new string('<', 1) + BaliseName + new string(' ', 1)) || InnerText.Contains("<" + BaliseName + ">"))
					{
						// peut détecter si c'est des doubles filtres...
						try
						{
							XmlDocument xDoc = new XmlDocument();
							xDoc.XmlResolver = null;
							xDoc.LoadXml(InnerText);
							this.ReplaceXmlNode(Environment, SqlConnection, BaliseName, Handler, xDoc);
							// If the inner text does not parse, the exception is swallowed and the
							// node keeps its text.
							node.InnerText = xDoc.OuterXml;
						}
						catch {/*because node is CDATA*/}; 
					}
				}
			}
		}


		private static void DoFiltersMappage(RefXMLField Field, RepEnvironment Environment, IDbConnection SqlConnection, FilterComponent Filter)
		{
			foreach (KeyValuePair<string, Filter> kvp in (Dictionary<string, Filter>)Filter.RAWFilter)
			{
				Filter flt = kvp.Value;

				string Table = "";
				// Filters whose category is not registered in the component have no mapping table
				// and are left untouched.
				if (Filter.Contains(kvp.Key)) Table = Filter[kvp.Key].Category.ExtractInfos.MappageTable;

				if (Table != "" && Field.TableHasMappage(Environment, SqlConnection, Table))
				{
					// Renames are collected first because flt.Datas cannot be changed while it is
					// being enumerated.
					Dictionary<string, string> ModifierMode = new Dictionary<string,string>();
					foreach (KeyValuePair<string, Filter.FilterMode> subflt in flt.Datas)
					{
						string local_pointe = Field.GetLocalNo(Environment, SqlConnection, Table, subflt.Key);
						// A key is skipped when its local number already exists or is already the
						// target of another rename, so Add below can never hit a duplicate; the
						// unmapped entry then stays under its remote number.
						if (local_pointe != subflt.Key && !flt.Datas.ContainsKey(local_pointe) && !ModifierMode.ContainsValue(local_pointe))
							ModifierMode.Add(subflt.Key, local_pointe);
					}

					foreach (KeyValuePair<string, string> kp in ModifierMode)
					{
						// The FilterMode moves to the local key, e.g. remote "120" mapped to local
						// "45" turns Datas{"120": m} into Datas{"45": m}.
						flt.Datas.Add(kp.Value, flt.Datas[kp.Key]);
						flt.Datas.Remove(kp.Key);
					}
				}
			}
		}
		private static string DoFiltersMappage(RefXMLField Field, RepEnvironment Environment, IDbConnection SqlConnection, string BaliseContains)
		{
			FilterComponent Filter = new UserFilterComponent(new SqlDirectConnection(Environment.Daemon.SqlPool, SqlConnection), new ParamsValues(), "");

			Filter.ControlInterphace = false;
			Filter.ActiveHaving = true;
			Filter.RegisterAllFilters();

			Filter.XMLFilter = BaliseContains;
			// The top-level filters are mapped first, then each sub-component, before Invalidate
			// regenerates XMLFilter from the changed data.
			DoFiltersMappage(Field, Environment, SqlConnection, Filter);

			foreach (FilterComponent fc in Filter.GetFilterComponentsList())
			{
				DoFiltersMappage(Field, Environment, SqlConnection, fc);
			}

			Filter.Invalidate();

			// Anything before "<filters", such as an XML declaration, is dropped so the caller can
			// cut out the element content; if there is no such tag the whole text is returned.
			int ExtractIndex = Filter.XMLFilter.IndexOf("<filters");
			if (ExtractIndex < 0) return Filter.XMLFilter;
			return Filter.XMLFilter.Substring(ExtractIndex);
		}
	}
}
