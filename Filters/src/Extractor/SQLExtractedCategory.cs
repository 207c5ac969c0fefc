/*
 * Builds the SQL-qualified column expression for an extraction category, substituting table
 * aliases, and orders categories by their localized title.
 */
using System;
using System.Collections.Generic;

using RepGestionSQL;

namespace Filters.Extractor
{
	/// <summary>
    /// Defini une colonne d'extraction reference par la requete SQL a executer pour
    /// obtenir le resultat de l'extraction.
	/// </summary>
	public class SQLExtractedCategory: IComparable
	{
        public readonly TemplateObjet.ParamsControl.ParamsValues UserParams;
        public readonly ExtractCategory Category;
		public readonly string			SQLQualifiedName = "";
        public readonly string MappedBySubQuery;

        public SQLExtractedCategory(TemplateObjet.ParamsControl.ParamsValues UserParams, ExtractCategory BaseCategory, Dictionary<string,string> SQLAlias, string QueryTable, ExtractFieldInfos Field)
		{
            this.UserParams = UserParams;
            Category = BaseCategory;

            string Alias;

            // Falls back to the raw table name when no alias map is given or the table has no
            // alias entry.
            if (SQLAlias != null && SQLAlias.ContainsKey(QueryTable))
            {
                Alias = SQLAlias[QueryTable];
            }
            else
	        {
                Alias = QueryTable;
	        }

            // With no expression the result is Alias.Field; for example alias t and field Nom give
            // t.Nom.
            if (Field.ExField=="")
	        {
                SQLQualifiedName = Alias + '.' + Field.Field;
	        }
            else
            {
                // Otherwise the expression is wrapped in parentheses, with both the QueryTable.
                // prefix and the [table]. placeholder rewritten to the alias; for example table
                // orders, alias o and expression [table].qty*2 give (o.qty*2).
                SQLQualifiedName = '('+Field.ExField.Replace(QueryTable + ".", Alias + ".").Replace("[table].", Alias+ ".")+')';
            }
            

            MappedBySubQuery=Field.MappedBySubQuery;
        }
        
        
        #region IComparable Members

        /// <summary>
        /// Compares the ToString results with culture-sensitive string comparison, so sorting
        /// follows the localized titles.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.ToString().CompareTo(obj.ToString());
        }

        #endregion

        public override string ToString()
        {
            return Category.ExtractInfos.GetLocalizedTitle(UserParams);
        }
	}
}
