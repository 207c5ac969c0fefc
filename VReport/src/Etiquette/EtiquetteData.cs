/*
 * Wraps one row of query results: a dictionary maps each column ID to an index in the result
 * array, and the getters resolve IDs through it. A null map marks the empty instance returned by
 * None.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using RepGestionSQL;



namespace VReport.Etiquette
{
    public class EtiquetteData
    {
        private Dictionary<int, int> _MappageID_NoColumn;
        private object[] _Results;

        public static EtiquetteData None
        {
            get
            {
                // No map, no results and zero quantity, so IsNone is true for this instance.
                return new EtiquetteData(null, null, 0);
            }
        }

        public bool IsNone
        {
            get
            {
                return this._MappageID_NoColumn == null;
            }
        }

        public readonly int Qty = 1;

        public EtiquetteData(Dictionary<int, int> MapDictionnary, object[] Results, int Qty)
        {
            this._MappageID_NoColumn = MapDictionnary;
            this._Results = Results;
            this.Qty = Qty;

        }

        public object GetData(int IDColumn)
        {
            if (_MappageID_NoColumn == null || !this._MappageID_NoColumn.ContainsKey(IDColumn))
                throw new System.Collections.Generic.KeyNotFoundException();

            return _Results[_MappageID_NoColumn[IDColumn]];
        }

        public object GetResultData(int DataIndex)
        {
            return _Results[DataIndex];
        }

        /// <summary>
        /// Returns an empty string instead of throwing when there is no map or the ID is unknown.
        /// </summary>
        public object SecureGetData(int IDColumn)
        {
            if (_MappageID_NoColumn == null || !this._MappageID_NoColumn.ContainsKey(IDColumn))
                return "";

            return _Results[_MappageID_NoColumn[IDColumn]];
        }

    }
}
