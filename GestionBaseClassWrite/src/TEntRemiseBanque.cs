/*
 * Holds a bank deposit header (account, label, date, code) as a writable record whose setters
 * lower-case strings and mark _Modifier only on a real change, and loads one header by its number.
 */
using System;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Entete des Remise banquaires
    /// </summary>
    public sealed class TEntRemiseBanque : TClassWrite
    {
        #region Variables
        internal string _C_No_CompteBanque;
        internal string _C_Libelle;
        internal DateTime _C_Date;
        internal string _C_Code_Remise;
        internal string _I_No_EntRemiseBanque = "";
        #endregion

        #region Accés

        /// <summary>
        /// A null value throws here, since ToLower is called before the comparison.
        /// </summary>
        public string No_CompteBanque { get { return _C_No_CompteBanque; } set { if (_C_No_CompteBanque != value.ToLower()) { _C_No_CompteBanque = value.ToLower(); _Modifier = true; } } }
        public string Libelle { get { return _C_Libelle; } set { if (_C_Libelle != value.ToLower()) { _C_Libelle = value.ToLower(); _Modifier = true; } } }
        public string Code_Remise { get { return _C_Code_Remise; } set { if (_C_Code_Remise != value.ToLower()) { _C_Code_Remise = value.ToLower(); _Modifier = true; } } }
        public DateTime Date { get { return _C_Date; } set { if (_C_Date != value) { _C_Date = value; _Modifier = true; } } }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Creer une classe ClassRGEntRemiseBanque à partir d'une Reader
        /// </summary>
        /// <returns></returns>
        public static TEntRemiseBanque CreateEntRemiseBanque(string No_EntRemiseBanque, SQLDirectReader Source)
        {
            var newClass = new TEntRemiseBanque() { Traitment = Source };
            // The number must not be null because Replace is called on it directly; single quotes
            // are doubled so it sits inside the SQL literal of the filter.
            newClass.Read("entremisebanque.no_entremisebanque = '" + No_EntRemiseBanque.Replace("'", "''") + "'");
            return newClass;
        }
        #endregion
    }
}
