/*
 * Serializable wrapper around one row of string values for customized extraction data.
 */
using System;
using TemplateObjet;

namespace Filters.Extractor {
	[Serializable]
	public class ExtractDataRow {
		public string[] DataRow;
        public ExtractDataRow()
        { }
		public ExtractDataRow(params string[] args) {
			DataRow=args;
		}
	}
}
