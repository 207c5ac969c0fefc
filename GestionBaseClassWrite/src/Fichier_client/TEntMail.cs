/*
 * Holds one record of dates, counters and an amount as a TClassWrite. Each public setter writes
 * its backing field and raises _Modifier only when the new value differs. Dates start at
 * DateTime.MinValue and numeric columns at zero, so a fresh object holds those values until
 * assigned. No setter alters the value it is given, unlike the lowercasing setters of ALigMvt. The
 * key _I_No_EntMail starts empty and has no public accessor here.
 */
using System;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using TemplateObjet;
using GestionBase.ClassWrite.StuctureTable;
namespace GestionBase.ClassWrite.Fichier_client
{
}

namespace GestionBase.ClassWrite.Fichier_client
{
    public class TEntMail : TClassWrite
    {
        internal string _I_No_EntMail = "";
        /// <summary>
        /// Both dates start at DateTime.MinValue, so assigning MinValue to a fresh object flags
        /// nothing.
        /// </summary>
        internal DateTime _C_Date_Exp = DateTime.MinValue;
        internal DateTime _C_Date_Clo = DateTime.MinValue;
        internal int _C_N_Cl_Lus;
        internal int _C_N_Cl_Sel;
        internal int _C_N_Cl_Ret;
        internal int _C_N_Fam_Sel;
        internal int _C_N_Fam_Ret;
        internal int _C_N_Article;
        internal Decimal _C_Ca;

        public DateTime Date_Exp
        {
            get { return _C_Date_Exp; }
            set
            {
                // DateTime equality compares ticks only, so setting the same instant with a
                // different Kind is not counted as a change.
                if (_C_Date_Exp != value)
                {
                    _C_Date_Exp = value;
                    _Modifier = true;
                }
            }
        }
        public DateTime Date_Clo
        {
            get { return _C_Date_Clo; }
            set
            {
                if (_C_Date_Clo != value)
                {
                    _C_Date_Clo = value;
                    _Modifier = true;
                }
            }
        }
        public int N_Cl_Lus
        {
            get { return _C_N_Cl_Lus; }
            set
            {
                // Example: on a fresh object, N_Cl_Lus = 0 flags nothing because the field already
                // holds 0, while N_Cl_Lus = 5 stores 5 and sets _Modifier.
                if (_C_N_Cl_Lus != value)
                {
                    _C_N_Cl_Lus = value;
                    _Modifier = true;
                }
            }
        }
        public int N_Cl_Sel
        {
            get { return _C_N_Cl_Sel; }
            set
            {
                if (_C_N_Cl_Sel != value)
                {
                    _C_N_Cl_Sel = value;
                    _Modifier = true;
                }
            }
        }
        public int N_Cl_Ret
        {
            get { return _C_N_Cl_Ret; }
            set
            {
                if (_C_N_Cl_Ret != value)
                {
                    _C_N_Cl_Ret = value;
                    _Modifier = true;
                }
            }
        }
        public int N_Fam_Sel
        {
            get { return _C_N_Fam_Sel; }
            set
            {
                if (_C_N_Fam_Sel != value)
                {
                    _C_N_Fam_Sel = value;
                    _Modifier = true;
                }
            }
        }
        public int N_Fam_Ret
        {
            get { return _C_N_Fam_Ret; }
            set
            {
                if (_C_N_Fam_Ret != value)
                {
                    _C_N_Fam_Ret = value;
                    _Modifier = true;
                }
            }
        }
        public int N_Article
        {
            get { return _C_N_Article; }
            set
            {
                if (_C_N_Article != value)
                {
                    _C_N_Article = value;
                    _Modifier = true;
                }
            }
        }
        public decimal Ca
        {
            get { return _C_Ca; }
            set
            {
                // Decimal equality ignores scale, so assigning 1.00m over a stored 1.0m counts as
                // unchanged and keeps the stored scale.
                if (_C_Ca != value)
                {
                    _C_Ca = value;
                    _Modifier = true;
                }
            }
        }
    }
}
