/*
 * Serializable holders for saved dynamic filters: each DynamiqueSave pairs an id with filter XML,
 * and DynamiqueSaves keys those entries by string while carrying a filter mode, a numeric id and a
 * name.
 */
using System;
using RepGestionSQL;
using TemplateObjet;

namespace Filters.Dynamique {
	/// <summary>
	/// Description résumée de DynamiqueSave.
	/// </summary>
	[Serializable]
	public class DynamiqueSave {
		public string Id;
		public string XMLFilter;
		public DynamiqueSave() {
            Id = "";
            XMLFilter = "";
        }
        public DynamiqueSave(string Id, string XMLFilter)
        {
            this.Id = Id;
            this.XMLFilter = XMLFilter;
        }
    }

	[Serializable]
	public class DynamiqueSaves : DictionaryBis<string, DynamiqueSave> {
		public Filters.Extractor.Filter.FilterMode FilterMode;
		public int Id;
		public string Name;
		/// <summary>
		/// Id keeps its default of 0 here; only Name is set to a non-null value.
		/// </summary>
		public DynamiqueSaves() {
            Name = "";
		}
		public DynamiqueSaves(string Name, int Id) {
			this.Id=Id;
			this.Name=Name;
		}
	}
}
