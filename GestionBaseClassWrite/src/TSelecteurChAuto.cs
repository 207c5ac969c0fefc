/*
 * Selector record made of a label, a parameter string, a rounding string, a decimal Donnee, a type
 * and a quarantine counter. Each sits behind a setter that raises _Modifier only on a real change.
 * It also carries ControleFiltre, a SQL template whose {0} placeholder takes a column list. Only
 * Libelle is lowercased.
 */
using System;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using TemplateObjet;
using GestionBase.ClassWrite.StuctureTable;
namespace GestionBase.ClassWrite
{
    public class TSelecteurChAuto : TClassWrite
    {
        internal string _I_No_SelecteurChAuto = "";
        internal string _C_Libelle = "";
        internal string _C_ParamSelecteur = "";

        /// <summary>
        /// Unlike the other string columns, No_ParamChAuto starts as null rather than an empty
        /// string.
        /// </summary>
        internal string _C_No_ParamChAuto;
        internal string _C_Arrondi = "";
        internal decimal _C_Donnee;
        internal int _C_Type;
        internal int _C_Quarantaine;

        public String Arrondi
        {
            get { return _C_Arrondi; }
            set
            {
                if (_C_Arrondi != value)
                {
                    _C_Arrondi = value;
                    _Modifier = true;
                }
            }
        }

        public String No_ParamChAuto
        {
            get { return _C_No_ParamChAuto; }
            set
            {
                if (_C_No_ParamChAuto != value)
                {
                    _C_No_ParamChAuto = value;
                    _Modifier = true;
                }
            }
        }
        public string Libelle
        {
            get { return _C_Libelle; }
            set
            {
                // Needs a non-null value; "Prix" is stored as "prix".
                if (_C_Libelle != value.ToLower())
                {
                    _C_Libelle = value.ToLower();
                    _Modifier = true;
                }
            }
        }
        public string ParamSelecteur
        {
            get { return _C_ParamSelecteur; }
            set
            {
                if (_C_ParamSelecteur != value)
                {
                    _C_ParamSelecteur = value;
                    _Modifier = true;
                }
            }
        }
        public decimal Donnee
        {
            get { return _C_Donnee; }
            set
            {
                if (_C_Donnee != value)
                {
                    _C_Donnee = value;
                    _Modifier = true;
                }
            }
        }
        public TypeSelecteurChAuto Type
        {
            // Casts the stored int without checking it against the enum, so an unknown number
            // comes back as an unnamed TypeSelecteurChAuto value.
            get { return (TypeSelecteurChAuto)_C_Type; }
            set
            {
                if (_C_Type != (int)value)
                {
                    _C_Type = (int)value;
                    _Modifier = true;
                }
            }
        }
        public int Quarantaine
        {
            get { return _C_Quarantaine; }
            set
            {
                if (_C_Quarantaine != value)
                {
                    _C_Quarantaine = value;
                    _Modifier = true;
                }
            }
        }

        /// <summary>
        /// {0} takes the select list after a.no_article. Example: string.Format(ControleFiltre,
        /// "c.no_modele") returns each article id with its modele key. The LEFT JOINs keep articles
        /// that have no matching critmod, libtaille or modele row, and those columns come back
        /// null.
        /// </summary>
        public const string ControleFiltre = @"SELECT a.no_article, {0} FROM article AS a LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele)";
    }
}
