/*
 * Holds one query string for XML serialization; without an argument, Query is an empty string.
 */
using TemplateObjet;

namespace ManagedReports
{
    public class QueryExportFormat : SerializableXml<QueryExportFormat>
    {
        public string Query = "";

        public QueryExportFormat(string query)
        {
            this.Query = query;
        }

        public QueryExportFormat()
        {
        }

    }
}
