/*
 * Holds a table found in a query together with its alias and position; the table name is
 * lowercased on construction.
 */
namespace Filters.Extractor
{
    public class TableFromQuery
    {
        public readonly string Table;
        public string Alias;
        public readonly int Order;

        internal TableFromQuery(string table, string alias, int order)
        {
            Table = table.ToLower();
            Alias = alias;
            Order = order;
        }

        public override string ToString()
        {
            return Table + " AS " + Alias;
        }
    }
}
