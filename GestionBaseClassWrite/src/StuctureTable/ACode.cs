using System;
using System.Data;
using System.Data.SqlClient;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using System.Collections.Generic;

namespace GestionBase.ClassWrite.StuctureTable
{
    // -- XML include start -- Code
    /// <summary>	
    /// Table CODE pour les ComboBox ordonnées
    /// </summary>
    public abstract class ACode : TClassWrite
    {
        internal string _I_No_Code = "";
        internal string _C_Code = "";
        internal int _C_Type;

        /// <summary>
        /// The code read from the database is trimmed after the base load, so padding from a
        /// fixed-width column does not break comparisons.
        /// </summary>
        public override void Construction(IDataReader Reader, HashTableClone ListeChampRequete, List<ITClassWrites> ListSDs)
        {
            base.Construction(Reader, ListeChampRequete, ListSDs);
            _C_Code = _C_Code.Trim();
        }

        /// <summary>
        /// Code de la Table Code
        /// </summary>
        public string Code
        {
            get { return _C_Code; }
            set
            {
                // Values set here are not trimmed; only values that are loaded are.
                if (_C_Code != value)
                {
                    _C_Code = value;
                    _Modifier = true;
                }
            }
        }

        /// <summary>
        /// Table Code pour les Combobox ordonnées
        /// </summary>
        public TTypeDeCode Type
        {
            get { return (TTypeDeCode)_C_Type; }
            set
            {
                if (_C_Type != (int)value)
                {
                    _C_Type = (int)value;
                    _Modifier = true;
                }
            }
        }
    }
    // -- XML include end -- Code
}
