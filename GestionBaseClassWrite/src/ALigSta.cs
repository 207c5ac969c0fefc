/*
 * Adds three lowercased, change-tracked string columns to ALigSta and sets its defaults in the
 * constructor. The constructor mirrors ALigMvt, except that code_ligne is paired with no_entsta.
 */
using System;
using System.Data.SqlClient;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.Replication;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
    // -- XML include start -- LigSta
    public partial class ALigSta
    {
        internal string _C_No_Ligcde;
        internal string _C_Code_Ligne;
        internal string _C_Ligmulti;

        public string No_Ligcde
        {
            get { return _C_No_Ligcde; }
            set
            {
                // Lowercasing first means value must be non-null, and a change of case alone does
                // not count as a modification.
                if (_C_No_Ligcde != value.ToLower())
                {
                    _C_No_Ligcde = value.ToLower();
                    _Modifier = true;
                }
            }
        }
        public string Code_Ligne
        {
            get { return _C_Code_Ligne; }
            set
            {
                if (_C_Code_Ligne != value.ToLower())
                {
                    _C_Code_Ligne = value.ToLower();
                    _Modifier = true;
                }
            }
        }
        public string Ligmulti
        {
            get { return _C_Ligmulti; }
            set
            {
                if (_C_Ligmulti != value.ToLower())
                {
                    _C_Ligmulti = value.ToLower();
                    _Modifier = true;
                }
            }
        }

        public ALigSta()
        {
            // NIL.Guid is assigned straight to the field, so no change is flagged.
            _C_No_Ligcde = NIL.Guid;
            Jointure = "RIGHT";
            // Uses the same pair of calculations as ALigMvt, with code_ligne paired with no_entsta
            // instead of no_entmvt.
            _AutoCalCul = new AutoCalCul[] {
                new AutoCode("code_ligne", "no_entsta"),
                new AutoMulti("ligmulti"),
            };
        }
    }
    // -- XML include end -- LigSta
}
