/*
 * Models one movement line record as a TClassWrite. Its five string columns are lowercased on
 * assignment and raise _Modifier only when the lowercased value differs from the stored one. The
 * no-argument constructor seeds defaults straight into the fields, sets the join mode, and lists
 * two automatic calculations. The setters and those calculations work on the same backing fields.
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
    // -- XML include start -- LigMvt
    public class ALigMvt : TClassWrite
    {
        /// <summary>
        /// Internal key. It starts empty and has no public accessor here, so only internal code can
        /// fill it.
        /// </summary>
        internal string _I_No_LigMvt;
        internal string _C_No_Entmvt;
        internal string _C_No_Critmod;
        internal string _C_No_Ligcde;
        internal string _C_Code_Ligne;
        internal string _C_Ligmulti;

        public string No_Entmvt
        {
            get { return _C_No_Entmvt; }
            set
            {
                // value must not be null, because it is lowercased before the comparison.
                // Comparing the lowercased form means that setting "ABC" over a stored "abc"
                // leaves _Modifier unchanged.
                if (_C_No_Entmvt != value.ToLower())
                {
                    _C_No_Entmvt = value.ToLower();
                    _Modifier = true;
                }
            }
        }
        public string No_Critmod
        {
            get { return _C_No_Critmod; }
            set
            {
                if (_C_No_Critmod != value.ToLower())
                {
                    _C_No_Critmod = value.ToLower();
                    _Modifier = true;
                }
            }
        }
        public string No_Ligcde
        {
            get { return _C_No_Ligcde; }
            set
            {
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

        public ALigMvt()
        {
            _I_No_LigMvt = "";
            // The "%nil%" default is written to the field directly, not through the setter, so a
            // new object is not flagged as modified.
            _C_No_Ligcde = "%nil%";
            Jointure = "RIGHT";
            // Registers an AutoCode that pairs code_ligne with no_entmvt, then an AutoMulti on
            // ligmulti, in that order.
            _AutoCalCul = new AutoCalCul[] {
                new AutoCode("code_ligne", "no_entmvt"),
                new AutoMulti("ligmulti"),
            };
        }
    }
    // -- XML include end -- LigMvt
}
